/*
 * Serializable record of one column's name, type, length, scale and remark. The five-argument
 * constructor fills every field except table_name, which callers set separately.
 */
using System;

namespace ObdaLin.Framework
{
	#region Comments
	/// <summary>
	/// Table struce. for display.
	/// </summary>
	#endregion Comments

	[Serializable]
	public class TblStruce
	{
		public string table_name;
		public string column_name;
		public string data_type;
		public int data_length;
		public int data_scale;
		public string remark;

        public TblStruce(string name, string type,int length, int scale, string rem)
        {
            column_name = name;
            data_type = type;
            data_length = length;
            data_scale = scale;
            remark = rem;
        }
        public TblStruce()
        {

        }
	}
}
