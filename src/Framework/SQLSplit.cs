/*
 * Builds a SELECT statement from separately stored clauses, then limits its row count for Oracle
 * or SQL Server. Callers set the clause properties or combine conditions with AddSQLWhere and
 * AddSQLOrderBy. AddWhereForMove sets an ordering and a key condition that step to the first,
 * last, next or previous record, or to a given one, by key values. Reading SQL runs RebuildSQL,
 * which joins the clauses, appends the move condition and then applies rownum or TOP according to
 * DBType and IsBlock. The static GetSQLKeyValue overloads join several key columns into one
 * expression in Oracle or SQL Server syntax.
 */
using System;
using System.Data.SqlClient;
using System.Xml.Serialization;
using System.Data.OracleClient;

namespace ObdaLin.Framework
{
	/// <summary>
	///DB常用语句处理（SQLServer、Oracle）
	/// </summary>
	[Serializable()]
	public class SQLSplit
	{
        /// <summary>
        /// While false, RebuildSQL limits the result to two rows for either provider.
        /// </summary>
        private bool isBlock = false;
		private string _SubSelect;
		private string _SubFrom;
		private string _SubWhere;
		private string _SubOrderBy;
		private string _SubGroupBy;
		private string _SubHaving;
		/// <summary>
		/// Condition produced by AddWhereForMove. It is kept apart from SQL_Where so that
		/// RebuildSQL can append it on its own.
		/// </summary>
		private string _WhereForMove;
        private string SQL_KeyList;
        /// <summary>
        /// Zero until set. In block mode SQL Server replaces a non-positive value with 50, while
        /// Oracle then adds no row limit at all.
        /// </summary>
        private int _BlockSize;

        private tagDBType _dbType;
        public tagDBType DBType
        {
            get
            {
                return _dbType;
            }

            set
            {
                _dbType = value;
            }
        }
        /// <summary>
        /// The row count used for block read.
        /// </summary>
        public int BlockSize
        {
            get
            {
                return _BlockSize;
            }

            set
            {
                _BlockSize = value;
            }
        }
        /// <summary>
        /// This property indicates the current SQL is block read
        /// when this is true,it will get the size assigned by BlockSize property else it will get just one row
        /// </summary>
        public bool IsBlock
        {
            get
            {
                return isBlock;
            }

            set
            {
                isBlock = value;
            }
        }
		/// <summary>
		/// Assigned the select clause(don't incldue the select word self).
		/// </summary>
		public string SQL_Select
		{
			get
			{
				return _SubSelect;
			}
			set
			{
				_SubSelect = value;
			}
		}

		/// <summary>
		/// Assigned the from clause(don't incldue the from word self).
		/// </summary>
		public string SQL_From
		{
			get
			{
				return _SubFrom;
			}
			set
			{
				_SubFrom = value;
			}
		}

		/// <summary>
		/// Assigned the where clause(don't incldue the where word self).
		/// </summary>
		public string SQL_Where
		{
			get
			{
				return _SubWhere;
			}
			set
			{
				_SubWhere = value;
			}
		}

		/// <summary>
		/// Assigned the order by clause(don't incldue the order by word self).
		/// </summary>
		public string SQL_OrderBy
		{
			get
			{
				return _SubOrderBy;
			}
			set
			{
				_SubOrderBy = value;
			}
		}

		/// <summary>
		/// Assigned the group by clause(don't incldue the group by word self).
		/// </summary>
		public string SQL_GroupBy
		{
			get
			{
				return _SubGroupBy;
			}
			set
			{
				_SubGroupBy = value;
			}
		}

		/// <summary>
		/// Assigned the having clause(don't incldue the having word self).
		/// </summary>
		public string SQL_Having
		{
			get
			{
				return _SubHaving;
			}
			set
			{
				_SubHaving =  value;
			}
		}

		/// <summary>
		/// Gets the Complete SQL(ReadOnly).
		/// </summary>
		public string SQL
		{
			get
			{
				return RebuildSQL();
			}
		}

		/// <summary>
		/// Defaults to Oracle. Every clause starts as an empty string, so RebuildSQL can trim and
		/// compare the clauses before any are set.
		/// </summary>
		public SQLSplit()
		{
			_SubSelect  = "";
			_SubFrom = "";
			_SubWhere = "";
			_SubOrderBy = "";
			_SubGroupBy = "";
			_SubHaving = "";
            _WhereForMove = "";
			_dbType = tagDBType.Oracle;
		}
		public SQLSplit(tagDBType dbType)
		{
			_SubSelect  = "";
			_SubFrom = "";
			_SubWhere = "";
			_SubOrderBy = "";
			_SubGroupBy = "";
			_SubHaving = "";
            _WhereForMove = "";
			_dbType = dbType;
		}
		public void AddSQLWhere(string SQLWhere)
		{
			AddSQLWhere(SQLWhere,"and");
		}


		/// <summary>
		/// Wraps the existing condition in parentheses before joining it, so precedence holds:
		/// adding 'b=2' with 'or' to 'a=1' gives '(a=1) or b=2'. An empty string adds nothing.
		/// </summary>
		public void AddSQLWhere(string SQLWhere,string Operator)
		{
			if(SQLWhere !="")
			{
				if(SQL_Where == "")
					SQL_Where = SQLWhere;
				else
					SQL_Where = "(" + SQL_Where + ") " +  Operator + " " + SQLWhere;
			}
		}

		/// <summary>
		/// Every comma-separated column gets the same direction, so 'a,b' with 'Desc' appends 'a
		/// Desc,b Desc'. Columns are added after any existing order, so call order sets sort
		/// priority, and an empty OrderBy adds nothing.
		/// </summary>
		public void AddSQLOrderBy(string OrderBy,string Direct)
		{
			string[] aryOrderBy = OrderBy.Split(',');
			int ArSize = aryOrderBy.Length;
			if( OrderBy != "")
			{
				for(int i=0;i<ArSize;i++)
				{
					if(SQL_OrderBy== "" )
						SQL_OrderBy = aryOrderBy[i] + " " + Direct;
					else
						SQL_OrderBy = SQL_OrderBy + "," + aryOrderBy[i] + " " + Direct;
				}

			}

		}


		/// <summary>
		/// An empty direction leaves each column with a trailing space and the database's default
		/// ascending order.
		/// </summary>
		public void AddSQLOrderBy(string OrderBy)
		{
			AddSQLOrderBy(OrderBy,"");
		}

		//********** Add and Gen Where Clause for Block Read **********//
		public void AddWhereForMove(string KeyList,string ValueList,tagDBMoveMethod MoveMethod)
		{
            // Replaces any earlier move condition and order-by clause, so ordering set before this
            // call is lost and only the key order remains. KeyList may take the form
            // 'cols!orderExpr': the part before '!' is compared in the condition, and the part
            // after it orders the rows.
            _WhereForMove = "";
            SQL_OrderBy = "";
			string KeyRealName = KeyList;
            string KeyOrderValue = KeyList;

            SQL_KeyList = KeyList;
			int i = 0 ;

			// Without key values there is no current record to move from. Next and MoveTo then
			// start again at the first record, and Previous at the last.
			if (ValueList =="")
			{
				switch(MoveMethod)
				{
					case tagDBMoveMethod.DM_MoveNext:
					case tagDBMoveMethod.DM_MoveTo:
						{
							MoveMethod = tagDBMoveMethod.DM_MoveFirst;
							break;
						}
					case tagDBMoveMethod.DM_MovePrevious:
						{
							MoveMethod = tagDBMoveMethod.DM_MoveLast;
							break;
						}
				}
			}

            i = KeyList.IndexOf("!");
            if (i > -1) 
            {
                KeyRealName = KeyList.Substring(0, i);
                KeyOrderValue = KeyList.Substring(i + 1);
            }



			// Ascending order with '>' reads forward from the current key, and descending order
			// with '<' reads backward. MoveFirst and MoveLast add only the order.
			switch(MoveMethod)
			{
				case tagDBMoveMethod.DM_MoveFirst:
					{
						AddSQLOrderBy(KeyOrderValue);
						break;
					}
				case tagDBMoveMethod.DM_MoveLast:
					{
						AddSQLOrderBy(KeyOrderValue,"Desc");
						break;
					}
				case tagDBMoveMethod.DM_MoveNext:
					{
						AddSQLOrderBy(KeyOrderValue);
						this.AddConditionWhere(KeyRealName,ValueList,">");
						break;
					}
				case tagDBMoveMethod.DM_MovePrevious:
					{
						this.AddSQLOrderBy(KeyOrderValue,"Desc");
						this.AddConditionWhere(KeyRealName,ValueList,"<");
						break;
					}
				case tagDBMoveMethod.DM_MoveTo:
					{
						AddSQLOrderBy(KeyOrderValue);
						this.AddConditionWhere(KeyRealName,ValueList,"=");
						break;
					}
			}

		}

		
		private void AddConditionWhere(string KeyList,string ValueList,string Operator)
		{
			this._WhereForMove = GenSQLWhere(KeyList,ValueList,Operator);
		}
		
		private string GenSQLWhere(string KeyList, string ValueList)
		{
			return GenSQLWhere(KeyList,ValueList,"and");
		}

		/// <summary>
		/// One key: 'id', value O'Brien and '&gt;' give (id &gt; 'O''Brien'), with quotes doubled.
		/// Several keys build a compare that runs from the last key back: keys 'a,b', values '1,2'
		/// and '&gt;' give (a &gt; '1' or(a = '1' and b &gt; '2')). With '=' the keys are joined by
		/// and. With '&gt;=' the leading keys use a strict '&gt;' and only the last key keeps
		/// '&gt;='.
		/// </summary>
		private string GenSQLWhere(string KeyList,string ValueList,string Operator)
		{
			string myOperator = " " + Operator + " ";
			string myStrOperator;
			int i=0;
			int ArSize=0;
			string myWhere="";
			string SubWhere = "" ;
			string[] aryKeys;
			string[] aryValues;
            aryKeys = KeyList.Split(',');
			if(KeyList =="")
				return myWhere;
			if(aryKeys.Length == 1)
			{
				myWhere="(" + KeyList + myOperator + "'" + ValueList.Replace("'", "''") + "')";
			}
			else
			{	
				myStrOperator = (Operator.Trim() == ">=") ?  " > " : myOperator;
				ArSize = aryKeys.Length;
				// ValueList needs at least as many comma-separated values as KeyList has keys, or
				// the quoting loop throws IndexOutOfRangeException.
				aryValues = ValueList.Split(',');
				for(i=0;i < ArSize;i++)
				{
					aryValues[i] = "'" + aryValues[i].Replace("'", "''") + "'";
				}
				SubWhere ="";
				for(int j= ArSize-1;j>0;j--)
				{
					if(aryValues[j] !="")
					{
						if(myOperator == " = ")
						{
						
							SubWhere = (SubWhere.Length ==0) ? aryKeys[j] + myOperator + aryValues[j]: SubWhere;
							SubWhere = aryKeys[j-1] + myStrOperator + aryValues[j-1] 
								+ "  and " + SubWhere;
						}
						else
						{
							SubWhere = (SubWhere.Length == 0) ? aryKeys[j] + myOperator + aryValues[j]:"(" + SubWhere + ")";
							SubWhere = aryKeys[j-1] + myStrOperator + aryValues[j-1] 
								+ " or(" + aryKeys[j-1] + " = " + 
								aryValues[j-1] + " and " + SubWhere + ")";

							
						}
					}
				}
				if( SubWhere != "")
				{
					myWhere = "(" + SubWhere + ")";
				}
			}
			return myWhere;
		}

		//********** Rebuild SQL **********//
		private string RebuildSQL()
		{
			// Clause order is select, from, where, move condition, group by, having, then order
			// by. After that, the row limit wraps or edits the text.
			string NewSQL="";
			NewSQL = NewSQL + SQL_Select;
			if(SQL_From.Trim().Length >0)
			{
				NewSQL = NewSQL + " From " + SQL_From;
			}

			//再增加where语句
			//如果原来有where语句，那么我们的语句就必须用and开头（在末尾其实一样）
			//如果原sql中没有where语句，那么就必须在生成的语句中增加where进行开始，表示开始条件语句
			//这个判断就需要先检查原始sql，然后依据情况增加AND或者WHERE
			if(SQL_Where.Trim().Length>0)
			{
                // Joins with 'and' when the select or from text already contains ' where ', so no
                // second Where keyword is emitted.
                if (NewSQL.ToLower().IndexOf(" where ")>0)
                {
                    NewSQL = NewSQL + " and (" + SQL_Where+")";
                }
				else
                {
                    NewSQL = NewSQL + " Where " + SQL_Where;
                }
			}      

            //再增加分页语句后面拼出的那一大串where语句
			if(_WhereForMove.Trim().Length>0)
			{
				// With no user condition, the move condition either starts the Where or joins one
				// already in the text. Otherwise a Where is certain to be present, so 'and' is
				// used.
				if(SQL_Where.Trim().Length == 0)
				{
                    if (NewSQL.ToLower().IndexOf("where ") > -1)
                    {
                        NewSQL = NewSQL + " and (" + _WhereForMove + ")";
                    }
                    else
                    {
                        NewSQL = NewSQL + " Where " + _WhereForMove;
                    }
				}
				else
                {


                    NewSQL = NewSQL + " and (" + _WhereForMove + ")";
                }
			}     

			if(SQL_GroupBy.Trim().Length>0)
			{
				NewSQL = NewSQL + " Group By " + SQL_GroupBy;
			}

			if(SQL_Having.Trim().Length>0)
			{
				NewSQL = NewSQL + " Having " + SQL_Having;
			}
			
			if(SQL_OrderBy.Trim().Length>0)
			{
				NewSQL = NewSQL + " Order By " + SQL_OrderBy;
			}

            switch (_dbType)
            {
                case tagDBType.Oracle:
                    // Oracle limits rows by wrapping the whole query: with BlockSize 20 the text
                    // becomes 'select * from (...) where rownum<=20'. Outside block mode, rownum<3
                    // keeps two rows.
                    if (isBlock)
                    {
                        if (_BlockSize > 0)
                        {

                            NewSQL = "select * from (" + NewSQL + ") where rownum<=" + _BlockSize;
                        }
                    }
                    else
                    {
                        NewSQL = "select * from (" + NewSQL + ") where rownum<3";
                    }
                    break;
                case tagDBType.SqlServer:
                case tagDBType.OleDB:
                default:
                    // The text starts with SQL_Select, so that text must begin with the select
                    // keyword for either provider's limit to work. TOP is inserted after the first
                    // six characters: 'select a From t' in block mode with size 50 becomes 'select
                    // TOP 50  a From t'. A text shorter than six characters throws. A non-positive
                    // BlockSize is written back as 50, so reading SQL can change BlockSize.
                    int topSize;
                    if (isBlock)
                    {
                        if (_BlockSize <= 0)
                        {
                            _BlockSize = 50;
                        }
                        topSize = _BlockSize;
                    }
                    else
                    {
                        topSize = 2;
                    }
                    NewSQL = NewSQL.Substring(0, 6) + " TOP " + topSize.ToString() + " " + NewSQL.Substring(6, NewSQL.Length - 6);
                    break;

            }

            return NewSQL;
		}

        /// <summary>
        /// 给SQL返回单值创建的 where 条件
        /// 在一个唯一键字段不能有效说明记录时，需要输入多个字段，Oracle 用 || '-' || 连接， SQLServer 用 + '-' + 连接
        /// 
        /// </summary>
        /// <param name="dbType"></param>
        /// <param name="KeyList"></param>
        /// <returns>"Row_Key||'-'||Row_Name"</returns>
        public static SQLKeyValue GetSQLKeyValue(tagDBType dbType, string KeyList)
        {
            // Only keys is filled. 'id,name' gives id||'-'||name for Oracle and id+'-'+name
            // otherwise.
            SQLKeyValue returnStruct = new SQLKeyValue();
            string[] keyNames = KeyList.Split(',');
            string keys = keyNames[0];
            switch (dbType)
            {
                case tagDBType.Oracle:
                    for (int i = 1; i < keyNames.Length; i++)
                    {
                        keys += "||'-'||" + keyNames[i];
                    }
                    break;
                case tagDBType.SqlServer:
                case tagDBType.OleDB:
                default:
                    for (int i = 1; i < keyNames.Length; i++)
                    {
                        keys += "+'-'+" + keyNames[i];
                    }
                    break;
            }
            returnStruct.keys = keys;
            return returnStruct;
        }

        public static SQLKeyValue GetSQLKeyValue(tagDBType dbType, string KeyList,string Values)
        {
            return GetSQLKeyValue(dbType, KeyList, Values, "=");
        }

        /// <summary>
        /// Pairs keys with values by position, and extra values are ignored. With fewer values than
        /// keys, keyValue stays null and the result comes back with no fields set.
        /// </summary>
        public static SQLKeyValue GetSQLKeyValue(tagDBType dbType, string KeyList, string Values, string Oper)
        {
            string[] keyNames = KeyList.Split(',');
            KeyValue[] keyValue = null;
            string[] values = Values.Split(',');
            if (keyNames.Length <= values.Length)
            {
                keyValue = new KeyValue[keyNames.Length];
                for (int i = 0; i < keyNames.Length; i++) 
                {
                    KeyValue kv = new KeyValue();
                    kv.keyName = keyNames[i];
                    kv.keyValue = values[i];
                    keyValue[i] = kv;
                }
            }
            return GetSQLKeyValue(dbType, keyValue, Oper);
        }


        /// <summary>
        /// 生成多个键值拼接后的查询where条件
        /// </summary>
        /// <param name="dbType"></param>
        /// <param name="keyValue">object[key[string] , value[string ] ] </param>
        /// <returns></returns>
        public static SQLKeyValue GetSQLKeyValue(tagDBType dbType,KeyValue[] keyValue)
        {
            return GetSQLKeyValue(dbType, keyValue,"=");
        }

        /// <summary>
        /// Example for SQL Server with keys a and b, values 1 and x'y, and '=': keyValueSQL is
        /// a+'-'+b = '1'+'-'+'x''y'. A null or empty array leaves every field unset.
        /// </summary>
        public static SQLKeyValue GetSQLKeyValue(tagDBType dbType, KeyValue[] keyValue,string Oper)
        {
            SQLKeyValue returnStruct = new SQLKeyValue();
            if (keyValue != null && keyValue.Length > 0)
            {
                string keys = keyValue[0].keyName;
                string values = QuoteValue(keyValue[0].keyValue);
                switch (dbType)
                {
                    case tagDBType.Oracle:
                        for (int i = 1; i < keyValue.Length; i++)
                        {
                            keys += "||'-'||" + keyValue[i].keyName;
                            values += "||'-'||" + QuoteValue(keyValue[i].keyValue);
                        }
                        break;
                    case tagDBType.SqlServer:
                    case tagDBType.OleDB:
                    default:
                        for (int i = 1; i < keyValue.Length; i++)
                        {
                            keys += "+'-'+" + keyValue[i].keyName;
                            values += "+'-'+" + QuoteValue(keyValue[i].keyValue);
                        }
                        break;
                }
                returnStruct.keys = keys;
                returnStruct.values = values;
                returnStruct.keyValueSQL = keys + " " + Oper + " " + values;
            }
            return returnStruct;
        }

        /// <summary>
        /// Doubles single quotes and wraps the value in quotes; a null value is treated as empty.
        /// </summary>
        private static string QuoteValue(string value)
        {
            return "'" + (value ?? "").Replace("'", "''") + "'";
        }

	}
}
