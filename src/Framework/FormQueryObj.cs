/*
 * Holds one condition row of a query form and splits arrays of such rows by the qu_chk flag.
 * GetQueryObj keeps the unchecked rows and GetCheckObj keeps the checked ones, both in input
 * order.
 */
using System;
using System.Collections;

namespace ObdaLin.Framework
{
	/// <summary>
	/// 查询窗体记录的对象的类型
	/// </summary>
	[Serializable]
	public struct FormQueryObj
	{
		public string		qu_lnk;	
		public string		qu_fld;	
		public string		qu_rem;	
		public string		qu_val;
		public bool			qu_chk;

		/// <summary>
		/// A null array throws, and an empty one gives an empty array.
		/// </summary>
		public static FormQueryObj[] GetQueryObj(FormQueryObj[] objs)
		{
			ArrayList results = new ArrayList();
			foreach(FormQueryObj obj in objs)
			{
				if(! obj.qu_chk )
					results.Add(obj);
			}
			return (FormQueryObj[])results.ToArray(typeof( FormQueryObj ));
		}

		public static FormQueryObj[] GetCheckObj(FormQueryObj[] objs)
		{
			ArrayList results = new ArrayList();
			foreach(FormQueryObj obj in objs)
			{
				if(  obj.qu_chk )
					results.Add(obj);
			}
			return (FormQueryObj[])results.ToArray(typeof( FormQueryObj ));
		}

	}
}
