namespace ObdaLin.Tables { 
using System;

/// <summary>
/// 经过内部系统连线进行排程排序处理，执行INSIDE的TASK档
/// </summary>
[Serializable]
public class damessystsh
{		
	#region Model
    /// <summary>
    /// 备注说明
    /// </summary>
	public string remark;
	/// <summary>
	/// 序号
	/// </summary>
	public string seq_no;
	/// <summary>
	/// 启动任务时间
	/// </summary>
	public string ts_time;
	/// <summary>
	/// 上次任务最后执行
	/// </summary>
	public string ts_last;
	/// <summary>
	/// 系统最后执行?
	/// </summary>
	public string ts_lsmk;
	/// <summary>
	/// 最后应执行时间
	/// </summary>
	public string ts_lstm;
	/// <summary>
	/// 下次任务何时
	/// </summary>
	public string ts_next;
	/// <summary>
	/// 任务编号
	/// </summary>
	public string ts_no;
	/// <summary>
	/// 上次之TC档的Process序号
	/// </summary>
	public string ts_repl;
	/// <summary>
	/// 处理时间
	/// </summary>
	public decimal ts_retm;
	/// <summary>
	/// 有效否
	/// </summary>
	public string ts_yn;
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
    /// 执行否
    /// </summary>
    public string ts_run;
    /// <summary>
    /// 资料交换相同会
    /// </summary>
    public string prog_app;
    /// <summary>
    /// 资料交换相同类
    /// </summary>
    public string prog_cls;
    /// <summary>
    /// 资料交换类型
    /// </summary>
    public string prog_st;
    /// <summary>
    /// 锁定谁来执行
    /// </summary>
    public string ts_mutex;

    #endregion Model
		
}
}
