namespace ObdaLin.Tables { 
using System;

/// <summary>
/// 共享变量设置档
/// </summary>
[Serializable]
public class damessys10h
{
    #region Model
    /// <summary>
    /// 菜单
    /// </summary>
	public string modul_no;
	/// <summary>
	/// 标准日期
	/// </summary>
	public string pb_cdate;
	/// <summary>
	/// 系统代号
	/// </summary>
	public string pb_no;
	/// <summary>
	/// 备注说明
	/// </summary>
	public string pb_remark;
	/// <summary>
	/// 型态
	/// </summary>
	public string pb_type;
	/// <summary>
	/// 异动日期
	/// </summary>
	public string pb_udate;
	/// <summary>
	/// 值/内容
	/// </summary>
	public string pb_value;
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
