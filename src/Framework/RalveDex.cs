/*
 * Defines the shared value types, enums and XML export helpers for a Windows Forms database
 * framework. The structs and enums cover several areas: date parts, toolbar and column styles,
 * field descriptions, edit and navigation modes, and key/value pairs. WinXML writes files with
 * XmlTextWriter in three ways. MakeConfigBase writes the skeleton of an application configuration
 * file. The two DataWriteXml overloads save a DataTable or DataSet with its schema, the table
 * overload funnelling into the DataSet one. DataWriteExcelXml builds an Excel SpreadsheetML
 * workbook from a DataTable, laying out columns in the order of a FieldStyle array. The Win32
 * namespace holds constants whose numeric values match GDI and user32 definitions, so their values
 * must not change.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Drawing;
using System.Data;
using System.Data.OracleClient;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;
using System.Management;
using System.Text;
using System.Xml;
using System.Windows.Forms;
namespace ObdaLin.Framework
{
	/// <summary>
	/// [Serializable] lets instances go through binary serialization, the formatter that the
	/// remoting section written by MakeConfigBase configures.
	/// </summary>
	[Serializable]
	public struct STDate
	{
		public string Date_YM;		
		public string Date_YMD;
		public int	YM_Days;		
		public string First_YMD;	
		public string End_YMD;		
		public DayOfWeek Week_First;	
		
	}
	/// <summary>
	/// 日期类型
	/// </summary>
	[Serializable]
	public struct APDateTime
	{
		public string	Date_YMD;	
		public string	Date_YM;	
		public string	Time_HMS;	
		public string	Time_HM;	
		public string	Year;	
		public string	Month;	
		public string	Day;	
		public string	Week;							
	}
	
	/// <summary>
	/// 界面按钮风格
	/// </summary>
	public enum tagBtnStyle
	{		
		PushButton,
		Separator,
		DrowDownButton,		
	}
	
	/// <summary>
	/// 配置框体所属类型
	/// </summary>
	public enum tagContainerType
	{		
		CT_Head,
		CT_Detail,		
	}

	/// <summary>
	/// 数据移动风格
	/// </summary>
	public enum tagDBMoveMethod
	{		
	    DM_MoveFirst,
		DM_MovePrevious,
		DM_MoveNext,
		DM_MoveLast,
		DM_MoveTo,
	}

    public enum tagDBType
    {
        SqlServer,
        Oracle,
        OleDB
    }
	
	/// <summary>
	/// 界面列类型
	/// </summary>
	public enum tagColumnStyle
	{						
		/// <summary>
		/// No member has an explicit value, so ST_TextBoxColumn is 0 and each later member is one
		/// higher; inserting or reordering members changes any stored numeric values.
		/// </summary>
		ST_TextBoxColumn,	///<输入框
		ST_InputColumn,		///<文本框
		ST_LabelColumn,		///<标签
		ST_TimePickerColumn, ///<时间选择
		ST_TextGridColumn,	///<选择框
        ST_TextBoolColumn,  ///<复选框形式的布尔类型
        ST_ComBoxColumn     ///<下拉列表
	}				 
	/// <summary>
	/// 数据类型
	/// </summary>
	public enum tagDataType
	{					
		/// <summary>
		/// Only the first value is set; the rest count up from it, so ST_Number is 1, ST_Int is 2
		/// and ST_Cursor is 10.
		/// </summary>
		ST_String=0,		///<字符型
		ST_Number,			///<数值型
		ST_Int,
        ST_Boolean,			///<布尔型
		ST_Date,			///<日期型
		ST_Time,			///<时间类型		
		ST_DateYM,	        ///<年月
		ST_DateMD,          ///<月日
		ST_TimeHMS,	        ///<时间型HH:mm:ss
		ST_Enum,			///<枚举类型
        ST_Cursor,          ///<光标类型      
	}
	/// <summary>
	/// 数据编辑模式
	/// </summary>
	public enum tagEditMode
	{
		EM_Brower,			///<浏览
		EM_Insert,			///<插入
		EM_Update,			///<更新
		EM_Delete,			///<删除		
		EM_Cancel,			///<取消			
		
	}
	/// <summary>
	/// 是否平滑
	/// </summary>
	public enum tagFaceStyle
	{
		Default,			///<缺省
		Linear,				///<线状
		Caption,			///<支持标题		
	}
	/// <summary>
	/// 扁平风格
	/// </summary>
	public enum tagFlatStyle
	{
		Flat,				///<扁平
		Popup,				///<弹出		
	}
	/// <summary>
	/// 按键类型
	/// </summary>
	public enum tagKeyInType
	{
		None,				///<无限制
		ReadOnly,			///<只读
		InsertOnly,			///<插入时只读			
		UpdateOnly,			///<更新时只读
	}
	/// <summary>
	/// 返回结果类型
	/// </summary>
	public enum tagObjType
	{
		Obj_Value,
		Obj_Message,
		Obj_Error
	}
	/// <summary>
	/// 界面切换移动风格
	/// </summary>
	public enum tagPageMethod
	{					
		/// <summary>
		/// These members repeat the DM_ prefix of tagDBMoveMethod but belong to a separate enum
		/// type, and each enum again starts at 0.
		/// </summary>
		DM_PageFirst,
		DM_PagePrevious,
		DM_PageNext,
		DM_PageLast,
		DM_PageTo,
	}	
	
	/// <summary>
	/// 数据选择风格
	/// </summary>
	public enum tagSelectMode
	{
		ST_None,			///<缺省，如果有WinCtrlBtn为真支持，无则不显示
		ST_SelectOnly,		///<只供选择，不允许修改
		ST_ComboBox,        ///<框，支持修改
        ST_SelectNone
	}

	/// <summary>
	/// 弹出框样式
	/// </summary>
	public struct OpenWinStyle
	{
		/// <summary>
		/// The five fields have the same names as the popup-selection fields of FieldStyle, so
		/// those settings can be copied over one by one.
		/// </summary>
		public string WinSelectSource;
		public string WinOrderKey;
		public string WinTitle;
		public string WinColumnList;
		public string WinColumnWidth;
	}
	/// <summary>
	/// 行列样式
	/// </summary>
	[Serializable]
	public struct FieldStyle
	{
		/// <summary>
		/// DataWriteExcelXml reads four fields from each FieldStyle. DataCaption becomes the header
		/// text, DataColumnName picks the DataRow column, Width sets the column width and DataType
		/// chooses a Number or String cell.
		/// </summary>
		public string  DataCaption;		///<标题

		/// <summary>
		/// An entry whose DataColumnName is exactly "CheckBool" is left out of the Excel export
		/// entirely.
		/// </summary>
		public string  DataColumnName;	///<列名
		public string  DisplayColumnName;//显示列名
		public string  DataDefault;		///<缺省值
		public bool	   DataAllowBlank;	///是否允许为空

		public tagDataType DataType;	///<类型
		public tagKeyInType DataKeyInType;////输入时有效范围

		public tagSelectMode SelectMode;	///<选择模式
		public bool WinCmdBtn;			///<是否允许弹出窗口选择
		public string WinSelectSource;	///<选择来源
		public string WinSelectKey;     ///选择源键
		public string WinSelectVal;     ////选择来源值

		public string WinOrderKey;			///<排序顺序
		public string WinTitle;			///<窗口标题
		public string WinColumnWidth;	///<栏位宽度
		public string WinColumnList;	///<栏位列表
        
		public int	   Width;			///<宽度
		public bool	   Visible;			///<是否可见
		public tagColumnStyle ColumnStyle;	///<风格
	}

	internal interface IDataCursor
	{
		DataCursor CreateTable(ArrayList data);
	}

	/// <summary>
	/// 键值对
	/// </summary>
	[Serializable]
		public struct KeyValue 
	{
		public string	keyName;	
		public string	keyValue;	
	}

	/// <summary>
	/// SQL键-值对
	/// </summary>
	[Serializable]
		public struct SQLKeyValue 
	{
		public string	keys;		///<关键列，可以是多列
		public string	values;		///<对应值
		public string	keyValueSQL;///<关键列=键值对SQL语句	
	}
	/// <summary>
	/// 记录是否存在
	/// </summary>
	[Serializable]
		public struct RecordExist 
	{
		public bool	IsRecordExist;		///<是否存在			
		public string	MsgString;			///<提示信息
	}
	/// <summary>
	/// The signature is the same as System.EventHandler, so any handler of that shape can be
	/// attached.
	/// </summary>
	public delegate void PackRowEventHandler(object sender, System.EventArgs e);
    /// <summary>
    /// 参照 RtdsysApp.System_Prog 表结构
    /// </summary>
    public struct ProgMenu
    {
        public string modul_no;
        public string modul_nm;
        public string prog_no;
        public string prog_nm;
        public string prog_app;
        public string prog_cls;
        public string prog_ph;
        public string prog_st;
        public string help_ph;
    }
    /// <summary>
    /// Every member is static, and the public constructor does nothing.
    /// </summary>
    public class WinXML
    {
        public WinXML()
        {
        }

        /// <summary>
        /// 创建一个新的配置框架
        /// </summary>
        public static void MakeConfigBase(string FileName)
        {
            // The output file is created or overwritten in UTF-8 and indented by four spaces. Each
            // WriteStartElement below must be closed by a WriteEndElement in reverse nesting
            // order.
            XmlTextWriter xmlwriter = null;

            xmlwriter = new XmlTextWriter(FileName, System.Text.Encoding.UTF8);
            xmlwriter.Formatting = Formatting.Indented;
            xmlwriter.Indentation = 4;
            //XML文件
            xmlwriter.WriteStartDocument();


            xmlwriter.WriteComment("配置生成器自动生成!");

            // The configuration root is never closed explicitly; WriteEndDocument at the end
            // closes it along with any other element still open.
            xmlwriter.WriteStartElement("configuration");


            //自定义配置节处理程序
            xmlwriter.WriteComment("用于一些自定义的配置");

            xmlwriter.WriteStartElement("configSections");
            xmlwriter.WriteStartElement("section");
            xmlwriter.WriteAttributeString("name", "appSettings");
            xmlwriter.WriteAttributeString("type", "指定从配置文件中读取节的配置节处理程序类的名称。");
            xmlwriter.WriteEndElement();
            xmlwriter.WriteEndElement();

            //自定义程序相关配置
            xmlwriter.WriteComment("可以在以下AppSetting部分进行设置");
            xmlwriter.WriteStartElement("appSettings");
            xmlwriter.WriteStartElement("add");
            xmlwriter.WriteAttributeString("key", "设置键");
            xmlwriter.WriteAttributeString("value", "键值");
            xmlwriter.WriteEndElement();
            xmlwriter.WriteEndElement();

            //启动配置段
            xmlwriter.WriteComment("启动配置,启动设置指定应运行应用程序的公共语言运行库版本。");
            xmlwriter.WriteStartElement("startup");
            xmlwriter.WriteEndElement();

            xmlwriter.WriteComment("启动配置部分结束");

            //连续服务配置部分
            xmlwriter.WriteStartElement("system.runtime.remoting");
            xmlwriter.WriteStartElement("application");
            xmlwriter.WriteStartElement("client");
            xmlwriter.WriteAttributeString("url", "remoting 主机 IP 及 Port");
            xmlwriter.WriteStartElement("activated");
            xmlwriter.WriteAttributeString("type", "remoting 应用程式");
            xmlwriter.WriteEndElement();
            xmlwriter.WriteEndElement();
            xmlwriter.WriteStartElement("channels");
            xmlwriter.WriteStartElement("channel");
            xmlwriter.WriteAttributeString("ref", "tcp client");
            xmlwriter.WriteEndElement();
            xmlwriter.WriteStartElement("clientProviders");
            xmlwriter.WriteStartElement("formatter");
            xmlwriter.WriteAttributeString("ref", "binary");
            xmlwriter.WriteEndElement();
            xmlwriter.WriteEndElement();
            xmlwriter.WriteStartElement("serverProviders");
            xmlwriter.WriteStartElement("formatter");
            xmlwriter.WriteAttributeString("ref", "binary");
            xmlwriter.WriteAttributeString("typeFilterLevel", "Low");
            xmlwriter.WriteEndElement();
            xmlwriter.WriteEndElement();
            xmlwriter.WriteEndElement();
            xmlwriter.WriteEndElement();
            // This end closes system.runtime.remoting; the four ends before it close
            // serverProviders, channels and application in turn.
            xmlwriter.WriteEndElement();

            xmlwriter.WriteComment("remoting 运行程式配置部分结束");

            //运行库设置
            xmlwriter.WriteComment("运行库配置,包含有关程序集绑定和垃圾回收的信息。");

            xmlwriter.WriteStartElement("runtime");

            //程序集绑定
            xmlwriter.WriteStartElement("assemblyBinding");
            // Written as a plain attribute, this declares the default namespace in the output
            // text, so the unprefixed child elements written below fall under it.
            xmlwriter.WriteAttributeString("xmlns", "urn:schemas-microsoft-com:asm.v1");

            //发行者策略是否适用
            xmlwriter.WriteComment("指定运行库是否采用发行者策略");
            xmlwriter.WriteStartElement("publisherPolicy");
            xmlwriter.WriteAttributeString("Apply", "No");
            xmlwriter.WriteEndElement();

            //非强签名程序集，私有路径（多个用分号分割）
            xmlwriter.WriteComment("私有部署目录，用于非强签名程序集,可以采用分号分割");
            xmlwriter.WriteStartElement("probing");
            xmlwriter.WriteAttributeString("privatePath", "Aux;sub;bin");
            xmlwriter.WriteEndElement();

            //程序集依赖配置
            xmlwriter.WriteComment("依赖程序集，对强命名程序集有效，多个程序集需要多次重复此部分");
            xmlwriter.WriteStartElement("dependentAssembly");
            xmlwriter.WriteStartElement("assemblyIdentity");
            xmlwriter.WriteAttributeString("name", "程序集的名称");
            xmlwriter.WriteAttributeString("publicKeyToken", "公钥标记");
            xmlwriter.WriteAttributeString("culture", "文化");
            xmlwriter.WriteEndElement();
            xmlwriter.WriteStartElement("codeBase");
            xmlwriter.WriteAttributeString("version", "程序集的版本，对应程序集的AssemblyVersion部分");
            xmlwriter.WriteAttributeString("href", "程序集的位置");
            xmlwriter.WriteEndElement();
            xmlwriter.WriteEndElement();
            xmlwriter.WriteEndElement();
            // The three ends close dependentAssembly, assemblyBinding and runtime, leaving only
            // configuration open for WriteEndDocument.
            xmlwriter.WriteEndElement();

            xmlwriter.WriteComment("运行库配置部分结束");

            //XML文件结束
            xmlwriter.WriteEndDocument();
            xmlwriter.Flush();
            xmlwriter.Close();

        }

        /// <summary>
        /// DataTable转XML.
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="filename"></param>
        /// <param name="dt"></param>
        public static void DataWriteXml(string filepath, string filename, DataTable dt)
        {
            // If the table already belongs to a DataSet, that whole set is written, including any
            // other tables in it, and this new DataSet is unused. Otherwise the table is added to
            // it, because DataTableCollection.Add throws when a table already has an owner. After
            // that branch, dt stays owned by the new set.
            DataSet ds = new DataSet();
            if (dt.DataSet != null)
            {
                ds = dt.DataSet;
            }
            else
            {
                ds.Tables.Add(dt);
            }
            DataWriteXml(filepath, filename, ds);
        }

        /// <summary>
        /// DATASET转XML.
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="filename"></param>
        /// <param name="ds"></param>
        public static void DataWriteXml(string filepath, string filename, DataSet ds)
        {
            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(filepath))
            {
                Directory.CreateDirectory(filepath);
            }
            // Joined with a backslash and no extension added, so filename should carry its own
            // extension. Unlike DataWriteExcelXml, filepath here should not need a trailing
            // separator.
            String filenames = filepath + "\\" + filename;

            // FileMode.Create truncates an existing file of the same name.
            FileStream fs = new FileStream(filenames, FileMode.Create);
            XmlTextWriter xmlwriter = new XmlTextWriter(fs, Encoding.Unicode);
            // WriteSchema embeds the table schema, so reading the file back with ReadXml restores
            // column names and types, not just values. Closing the XmlTextWriter next also closes
            // the FileStream under it.
            ds.WriteXml(xmlwriter, XmlWriteMode.WriteSchema);
            xmlwriter.Close();
        }
        #region 制作EXCEL格式的XML

        /// <summary>
        /// 根据指定列样式及数据产生Excel XML.
        /// </summary>
        /// <param name="filepath">文件存放地址</param>
        /// <param name="filename">文件名称</param>
        /// <param name="fs">行样式数组</param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static bool	DataWriteExcelXml(string filepath, string filename, FieldStyle[] fs, DataTable dt)
        {
			// Nothing assigns this again, so the method returns true whenever it reaches the end;
			// failures come out as exceptions instead.
			bool	return_val = true;
            // No separator is inserted, so filepath must end with one: "C:\\out\\" plus "Sales"
            // gives "C:\\out\\Sales.xml".
            string filenames = filepath + filename + ".xml";
            XmlTextWriter xmlwriter = null;
            xmlwriter = new XmlTextWriter(filenames, System.Text.Encoding.UTF8);
            xmlwriter.Formatting = Formatting.Indented;
            xmlwriter.Indentation = 4;
            //XML文件
            xmlwriter.WriteStartDocument();
            xmlwriter.WriteComment("office:excel");
            // Workbook is the SpreadsheetML root. The xmlns declarations on it give the prefixes
            // that the later "ss:" and "x:" attribute names rely on.
            xmlwriter.WriteStartElement("Workbook");//"表"

            xmlwriter.WriteAttributeString("xmlns", "urn:schemas-microsoft-com:office:spreadsheet");
            xmlwriter.WriteAttributeString("xmlns:o", "urn:schemas-microsoft-com:office:office");
            xmlwriter.WriteAttributeString("xmlns:x", "urn:schemas-microsoft-com:office:excel");
            xmlwriter.WriteAttributeString("xmlns:ss", "urn:schemas-microsoft-com:office:spreadsheet");
            xmlwriter.WriteStartElement("DocumentProperties");
            xmlwriter.WriteAttributeString("xmlns", "urn:schemas-microsoft-com:office:office");
            xmlwriter.WriteEndElement();
            xmlwriter.WriteStartElement("ExcelWorkbook");
            xmlwriter.WriteAttributeString("xmlns", "urn:schemas-microsoft-com:office:excel");
            xmlwriter.WriteEndElement();
            xmlwriter.WriteStartElement("Styles");//"样式"
            xmlwriter.WriteStartElement("Style");//"样式"
            // A single "Default" style is defined, so every cell is vertically centred and uses
            // the font set below.
            xmlwriter.WriteAttributeString("ss:ID", "Default");
            xmlwriter.WriteAttributeString("ss:Name", "Normal");
            xmlwriter.WriteStartElement("Alignment");
            xmlwriter.WriteAttributeString("ss:Vertical", "Center");
            xmlwriter.WriteEndElement();
            xmlwriter.WriteStartElement("Borders");
            xmlwriter.WriteEndElement();
            xmlwriter.WriteStartElement("Font");
            xmlwriter.WriteAttributeString("ss:FontName", "宋体");
            xmlwriter.WriteAttributeString("x:CharSet", "134");
            xmlwriter.WriteAttributeString("ss:Size", "12");
            xmlwriter.WriteEndElement();
            xmlwriter.WriteStartElement("Interior");
            xmlwriter.WriteEndElement();
            xmlwriter.WriteStartElement("NumberFormat");
            xmlwriter.WriteEndElement();
            xmlwriter.WriteStartElement("Protection");
            xmlwriter.WriteEndElement();

            xmlwriter.WriteEndElement();//"样式结束
            xmlwriter.WriteEndElement();//样式总括结束
            xmlwriter.WriteStartElement("Worksheet");//"表名称"
            // The worksheet tab takes the file name without the ".xml" suffix.
            xmlwriter.WriteAttributeString("ss:Name", filename);

            // One header row plus one row per data row: a table of 20 rows gives an
            // ExpandedRowCount of 21.
            int Rows = dt.Rows.Count + 1;//定义行数

            xmlwriter.WriteStartElement("Table");
            // This counts every FieldStyle, including any "CheckBool" entries the loops skip. With
            // five entries, one of them CheckBool, the declared count is 5 while 4 columns are
            // written.
            xmlwriter.WriteAttributeString("ss:ExpandedColumnCount", fs.Length.ToString());
            xmlwriter.WriteAttributeString("ss:ExpandedRowCount", Rows.ToString());
            xmlwriter.WriteAttributeString("x:FullColumns", "1");
            xmlwriter.WriteAttributeString("x:FullRows", "1");
            xmlwriter.WriteAttributeString("ss:DefaultColumnWidth", "54");
            xmlwriter.WriteAttributeString("ss:DefaultRowHeight", "14.25");

            // The column-width loop, the header loop and the data loop must all skip the same
            // entries. Excel matches widths, captions and values by position, so a mismatch would
            // shift columns.
            for (int i = 0; i < fs.Length; i++)
            {
                if (fs[i].DataColumnName == "CheckBool") continue;
                xmlwriter.WriteStartElement("Column");
                xmlwriter.WriteAttributeString("ss:Width", fs[i].Width.ToString());
                xmlwriter.WriteEndElement();
            }
            // This first Row holds the captions as String cells, one per exported FieldStyle.
            xmlwriter.WriteStartElement("Row");
            for (int i = 0; i < fs.Length; i++)
            {
                if (fs[i].DataColumnName == "CheckBool") continue;
                xmlwriter.WriteStartElement("Cell");
                xmlwriter.WriteStartElement("Data");
                xmlwriter.WriteAttributeString("ss:Type", "String");
                xmlwriter.WriteString(fs[i].DataCaption);
                xmlwriter.WriteEndElement();
                xmlwriter.WriteEndElement();
            }
            xmlwriter.WriteEndElement();

            // The data rows follow in DataTable order, and each cell is written in FieldStyle
            // order, not the table's own column order.
            foreach (DataRow dr in dt.Rows)
            {
                xmlwriter.WriteStartElement("Row");
                foreach (FieldStyle f in fs)
                {
                    if (f.DataColumnName != "CheckBool")
                    {
                        xmlwriter.WriteStartElement("Cell");
                        xmlwriter.WriteStartElement("Data");
                        // Only ST_Number and ST_Int produce Number cells; dates, booleans and
                        // every other type are written as text.
                        switch (f.DataType)
                        {
                            case tagDataType.ST_Number:
                            case tagDataType.ST_Int:
                                xmlwriter.WriteAttributeString("ss:Type", "Number");
                                break;
                            default:
                                xmlwriter.WriteAttributeString("ss:Type", "String");
                                break;
                        }
                        // The indexer throws if dt has no column of that name. DBNull converts to
                        // an empty string, so null values become empty cells.
                        xmlwriter.WriteString(dr[f.DataColumnName].ToString());
                        xmlwriter.WriteEndElement();
                        xmlwriter.WriteEndElement();
                    }
                }
                xmlwriter.WriteEndElement();
            }

            // This closes Table. An empty WorksheetOptions follows, then Worksheet is closed, and
            // WriteEndDocument closes Workbook.
            xmlwriter.WriteEndElement();//"表结束"
            xmlwriter.WriteStartElement("WorksheetOptions");//"样式"
            xmlwriter.WriteEndElement();

            xmlwriter.WriteEndElement();

            //XML文件结束
            xmlwriter.WriteEndDocument();
            xmlwriter.Flush();
            xmlwriter.Close();
            return return_val;
        }

        #endregion 

    }
}
namespace ObdaLin.Framework.Error
{
	/// <summary>
	/// Provides a list of the actions to take on detection of database errors.
	/// </summary>
	[Serializable()]
		public enum ErrorAction
	{
		/// <summary>
		/// No action has been taken.
		/// </summary>
		Unknown, 
		/// <summary>
		/// Recovery succeeded operation was completed fully.
		/// </summary>
		RecoveredFull, 
		/// <summary>
		/// Recovery succeeded operation was completed partially.
		/// </summary>
		RecoveredPartial, 
		/// <summary>
		/// Error was ignored.
		/// </summary>
		Ignored,
		/// <summary>
		/// Error raised to the client for handling.
		/// </summary>
		RaisedToClient  
	}
}
namespace ObdaLin.Framework.Win32 
{
	/// <summary>
	/// 区域组合模式
	/// </summary>
	public enum CombineFlags
	{
		/// <summary>
		/// The values 1 to 5 match the GDI region combine modes from RGN_AND to RGN_COPY, so they
		/// can be cast to int for CombineRgn.
		/// </summary>
		RGN_AND = 1,
		RGN_OR = 2,
		RGN_XOR = 3,
		RGN_DIFF = 4,
		RGN_COPY = 5
	}
	/// <summary>
	/// 阴影风格
	/// </summary>
	public enum HatchStyles 
	{
		/// <summary>
		/// These are the GDI hatch pattern numbers, the values LOGBRUSH.lbHatch holds for a hatched
		/// brush.
		/// </summary>
		HS_HORIZONTAL = 0,       /* Horizontal Hatch*/
			HS_VERTICAL = 1,       /* Vertical Hatch*/
			HS_FDIAGONAL = 2,       /* Forward Diagonal*/
			HS_BDIAGONAL = 3,       /* Backward Diagonal*/
			HS_CROSS = 4,       /* Cross-Hatch*/
			HS_DIAGCROSS = 5       /* Forward and Backward Diagonal Cross-Hatch*/
	}	
	/// <summary>
	/// 画刷结构
	/// </summary>
	public struct LOGBRUSH
	{
        /// <summary>
        /// Fields stay in declaration order, which marshalling relies on to mirror the Win32
        /// LOGBRUSH. lbColor follows the COLORREF layout 0x00BBGGRR, so pure red is 0x000000FF.
        /// </summary>
        public uint lbStyle;
        public uint lbColor;
		public uint lbHatch; 
	}
	
	/// <summary>
	///系统光标
	/// </summary>
	public enum Cursors : uint
	{
		/// <summary>
		/// These are the resource IDs of the standard system cursors, as passed to LoadCursor with
		/// a null instance handle.
		/// </summary>
		IDC_ARROW = 32512,
		IDC_IBEAM = 32513,
		IDC_WAIT = 32514,
		IDC_CROSS = 32515,
		IDC_UPARROW = 32516,
		IDC_SIZE = 32640,
		IDC_ICON = 32641,
		IDC_SIZENWSE = 32642,
		IDC_SIZENESW = 32643,
		IDC_SIZEWE = 32644,
		IDC_SIZENS = 32645,
		IDC_SIZEALL = 32646,
		IDC_NO = 32648,
		IDC_HAND = 32649,
		IDC_APPSTARTING = 32650,
		IDC_HELP = 32651
	}
	/// <summary>
	/// 鼠标消息响应标志
	/// </summary>
	public enum MouseActivateFlags
	{	
		/// <summary>
		/// These are the WM_MOUSEACTIVATE return codes. For example, MA_NOACTIVATE lets the click
		/// reach the window without activating it, and the EAT variants also discard the click.
		/// </summary>
		MA_ACTIVATE			=1,
		MA_ACTIVATEANDEAT	=2,
		MA_NOACTIVATE		=3,
		MA_NOACTIVATEANDEAT	=4
	}
	
	/// <summary>
	///Alpha设置
	/// </summary>
	public enum AlphaFlags : byte
	{
		/// <summary>
		/// The byte base type matches the one-byte BlendOp and AlphaFormat fields of BLENDFUNCTION.
		/// AC_SRC_ALPHA tells AlphaBlend to use the source bitmap's per-pixel alpha.
		/// </summary>
		AC_SRC_OVER = 0x00,
		AC_SRC_ALPHA = 0x01
	}
}
