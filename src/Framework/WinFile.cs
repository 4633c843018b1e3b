/*
 * Wraps two Shell32 calls. SHGetFileInfo returns the small or large icon the shell shows for a
 * path, copied before User32's DestroyIcon frees the shell's handle, and ShellExecute is exposed
 * as is. The file helpers build a time-stamped file name, read a whole file as text, and write a
 * line to a file, creating its directory first. The LineWrite
 * overloads all go through getFileSW, which owns path joining and directory creation, and each
 * closes its writer after one WriteLine.
 */
using System;
using System.Drawing; 
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text;
using Microsoft.Win32;

namespace ObdaLin.Framework
{
	/// <summary>
	/// 获取文件相应的ICon图片
	/// </summary>
	public class WinFile
	{
		/// <summary>
		/// The field order and the fixed 260- and 80-character buffers must match the native
		/// structure, because its marshaled size is passed as cbfileInfo. Strings are marshaled in
		/// the default ANSI character set of the DllImport.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct SHFILEINFO 
		{      
            public IntPtr hIcon;      
			public int iIcon;      
			public uint dwAttributes;      
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
            /// <summary>
            /// The bool parameter is ignored; a struct cannot declare its own parameterless
            /// constructor in this C# version, so this constructor only clears every field.
            /// </summary>
            public SHFILEINFO(bool b) 
			{
				hIcon=IntPtr.Zero;
				iIcon=0;
				dwAttributes=0;
				szDisplayName="";
				szTypeName="";
			}
		} 

		/// <summary>
		/// The flags are ORed together. LargeIcon is zero, so it adds nothing, and a large icon is
		/// what the shell returns whenever SmallIcon is absent.
		/// </summary>
		private enum SHGFI  
		{          
			SmallIcon         = 0x00000001,
			LargeIcon         = 0x00000000,            
			Icon              = 0x00000100,            
			DisplayName       = 0x00000200,            
			Typename          = 0x00000400,            
			SysIconIndex      = 0x00004000,  
			UseFileAttributes = 0x00000010 
		}
        #pragma warning disable 612,618
		[DllImport("Shell32.dll", EntryPoint = "SHGetFileInfo")]
		#pragma warning restore 612,618
		private static extern int SHGetFileInfo(
			string pszPath,
			uint dwFileAttributes,
			out SHFILEINFO psfi,
			uint cbfileInfo,
			SHGFI uFlags
			);

        [DllImport("User32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        [DllImport("Shell32.dll", EntryPoint = "ShellExecute")]
        public static extern int ShellExecute(
			IntPtr hwnd,
			string lpOperation,
			string lpFile,
			string lpParameters,
			string lpDirectory,
			int nShowCmd
			);
        /// <summary>
        /// 获取获取文件信息                      
        /// </summary>
        /// <param name="strPath">文件路径</param>
        /// <param name="bSmall">是否需要小图标类型</param>
        /// <returns>文件的图标信息</returns>
		public static Icon GetIcon(string strPath,bool bSmall)
		{
			SHFILEINFO info=new SHFILEINFO(true);
			int cbFileInfo=Marshal.SizeOf(info);
			SHGFI flags;
			if(bSmall)
				flags=SHGFI.Icon|SHGFI.SmallIcon|SHGFI.UseFileAttributes;
			else
				flags=SHGFI.Icon|SHGFI.LargeIcon|SHGFI.UseFileAttributes;

			// With UseFileAttributes the shell works from the attribute value passed here instead
			// of reading the file, so the path need not exist. The return value is not checked;
			// the icon is built from whatever handle is left in info.hIcon. The returned icon is a
			// copy, so the shell's handle is destroyed here.
			SHGetFileInfo(strPath,256,out info,(uint)cbFileInfo,flags);
			Icon icon = (Icon)Icon.FromHandle(info.hIcon).Clone();
			DestroyIcon(info.hIcon);
			return icon;
		}
		/// <summary>
		/// Appends the current time as a Windows file time (100-nanosecond ticks) in decimal
		/// digits, so two calls within the same tick give the same name.
		/// </summary>
		public static string SetFileName(string MacName)
		{
			return MacName + DateTime.Now.ToFileTime();
		}
		
		#region read and write file
		public static string ReadFile(string filename,Encoding eCode)
		{			
			
			// FileShare.ReadWrite lets the file be read while another process has it open for
			// writing; a missing file makes this constructor throw.
			FileStream fs=new FileStream(filename,FileMode.Open,FileAccess.Read, FileShare.ReadWrite);
			StreamReader sr=new StreamReader(fs,eCode);

			string _ret = sr.ReadToEnd();

			sr.Close();
			fs.Close();
			return _ret;
		}

		/// <summary>
		/// The caller owns the returned writer and must close it. One trailing backslash is removed
		/// before the directory, with any missing parents, is created, so "C:\logs\" and "a.txt"
		/// give "C:\logs\a.txt".
		/// </summary>
		public static StreamWriter getFileSW(string filepath, string filename,FileMode mode, Encoding enCode)
		{
			if (filepath.EndsWith("\\"))
			{
				filepath = filepath.Substring(0,filepath.Length-1);
			}
			if ( !Directory.Exists(filepath))
			{
				Directory.CreateDirectory(filepath);
			}
			string fnp = filepath+"\\"+filename;
			FileStream fs=new FileStream(fnp,mode);
			StreamWriter sw=new StreamWriter(fs,enCode);
			return sw;
		}

		public static void LineWrite(string filepath, string filename, string Lines)
		{
			// FileMode.Create truncates an existing file, so each call leaves only this one line.
			LineWrite(filepath, filename, Lines, FileMode.Create);
		}

		public static void LineWrite(string filepath, string filename, string Lines,FileMode mode, Encoding eCode)
		{
			StreamWriter sw=getFileSW(filepath,filename,mode,eCode);
			// Closing the writer flushes the line and also closes the underlying FileStream.
			sw.WriteLine(Lines);
			sw.Close();
		}
		
		public static void LineWrite(string filepath, string filename, string Lines,FileMode mode)
		{
			// ASCII encoding turns every character outside the 7-bit range into a question mark.
			StreamWriter sw=getFileSW(filepath,filename,mode,Encoding.ASCII);
			sw.WriteLine(Lines);
			sw.Close();
		}

		#endregion		
	}
}
