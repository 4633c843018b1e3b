namespace ObdaLin.Tables { 
using System;

/// <summary>
/// EDI Mail传送路径设定档
/// </summary>
[Serializable]
public class damessys65h
{		
	#region Model
    /// <summary>
    /// 客户代号
    /// </summary>
	public string cu_no;
	/// <summary>
	/// 客户型态
	/// </summary>
	public string cu_type;
	/// <summary>
	/// 厂端 ID
	/// </summary>
	public string edi_id;
	/// <summary>
	/// EDI_LIST对照档
	/// </summary>
	public string edi_list;
	/// <summary>
	/// FTP Host
	/// </summary>
	public string ftp_host;
	/// <summary>
	/// FTP Password
	/// </summary>
	public string ftp_pass;
	/// <summary>
	/// FTP的下载存取路径
	/// </summary>
	public string ftp_path;
	/// <summary>
	/// FTP Port
	/// </summary>
	public string ftp_port;
	/// <summary>
	/// FTP User Name
	/// </summary>
	public string ftp_user;
	/// <summary>
	/// To FTP Server?
	/// </summary>
	public string ftp_yn;
	/// <summary>
	/// 厂地代号
	/// </summary>
	public string local_no;
	/// <summary>
	/// 檔案暫存路徑
	/// </summary>
	public string temp_dir;
	/// <summary>
	/// ID
	/// </summary>
	public string guid;
	/// <summary>
	/// 部门代号
	/// </summary>
	public string org_no;
	/// <summary>
	/// 系统建立日期
	/// </summary>
	public string elritra_ymd;
	/// <summary>
	/// 系统建立时间
	/// </summary>
	public string elritra_time;
	/// <summary>
	/// 系统建立人员
	/// </summary>
	public string elritra_user;
	/// <summary>
	/// 系统更新日期
	/// </summary>
	public string elritra_cymd;
	/// <summary>
	/// 系统更新时间
	/// </summary>
	public string elritra_ctime;
	/// <summary>
	/// 系统更新人员
	/// </summary>
	public string elritra_cuser;
	/// <summary>
	/// 作废否
	/// </summary>
	public string elritra_cancel;
	/// <summary>
	/// 系统最后日期
	/// </summary>
	public string elritra_lymd;
	/// <summary>
	/// 系统最后时间
	/// </summary>
	public string elritra_ltime;
	/// <summary>
	/// 系统最后人员
	/// </summary>
	public string elritra_luser;
	/// <summary>
	/// 已变更日期
	/// </summary>
	public string elritra_symd;
	/// <summary>
	/// 已变更时间
	/// </summary>
	public string elritra_stime;
	/// <summary>
	/// 已变更人员
	/// </summary>
	public string elritra_suser;
	/// <summary>
	/// 确认否
	/// </summary>
	public string elritra_sure;
	#endregion Model
		
}
}
