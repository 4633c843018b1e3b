/*
 * Carries an error message with an optional exception and an optional array of extra details, all
 * fixed at construction and read back through getter-only properties; the message-only constructor
 * leaves both null.
 */
using System;

namespace ObdaLin.Framework
{
	[Serializable]
	public class FrameError
	{
		private Exception _ex ;
		private string _msg ;
		private object[] _otherInfo;
		public FrameError(string msg)
		{
			_ex = null;
			_msg = msg;
		}
		public FrameError(Exception e,string msg)
		{
			_ex = e;
			_msg = msg;
		}
		public FrameError(Exception e,string msg ,object[]  otherInfo)
		{
			_ex = e;
			_msg= msg;
			_otherInfo = otherInfo;
		}
		public Exception Ex
		{
			get{return _ex;}
		}
		public string Msg
		{
			get{return _msg;}
		}

		public object[] OtherInfo
		{
			get{return _otherInfo;}
		}

	}
}
