/*
 * Exercises a set of framework helpers against real temp files, DataTables and shared log files.
 * Covered are index DDL text for Oracle and SQL Server, the split of query objects by their check
 * flag, case-insensitive setting lookup, config, DataSet and spreadsheet XML output, line file
 * writing, the fixed-name log writers and the sample DataSet. Tests that write files each work in
 * their own GUID-named temp folder. The log tests instead count lines in files shared across runs,
 * comparing the count before and after each call.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using ObdaLin.Framework;
using ObdaLin.Framework.Error;
using ObdaLin.Tables;
using Xunit;

namespace ObdaLin.Framework.Tests
{
    /// <summary>
    /// Classes in the same xUnit collection never run in parallel, so no other writer can append to
    /// the shared log files between a test's before and after line counts.
    /// </summary>
    [Collection("c: logs")]
    public class MiscTests
    {
        /// <summary>
        /// Returns a new, empty folder under the system temp path. The "N" GUID form (32 hex
        /// digits, no dashes) keeps every call distinct, and nothing removes the folder afterwards.
        /// </summary>
        static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "obdalin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Builds an index on table mes10h over the two-column key el_no,pc_no, so each assertion
        /// varies only the index type, constraint type and description that choose the statement
        /// form.
        /// </summary>
        static TblIndex Index(string type, string con, string desc)
        {
            TblIndex ix = new TblIndex();
            ix.table_name = "mes10h";
            ix.index_name = "ix_el";
            ix.idx_type = type;
            ix.column_name = "el_no,pc_no";
            ix.con_type = con;
            ix.idx_desc = desc;
            return ix;
        }

        [Fact]
        public void TblIndexWritesOracleStatements()
        {
            // For Oracle the case of idx_type does not matter, so "unique" still yields UNIQUE.
            // NONUNIQUE leaves the slot empty, hence the double space in "create  index".
            Assert.Equal("create UNIQUE index ix_el on mes10h (el_no,pc_no)", Index("unique", "U", "").GetIndexOra("o"));
            Assert.Equal("create  index ix_el on mes10h (el_no,pc_no)", Index("NONUNIQUE", "", "").GetIndexOra("o"));
            // A con_type of "p" or "P" switches to a primary-key constraint, both on create and on
            // drop, where the drop cascades. "U" keeps a plain index.
            Assert.Equal("alter table mes10h add constraint ix_el primary key (el_no,pc_no)", Index("UNIQUE", "p", "").GetIndexOra("o"));
            Assert.Equal("drop index ix_el", Index("UNIQUE", "U", "").DropIndexOra("o"));
            Assert.Equal("alter table mes10h drop constraint ix_el cascade", Index("UNIQUE", "P", "").DropIndexOra("o"));

            // Builds a table with the six columns EqualsOra and getTblIndex read, holding the
            // names in upper case.
            DataTable dt = new DataTable();
            foreach (string c in new[] { "table_name", "index_name", "idx_type", "column_name", "con_type", "idx_desc" })
            {
                dt.Columns.Add(c);
            }
            dt.Rows.Add("mes10h", "IX_EL", "UNIQUE", "EL_NO,PC_NO", "U", "");
            // EqualsOra compares ignoring case. It gives 2 when name, type and constraint type all
            // match, 1 when the name matches but the constraint type differs (P against U), and 0
            // when no row has that name.
            Assert.Equal(2, Index("unique", "u", "").EqualsOra(dt));
            Assert.Equal(1, Index("unique", "P", "").EqualsOra(dt));
            Assert.Equal(0, new TblIndex { index_name = "other" }.EqualsOra(dt));

            // getTblIndex turns each row into one TblIndex and keeps the text as stored, upper
            // case included.
            TblIndex[] read = TblIndex.getTblIndex(dt);
            Assert.Single(read);
            Assert.Equal("IX_EL", read[0].index_name);
            Assert.Equal("EL_NO,PC_NO", read[0].column_name);
        }

        [Fact]
        public void TblIndexWritesSqlServerStatements()
        {
            // On SQL Server uniqueness comes from idx_type UNIQUE or, when idx_type is empty, from
            // the word unique in idx_desc. Each create statement joins schema and table with a dot
            // and ends in a space.
            Assert.Equal("create unique  index ix_el on dbo.mes10h(el_no,pc_no) ", Index("UNIQUE", "", "").GetIndexSql("dbo"));
            Assert.Equal("create index ix_el on dbo.mes10h(el_no,pc_no) ", Index("other", "", "").GetIndexSql("dbo"));
            Assert.Equal("create unique  index ix_el on dbo.mes10h(el_no,pc_no) ", Index("", "", "nonclustered, unique located on PRIMARY").GetIndexSql("dbo"));
            Assert.Equal("create index ix_el on dbo.mes10h(el_no,pc_no) ", Index("", "", "nonclustered located on PRIMARY").GetIndexSql("dbo"));
            // A plain index is dropped as table.index. When the description names a primary key or
            // a unique key, the drop becomes ALTER TABLE DROP CONSTRAINT. The schema argument
            // appears in neither form.
            Assert.Equal("drop index mes10h.ix_el", Index("", "", "nonclustered located on PRIMARY").DropIndexSql("dbo"));
            Assert.Equal("alter table mes10h drop CONSTRAINT ix_el", Index("", "", "clustered, unique, primary key located on PRIMARY").DropIndexSql("dbo"));
            Assert.Equal("alter table mes10h drop CONSTRAINT ix_el", Index("", "", "nonclustered, unique, unique key located on PRIMARY").DropIndexSql("dbo"));
        }

        [Fact]
        public void FormQueryObjSplitsCheckedFromUnchecked()
        {
            // FormQueryObj is a value type, so the array elements exist without new and every
            // qu_chk starts false.
            FormQueryObj[] objs = new FormQueryObj[3];
            objs[0].qu_fld = "a";
            objs[1].qu_fld = "b";
            objs[1].qu_chk = true;
            objs[2].qu_fld = "c";
            // GetQueryObj keeps the unchecked entries and GetCheckObj the checked ones, each in
            // input order.
            FormQueryObj[] query = FormQueryObj.GetQueryObj(objs);
            FormQueryObj[] check = FormQueryObj.GetCheckObj(objs);
            Assert.Equal(new[] { "a", "c" }, Array.ConvertAll(query, o => o.qu_fld));
            Assert.Equal("b", Assert.Single(check).qu_fld);
        }

        [Fact]
        public void PUBValueFindsASettingIgnoringCase()
        {
            // The two entries differ only in the case of pb_no. The lookup ignores case and
            // returns the first match, "50", and an unknown key yields the default passed as the
            // third argument.
            damessys10h[] values = { new damessys10h { pb_no = "Lot", pb_value = "50" }, new damessys10h { pb_no = "LOT", pb_value = "60" } };
            Assert.Equal("50", PUBValue.GetValue(values, "lot", "1"));
            Assert.Equal("1", PUBValue.GetValue(values, "size", "1"));
        }

        [Fact]
        public void WinXMLWritesConfigDataAndExcel()
        {
            string dir = TempDir();
            string config = Path.Combine(dir, "app.config");
            // MakeConfigBase writes a skeleton configuration file declaring an appSettings section
            // and a remoting channel.
            WinXML.MakeConfigBase(config);
            XmlDocument doc = new XmlDocument();
            doc.Load(config);
            Assert.Equal("configuration", doc.DocumentElement.Name);
            Assert.Equal("appSettings", doc.SelectSingleNode("/configuration/configSections/section/@name").Value);
            Assert.NotNull(doc.SelectSingleNode("/configuration/system.runtime.remoting/application/channels/channel"));

            DataSet sample = ObdaLin.Framework.Test.MakeDataSet();
            string sub = Path.Combine(dir, "out");
            // DataWriteXml creates the missing out folder. Writing the Orders table writes its
            // whole DataSet, so Customers comes back too, and the decimal column type survives the
            // round trip, which means the column types travel with the data.
            WinXML.DataWriteXml(sub, "orders.xml", sample.Tables["Orders"]);
            DataSet back = new DataSet();
            back.ReadXml(Path.Combine(sub, "orders.xml"));
            Assert.Equal(15, back.Tables["Orders"].Rows.Count);
            Assert.Equal(3, back.Tables["Customers"].Rows.Count);
            Assert.Equal(typeof(decimal), back.Tables["Orders"].Columns["OrderAmount"].DataType);

            // A table that belongs to no DataSet is written on its own and still reads back under
            // its own table name.
            DataTable alone = new DataTable("Alone");
            alone.Columns.Add("el_no");
            alone.Rows.Add("E1");
            WinXML.DataWriteXml(sub, "alone.xml", alone);
            back = new DataSet();
            back.ReadXml(Path.Combine(sub, "alone.xml"));
            Assert.Equal("E1", back.Tables["Alone"].Rows[0]["el_no"]);

            // FieldStyle is a value type as well. fs[1] maps the CheckBool column, and fs[2] marks
            // CustID as ST_Int, which decides the cell type below.
            FieldStyle[] fs = new FieldStyle[3];
            fs[0].DataCaption = "Customer & <Co>";
            fs[0].DataColumnName = "CustName";
            fs[0].Width = 80;
            fs[1].DataCaption = "Pick";
            fs[1].DataColumnName = "CheckBool";
            fs[2].DataCaption = "Id";
            fs[2].DataColumnName = "CustID";
            fs[2].DataType = tagDataType.ST_Int;
            // The & in a cell and the &, < and > in a caption check that text is escaped on
            // writing and reads back unchanged.
            sample.Tables["Customers"].Rows[0]["CustName"] = "A&B";
            // The folder is passed with a trailing slash and the name without an extension. The
            // writer adds .xml and names the worksheet after the given name.
            Assert.True(WinXML.DataWriteExcelXml(dir + "/", "cust", fs, sample.Tables["Customers"]));
            doc = new XmlDocument();
            doc.Load(Path.Combine(dir, "cust.xml"));
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("s", "urn:schemas-microsoft-com:office:spreadsheet");
            XmlNode table = doc.SelectSingleNode("//s:Worksheet[@s:Name='cust']/s:Table", ns);
            // Four rows: one caption row plus one for each of the three customers, matching
            // ExpandedRowCount.
            Assert.Equal("4", table.Attributes["ss:ExpandedRowCount"].Value);
            XmlNodeList rows = table.SelectNodes("s:Row", ns);
            Assert.Equal(4, rows.Count);
            // The CheckBool column is left out of the widths, the captions and the rows alike.
            Assert.Equal(new[] { "80", "0" }, table.SelectNodes("s:Column/@s:Width", ns).Cast<XmlNode>().Select(n => n.Value));
            Assert.Equal(new[] { "Customer & <Co>", "Id" }, rows[0].ChildNodes.Cast<XmlNode>().Select(n => n.InnerText));
            Assert.Equal("A&B", rows[1].ChildNodes[0].InnerText);
            Assert.Equal(2, rows[2].ChildNodes.Count);
            Assert.Equal("Customer2", rows[2].ChildNodes[0].InnerText);
            // The Id cell's Data element carries ss:Type Number, following the ST_Int DataType set
            // on fs[2].
            Assert.Equal("Number", rows[2].ChildNodes[1].FirstChild.Attributes["ss:Type"].Value);
            Assert.Equal("2", rows[2].ChildNodes[1].InnerText);
        }

        [Fact]
        public void WinFileWritesAndReadsLines()
        {
            // The nested new/logs folder does not exist yet, and LineWrite creates it.
            string dir = Path.Combine(TempDir(), "new", "logs");
            // The first call passes a trailing backslash and the second none, yet both reach the
            // same file. The default mode overwrites, so only "second" remains.
            WinFile.LineWrite(dir + "\\", "a.txt", "first");
            WinFile.LineWrite(dir, "a.txt", "second");
            string file = Path.Combine(dir, "a.txt");
            Assert.Equal("second" + Environment.NewLine, WinFile.ReadFile(file, Encoding.ASCII));

            // With Append and UTF-8 the CJK text survives. The call without an encoding writes one
            // that cannot hold the character, so it reads back as a question mark.
            WinFile.LineWrite(dir, "a.txt", "番号", FileMode.Append, Encoding.UTF8);
            WinFile.LineWrite(dir, "a.txt", "番", FileMode.Append);
            Assert.Equal(new[] { "second", "番号", "?" }, File.ReadAllLines(file, Encoding.UTF8));

            // getFileSW returns an open writer the caller owns. Disposing it in the using block
            // flushes "x" before the read.
            using (StreamWriter sw = WinFile.getFileSW(dir, "b.txt", FileMode.Create, Encoding.UTF8))
            {
                sw.Write("x");
            }
            Assert.Equal("x", WinFile.ReadFile(Path.Combine(dir, "b.txt"), Encoding.UTF8));
            // A missing file raises FileNotFoundException instead of returning empty text.
            Assert.Throws<FileNotFoundException>(() => WinFile.ReadFile(Path.Combine(dir, "none.txt"), Encoding.UTF8));

            // SetFileName appends a number to the prefix. The test only bounds that number by the
            // current file time, so it is never later than now.
            string name = WinFile.SetFileName("PC1");
            Assert.StartsWith("PC1", name);
            Assert.True(long.Parse(name.Substring(3)) <= DateTime.Now.ToFileTime());
        }

        static string[] LogLines(string name)
        {
            // The library writes to "c:\" + name; MONO_IOMAP=all makes that the folder c: in the
            // current directory.
            string path = Path.Combine(Environment.CurrentDirectory, "c:", name);
            // A missing log counts as zero lines, so the first run starts from an empty baseline.
            return File.Exists(path) ? File.ReadAllLines(path, Encoding.UTF8) : new string[0];
        }

        [Fact]
        public void ElritraLogAppendsOneLineACall()
        {
            // A fresh GUID marks this run's lines. Because earlier runs' lines stay in the shared
            // files, each check compares counts taken before and after the calls.
            string mark = Guid.NewGuid().ToString("N");
            int tasks = LogLines("ElritraTasks.Log").Length;
            ElritraLog.ElritraTasksErrLog("P01", "F01", "tasks " + mark);
            ElritraLog.ElritraTasksErrLog("P01", "F02", "tasks " + mark);
            string[] lines = LogLines("ElritraTasks.Log");
            Assert.Equal(tasks + 2, lines.Length);
            // Each call appends exactly one line. The tasks log pads the program and function
            // codes into fixed-width columns ahead of the message.
            Assert.EndsWith(" P01        F02        tasks " + mark, lines[lines.Length - 1]);

            int import = LogLines("ElritraImport.Log").Length;
            ElritraLog.ElritraImportLog("import " + mark);
            lines = LogLines("ElritraImport.Log");
            Assert.Equal(import + 1, lines.Length);
            Assert.EndsWith(" import " + mark, lines[lines.Length - 1]);

            int main = LogLines("ElritraMainLog.Log").Length;
            ElritraLog.ElritraMainLog("main " + mark);
            lines = LogLines("ElritraMainLog.Log");
            Assert.Equal(main + 1, lines.Length);
            Assert.EndsWith(" main " + mark, lines[lines.Length - 1]);
            // Something at least 15 characters long precedes the message on each main log line.
            Assert.True(lines[lines.Length - 1].IndexOf(" main ") >= 15);
        }

        [Fact]
        public void EventErrorWritesALineToTheErrorLog()
        {
            string mark = Guid.NewGuid().ToString("N");
            int before = LogLines("ElritraError.Log").Length;
            // EventError writes one line: the program name and the action, each padded to a fixed
            // width and followed by a colon, then the exception message.
            LoggedError.EventError("Mes10", "1.0.0.0", "Save", new InvalidOperationException(mark));
            string[] lines = LogLines("ElritraError.Log");
            Assert.Equal(before + 1, lines.Length);
            Assert.EndsWith(" Mes10               :Save                :" + mark, lines[lines.Length - 1]);
        }

        [Fact]
        public void MakeDataSetRelatesCustomersToOrders()
        {
            // Customers and Orders are linked by the custToOrders relation, and the second
            // customer has five child orders.
            DataSet ds = ObdaLin.Framework.Test.MakeDataSet();
            Assert.Equal("myDataSet", ds.DataSetName);
            DataTable cust = ds.Tables["Customers"];
            Assert.Equal(3, cust.Rows.Count);
            Assert.Equal(15, ds.Tables["Orders"].Rows.Count);
            Assert.False((bool)cust.Rows[2]["Current"]);
            DataRow[] orders = cust.Rows[1].GetChildRows("custToOrders");
            Assert.Equal(5, orders.Length);
            Assert.Equal(20.3m, orders[2]["OrderAmount"]);
            Assert.Equal(new DateTime(2001, 2, 6), orders[2]["orderDate"]);
            // Adding an order row whose values match no customer violates the relation's
            // constraint and throws InvalidConstraintException.
            Assert.Throws<InvalidConstraintException>(() => ds.Tables["Orders"].Rows.Add(1m, 9, DateTime.Now));
        }

        [Fact]
        public void DColumnKeepsWhatItIsGiven()
        {
            // DColumn keeps its five constructor arguments as given, and ReadOnly stays false.
            DColumn dc = new DColumn("el_no", "System.String", 20, "E", "Lot");
            Assert.Equal(new object[] { "el_no", "System.String", 20, "E", "Lot", false },
                new object[] { dc.ColumnName, dc.DataType, dc.MaxLength, dc.DefaultValue, dc.Caption, dc.ReadOnly });
        }
    }
}
