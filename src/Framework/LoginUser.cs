/*
 * Holds the database connection settings, identity and machine details of the logged-in user, and
 * builds a provider-specific connection string from them. The parameterless constructor reads all
 * of these from two registry keys through ValidateUtil, then reads the network details once
 * through NetWork. The other constructors set only what they are given and read neither source.
 * ConnString is rebuilt on every read from the current server, user, password, database and
 * DBType, so changing those properties changes the next string. Values are exposed as XML
 * attributes, and the machine-detail properties have no setter.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ObdaLin.Framework
{
	/// <summary>
	/// 用户登录对象，保存用户登录信息
	/// 初始化：InitDesign
	/// </summary>
	[Serializable()]
	[XmlTypeAttribute()]
	public class LoginUser
	{
        string _APName;
		string _Servername;
		string _UserID;	
		string _UserNo;	
		string _UserName;	
		string _UserOrg;	
		string _UserUse;	
		string _OrgNo;	
		string _RoleNo;
		string _PassWord;	
		string _DataBase;
		tagDBType _DBType;	
        string _macAddress;
        string _ipAddress;
        string _hostName;
        string _macName;
        string _httpString;
        string _logTime;

		/// <summary>
		/// Only stored and read back through MsgErr; nothing in this class sets it.
		/// </summary>
		string _msgErr;
		bool _IsValidUser;
		/// <summary>
		/// Constructing reads the registry and network state immediately.
		/// </summary>
		public LoginUser()
		{
            InitDesign();
		}
        /// <summary>
        /// Can be called again to reload from the registry. Network values already read are kept,
        /// because GetNetWork fills only null fields. _IsValidUser becomes true here whatever
        /// values were read.
        /// </summary>
        public void InitDesign()
        {
            string rootKey = "Software\\OBDALIN\\Server\\SQLDriver";
            string strServerN, strUserN, strPassW, strDatabase, strDBType;
            strServerN = ValidateUtil.RegGetValueLong(rootKey, "Server", "");
            strUserN = ValidateUtil.RegGetValueLong(rootKey, "Username", "");
            strPassW = ValidateUtil.RegGetValueLong(rootKey, "Password", "");
            strDatabase = ValidateUtil.RegGetValueLong(rootKey, "DataBase", "");
            strDBType = ValidateUtil.RegGetValueLong(rootKey, "DBType", "");
            // The match is exact and case-sensitive, so a stored 'oracle' falls through to
            // SqlServer. SetDBType upper-cases first.
            switch (strDBType)
            {
                case "ORACLE":
                    _DBType = tagDBType.Oracle;
                    break;
                case "OLEDB":
                    _DBType = tagDBType.OleDB;
                    break;
                default:
                    _DBType = tagDBType.SqlServer;
                    break;
            }
            _Servername = strServerN;
            _DataBase = strDatabase;
            _PassWord = strPassW;
            _UserID = strUserN;
            _IsValidUser = true;

            rootKey = "Software\\OBDALIN\\Client\\User";
            _UserName = ValidateUtil.RegGetValueLong(rootKey, "UserName", "");
            _UserNo = ValidateUtil.RegGetValueLong(rootKey, "UserNo", "");
            _RoleNo = ValidateUtil.RegGetValueLong(rootKey, "RoleNo", "");
            _UserOrg = ValidateUtil.RegGetValueLong(rootKey, "UserOrg", "");
            _UserUse = ValidateUtil.RegGetValueLong(rootKey, "UserUse", "");
            _OrgNo = ValidateUtil.RegGetValueLong(rootKey, "OrgNo", "");
            GetNetWork();

        }
        public void SetDBType(string str)
        {
            // Upper-cases first, so 'oracle' and 'Oracle' both select Oracle. Anything
            // unrecognised selects SqlServer, and a null argument throws.
            switch (str.ToUpper())
            {
                case "ORACLE":
                    _DBType = tagDBType.Oracle;
                    break;
                case "OLEDB":
                    _DBType = tagDBType.OleDB;
                    break;
                default:
                    _DBType =  tagDBType.SqlServer;
                    break;
            }
        }


		/// <summary>
		/// Sets only the name. DBType stays at the enum's default value, and neither the registry
		/// nor the network is read.
		/// </summary>
		public LoginUser(string APName)
		{
			_APName = APName;
		}
		/// <summary>
		/// IsValidUser starts false and DBType is not set here. Call SetDBType or set DBType before
		/// reading ConnString if the enum default is not the wanted provider.
		/// </summary>
		public LoginUser(string server,string database,string userid,string pwd) 
		{		
			_Servername = server;		
			_DataBase = database;		
			_UserID = userid;		
			_PassWord = pwd;
			_IsValidUser = false;

		}
        /// <summary>
        /// Each value is fetched only while its field is still null, so repeated calls do not query
        /// NetWork again. A null result is retried on the next call.
        /// </summary>
        public  void GetNetWork()
        {

            if (_macAddress == null)
            {
                _macAddress = NetWork.GetMacAddress();
            }
            if (_ipAddress == null)
            {
                _ipAddress = NetWork.GetIPAddress();
            }
            if (_hostName == null)
            {
                _hostName = NetWork.GetHostName();
            }
            if (_macName == null)
            {
                _macName = NetWork.GetMachineName();
            }
        }

		public string APName
		{
			get {return _APName;}
			set {_APName = value;}
		}

        [XmlAttributeAttribute]
        public string ConnString
        {
            // Example: with Oracle, server 'db1', user 'u' and password 'p', the result starts
            // 'user id=u;data source=db1;password=p;', and the database name is not used at all.
            get
            {
                string connstr = "";
                switch (_DBType)
                {
                    case tagDBType.Oracle:
                        {

                            connstr = "user id=" + _UserID + ";data source=" + _Servername + ";password=" + _PassWord +
                                ";Connection Lifetime = 5;Pooling=true;Max Pool Size =100;Min Pool Size=10;";

                            break;
                        }
                    // Uses the SQLOLEDB provider, with Initial Catalog taken from DataBase.
                    case tagDBType.OleDB:
                        {
                            connstr = "Provider=SQLOLEDB;Data Source=" + _Servername
                                + ";User ID=" + _UserID
                                + ";Password=" + _PassWord
                                + ";Initial Catalog=" + _DataBase + ";";

                            break;
                        }
                    // SqlServer and any unlisted value share this branch, which also sets the
                    // pooling and lifetime options.
                    case tagDBType.SqlServer:
                    default:
                        {
                            connstr = "server=" + _Servername
                                + ";uid=" + _UserID
                                + ";pwd=" + _PassWord
                                + ";database=" + _DataBase +
    "; connection reset=false; connection lifetime=5; enlist=true;Max Pool Size=100;Pooling=true";

                            break;
                        }

                }
                return connstr;
            }
              
        }
        [XmlAttributeAttribute]
        public string ServerName
        {
            get{ return _Servername;}
            set { _Servername = value; }
        }
	
		
        [XmlAttributeAttribute]
        public string DataBase
        {
            get { return _DataBase; }
            set { _DataBase = value; }
        }

		
        [XmlAttributeAttribute]
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

		
        [XmlAttributeAttribute]
        public string UserNo
        {
            get { return _UserNo; }
            set { _UserNo = value; }
        }
		
        [XmlAttributeAttribute]
        public string RoleNo
        {
            get { return _RoleNo; }
            set { _RoleNo = value; }
        }

		
        [XmlAttributeAttribute]
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        [XmlAttributeAttribute]
        public string OrgNo
        {
            get { return _OrgNo; }
            set { _OrgNo = value;}
        }

        [XmlAttributeAttribute]
        public string UserOrg
        {
            get { return _UserOrg; }
            set { _UserOrg = value; }
        }
	
        [XmlAttributeAttribute]
        public string UserUse
        {
            get { return _UserUse; }
            set { _UserUse = value; }
        }
		
        [XmlAttributeAttribute]
        public string PassWord
        {
            get { return _PassWord; }
            set { _PassWord = value; }
        }
        [XmlAttributeAttribute]
        public bool IsValidUser
        {
            get { return _IsValidUser; }
            set { _IsValidUser = value; }
        }

        [XmlAttributeAttribute]
        public tagDBType DBType
        {
            get { return _DBType; }
            set { _DBType = value; }
        }

        /// <summary>
        /// Only stored; nothing in this class reads it.
        /// </summary>
        [XmlAttributeAttribute]
        public string HttpString
        {
            get { return _httpString; }
            set { _httpString = value; }
        }

        /// <summary>
        /// This property and the next three have no setter, and only GetNetWork fills them.
        /// </summary>
        [XmlAttributeAttribute]
        public string MacName
        {
            get { return _macName; }
        }
        [XmlAttributeAttribute]
        public string MacAddress
        {
            get { return _macAddress; }
        }
        [XmlAttributeAttribute]
        public string IPAddress
        {
            get { return _ipAddress; }
        }
        [XmlAttributeAttribute]
        public string HostName
        {
            get { return _hostName; }
        }
        /// <summary>
        /// Kept as whatever string was assigned; no format is applied here.
        /// </summary>
        [XmlAttributeAttribute]
        public string LoginTime
        {
            get { return _logTime; }
            set { _logTime = value; }
        }
        [XmlAttributeAttribute]
        public string MsgErr 
        { get{ return _msgErr; }
        set{ _msgErr=value;} }
		
        
	}
}
