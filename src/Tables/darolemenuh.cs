namespace ObdaLin.Tables { 
using System;

/// <summary>
/// 角色功能菜单档
/// </summary>
[Serializable]
public class darolemenuh
{		
	#region Model
    /// <summary>
    /// 功能群组代码
    /// </summary>
	public string modul_no;
	/// <summary>
	/// 功能群组名称
	/// </summary>
	public string modul_nm;
	/// <summary>
	/// 菜单索引
	/// </summary>
	public string modul_index;
	/// <summary>
	/// 功能代码
	/// </summary>
	public string prog_no;
	/// <summary>
	/// 功能名称
	/// </summary>
	public string prog_nm;
	/// <summary>
	/// 功能路径
	/// </summary>
	public string prog_ph;
	/// <summary>
	/// 资料交换相同
	/// </summary>
	public string prog_app;
	/// <summary>
	/// 资料交换相同
	/// </summary>
	public string prog_cls;
	/// <summary>
	/// 资料交换类型
	/// </summary>
	public string prog_st;
	/// <summary>
	/// 序号信息
	/// </summary>
	public string seq_no;
	/// <summary>
	/// 角色代码
	/// </summary>
	public string role_no;
	/// <summary>
	/// HELP档路径
	/// </summary>
	public string help_ph;
	#endregion Model
		
}
}
