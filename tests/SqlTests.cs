/*
 * Checks how SQLSplit assembles one statement from separately set select, from, where, group-by,
 * having and order-by parts, and how it limits rows for each database type: SQL Server gets TOP
 * after select, while Oracle wraps the statement in a rownum filter. Reading SQL again after
 * changing BlockSize, IsBlock or DBType gives a new text, so the statement is built from the
 * current parts on each read. The file also covers the paging clauses from AddWhereForMove, the
 * key/value comparison helper GetSQLKeyValue and the where and order fragment builders in
 * ValidateUtil.
 */
using System.Data;
using ObdaLin.Framework;
using Xunit;

namespace ObdaLin.Framework.Tests
{
    public class SqlTests
    {
        /// <summary>
        /// Sets the shared select list and table, so each test adds only the parts it checks.
        /// </summary>
        static SQLSplit Split(tagDBType dbType)
        {
            SQLSplit s = new SQLSplit(dbType);
            s.SQL_Select = "select el_no,qty";
            s.SQL_From = "mes10h";
            return s;
        }

        [Fact]
        public void ComposesAllPartsForSqlServerAndOracle()
        {
            SQLSplit s = Split(tagDBType.SqlServer);
            // The first where part is wrapped in parentheses, while one added with an explicit
            // "or" joins unwrapped. AddSQLOrderBy applies the direction to each listed column.
            s.AddSQLWhere("a=1");
            s.AddSQLWhere("b=2", "or");
            s.SQL_GroupBy = "el_no";
            s.SQL_Having = "count(*)>1";
            s.AddSQLOrderBy("el_no,qty", "Desc");
            string body = " el_no,qty From mes10h Where (a=1) or b=2 Group By el_no Having count(*)>1 Order By el_no Desc,qty Desc";
            // With IsBlock true and BlockSize untouched, SQL Server asks for TOP 50, and setting
            // BlockSize to 10 changes that. With IsBlock false the cap is TOP 2 and BlockSize
            // keeps its value.
            s.IsBlock = true;
            Assert.Equal("select TOP 50 " + body, s.SQL);
            s.BlockSize = 10;
            Assert.Equal("select TOP 10 " + body, s.SQL);
            s.IsBlock = false;
            Assert.Equal("select TOP 2 " + body, s.SQL);
            Assert.Equal(10, s.BlockSize);

            // On Oracle the non-block cap of two becomes rownum<3 and a block of 10 becomes
            // rownum<=10. A BlockSize of 0 drops the wrapper and leaves the plain statement.
            s.DBType = tagDBType.Oracle;
            Assert.Equal("select * from (select" + body + ") where rownum<3", s.SQL);
            s.IsBlock = true;
            s.BlockSize = 10;
            Assert.Equal("select * from (select" + body + ") where rownum<=10", s.SQL);
            s.BlockSize = 0;
            Assert.Equal("select" + body, s.SQL);
        }

        [Fact]
        public void WhereJoinsAnExistingWhereInTheSelect()
        {
            SQLSplit s = new SQLSplit(tagDBType.Oracle);
            s.IsBlock = true;
            // When SQL_Select already holds a where and SQL_From is empty, added conditions join
            // with and instead of opening a second Where. An empty condition adds nothing. On
            // Oracle, IsBlock with BlockSize untouched adds no rownum wrapper here.
            s.SQL_Select = "select * from t where x=1";
            s.AddSQLWhere("");
            Assert.Equal("select * from t where x=1", s.SQL);
            s.AddSQLWhere("a=1");
            Assert.Equal("select * from t where x=1 and (a=1)", s.SQL);
        }

        /// <summary>
        /// Next and previous compare with &gt; and &lt; and reverse the order, first and last only
        /// set the order, and move-to tests equality with the embedded quote doubled. An empty
        /// value drops the comparison, so next behaves like first and previous like last.
        /// </summary>
        [Theory]
        [InlineData(tagDBMoveMethod.DM_MoveFirst, "A01", " Order By el_no ")]
        [InlineData(tagDBMoveMethod.DM_MoveLast, "A01", " Order By el_no Desc")]
        [InlineData(tagDBMoveMethod.DM_MoveNext, "A01", " Where (el_no > 'A01') Order By el_no ")]
        [InlineData(tagDBMoveMethod.DM_MovePrevious, "A01", " Where (el_no < 'A01') Order By el_no Desc")]
        [InlineData(tagDBMoveMethod.DM_MoveTo, "O'K", " Where (el_no = 'O''K') Order By el_no ")]
        [InlineData(tagDBMoveMethod.DM_MoveNext, "", " Order By el_no ")]
        [InlineData(tagDBMoveMethod.DM_MovePrevious, "", " Order By el_no Desc")]
        public void MovesOnOneKey(tagDBMoveMethod method, string value, string tail)
        {
            SQLSplit s = new SQLSplit(tagDBType.SqlServer);
            s.SQL_Select = "select *";
            s.SQL_From = "t";
            s.AddWhereForMove("el_no", value, method);
            // Every case shares this head, so only the where and order tail varies between rows.
            Assert.Equal("select TOP 2  * From t" + tail, s.SQL);
        }

        [Fact]
        public void MovesOnAKeyListAndOnKeyWithOrder()
        {
            SQLSplit s = new SQLSplit(tagDBType.SqlServer);
            s.SQL_Select = "select *";
            s.SQL_From = "t";
            s.AddSQLWhere("x=1");
            // With a two-column key, next expands to a greater, or a equal and b greater. That
            // clause joins the existing x=1 with and.
            s.AddWhereForMove("a,b", "1,2", tagDBMoveMethod.DM_MoveNext);
            Assert.Equal("select TOP 2  * From t Where x=1 and ((a > '1' or(a = '1' and b > '2'))) Order By a ,b ", s.SQL);

            s = new SQLSplit(tagDBType.SqlServer);
            s.SQL_Select = "select *";
            s.SQL_From = "t";
            // Move-to on a key list tests each column for equality with its value at the same
            // position.
            s.AddWhereForMove("a,b", "1,2", tagDBMoveMethod.DM_MoveTo);
            Assert.Equal("select TOP 2  * From t Where (a = '1'  and b = '2') Order By a ,b ", s.SQL);

            s = new SQLSplit(tagDBType.SqlServer);
            s.SQL_Select = "select *";
            s.SQL_From = "t";
            // A key written as column!column compares on the first column and orders on the
            // second. The second move call replaces the earlier move clause instead of adding to
            // it.
            s.AddWhereForMove("el_no!el_date", "A", tagDBMoveMethod.DM_MovePrevious);
            Assert.Equal("select TOP 2  * From t Where (el_no < 'A') Order By el_date Desc", s.SQL);
            s.AddWhereForMove("el_no!el_date", "B", tagDBMoveMethod.DM_MoveNext);
            Assert.Equal("select TOP 2  * From t Where (el_no > 'B') Order By el_date ", s.SQL);
        }

        [Fact]
        public void GetSQLKeyValueJoinsKeysAndQuotedValues()
        {
            // Keys are joined with '-' using || for Oracle and + for SQL Server. Values are
            // quoted, with embedded quotes doubled.
            Assert.Equal("a||'-'||b", SQLSplit.GetSQLKeyValue(tagDBType.Oracle, "a,b").keys);
            Assert.Equal("a+'-'+b", SQLSplit.GetSQLKeyValue(tagDBType.SqlServer, "a,b").keys);

            SQLKeyValue kv = SQLSplit.GetSQLKeyValue(tagDBType.SqlServer, "a,b", "1,O'K");
            Assert.Equal("'1'+'-'+'O''K'", kv.values);
            Assert.Equal("a+'-'+b = '1'+'-'+'O''K'", kv.keyValueSQL);
            Assert.Equal("a||'-'||b > '1'||'-'||'2'",
                SQLSplit.GetSQLKeyValue(tagDBType.Oracle, "a,b", "1,2", ">").keyValueSQL);

            // A KeyValue with no value compares against an empty string literal.
            KeyValue one = new KeyValue();
            one.keyName = "a";
            Assert.Equal("a = ''", SQLSplit.GetSQLKeyValue(tagDBType.OleDB, new KeyValue[] { one }).keyValueSQL);
            // Fewer values than keys give an empty result.
            Assert.Null(SQLSplit.GetSQLKeyValue(tagDBType.Oracle, "a,b", "1").keyValueSQL);
        }

        [Fact]
        public void ValidateUtilBuildsWhereAndOrderFragments()
        {
            // SQLAddWhere pairs keys and values by position. An empty value becomes a
            // null-or-empty test, any other an equality or the given operator with quotes doubled.
            // Mismatched counts give an empty string.
            Assert.Equal("pt_no='A1' and (st_no is null or st_no='' )", ValidateUtil.SQLAddWhere("pt_no,st_no", "A1,"));
            Assert.Equal("(a is null or a='' ) and b>'O''K'", ValidateUtil.SQLAddWhere("a,b", ",O'K", ">"));
            Assert.Equal("", ValidateUtil.SQLAddWhere("a,b", "1"));
            // SQLOrderDesc adds desc to each column and leaves a trailing space.
            Assert.Equal("a desc ,b desc ", ValidateUtil.SQLOrderDesc("a,b"));

            DataTable dt = new DataTable();
            dt.Columns.Add("a", typeof(int));
            dt.Columns.Add("b");
            dt.Rows.Add(1, "x");
            // DataRowListValue reads the named columns from the row and joins their text with
            // commas, so the int 1 becomes "1".
            Assert.Equal("1,x", ValidateUtil.DataRowListValue(dt.Rows[0], "a,b"));
        }
    }
}
