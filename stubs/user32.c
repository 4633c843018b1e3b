/*
 * Stand-in for the Windows User32.dll off Windows, built into libUser32.so next to
 * ObdaLin.Framework.dll. It holds the one call WinFile makes: DestroyIcon frees an icon handle
 * that the Shell32 stand-in made, which is a libgdiplus bitmap.
 */
int GdipDisposeImage(void *image);

int DestroyIcon(void *icon)
{
    return GdipDisposeImage(icon) == 0;
}
