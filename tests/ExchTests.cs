/*
 * Pins how ExchTable packs rows from a DataTable, moves a cursor over them, and builds, edits and
 * copies its own table, and how ExchParam, Param and DataCursor store and read back values.
 * ExchTable and DataCursor indexers return text, with an empty string for a row or column that is
 * not there.
 */
using System;
using System.Collections;
using System.Data;
using ObdaLin.Framework;
using Xunit;

namespace ObdaLin.Framework.Tests
{
    public class ExchTests
    {
        /// <summary>
        /// Builds count rows with el_no "E0", "E1"... and a decimal qty equal to the row index.
        /// </summary>
        static DataTable Rows(int count)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("el_no");
            dt.Columns.Add("qty", typeof(decimal));
            for (int i = 0; i < count; i++)
            {
                dt.Rows.Add("E" + i, i);
            }
            return dt;
        }

        [Fact]
        public void PacksABlockAndMovesThroughIt()
        {
            ExchTable et = new ExchTable("mes10h", "el_no,qty");
            int packed = 0;
            // PackRow fires once per Pack call, not per row: three rows give one event.
            et.PackRow += delegate { packed++; };
            DataTable dt = Rows(3);
            dt.Rows[1]["el_no"] = "O'K,1";
            // Block mode copies every row, yet even with MoveLast the cursor starts on the first
            // row, whose values ValueList joins with commas.
            et.Pack(dt, true, tagDBMoveMethod.DM_MoveLast);

            Assert.Equal(1, packed);
            Assert.True(et.IsBlock);
            Assert.Equal(3, et.Count);
            Assert.Equal("mes10h", et.DataTable.TableName);
            Assert.Equal("E0,0", et.ValueList());
            et.DBMove(tagDBMoveMethod.DM_MoveNext);
            Assert.Equal("O‘K，1", et["el_no"]);
            // Column names ignore case and columns can also be read by index; qty 1 comes back as
            // "1".
            Assert.Equal("1", et[1]);
            et[1] = 5m;
            et["EL_NO"] = "X";
            Assert.Equal(5m, et.GetDecimal("qty"));
            Assert.Equal("X", et.GetString(0));
            et.DBMove(tagDBMoveMethod.DM_MoveLast);
            Assert.Equal("E2", et["el_no"]);
            Assert.False(et.EOF);
            et.DBMove(tagDBMoveMethod.DM_MoveNext);
            // Moving past the last row sets EOF, and reads then give an empty string.
            Assert.True(et.EOF);
            Assert.Equal("", et["el_no"]);
            // DM_MoveTo through DBMove goes to row 0; an index past the end in DBMoveTo sets BOF,
            // not EOF.
            et.DBMove(tagDBMoveMethod.DM_MoveTo);
            Assert.Equal(0, et.Position);
            et.DBMoveTo(2);
            Assert.Equal(2, et.Position);
            et.DBMoveTo(3);
            Assert.True(et.BOF);
            Assert.Equal("", et["el_no"]);
            et.DBMove(tagDBMoveMethod.DM_MoveFirst);
            et.DBMove(tagDBMoveMethod.DM_MovePrevious);
            Assert.True(et.BOF);
        }

        /// <summary>
        /// Outside block mode only the first source row is kept. SqlBof and SqlEof depend on the
        /// move and the source size: with two rows MoveFirst sets only SqlBof and MoveLast only
        /// SqlEof, while one row sets both for those.
        /// </summary>
        [Theory]
        [InlineData(tagDBMoveMethod.DM_MoveFirst, 1, true, true)]
        [InlineData(tagDBMoveMethod.DM_MoveFirst, 2, true, false)]
        [InlineData(tagDBMoveMethod.DM_MovePrevious, 1, true, false)]
        [InlineData(tagDBMoveMethod.DM_MovePrevious, 2, false, false)]
        [InlineData(tagDBMoveMethod.DM_MoveNext, 1, false, true)]
        [InlineData(tagDBMoveMethod.DM_MoveNext, 2, false, false)]
        [InlineData(tagDBMoveMethod.DM_MoveLast, 1, true, true)]
        [InlineData(tagDBMoveMethod.DM_MoveLast, 2, false, true)]
        public void PacksOneRowAndSetsTheSqlEnds(tagDBMoveMethod method, int count, bool bof, bool eof)
        {
            ExchTable et = new ExchTable();
            et.Pack(Rows(count), false, method);
            Assert.False(et.IsBlock);
            Assert.Equal(1, et.Count);
            Assert.Equal("E0", et["el_no"]);
            Assert.Equal(bof, et.SqlBof);
            Assert.Equal(eof, et.SqlEof);
        }

        [Fact]
        public void CreatesEditsAndCopiesItsTable()
        {
            ExchTable et = new ExchTable("mes10h", "el_no");
            // An unknown type, or a column with no type, gives null instead of a table.
            Assert.Null(et.CreateDataSource("el_no nvarchar,qty date"));
            Assert.Null(et.CreateDataSource("el_no"));
            // Spaces after commas are allowed; nvarchar maps to string and number to decimal, and
            // a GUID column is added besides the declared ones.
            DataTable dt = et.CreateDataSource("EL_NO nvarchar, qty number");
            Assert.Same(dt, et.DataTable);
            Assert.Equal(typeof(string), dt.Columns["el_no"].DataType);
            Assert.Equal(typeof(decimal), dt.Columns["qty"].DataType);
            Assert.True(et.ExistColumn("GUID"));
            Assert.False(et.ExistColumn("pc_no"));

            et.PreInsert();
            Assert.Equal(tagEditMode.EM_Insert, et.DataEditMode);
            // After PreInsert and Defaule the table holds two rows with the cursor on the second,
            // and qty defaults to 0.
            et.Defaule();
            Assert.Equal(2, et.Count);
            Assert.Equal(1, et.Position);
            Assert.Equal("0", et["qty"]);
            et.PreUpdate();
            Assert.Equal(tagEditMode.EM_Update, et.DataEditMode);

            DataTable src = Rows(2);
            src.Columns.Add("other");
            src.Rows[0]["el_no"] = "A";
            src.Rows[1]["el_no"] = "B";
            // Values are copied into the current row by column name without adding a row; the
            // extra column other is ignored.
            et.AssignToDataTable(src);
            Assert.Equal("A", et["el_no"]);
            et.AssignToDataTable(src.Rows[1]);
            Assert.Equal("B", et["el_no"]);
            Assert.Equal("1", et["qty"]);

            // ST_Int becomes int, ST_Number decimal and ST_Date string.
            et.AddUserColumn("n", tagDataType.ST_Int);
            et.AddUserColumn("amt", tagDataType.ST_Number);
            et.AddUserColumn("note", tagDataType.ST_Date);
            Assert.Equal(typeof(int), et.DataTable.Columns["n"].DataType);
            Assert.Equal(typeof(decimal), et.DataTable.Columns["amt"].DataType);
            Assert.Equal(typeof(string), et.DataTable.Columns["note"].DataType);

            DataTable schema = new DataTable();
            schema.Columns.Add("el_no").MaxLength = 10;
            // Maximum lengths come from DataSchema, with 0 for a column it lacks.
            et.DataSchema = schema;
            Assert.Equal(10, et.getColumnMaxLen("el_no"));
            Assert.Equal(0, et.getColumnMaxLen("qty"));

            // Clone keeps the columns, keys and the same schema object, but no rows.
            ExchTable clone = et.Clone();
            Assert.Equal(0, clone.Count);
            Assert.Equal(et.DataTable.Columns.Count, clone.DataTable.Columns.Count);
            Assert.Equal("el_no", clone.KeyList);
            Assert.Same(schema, clone.DataSchema);

            // Copy takes every row and starts in insert mode; only the first row gets a new guid.
            ExchTable copy = et.Copy();
            Assert.Equal(2, copy.Count);
            Assert.Equal(tagEditMode.EM_Insert, copy.DataEditMode);
            Assert.NotEqual(et.DataTable.Rows[0]["guid"], copy.DataTable.Rows[0]["guid"]);
            Assert.Equal(et.DataTable.Rows[1]["guid"], copy.DataTable.Rows[1]["guid"]);
        }

        [Fact]
        public void ExchParamCarriesNamedTypedValues()
        {
            ExchParam p = new ExchParam();
            ExchTable et = new ExchTable();
            DataTable dt = Rows(1);
            p.SendParam["Qty"] = "12.5";
            p.SendParam["Count"] = 7;
            p.SendParam["Table"] = et;
            p.SendParam["Data"] = dt;
            // Keys ignore case, so QTY replaces Qty and the count stays at five; a null value is
            // stored like any other.
            p.SendParam["QTY"] = "13.5";
            p.SendParam["None"] = null;
            Assert.Equal(5, p.SendParam.Count);
            Assert.Null(p.SendParam["none"]);
            Assert.Equal(13.5m, p.SendParam.GetDecimal("QTY"));
            Assert.Equal("13.5", p.SendParam.GetString("qty"));
            Assert.Equal(7, p.SendParam.GetToInt32("count"));
            Assert.Same(et, p.SendParam.GetExchTable("table"));
            Assert.Same(dt, p.SendParam.GetDataTable("data"));
            Assert.Equal("", p.SendParam.GetString("missing"));
            // A positional read returns the ExchObject wrapper, tagged Obj_Value when no tag was
            // given; an index past the end gives null.
            Assert.Equal(tagObjType.Obj_Value, ((ExchObject)p.SendParam[2]).ObjType);
            p.GetParam["Msg", tagObjType.Obj_Message] = "saved";
            Assert.Equal(tagObjType.Obj_Message, ((ExchObject)p.GetParam[0]).ObjType);
            Assert.Null(p.GetParam[1]);

            // IsSuccess mirrors GetParam.isSuccess, and GetParam.Initilize sets it back to true.
            Assert.True(p.IsSuccess);
            p.GetParam.isSuccess = false;
            Assert.False(p.IsSuccess);
            p.InitilizeParam();
            Assert.Equal(0, p.SendParam.Count);
            Assert.Equal(0, p.GetParam.Count);
            p.GetParam.Initilize();
            Assert.True(p.IsSuccess);
        }

        [Fact]
        public void ParamIgnoresCaseAndRoundTrips()
        {
            Param p = new Param();
            p["Year"] = 2008;
            p["Name"] = "A";
            p["YEAR"] = 2009;
            Assert.Equal(2009, p["year"]);
            Assert.Equal("A", p["NAME"]);
            Assert.Equal("def", p["missing", "def"]);
            p.IsSuccess = true;

            Param q = new Param();
            // ParamArray carries both the values and IsSuccess to another Param, whose lookups
            // still ignore case.
            q.ParamArray = p.ParamArray;
            Assert.True(q.IsSuccess);
            Assert.Equal(2009, q["Year"]);
            q["Other"] = 1;
            Assert.Equal(1, q["other"]);
            Assert.Equal("A", q["name"]);
        }

        [Fact]
        public void DataCursorAssignsReadsAndCreatesTables()
        {
            DataCursor dc = new DataCursor(Rows(2));
            Assert.Equal(2, dc.Rows.Count);
            // A new cursor sits at -1, before the first row.
            Assert.Equal(-1, dc.Position);
            Assert.Equal("", dc["el_no"]);

            // Assign appends a row and then leaves the cursor at 0, not on the new row.
            dc.Assign(new object[] { "E2", 2m });
            Assert.Equal(0, dc.Position);
            dc.Position = 2;
            Assert.Equal("E2", dc["el_no"]);
            dc[1] = 9m;
            // Written text is trimmed.
            dc["EL_NO"] = " X ";
            Assert.Equal("X", dc[0]);
            Assert.Equal("9", dc["qty"]);
            Assert.Equal("", dc["none"]);
            // Short and long indexes work like int ones; writing to a column that does not exist
            // throws nothing, and reading it gives an empty string.
            dc[(short)1] = 8m;
            dc[2] = 7m;
            Assert.Equal("8", dc[(long)1]);
            Assert.Equal("", dc[2]);

            dc.Assign(new ArrayList { new object[] { "E3", 3m } });
            // A list of arrays and a DataTable are both appended: 2 + 1 + 1 + 1 = 5 rows.
            dc.Assign(Rows(1));
            Assert.Equal(5, dc.Rows.Count);
            dc.Position = 4;
            Assert.Equal("E0", dc["el_no"]);

            // The static CreateTable takes column types from the first array's values, so 1 makes
            // an int column; an empty list gives no columns.
            DataCursor made = DataCursor.CreateTable(new ArrayList { new object[] { "A", 1 }, new object[] { "B", 2 } });
            Assert.Equal(2, made.Rows.Count);
            Assert.Equal(typeof(int), made.Columns[1].DataType);
            Assert.Equal(0, made.Position);
            Assert.Equal("A", made[0]);
            Assert.Empty(DataCursor.CreateTable(new ArrayList()).Columns);

            // The instance CreateTable builds a separate one-row cursor with this cursor's columns
            // and leaves this cursor's rows alone.
            DataCursor one = dc.CreateTable(new object[] { "N", 4m });
            Assert.Equal(1, one.Rows.Count);
            Assert.Equal(typeof(decimal), one.Columns["qty"].DataType);
            Assert.Equal("N", one["el_no"]);
            Assert.Equal(5, dc.Rows.Count);
        }
    }
}
