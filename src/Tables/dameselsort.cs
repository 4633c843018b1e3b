namespace ObdaLin.Tables { 
using System;

/// <summary>
/// MES号码档
/// </summary>
[Serializable]
public class dameselsort
{
    #region Model
    /// <summary>
    /// 接收档
    /// </summary>
	public string el_sort;
	/// <summary>
	/// 起始位置
	/// </summary>
	public int el_from;
	/// <summary>
	/// 终止位置
	/// </summary>
	public int el_to;
	/// <summary>
	/// 转码方式
	/// </summary>
	public string el_way;
	/// <summary>
	/// 号码顺序
	/// </summary>
	public string el_list;
	/// <summary>
	/// 备注说明
	/// </summary>
	public string el_remark;
	/// <summary>
	/// 字符类型
	/// </summary>
	public string el_char;
	/// <summary>
	/// 取值类型
	/// </summary>
	public string el_mend;
	/// <summary>
	/// 栏位取值
	/// </summary>
	public string el_value;
	/// <summary>
	/// 栏位宽度
	/// </summary>
	public int el_len;
	#endregion Model
}
}
