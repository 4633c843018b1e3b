/*
 * Wraps a DataTable with a cursor on one row. The constructor copies another table's columns and
 * rows, and the Assign overloads append rows from an object array, a list of arrays or a table.
 * Each Assign ends by accepting changes and moving Position to row 0 whenever the table holds
 * rows, so the object indexer can read or write cells straight away. The CreateTable methods first
 * build an empty cursor with the right columns and then fill it through Assign. Position starts at
 * -1, where reads return an empty string and writes do nothing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections;

namespace ObdaLin.Framework
{
	[Serializable]
	public class DataCursor: DataTable 
	{
		protected string				mTableKeys;
		protected string				mTableName;
		protected string				mTableView;
		protected string				mTableSelect;
		protected DColumn[]				mTableColumn;

		//当前游标位置
		private int mPosition = -1;
		/// <summary>
		/// Copies only column names and types, then each row's values; the copied rows stay in the
		/// Added state because no AcceptChanges follows.
		/// </summary>
		public DataCursor(DataTable dt)
		{
			foreach(DataColumn dc in dt.Columns)
			{
				this.Columns.Add(dc.ColumnName,dc.DataType);
			}
			foreach(DataRow dr in dt.Rows)
			{
				this.Rows.Add(dr.ItemArray);
			}
		}

		public string TableKeys
		{
			get{return this.mTableKeys;}
		}
		public string TableView
		{
			get{return this.mTableView;}
		}
		public string TableSelect
		{
			get{return this.mTableSelect;}
		}
		public DColumn[] TableCouumns
		{
			get{return this.mTableColumn;}
		}

		public static DataCursor CreateTable(ArrayList data)
		{
			DataTable dt = new DataTable();
			if(data.Count > 0)
			{
				// Column types are taken from the values in the first array, and no name is given,
				// so the collection assigns its default names; an empty list yields a cursor with
				// no columns and no rows.
				foreach(object val in (object[])data[0])
				{
					dt.Columns.Add(null, val.GetType());
				}
			}
			DataCursor dc = new DataCursor(dt);
			dc.Assign(data);
			return dc;
		}

		public DataCursor CreateTable(object[] data)
		{
			DataTable dt = new DataTable();
			// The result has this cursor's column names and types and a single row holding data.
			foreach(DataColumn col in this.Columns)
			{
				dt.Columns.Add(col.ColumnName, col.DataType);
			}
			DataCursor dc = new DataCursor(dt);
			dc.Assign(data);
			return dc;
		}

		/// <summary>
		/// 游标当前位置
		/// </summary>
		public int Position
		{
			get
			{
				return mPosition;
			}
			set
			{
				mPosition = value;
			}
		}
		//为游标赋值　数组形式
		public void Assign(object[] data)
		{
			this.BeginLoadData();
			DataRow dw = this.NewRow();
			for(int i = 0; i < data.Length; i++)
			{
				// Values are placed by position, so data must not have more elements than the
				// table has columns; cells past the end of data keep the new row's defaults.
				dw[i] = data[i];
			}
			this.Rows.Add(dw);
			this.AcceptChanges();
			this.EndLoadData();
			if(Rows.Count > 0)
			{
				mPosition = 0;
			}
		}
		//为游标赋值 –> 游标	
		public void Assign(ArrayList data)
		{
			this.BeginLoadData();
			for(int i = 0; i < data.Count; i++)
			{
				object[] s = (object[])data[i];
				DataRow dw = this.NewRow();
				for(int j = 0; j < s.Length; j++)
				{
					dw[j] = s[j];
				}
				this.Rows.Add(dw);
			}
			this.AcceptChanges();
			this.EndLoadData();
			if(Rows.Count > 0)
			{
				mPosition = 0;
			}
		}

		//为游标赋值 –> 表
		public void Assign(DataTable dt)
		{
			this.BeginLoadData();
			DataRow dw ;
			foreach(DataRow dr in dt.Rows)
			{
				dw = NewRow();
				foreach(DataColumn dc in Columns)
				{
					string sName = dc.ColumnName;
					// Columns are matched by name, so every column of this cursor must also exist
					// in dt; extra columns in dt are ignored.
					dw[sName] = dr[sName];
				}
				this.Rows.Add(dw);
			}
			this.AcceptChanges();
			this.EndLoadData();
			if(Rows.Count > 0)
			{
				mPosition = 0;
			}
		}

		//为游标赋值 –> 用户输入字段
		public object this[object index]
		{
			get
			{
				DataRow dr = null;
				if(mPosition<0 || mPosition > Rows.Count-1 || Rows.Count<=0)
				{
					return "";
				}
				dr=Rows[mPosition];
				switch(index.GetType().FullName)
				{
					case "System.String":
						string str = (string)index;
						if(this.Columns.IndexOf(str) >= 0)
						{
							// Cells come back as trimmed strings; a DBNull cell and an unknown
							// column name both give an empty string.
							return dr[str].ToString().Trim();
						}
						return "";
					case "System.Int16":
					case "System.Int32":
					case "System.Int64":
						// Int16, Int32 and Int64 keys are all converted to int before the
						// column-count check.
						int i = Convert.ToInt32(index);
						if(this.Columns.Count > i)
						{
							return dr[i].ToString().Trim();
						}
						return "";
					default:
						MessageBox.Show("IndexKey 类型错误.");
						return "";
				}
			}
			set
			{
				DataRow dr = null;
				if(mPosition<0 || mPosition > Rows.Count-1 || Rows.Count<=0)
				{
					return;
				}
				dr=Rows[mPosition];
				switch(index.GetType().FullName)
				{
					case "System.String":
						string str = (string)index;
						if(this.Columns.IndexOf(str) >= 0)
						{
							dr[str]  = value;
						}
						break;
					case "System.Int16"  :
					case "System.Int32"  :
					case "System.Int64"  :
						int i = Convert.ToInt32(index);
						if(this.Columns.Count > i)
						{
							dr[i] = value;
						}
						break;
					default:
						MessageBox.Show("IndexKey 类型错误.");
						break;
				}
			}
		}
	}
}
