/*
 * Serializable holder of one named connection setting: description, database, database type,
 * server, user id and password.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace ObdaLin.Framework
{
	/// <summary>
	/// Ap服务键（对应app.config）
	/// </summary>
	[Serializable()]
	public class ApServer
	{
		public string name;		
		public string Description;
		public string DataBase;	
		public string DBType;
        public string Server;
		public string Userid;
		public string Password;

	}
}
