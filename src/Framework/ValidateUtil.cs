/*
 * Static helpers for the data layer that work independently of each other. They map database type
 * names to .NET or SqlDbType names and to default-value literals, and create or inspect rows
 * filled with defaults. They build SQL where and order-by fragments from comma-separated key
 * lists, read and write registry values, and convert loose objects to string, bool, decimal or int
 * with empty or zero fallbacks. The remaining helpers map tagDataType to Oracle and SQL Server
 * parameter types and detect another process with the same name. IsNumber and IsInteger gate
 * ToDecimal and ToInt32, and DataRowListValue produces the comma-separated value form that
 * SQLAddWhere splits.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Data.OracleClient;
using System.Security.Permissions;
using System.Security.Principal;

namespace ObdaLin.Framework
{
	/// <summary>
	/// Summary description for ValidateUtil.
	/// </summary>
	public class ValidateUtil
	{
        #region 字段类型转换D
        /// <summary>
        /// Matches the lower-cased name and returns a type name as text; for example, "NUMBER"
        /// gives "System.Decimal". An unlisted name such as "date" gives an empty string, and a
        /// null type throws on ToLower.
        /// </summary>
        public static string TypeToNet(string type)
        {
            string result="";
            switch (type.ToLower())
            {
                case "varchar":
                case "varchar2":
                case "text":
                    result = "System.String";
                    break;
                case "numeric":
                case "number":
                case "decimal":
                    result = "System.Decimal";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns the enum member's name as source text, such as "SqlDbType.Decimal", not a
        /// SqlDbType value; an unlisted name gives an empty string.
        /// </summary>
        public static string TypeToSql(string type)
        {
            string result="";
            switch (type.ToLower())
            {
                case "varchar":
                case "varchar2":
                    result = "SqlDbType.VarChar";
                    break;
                case "decimal":
                case "numeric":
                case "number":
                    result = "SqlDbType.Decimal";
                    break;
                case "text":
                    result = "SqlDbType.Text";
                    break;
            }
            return result;
        }
        #endregion
        #region 取数据表类型缺省值
        /// <summary>
        /// Returns a C# literal as text: a pair of double-quote characters for string types, "0"
        /// for numeric types, and an empty string for anything else.
        /// </summary>
        public static string TypeDef(string type)
        {
            string result="";
            switch (type.ToLower())
            {
                case "varchar":
                case "varchar2":
                case "text":
                    result = "\"\"";
                    break;
                case "numeric":
                case "decimal":
                case "number":
                    result = "0";
                    break;
            }
            return result;
        }
        #endregion
        #region 数据行中是否有缺省值
        /// <summary>
        /// Looks only at the first row and returns true as soon as any non-guid column's text
        /// differs from the default DataRowNewDefault writes. For example, a String or Byte[] column
        /// must be non-empty, and an Int32 or Decimal column must not read "0", so a decimal 0.00
        /// reads "0.00" and counts as set. Columns of other types are ignored, and an empty table
        /// returns false.
        /// </summary>
        public static bool DataRowCheckDefault(DataTable dt)
        {
            bool hasDefault = false;

            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                foreach (DataColumn column in dt.Columns)
                {

                    if (column.ColumnName.ToLower() != "guid")
                    {
                        switch (column.DataType.ToString())
                        {
                            case "System.String":
                            case "System.Byte[]":
                                if (dr[column.ColumnName].ToString() != "")
                                    hasDefault = true;
                                break;
                            case "System.Int32":
                            case "System.Decimal":
                                if (dr[column.ColumnName].ToString() != "0")
                                    hasDefault = true;
                                break;
                        }
                        if (hasDefault) break;
                    }
                }
            }
            return hasDefault;
        }
        /// <summary>
        /// The new row is not added to the table, so the caller must add it with Rows.Add. String
        /// columns get "", and Int32 and Decimal columns get 0. Byte[] and all other types keep
        /// what NewRow gave them.
        /// </summary>
        public static DataRow DataRowNewDefault(DataTable dt)
        {
            DataRow dr = dt.NewRow();
            if (dt.Columns.IndexOf("guid") > -1)
            {
                // Every new row gets a freshly generated guid string whenever the table has a guid
                // column.
                dr["guid"] = Guid.NewGuid().ToString().Trim();
            }
            foreach (DataColumn column in dt.Columns)
            {
                if (column.ColumnName.ToLower() != "guid")
                {
                    switch (column.DataType.ToString())
                    {
                        case "System.String":
                            dr[column.ColumnName] = "";
                            break;
                        case "System.Byte[]":
                            break;
                        case "System.Int32":
                        case "System.Decimal":
                            dr[column.ColumnName] = 0;
                            break;
                    }
                }
            }
            return dr;
        }
        #endregion
        #region 取行对应键值的列表
        /// <summary>
        /// Joins the row's values for the listed columns, in list order, with commas; for example,
        /// keys "a,b" with values 1 and x give "1,x". Names are not trimmed, so "a, b" looks up a
        /// column named " b". A value that itself contains a comma splits into two values when
        /// SQLAddWhere splits the result.
        /// </summary>
        public static string DataRowListValue(DataRow dr, string KeyList)
        {
            string result = "";
            string[] keys = KeyList.Split(',');
            for (int i = 0; i < keys.Length; i++)
            {
                if (i == 0)
                    result = dr[keys[i]].ToString();
                else
                    result = result + "," + dr[keys[i]].ToString();
            }
            return result;
        }
        #endregion
        #region 主键添加关系运算取行对应键值
        /// <summary>
        /// Uses equality as the comparison operator.
        /// </summary>
        public static string SQLAddWhere(string KeyList, string Values)
        {
            return SQLAddWhere(KeyList, Values, "=");
        }
        /// <summary>
        /// Pairs keys and values by position and joins the conditions with " and ". If there are
        /// fewer values than keys the result is an empty string, and extra values are ignored. An
        /// empty value becomes an is-null-or-empty test, and other values are quoted with single
        /// quotes doubled. Keys and Oper are inserted as given. For example, keys "pt_no,st_no"
        /// with values "A1," give "pt_no='A1' and (st_no is null or st_no='' )".
        /// </summary>
        public static string SQLAddWhere(string KeyList, string Values, string Oper)
        {
            string result = "";
            string[] Kstr = KeyList.Split(',');

            string[] Vstr = Values.Split(',');

            if (Kstr.Length <= Vstr.Length)
            {
                for (int i = 0; i < Kstr.Length; i++)
                {

                    if (result == "")
                    {
                        if (Vstr[i].Length == 0)
                            result = "(" + Kstr[i] + " is null or " + Kstr[i] + "='' )";
                        else
                            result = Kstr[i] + Oper + "'" + Vstr[i].Replace("'", "''") + "'";
                    }
                    else
                    {
                        if (Vstr[i].Length == 0)
                            result = result + " and (" + Kstr[i] + " is null or " + Kstr[i] + "='' )";
                        else
                            result = result + " and " + Kstr[i] + Oper + "'" + Vstr[i].Replace("'", "''") + "'";
                    }
                }
            }
            return result;
        }
        #endregion
        #region 排序
        /// <summary>
        /// Appends " desc " to every key and joins them with commas; "a,b" gives "a desc ,b desc ".
        /// An empty KeyList still splits into one empty key and yields " desc ".
        /// </summary>
        public static string SQLOrderDesc(string KeyList)
        {
            string result = "";
            foreach (string key in KeyList.Split(','))
            {
                if (result == "")
                    result = key + " desc ";
                else
                    result = result + "," + key + " desc ";
            }
            return result;
        }
        #endregion
        #region   根据注册表的键得到该键下面的所有值（隶属于该键）
        //四种情况：1：子键;2：值名称;3：值;4：以"子键."或"值名称"形式的键。
        public static string[] RegGetHKeyCount(string HKeyString)
        {
            // Opens the path under HKEY_LOCAL_MACHINE read-only and returns the names of its
            // direct subkeys, not its values. A missing key makes OpenSubKey return null, so the
            // next call throws.
            RegistryKey rootOpenKey = Registry.LocalMachine.OpenSubKey(HKeyString);
            string[] names = rootOpenKey.GetSubKeyNames();
            rootOpenKey.Close();
            return names;
        }

        /// <summary>
        /// 根据提供的注册表的表项名得到对应的值
        /// </summary>
        /// <param name="HKeyString">注册表表项名</param>
        /// <param name="ValueName">得到的值名称</param>
        /// <param name="Value">得到的值</param>
        /// <returns>得到的值</returns>
        public static string RegGetValueLong(string HKeyString, string ValueName, string Value)
        {
            string Value2 = "";
            RegistryKey rootOpenKey = Registry.LocalMachine.OpenSubKey(HKeyString);
            // Reads from HKEY_LOCAL_MACHINE. A missing value name gives null, while a value stored
            // with a non-string type makes the cast throw.
            Value2 = (string)rootOpenKey.GetValue(ValueName);
            rootOpenKey.Close();
            return Value2;
        }
        /// <summary>
        /// 根据提供的注册表的表项名得到对应的值
        /// </summary>
        /// <param name="HKeyString">注册表表项名</param>
        /// <param name="ValueName">得到的值名称</param>
        /// <param name="Value">得到的值</param>
        /// <returns></returns>
        public static int RegGetValueLong(string HKeyString, string ValueName, int Value)
        {
            // This overload is chosen when the third argument is an int. The value must be stored
            // as a DWORD, and a missing value makes the unboxing to int throw.
            int Value2 = 0;
            RegistryKey rootOpenKey = Registry.LocalMachine.OpenSubKey(HKeyString);
            Value2 = (int)rootOpenKey.GetValue(ValueName);
            rootOpenKey.Close();
            return Value2;
        }
        /// <summary>
        /// RegCurrentUserSetValue    设置注册表值
        /// </summary>
        /// <param name="HKeyString">表项名</param>
        /// <param name="ValueName">值名称</param>
        /// <param name="Value">要设置的值</param>
        public static void RegCurrentUserSetValue(string HKeyString, string ValueName, string Value)
        {
            // CreateSubKey opens the key under HKEY_CURRENT_USER for writing, creating it and any
            // missing parents first; the string is stored as a text value.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(HKeyString);
            key.SetValue(ValueName, Value);
            key.Close();
        }
        /// <summary>
        /// 根据提供的注册表的表项名得到对应的值
        /// </summary>
        /// <param name="HKeyString">注册表表项名</param>
        /// <param name="ValueName">要获得的值的名称</param>
        /// <returns></returns>
        public static string RegCurrentUserGetValue(string HKeyString, string ValueName)
        {
            string Value = "";
            // Because this uses CreateSubKey, reading also creates the key when it is absent; a
            // missing value name returns null.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(HKeyString);
            Value = (string)key.GetValue(ValueName);
            key.Close();
            return Value;
        }
        #endregion
		#region Convert to String/Number
		/// <summary>
		/// Null, and any object whose text is empty (DBNull.Value, for example), give "";
		/// everything else goes through Convert.ToString.
		/// </summary>
		public static string ToString(Object val)
		{
			string result="";
			if (val != null)
			{
				if (val.ToString().Length > 0)
				{
                    result = Convert.ToString(val);
				}
			}
			return result;
        }
        /// <summary>
        /// Only "Y" in either case gives true; "true", "1" and null all give false.
        /// </summary>
        public static bool ToBoolean(Object val)
        {
            bool result = false;
            if (val != null)
            {
                if (val.ToString().ToUpper() == "Y")
                {
                    result = true;
                }
            }
            return result;
        }

		/// <summary>
		/// The original object is converted only after IsNumber accepts its text; for example,
		/// "12.5" gives 12.5, while "1.2.3" or "abc" leave the result at 0.
		/// </summary>
		public static decimal ToDecimal(Object val)
		{
			decimal result=0;
			if(val != null)
			{
				string strVal=val.ToString();
                if (IsNumber(strVal) && strVal.Length > 0)
                {
                    result = Convert.ToDecimal(val);
                }
			}
			return result;
		}

        /// <summary>
        /// Accepts only digits with an optional leading minus: "-12" and "7" pass, while "1-2",
        /// "4.2" and "" fail.
        /// </summary>
        public static bool IsInteger(string strNumber)
		{
			Regex notNumberRegex=new Regex(@"[^0-9-]");
			Regex pureNumberRegex=new Regex(@"^-[0-9]+$|^[0-9]+$");
			return (!notNumberRegex.IsMatch(strNumber)) && pureNumberRegex.IsMatch(strNumber);
		}

        /// <summary>
        /// Rejects any character other than digits, dot and minus, then rejects two dots or two
        /// minus signs separated only by digits. Finally the text must fit one of two shapes.
        /// "12.5" and "-.5" pass the first shape and "-3" passes the second, while "5." fails
        /// because both shapes forbid a trailing dot.
        /// </summary>
        public static bool IsNumber(string strNumber)
		{
			Regex notNumberRegex=new Regex(@"[^0-9.-]");
			Regex pureNumberRegex1=new Regex(@"[0-9]*[.][0-9]*[.][0-9]*");
			Regex pureNumberRegex2=new Regex(@"[0-9]*[-][0-9]*[-][0-9]*");
            string pattern1 = @"^([-]|[.]|[-.]|[0-9])[0-9]*[.]*[0-9]+$";
			string pattern2=@"^[-]?[0-9]+$";
            Regex pureNumberRegex3 = new Regex("(" + pattern1 + ")|(" + pattern2 + ")");
			return (!notNumberRegex.IsMatch(strNumber))
				&& (!pureNumberRegex1.IsMatch(strNumber))
				&& (!pureNumberRegex2.IsMatch(strNumber))
				&& pureNumberRegex3.IsMatch(strNumber);
		}

		/// <summary>
		/// "42" gives 42, while "4.2" gives 0 because IsInteger rejects it. A digit string beyond
		/// the Int32 range still passes IsInteger and makes Convert.ToInt32 throw
		/// OverflowException.
		/// </summary>
		public static Int32 ToInt32(Object val)
		{
			Int32 result=0;
			if(val != null)
			{
				string strVal=val.ToString();
				if((strVal.Length > 0))
				{
					if(IsInteger(strVal))
					{
						result=Convert.ToInt32(val);
					}
				}
			}
			return result;
		}
		#endregion
		#region Convert DataType
		/// <summary>
		/// ST_String, and any tagDataType value not listed, maps to VarChar; ST_Number maps to
		/// Float, not Number.
		/// </summary>
		public static OracleType TypeToORA(tagDataType type)
		{
			OracleType result=OracleType.VarChar;
			switch(type)
			{
				case tagDataType.ST_Cursor:
					result=OracleType.Cursor;
					break;
				case tagDataType.ST_Int:
					result=OracleType.Int32;
					break;
				case tagDataType.ST_Number:
					result=OracleType.Float;
					break;
				case tagDataType.ST_String:
				default:
					break;
			}
			return result;
		}
		
		/// <summary>
		/// Same mapping for SQL Server parameters, except that ST_Cursor, which has no SQL Server
		/// counterpart here, becomes Variant.
		/// </summary>
		public static SqlDbType TypeToSQL(tagDataType type)
		{
			SqlDbType result=SqlDbType.VarChar;
			switch(type)
			{
				case tagDataType.ST_Cursor:
					result=SqlDbType.Variant;
					break;
				case tagDataType.ST_Int:
					result=SqlDbType.Int;
					break;
				case tagDataType.ST_Number:
					result=SqlDbType.Decimal;
					break;
				case tagDataType.ST_String:
				default:
					break;
			}
			return result;
		}
        #endregion Convert DataType

        #region IsProcessExist
        /// <summary>
        /// Compares by process name only. The result is true when any other process with that name
        /// exists, for example a second copy of the client already running, and the current process
        /// itself is never counted.
        /// </summary>
        public static bool IsProcessExist(Process current)
        {
            bool result = false;
            Process[] arrPros = Process.GetProcessesByName(current.ProcessName);
            foreach (Process p in arrPros)
            {
                if (p.Id != current.Id)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
        #endregion IsProcessExist
    }
}
