namespace ObdaLin.Tables { 
using System;

/// <summary>
///机台使用人员档
/// </summary>
[Serializable]
public class damessys04h
{
    #region Model
    /// <summary>
    /// 客户代号
    /// </summary>
	public string cu_sale;
	/// <summary>
	/// 部门代号
	/// </summary>
	public string dp_no;
	/// <summary>
	/// 无效否
	/// </summary>
	public string enable;
	/// <summary>
	/// 备注说明
	/// </summary>
	public string remark;
	/// <summary>
	/// 角色权限
	/// </summary>
	public string role_no;
	/// <summary>
	/// 业务人员
	/// </summary>
	public string sa_dpno;
	/// <summary>
	/// 姓名名称
	/// </summary>
	public string user_name;
	/// <summary>
	/// 人员代号
	/// </summary>
	public string user_no;
	/// <summary>
	/// 密码
	/// </summary>
	public string user_pwd;
	/// <summary>
	/// 工作代号
	/// </summary>
	public string wa_no;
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
	/// <summary>
	/// 默认部门
	/// </summary>
	public string user_org;
	/// <summary>
	/// 是否允许兼管所有部门
	/// </summary>
	public string user_use;
	#endregion Model

    #region 自建变量
    /// <summary>
    /// 登入标志
    /// </summary>
    public bool flg_login;
    #endregion

		

}
}
