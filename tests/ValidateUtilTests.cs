/*
 * Tests ValidateUtil's type mappings, default-row helpers, forgiving value conversions, number
 * checks, process lookup and registry access. Type-name mappings return an empty string for names
 * they do not map, such as date. The tagDataType mappings send ST_Date (Oracle) and ST_Boolean
 * (SQL Server) to a varchar type. The process and registry tests change real system state, so each
 * creates uniquely named items and removes them again.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using ObdaLin.Framework;
using Xunit;

namespace ObdaLin.Framework.Tests
{
    public class ValidateUtilTests
    {
        [Fact]
        public void MapsTypeNames()
        {
            // Name matching ignores case (NUMBER, varchar2, Decimal). TypeDef returns the source
            // text of a default value: a pair of quotes for strings and 0 for numbers.
            Assert.Equal("System.Decimal", ValidateUtil.TypeToNet("NUMBER"));
            Assert.Equal("System.String", ValidateUtil.TypeToNet("varchar2"));
            Assert.Equal("", ValidateUtil.TypeToNet("date"));
            Assert.Equal("SqlDbType.Text", ValidateUtil.TypeToSql("text"));
            Assert.Equal("SqlDbType.Decimal", ValidateUtil.TypeToSql("numeric"));
            Assert.Equal("", ValidateUtil.TypeToSql("date"));
            Assert.Equal("\"\"", ValidateUtil.TypeDef("varchar"));
            Assert.Equal("0", ValidateUtil.TypeDef("Decimal"));
            Assert.Equal("", ValidateUtil.TypeDef("date"));

            // ST_Cursor maps to a cursor for Oracle but to Variant for SQL Server.
            Assert.Equal(OracleType.Cursor, ValidateUtil.TypeToORA(tagDataType.ST_Cursor));
            Assert.Equal(OracleType.Int32, ValidateUtil.TypeToORA(tagDataType.ST_Int));
            Assert.Equal(OracleType.Float, ValidateUtil.TypeToORA(tagDataType.ST_Number));
            Assert.Equal(OracleType.VarChar, ValidateUtil.TypeToORA(tagDataType.ST_Date));
            Assert.Equal(SqlDbType.Variant, ValidateUtil.TypeToSQL(tagDataType.ST_Cursor));
            Assert.Equal(SqlDbType.Int, ValidateUtil.TypeToSQL(tagDataType.ST_Int));
            Assert.Equal(SqlDbType.Decimal, ValidateUtil.TypeToSQL(tagDataType.ST_Number));
            Assert.Equal(SqlDbType.VarChar, ValidateUtil.TypeToSQL(tagDataType.ST_Boolean));
        }

        [Fact]
        public void NewDefaultRowAndDefaultCheck()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("guid");
            dt.Columns.Add("name");
            dt.Columns.Add("qty", typeof(decimal));
            dt.Columns.Add("n", typeof(int));
            dt.Columns.Add("day", typeof(DateTime));
            dt.Columns.Add("pic", typeof(byte[]));
            // A table with no rows reports false.
            Assert.False(ValidateUtil.DataRowCheckDefault(dt));

            // DataRowNewDefault returns a detached row, so the table stays empty. The guid column
            // holds a fresh GUID as text, other strings are empty, numbers are 0 and dates are
            // DBNull.
            DataRow dr = ValidateUtil.DataRowNewDefault(dt);
            Assert.Equal(0, dt.Rows.Count);
            Guid.Parse((string)dr["guid"]);
            Assert.Equal("", dr["name"]);
            Assert.Equal(0m, dr["qty"]);
            Assert.Equal(0, dr["n"]);
            Assert.Equal(DBNull.Value, dr["day"]);

            dt.Rows.Add(dr);
            // The untouched default row reports false. Setting qty to 0.00m reports true even
            // though it equals 0m numerically, so the check tells decimal scale apart.
            Assert.False(ValidateUtil.DataRowCheckDefault(dt));
            dr["qty"] = 0.00m;
            Assert.True(ValidateUtil.DataRowCheckDefault(dt));
            dr["qty"] = 0m;
            // A non-null byte array and a changed string count as changes as well.
            dr["pic"] = new byte[] { 1 };
            Assert.True(ValidateUtil.DataRowCheckDefault(dt));
            dr["pic"] = DBNull.Value;
            dr["name"] = "x";
            Assert.True(ValidateUtil.DataRowCheckDefault(dt));
        }

        [Fact]
        public void ConvertsLooseValues()
        {
            // null and DBNull both become empty strings. Among these inputs ToBoolean is true only
            // for "y", and "true" gives false.
            Assert.Equal("", ValidateUtil.ToString(null));
            Assert.Equal("", ValidateUtil.ToString(DBNull.Value));
            Assert.Equal("5", ValidateUtil.ToString(5));
            Assert.True(ValidateUtil.ToBoolean("y"));
            Assert.False(ValidateUtil.ToBoolean("true"));
            Assert.False(ValidateUtil.ToBoolean(null));
            // ToDecimal accepts a leading minus and a missing integer part, and returns 0 for any
            // other text instead of throwing. ToInt32 gives 0 for decimal or empty text, but
            // throws OverflowException for a well-formed integer beyond the Int32 range.
            Assert.Equal(12.5m, ValidateUtil.ToDecimal("12.5"));
            Assert.Equal(-0.5m, ValidateUtil.ToDecimal("-.5"));
            Assert.Equal(0m, ValidateUtil.ToDecimal("1.2.3"));
            Assert.Equal(0m, ValidateUtil.ToDecimal("abc"));
            Assert.Equal(0m, ValidateUtil.ToDecimal("-"));
            Assert.Equal(0m, ValidateUtil.ToDecimal(null));
            Assert.Equal(42, ValidateUtil.ToInt32("42"));
            Assert.Equal(0, ValidateUtil.ToInt32("4.2"));
            Assert.Equal(0, ValidateUtil.ToInt32(""));
            Assert.Throws<OverflowException>(() => ValidateUtil.ToInt32("99999999999"));
        }

        /// <summary>
        /// IsNumber allows one leading minus and requires digits after any decimal point, so "5."
        /// fails. IsInteger additionally rejects a decimal point.
        /// </summary>
        [Theory]
        [InlineData("12.5", true, false)]
        [InlineData("-.5", true, false)]
        [InlineData("-3", true, true)]
        [InlineData("7", true, true)]
        [InlineData("5.", false, false)]
        [InlineData("1-2", false, false)]
        [InlineData("1.2.3", false, false)]
        [InlineData("--1", false, false)]
        [InlineData("", false, false)]
        public void RecognisesNumbersAndIntegers(string text, bool number, bool integer)
        {
            Assert.Equal(number, ValidateUtil.IsNumber(text));
            Assert.Equal(integer, ValidateUtil.IsInteger(text));
        }

        [Fact]
        public void FindsAnotherProcessOfTheSameName()
        {
            // A copy of sleep under a name of its own, so no other process on the machine shares it.
            string exe = Path.Combine(Path.GetTempPath(), "olsl" + Process.GetCurrentProcess().Id);
            // Copying /bin/sleep ties this test to Unix-like systems.
            File.Copy("/bin/sleep", exe, true);
            Process first = Process.Start(exe, "30");
            Process second = Process.Start(exe, "30");
            try
            {
                // IsProcessExist is true only while another process runs under the same name as
                // the one given.
                Assert.True(ValidateUtil.IsProcessExist(first));
                // WaitForExit makes sure the killed copy is gone before the second check.
                second.Kill();
                second.WaitForExit();
                Assert.False(ValidateUtil.IsProcessExist(first));
            }
            finally
            {
                // The finally block kills the remaining copy and deletes the executable even when
                // an assertion fails.
                first.Kill();
                File.Delete(exe);
            }
        }

        [Fact]
        public void ReadsAndWritesMonosRegistry()
        {
            // A GUID subkey keeps runs apart. A value that was never written reads back as null.
            string userKey = "Software\\ObdaLinTests\\U" + Guid.NewGuid().ToString("N");
            ValidateUtil.RegCurrentUserSetValue(userKey, "Printer", "LPT1");
            Assert.Equal("LPT1", ValidateUtil.RegCurrentUserGetValue(userKey, "Printer"));
            Assert.Null(ValidateUtil.RegCurrentUserGetValue(userKey, "Missing"));
            Registry.CurrentUser.DeleteSubKeyTree(userKey);

            string machineKey = "Software\\ObdaLinTests\\M" + Guid.NewGuid().ToString("N");
            // The machine key is prepared through Registry directly, with a string value, a DWORD
            // and two subkeys.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(machineKey))
            {
                key.SetValue("Server", "localhost");
                key.SetValue("Port", 1433, RegistryValueKind.DWord);
                key.CreateSubKey("first").Close();
                key.CreateSubKey("second").Close();
            }
            try
            {
                // RegGetValueLong returns the stored object, null for a missing value and the
                // DWORD as an int. RegGetHKeyCount returns the subkey names, which are sorted here
                // because their order is not asserted.
                Assert.Equal("localhost", ValidateUtil.RegGetValueLong(machineKey, "Server", ""));
                Assert.Null(ValidateUtil.RegGetValueLong(machineKey, "Missing", ""));
                Assert.Equal(1433, ValidateUtil.RegGetValueLong(machineKey, "Port", 0));
                string[] names = ValidateUtil.RegGetHKeyCount(machineKey);
                Array.Sort(names);
                Assert.Equal(new[] { "first", "second" }, names);
                // A key that does not exist throws NullReferenceException instead of returning
                // null.
                Assert.Throws<NullReferenceException>(() => ValidateUtil.RegGetValueLong(machineKey + "\\None", "Server", ""));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(machineKey);
            }
        }
    }
}
