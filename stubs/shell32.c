/*
 * Stand-in for the Windows Shell32.dll off Windows, built into libShell32.so next to
 * ObdaLin.Framework.dll. It holds the two calls WinFile makes: SHGetFileInfo hands back a blank
 * icon made with libgdiplus, and ShellExecute starts an executable file.
 */
#include <limits.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <unistd.h>
#include <sys/stat.h>
#include <sys/wait.h>

/* libgdiplus entry points, declared as its callers see them. */
struct GdiplusStartupInput
{
    uint32_t GdiplusVersion;
    void *DebugEventCallback;
    int SuppressBackgroundThread;
    int SuppressExternalCodecs;
};
int GdiplusStartup(uintptr_t *token, const struct GdiplusStartupInput *input, void *output);
int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, unsigned char *scan0, void **bitmap);

#define PixelFormat32bppARGB 0x26200A
#define SHGFI_SMALLICON 0x1
#define SE_ERR_FNF 2
#define SE_ERR_NOASSOC 31

/* Laid out as WinFile.SHFILEINFO marshals it (ANSI strings). */
typedef struct
{
    void *hIcon;
    int iIcon;
    unsigned int dwAttributes;
    char szDisplayName[260];
    char szTypeName[80];
} SHFILEINFO;

static uintptr_t gdiplus_token;

int SHGetFileInfo(const char *path, unsigned int attributes, SHFILEINFO *info, unsigned int size, unsigned int flags)
{
    int edge = (flags & SHGFI_SMALLICON) ? 16 : 32;
    void *bitmap = 0;
    if (!gdiplus_token)
    {
        struct GdiplusStartupInput input = { 1, 0, 0, 0 };
        if (GdiplusStartup(&gdiplus_token, &input, 0) != 0)
            return 0;
    }
    if (GdipCreateBitmapFromScan0(edge, edge, 0, PixelFormat32bppARGB, 0, &bitmap) != 0)
        return 0;
    memset(info, 0, size);
    info->hIcon = bitmap;
    return 1;
}

int ShellExecute(void *hwnd, const char *operation, const char *file, const char *parameters, const char *directory, int show)
{
    struct stat st;
    char full[PATH_MAX];
    pid_t child;
    if (file == 0 || realpath(file, full) == 0 || stat(full, &st) != 0)
        return SE_ERR_FNF;
    if (!S_ISREG(st.st_mode) || access(full, X_OK) != 0)
        return SE_ERR_NOASSOC;
    /* The grandchild runs the program, so the caller neither waits for it nor leaves a zombie. */
    child = fork();
    if (child == 0)
    {
        if (fork() == 0)
        {
            if (directory != 0 && directory[0] != '\0' && chdir(directory) != 0)
                _exit(127);
            /* The shell splits the parameters into arguments as a command line would. */
            execl("/bin/sh", "sh", "-c", "exec \"$0\" $1", full, parameters ? parameters : "", (char *)0);
            _exit(127);
        }
        _exit(0);
    }
    if (child < 0)
        return 0;
    waitpid(child, 0, 0);
    return 42;
}
