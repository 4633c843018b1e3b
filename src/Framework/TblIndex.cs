/*
 * Describes one index, read from a DataTable row, and generates DDL text for it. getTblIndex
 * copies six columns from each row into an array of these structs. The Oracle methods then build
 * create or drop statements from idx_type and con_type, and compare the index against rows of
 * another table. The other methods take their cues from the idx_desc text and put an owner prefix
 * on the table.
 */
using System;
using System.Data;

namespace ObdaLin.Framework
{
	/// <summary>
	/// 定义TblIndex的摘要说明。
	/// </summary>
	public struct TblIndex 
	{

		public string table_name;
		public string  index_name;
		public string  idx_type;
		public string  column_name;
		public string  con_type;
		public string  idx_desc;

		


		#region Sql Statment for Oracle ------------------------------

		/// <summary>
		/// Any type other than UNIQUE is blanked, which gives 'create  index ...'. A con_type of P
		/// instead adds a primary key constraint on the same columns.
		/// </summary>
		public string GetIndexOra(string owner)
		{
            string indexType = idx_type.ToUpper();
            switch (indexType)
            {
                case "UNIQUE":
                    break;
                default:
                    indexType = "";
                    break;
            }
			string indexSql = "create " + indexType + " index " + index_name + " on " + table_name + " (" + column_name + ")";
			if(con_type.ToUpper() == "P" )
			{
				indexSql = "alter table " + table_name +" add constraint " + index_name + " primary key ("  + column_name + ")";
			}
			return indexSql;
		}

		/// <summary>
		/// Primary keys are dropped as constraints with cascade, matching how GetIndexOra creates
		/// them.
		/// </summary>
		public string DropIndexOra(string owner)
		{
			string indexSql = "drop index " +  index_name + "" ; 
			if(con_type.ToUpper() == "P")
			{
				indexSql = "alter table " + table_name +" drop constraint " +  index_name + " cascade";
			}
			return indexSql;
		}

		/// <summary>
		/// Returns 0 when no row has the same index name (ignoring case). Otherwise it returns 2
		/// when the first such row also matches type, columns and constraint type, and 1 when any
		/// of them differ.
		/// </summary>
		public int EqualsOra(DataTable dt)
		{
			int BEqual = 0;
			foreach (DataRow row in dt.Rows)
			{
				if(index_name.ToLower() == row["index_name"].ToString().ToLower() )
				{
					BEqual = 2;
					if	(	(idx_type.ToLower() == row["idx_type"].ToString().ToLower() )
						&&	(column_name.ToLower() == row["column_name"].ToString().ToLower() )
						&&	(con_type.ToLower() == row["con_type"].ToString().ToLower() ) )
					break;
					BEqual = 1;
					break;
				}
			}
			return BEqual;
		}

        public string DropIndexSql(string owner)
        {
                // Uses 'drop index table.index'. When idx_desc contains either of the two key
                // phrases below, the constraint is dropped instead.
                string indexSql = "drop index " + table_name + "." + index_name;
                if (idx_desc.IndexOf("primary key located on PRIMARY") > -1)
                {
                    indexSql = "alter table " + table_name + " drop CONSTRAINT " + index_name;
                }
                if (idx_desc.IndexOf("unique key located on PRIMARY") > -1)
                {
                    indexSql = "alter table " + table_name + " drop CONSTRAINT " + index_name;
                }

            return indexSql;
        }

        public string GetIndexSql(string owner)
        {
            string indexSql = "";
            string indexType = idx_type.ToUpper();
            // When idx_type is set, only UNIQUE adds the keyword. When it is empty, idx_desc is
            // searched for the word unique. The finished statement is lower-cased, names included.
            if (indexType.Length > 0)
            {

                indexSql = "create";

                switch (indexType)
                {
                    case "UNIQUE":
                        indexSql += " unique ";
                        break;
                    default:
                        indexType = "";
                        break;
                }
                indexSql = indexSql + " index " + index_name + " on " + owner + "." + table_name + "(" + column_name + ") ";
            }
            else
            {

                indexSql = "create";
                if (idx_desc.IndexOf("unique", 0) > 0)
                {
                    indexSql += " unique ";
                }
                indexSql = indexSql + " index " + index_name + " on " + owner + "." + table_name + "(" + column_name + ") ";

            }
            return indexSql.ToLower();
        }

        /// <summary>
        /// Expects the columns table_name, index_name, idx_type, column_name, con_type and
        /// idx_desc, and a missing column throws. DBNull values become empty strings through
        /// ToString.
        /// </summary>
        public static TblIndex[] getTblIndex(DataTable dt)
        {
            TblIndex[] tblIndex = new TblIndex[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i ++ )
            {
                tblIndex[i].table_name = dt.Rows[i]["table_name"].ToString();
                tblIndex[i].index_name = dt.Rows[i]["index_name"].ToString();
                tblIndex[i].idx_type = dt.Rows[i]["idx_type"].ToString();
                tblIndex[i].column_name = dt.Rows[i]["column_name"].ToString();
                tblIndex[i].con_type = dt.Rows[i]["con_type"].ToString();
                tblIndex[i].idx_desc = dt.Rows[i]["idx_desc"].ToString();

            }
            return tblIndex;
        }

		#endregion Sql Statment for Oracle ------------------------------
		

	}



}
