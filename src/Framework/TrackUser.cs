/*
 * Keeps a process-wide list of LoginUser objects, at most one per MacAddress. After each AddUser
 * and RemoveUser it rewrites loginUser.xml from that list on a background thread. AddUser and
 * RemoveUser change the static _userLst under its lock, and the writer thread copies it under the
 * same lock.
 */
using System;
using System.Threading;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Runtime.CompilerServices;

namespace ObdaLin.Framework
{
	/// <summary>
	/// Summary description for TrackUser.
	/// </summary>
	public class TrackUser
	{
		private static ArrayList _userLst;
		static TrackUser()
		{
			_userLst = new ArrayList();
		}

		public static void AddUser(LoginUser user)
		{
			bool isNew = true;
			lock(_userLst)
			{
				// A user whose MacAddress is already listed is not added again, but the file is still
				// rewritten.
				for(int i =0 ; i < _userLst.Count ; i++)
				{
					LoginUser lu = (LoginUser) _userLst[i];
					if(lu.MacAddress.Equals(user.MacAddress))
					{
						isNew = false;
						break;
					}
				}
				if(isNew)
				{
					_userLst.Add(user);
				}
			}
			WriteUser();
		}

		public static void RemoveUser(LoginUser user)
		{
			lock(_userLst)
			{
				for(int i=0;i < _userLst.Count ; i++)
				{
					LoginUser lu=(LoginUser)_userLst[i];
					if(lu.MacAddress.Equals(user.MacAddress))
					{
						_userLst.Remove(lu);
						break;
					}
				}
			}
			WriteUser();
		}
		
		static Thread XmlThread;


		/// <summary>
		/// Aborts any writer thread still running and waits for it to end, so at most one
		/// WriteToXml thread exists when WriteUser starts the next one.
		/// </summary>
		static private void StopXmlThread()
		{
			if((null != XmlThread)&&XmlThread.IsAlive)
			{				
				XmlThread.Abort();
				XmlThread.Join();
			}
			XmlThread = null;
		}
		
		// One caller at a time stops the last writer and starts the next.
		[MethodImpl(MethodImplOptions.Synchronized)]
		static private void WriteUser()
		{
			StopXmlThread();
			
			try
			{
				XmlThread = new Thread(new ThreadStart(WriteToXml));
				XmlThread.Name = "WriteToXml";
				XmlThread.Start();
			}
			catch{}
						
		}


		static private void WriteToXml()
		{
			string _xmlPath="loginUser.xml";

			// Each write deletes the file and rebuilds it in full from the current list.
			if(File.Exists(_xmlPath))
			{
				File.Delete(_xmlPath);
			}
			XmlDocument doc = new XmlDocument();
			XmlDeclaration dec =  doc.CreateXmlDeclaration("1.0",null,null);
			doc.AppendChild(dec);
			XmlElement user = doc.CreateElement("LoginUser");
			doc.AppendChild(user);
			object[] users;
			lock(_userLst)
			{
				users = _userLst.ToArray();
			}
			for(int i =0; i< users.Length ; i++)
			{
				LoginUser lu=(LoginUser)users[i];
				// Each user becomes a child element of the LoginUser root, named
				// UserNo-MacName-IPAddress (characters an XML name can't hold are encoded as _xHHHH_),
				// with the user's fields repeated as attributes.
				string elementName=lu.UserNo +"-"+ lu.MacName + "-" +lu.IPAddress;
				XmlElement luser = doc.CreateElement(XmlConvert.EncodeLocalName(elementName));
				luser.SetAttribute("UserNo",lu.UserNo);
				luser.SetAttribute("UserName",lu.UserName);
				luser.SetAttribute("RoleNo",lu.RoleNo);
				luser.SetAttribute("IPAddress",lu.IPAddress);
				luser.SetAttribute("MacName",lu.MacName);

				luser.SetAttribute("LoginTime",lu.LoginTime);
				
				doc.DocumentElement.AppendChild(luser);
			}
			// The path is relative, so the file is resolved against the process's current
			// directory; a null encoding makes the writer use UTF-8.
			XmlTextWriter wr = new XmlTextWriter(_xmlPath,null);
			try
			{
				wr.Formatting=Formatting.Indented;
				wr.Indentation=4;
				doc.WriteContentTo(wr);
			}
			finally
			{
				wr.Close();
			}
		}
	}
}
