/*
 * Appends one timestamped line per call to one of three fixed-name log files at the root of drive
 * c:. A stream is obtained from WinFile.getFileSW in append mode with UTF-8 encoding, and it is
 * closed after each write. Short fields are padded with spaces so the columns line up.
 */
using System;
using System.Text;

namespace ObdaLin.Framework
{
    /// <summary>
    /// 记录Log信息
    /// </summary>
    public class ElritraLog
    {
        /// <summary>
        /// 这个方法主要是用于RtdTasks的错误日志记录
        /// </summary>
        /// <param name="prog_no">程序编号</param>
        /// <param name="fun_no">子程序编号</param>
        /// <param name="msg">错误说明</param>
        public static void ElritraTasksErrLog(string prog_no, string fun_no, string msg)
        {
            // Padding source; it is long enough for the widest pad used below.
            string blankstring = "                                   ";
            System.IO.StreamWriter sw = WinFile.getFileSW("c:", "ElritraTasks.Log", System.IO.FileMode.Append, System.Text.Encoding.UTF8);
            string ymd = System.DateTime.Now.ToString();
            // The timestamp text follows the current culture. It is padded to at least 15
            // characters, and longer text is kept whole.
            if (ymd.Length < 15)
            {
                ymd += blankstring.Substring(0, 15 - ymd.Length);
            }
            // Values of 10 or more characters are not cut, so they push later columns to the
            // right. A null argument throws.
            if (prog_no.Length < 10)
            {
                prog_no += blankstring.Substring(0, 10 - prog_no.Length);
            }
            if (fun_no.Length < 10)
            {
                fun_no += blankstring.Substring(0, 10 - fun_no.Length);
            }
            // Line layout: time, program number, sub-program number and message, separated by
            // single spaces.
            sw.WriteLine(ymd + " " + prog_no + " " + fun_no + " " + msg);
            sw.Close();            
        }
        /// <summary>
        /// 记录RtdImport里运行的报错信息
        /// </summary>
        /// <param name="msg"></param>
        public static void ElritraImportLog(string msg)
        {
            string blankstring = "                                   ";
            // Same timestamp handling as above, with no program columns, in a separate file.
            System.IO.StreamWriter sw = WinFile.getFileSW("c:", "ElritraImport.Log", System.IO.FileMode.Append, System.Text.Encoding.UTF8);
            string ymd = System.DateTime.Now.ToString();
            if (ymd.Length < 15)
            {
                ymd += blankstring.Substring(0, 15 - ymd.Length);
            }
            sw.WriteLine(ymd + " " + msg);
            sw.Close();
        }
        /// <summary>
        /// 记录RtdMes里运行的信息
        /// </summary>
        /// <param name="msg"></param>
        public static void ElritraMainLog(string msg)
        {
            string blankstring = "                                   ";
            // Identical layout to the import log, written to its own file.
            System.IO.StreamWriter sw = WinFile.getFileSW("c:", "ElritraMainLog.Log", System.IO.FileMode.Append, System.Text.Encoding.UTF8);
            string ymd = System.DateTime.Now.ToString();
            if (ymd.Length < 15)
            {
                ymd += blankstring.Substring(0, 15 - ymd.Length);
            }
            sw.WriteLine(ymd + " " + msg);
            sw.Close();
        }
    }
}
