/*
 * Holds one column's description: its name, a data type given as text, maximum length, default
 * value and caption, plus a read-only flag the constructor leaves false.
 */
using System;

namespace ObdaLin.Framework
{
	[Serializable]
	public class DColumn
	{
		public DColumn(string ColumnName, string DataType,int MaxLength, object DefaultValue,string Caption)
		{
			this.ColumnName = ColumnName;
			this.DataType = DataType;
			this.MaxLength = MaxLength;
			this.DefaultValue = DefaultValue;
			this.Caption = Caption;
		}
		public string ColumnName;
		public string DataType;
		public int MaxLength;
		public bool ReadOnly;
		public object DefaultValue;
		public string Caption;
	}
}
