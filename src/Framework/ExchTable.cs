/*
 * Holds a named DataTable with a current-row Position and exposes its cells through an indexer.
 * Pack loads a source table either whole, in block mode, or as only its first row; in the second
 * case it also sets SqlBof and SqlEof from the requested move direction. Both Pack paths then
 * raise PackRow. The indexer, GetString, GetDecimal and ValueList all read the row at Position,
 * which DBMove, DBMoveTo, the DataTable setter and PreInsert change, and EOF and BOF report when
 * Position is off the table. CreateDataSource builds the table from a text declaration and adds
 * the guid column that Copy fills.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace ObdaLin.Framework
{
	[Serializable]
	public class ExchTable
	{
		public event PackRowEventHandler PackRow;
		protected virtual void OnPackRow()
		{
			// Raised at the end of both Pack paths; when nothing is subscribed, the
			// null-conditional call does nothing.
			PackRow?.Invoke(this, new EventArgs());
		}

		#region 属性
		/// <summary>
		/// SQL 语句切割器
		/// </summary>
		public SQLSplit SQLSplit
		{
			get{return _SQLSplit;}
			set{_SQLSplit = value;}
		}
		/// <summary>
		/// 数据来自数据表时的编辑状态
		/// </summary>
		public tagEditMode DataEditMode
		{
			get{return _DataEditMode;}
		}

		public bool SqlBof
		{
			get{return _sqlBof;}
			set{_sqlBof = value;}
		}
		public bool SqlEof
		{
			get{return _sqlEof;}
			set{_sqlEof = value;}
		}
		public bool IsBlock
		{
			get{return _isBlock;}
			set{_isBlock = value;}
		}
		public int Count
		{
			get
			{
				// Reports 0 instead of failing while no table is loaded.
				int ncount = 0;
				if(_DataTable != null)
				{
					ncount = _DataTable.Rows.Count;
				}
				return ncount;
			}
		}

		public int Position
		{
			get
			{
				return m_Position;
			}
			set
			{
				m_Position = value;
			}
		}
		/// <summary>
		/// 数据体的结构
		/// </summary>
		public DataTable DataSchema
		{
			set
			{
				_DataSchema = value;
			}
			get
			{
				return _DataSchema;
			}
		}

		/// <summary>
		/// 判断该字段是否存在
		/// </summary>
		/// <param name="columnName"></param>
		/// <returns></returns>
		public bool ExistColumn(string columnName)
		{
			// Requires a loaded table; both names are lowercased, so the match ignores case.
			columnName = columnName.ToLower();
			bool found = false;
			foreach(DataColumn dc in _DataTable.Columns)
			{
				string cName = dc.ColumnName.ToLower();
				if(columnName == cName)
				{
					found = true;
					break;
				}
			}
			return found;
		}

		/// <summary>
		/// 取字段长度
		/// </summary>
		/// <param name="columnName"></param>
		/// <returns></returns>
		public int getColumnMaxLen(string columnName)
		{
			// Looks in DataSchema rather than the loaded table and returns 0 when no schema is set
			// or no column matches, so 0 also stands for an unknown column.
			columnName = columnName.ToLower();
			int maxLen = 0;
			if(_DataSchema != null)
			{
				foreach(DataColumn dc in _DataSchema.Columns)
				{
					string cName = dc.ColumnName.ToLower();
					if(columnName == cName)
					{
						maxLen = dc.MaxLength;
						break;
					}
				}
			}
			return maxLen;
		}


		/// <summary>
		/// 实体表
		/// </summary>
		public DataTable DataTable
		{
			set
			{
				_DataTable = value;
				// The table takes this object's TableName. Position moves to 0 only when rows
				// exist, so an empty table leaves the previous Position in place.
				if (_DataTable != null)
				{
					_DataTable.TableName = _TableName;
					if (_DataTable.Rows.Count > 0)
					{
						m_Position = 0;
					}
				}
			}
			get
			{
				return _DataTable;
			}
		}
		/// <summary>
		/// 表名称
		/// </summary>
		public string TableName
		{
			set{_TableName = value;}
			get{return _TableName;}
		}
		/// <summary>
		/// 关键字列表
		/// </summary>
		public string KeyList
		{
			set{_keyList = value;}
			get{return _keyList;}
		}

		#endregion

		#region 数据输出 过载方法
		/// <summary>
		/// 如果传入了 Block 参数, 实体表是块方式, 还是现存方式
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="isBlock"></param>
		public void Pack(DataTable dt,bool isBlock,tagDBMoveMethod LoadMethod)
		{
			// In block mode LoadMethod is ignored.
			if (isBlock)
			{
				Pack(dt);
			}
			else
			{
				Pack(dt,LoadMethod);
			}
		}
		public void Pack(DataTable dt)
		{
			_isBlock = true;
			// A full copy of rows and schema, so later edits made here leave dt untouched.
			this._DataTable = dt.Copy();
			_DataTable.TableName = this._TableName;
			if (_DataTable.Rows.Count > 0)
			{
				m_Position = 0;
			}
			OnPackRow();
		}
		public void Pack(DataTable dt,tagDBMoveMethod LoadMethod)
		{
			_isBlock = false;
			// Only the structure is cloned; the first source row alone is then copied in and
			// accepted, so it is Unchanged rather than Added.
			this._DataTable = dt.Clone();
			_DataTable.TableName = this._TableName;
			if (dt.Rows.Count > 0)
			{
				DataRow dr = _DataTable.NewRow();
				dr.ItemArray = dt.Rows[0].ItemArray;
				_DataTable.Rows.Add(dr);
				_DataTable.AcceptChanges();
				m_Position = 0;
			}
			// The flags are only ever set to true here, never cleared, and only a source row count
			// below 2 is checked. Example: MoveFirst with a one-row dt sets both SqlBof and
			// SqlEof, while MoveFirst with three rows sets only SqlBof.
			switch(LoadMethod)
			{
				case tagDBMoveMethod.DM_MoveFirst:
					_sqlBof = true;
					if (dt.Rows.Count < 2)
					{
						_sqlEof = true;
					}
					break;
				case tagDBMoveMethod.DM_MovePrevious:
					if (dt.Rows.Count < 2)
					{
						_sqlBof = true;
					}
					break;
				case tagDBMoveMethod.DM_MoveNext:
					if (dt.Rows.Count < 2)
					{
						_sqlEof = true;
					}
					break;
				case tagDBMoveMethod.DM_MoveLast:
					_sqlEof = true;
					if (dt.Rows.Count < 2)
					{
						_sqlBof = true;
					}
					break;
			}
			OnPackRow();
		}

		public decimal GetDecimal(object index)
		{
			// Reads through the indexer, so the value arrives as the altered string and is then
			// handed to ValidateUtil.ToDecimal.
			return ValidateUtil.ToDecimal(this[index]);
		}
		
		public string GetString(object index)
		{
			return ValidateUtil.ToString(this[index]);
		}

		/// <summary>
		/// 仅在Block状态读写
		/// </summary>
		public object this[object index]
		{
			get
			{
				DataRow dr = null;
				if (_DataTable == null)
				{
					return "";
				}
				// A position off the table, such as the initial -1 or past the last row after
				// DBMove, reads as an empty string.
				if(m_Position < 0 || m_Position > _DataTable.Rows.Count-1 || _DataTable.Rows.Count<=0)
				{
					return "";
				}
				dr = _DataTable.Rows[m_Position];
				switch(index.GetType().FullName)
				{
					case "System.String":
						string str = (string)index;
						if(_DataTable.Columns.IndexOf(str) >= 0)
						{
							// The trimmed text has apostrophes and commas swapped for full-width
							// forms, so " a,b " comes back as "a，b" and cannot add separators to
							// ValueList output.
							return dr[str].ToString().Trim().Replace("'","‘").Replace(",","，");
						}
						return "";
					case "System.Int16":
					case "System.Int32":
					case "System.Int64":
						// Int64 keys are narrowed to int before the column-count check.
						int i = Convert.ToInt32(index);
						if(_DataTable.Columns.Count > i)
						{
							return dr[i].ToString().Trim().Replace("'","‘").Replace(",","，");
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
				if (_DataTable == null)
				{
					return;
				}
				// Writes off the table are dropped silently; a write stores the raw value without
				// the character swaps the getter applies.
				if(m_Position < 0 || m_Position > _DataTable.Rows.Count-1 || _DataTable.Rows.Count<=0)
				{
					return;
				}
				dr = _DataTable.Rows[m_Position];
				switch(index.GetType().FullName)
				{
					case "System.String":
						string str = (string)index;
						if(_DataTable.Columns.IndexOf(str) >= 0)
						{
							dr[str] = value;
						}
						break;
					case "System.Int16":
					case "System.Int32":
					case "System.Int64":
						int i = Convert.ToInt32(index);
						if(_DataTable.Columns.Count > i)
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

		#endregion

		#region 数据输出 仅在Brower方式下
		public string ValueList()
		{
			return ValueList(this._keyList);
		}
		public string ValueList(string KeyList)
		{
			string str = "";
			// Each key is looked up through the indexer, joined with commas, and the trailing
			// comma is cut off. Example: keys "id,no" with values 5 and 7 give "5,7". Keys are not
			// trimmed, so "id, no" looks up " no" and gets "". An empty key list splits to one
			// empty name, which reads as "", so the result is "".
			string[] array = KeyList.Split(',');
			for(int i = 0; i < array.Length; i++)
			{
				str = str + this[array[i]]+ ",";
			}
			str = str.Substring(0,str.Length - 1);
			return str;
		}
		#endregion

		#region 使用户可控制数据导航
		public void DBMove(tagDBMoveMethod MoveMethod)
		{
			// Nothing is bounds-checked here; moving past either end leaves Position off the
			// table, which EOF or BOF then report. DM_MoveTo just returns to row 0, and DBMoveTo
			// takes an explicit index.
			switch(MoveMethod)
			{
				case tagDBMoveMethod.DM_MoveFirst:
					m_Position = 0;
					break;
				case tagDBMoveMethod.DM_MoveNext:
					m_Position = m_Position + 1;
					break;
				case tagDBMoveMethod.DM_MovePrevious:
					m_Position = m_Position - 1;
					break;
				case tagDBMoveMethod.DM_MoveLast:
					m_Position = _DataTable.Rows.Count - 1;
					break;
				case tagDBMoveMethod.DM_MoveTo:
					m_Position = 0;
					break;
			}
		}
		public void DBMoveTo(int index)
		{
			// An out-of-range index parks the cursor at -1, so BOF becomes true and reads give an
			// empty string.
			if (index>-1 && index<_DataTable.Rows.Count)
			{
				m_Position = index;
			}
			else
			{
				m_Position = -1;
			}
		}

		public bool EOF
		{
			get
			{
				// True past the last row or for an empty table; a loaded table is required.
				if (m_Position > _DataTable.Rows.Count-1 || _DataTable.Rows.Count<=0)
				{
					return true;
				}
				return false;
			}
		}
		public bool BOF
		{
			get
			{
				// True before the first row, which includes the initial -1.
				if (m_Position<0 ||_DataTable.Rows.Count<=0)
				{
					return true;
				}
				return false;
			}
		}

		#endregion

		private string _keyList = "";
		private DataTable _DataTable = null;
		private string _TableName = "";
		private DataTable _DataSchema = null;

		//当前游标位置
		private int m_Position = -1;
		private bool _isBlock = true;

		private bool _sqlBof = false;
		private bool _sqlEof = false;

		//记录当前表的编辑状态  当用于从数据表中加载数据时有效.
		private tagEditMode _DataEditMode = tagEditMode.EM_Brower;

        //SQL 语句切割器 必须为每个类创建独立实例 切记
		private SQLSplit _SQLSplit = new SQLSplit();

		/// <summary>
		/// Starts with no table, Position -1 and mode EM_Brower; keyList becomes the default for
		/// the parameterless ValueList.
		/// </summary>
		public ExchTable(string tabName,string keyList)
		{
			this._keyList = keyList;
			this._DataTable = null;
			this._TableName = tabName;
			this._DataSchema = null;
			this.m_Position = -1;
			_DataEditMode = tagEditMode.EM_Brower;
		}

		public ExchTable()
		{
			this._keyList = "";
			// Uses the literal name "TableName" and an empty key list, so ValueList() returns ""
			// here.
			this._TableName = "TableName";
			this._DataTable = null;
			this._DataSchema = null;
			this.m_Position = -1;
			_DataEditMode = tagEditMode.EM_Brower;
		}

		/// <summary>
		/// 置为添加 SQL 语句
		/// </summary>
		public void PreInsert()
		{
			if (_DataTable != null)
			{
				// Does nothing without a loaded table. Otherwise the row ValidateUtil returns is
				// appended, becomes current, and the mode switches to EM_Insert.
				DataRow newRow = ValidateUtil.DataRowNewDefault(_DataTable);
				_DataTable.Rows.Add(newRow);
				m_Position=_DataTable.Rows.Count-1;
				this._DataEditMode = tagEditMode.EM_Insert;
			}
		}
		/// <summary>
		/// 置为修改 SQL 语句
		/// </summary>
		public void PreUpdate()
		{
			// Only the mode changes; Position and the data stay as they are.
			_DataEditMode = tagEditMode.EM_Update;
		}
		
		/// <summary>
		/// 将传入的表 dt 中的数值传入 本表活动行中
		/// </summary>
		/// <param name="dt"></param>
		public void AssignToDataTable(DataTable dt)
		{
			int j;
			foreach(DataColumn dc in _DataTable.Columns)
			{
				// Columns are matched by name and any absent from dt are skipped. Values come from
				// dt's first row and go into the row at Position, so dt needs a row and Position
				// must be valid.
				j = dt.Columns.IndexOf(dc.ColumnName);
				if (j > -1)
				{
					_DataTable.Rows[m_Position][dc] = dt.Rows[0][j];
				}
			}
		}
		public void AssignToDataTable(DataRow dr)
		{
			// Does the same copy as the table overload, taking values from dr itself instead of a
			// first row.
			DataTable dt = dr.Table;
			int j;
			foreach(DataColumn dc in _DataTable.Columns)
			{
				j = dt.Columns.IndexOf(dc.ColumnName);
				if (j > -1)
				{
					_DataTable.Rows[m_Position][dc] = dr[j];
				}
			}
		}

		public void AcceptChanges()
		{
			if (_DataTable != null)
			{
				_DataTable.AcceptChanges();
			}
		}
		/// <summary>
		/// 用游标,或另外约定的方式构宅自附加字段
		/// </summary>
		/// <param name="columnName"></param>
		/// <param name="dataType"></param>
		public void AddUserColumn(string columnName,tagDataType dataType)
		{
			if (_DataTable != null)
			{
				// ST_Int maps to Int32, ST_Number to Decimal, and every other type to String;
				// nothing is added while no table is loaded.
				switch(dataType)
				{
					case tagDataType.ST_Int :
						_DataTable.Columns.Add(new DataColumn(columnName,typeof(System.Int32)));
						break;
					case tagDataType.ST_Number :
						_DataTable.Columns.Add(new DataColumn(columnName,typeof(System.Decimal)));
						break;
					default :
						_DataTable.Columns.Add(new DataColumn(columnName,typeof(System.String)));
						break;
				}
			}
		}
		public DataTable CreateDataSource(string DeclareString)
		{
			//string形式示例:
			//	edr_m_id nvarchar,edr_m_no number,edr_m_date number,edr_m_time number,
			//	edr_inno nvarchar,whcode nvarchar,wsrvtype nvarchar,edr_note nvarchar,
			//	sup_id nvarchar,done number,editor nvarchar,recorder nvarchar,
			//	crtdate number,crttime number,rct_no nvarchar,matno nvarchar,
			//	erpbillno nvarchar,ToCustId nvarchar

			string[] strArrays = DeclareString.Split(',');
			int ColumnSum = strArrays.Length;
			DataTable dt = new DataTable();
			for(int i=0; i < ColumnSum; i++)
			{
				// Each entry is trimmed and lowercased and must split on single spaces into
				// exactly a name and a type. Anything else, such as two spaces between them, makes
				// the whole call return null without touching DataTable.
				string[] ArrayString = strArrays[i].Trim().ToLower().Split(' ');
				if(ArrayString.Length!=2)
				{
					return null;
				}
				string columnName = ArrayString[0];
				string dataType = ArrayString[1];
				// Example: "Id NVARCHAR, qty number" yields columns id (String) and qty (Decimal),
				// and then guid.
				switch(dataType)
				{
					case "char":
					case "nvarchar":
					case "varchar" :
						dataType = "System.String";
						break;
					case "number":
						dataType = "System.Decimal";
						break;
					default:
						return null;
				}
				dt.Columns.Add(columnName,Type.GetType(dataType));
			}
			// Copy writes a new identifier into this extra column.
			dt.Columns.Add("guid",Type.GetType("System.String"));
			
			// Goes through the property setter, so the table takes TableName, and because it has
			// no rows, Position stays as it was.
			this.DataTable = dt;
			return dt;
		}

		public ExchTable Clone()
		{
			// Copies structure only and needs a loaded table; the DataSchema reference is shared,
			// not copied, and the empty table leaves the clone at Position -1.
			ExchTable et = new ExchTable(TableName,KeyList);
			et.DataTable = _DataTable.Clone();
            et.DataSchema = _DataSchema;
			return et;
		}

		public void Defaule()
		{
            PreInsert();
		}

        public ExchTable Copy()
        {
            ExchTable et = new ExchTable(TableName, KeyList);
            // Rows are copied, the first gets a new guid, and the copy is marked EM_Insert;
            // writing that guid needs a guid column, such as the one CreateDataSource adds.
            et.DataTable = _DataTable.Copy();
            if (et.DataTable.Rows.Count > 0)
                et.DataTable.Rows[0]["guid"] = Guid.NewGuid().ToString();
            et.DataSchema = _DataSchema;
            et._DataEditMode = tagEditMode.EM_Insert;
            return et;
        }
	}
}
