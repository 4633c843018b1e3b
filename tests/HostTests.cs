/*
 * Checks the framework against the real host: names and addresses from NetWork, the settings
 * LoginUser reads, the login file that TrackUser writes from another thread, WinFile's icons and
 * program launching, and an entry in the system event log. Results that arrive later are polled
 * with WaitFor instead of being read once.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Xml;
using ObdaLin.Framework;
using ObdaLin.Framework.Error;
using Xunit;

namespace ObdaLin.Framework.Tests
{
    public class HostTests
    {
        // Asks done() again until it holds, at most ten seconds, and asserts its last answer.
        static void WaitFor(Func<bool> done)
        {
            bool ok = done();
            // 100 more tries, 100 ms apart, give the ten-second limit.
            for (int i = 0; i < 100 && !ok; i++)
            {
                Thread.Sleep(100);
                ok = done();
            }
            Assert.True(ok);
        }

        [Fact]
        public void NetWorkNamesThisMachine()
        {
            Assert.Equal(Dns.GetHostName(), NetWork.GetHostName());
            Assert.Equal(Environment.MachineName, NetWork.GetMachineName());
            // Checks only that the returned IP is one of the host's own addresses, not which one.
            Assert.Contains(IPAddress.Parse(NetWork.GetIPAddress()), Dns.GetHostAddresses(Dns.GetHostName()));
            string mac = NetWork.GetMacAddress();
            // Six upper-case hex pairs joined by colons, matching the hardware address of an
            // interface that is up.
            Assert.Matches("^([0-9A-F]{2}:){5}[0-9A-F]{2}$", mac);
            Assert.Contains(mac.Replace(":", ""), NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up)
                .Select(n => n.GetPhysicalAddress().ToString()));
        }

        [Fact]
        public void LoginUserReadsTheRegistrySettings()
        {
            LoginUser user = new LoginUser();
            // These values come from the registry settings on the test machine.
            Assert.Equal("U001", user.UserNo);
            Assert.Equal("Operator", user.UserName);
            Assert.Equal("R01", user.RoleNo);
            Assert.Equal("P1", user.OrgNo);
            Assert.True(user.IsValidUser);
            Assert.Equal(tagDBType.SqlServer, user.DBType);
            Assert.Equal("server=localhost;uid=mes;pwd=mes;database=MES; connection reset=false; connection lifetime=5; enlist=true;Max Pool Size=100;Pooling=true", user.ConnString);
            // Switching the type rebuilds ConnString in that database's format from the same
            // server, user, password and database; case is ignored, as OleDb selects
            // tagDBType.OleDB.
            user.SetDBType("oracle");
            Assert.Equal("user id=mes;data source=localhost;password=mes;Connection Lifetime = 5;Pooling=true;Max Pool Size =100;Min Pool Size=10;", user.ConnString);
            user.SetDBType("OleDb");
            Assert.Equal(tagDBType.OleDB, user.DBType);
            Assert.Equal("Provider=SQLOLEDB;Data Source=localhost;User ID=mes;Password=mes;Initial Catalog=MES;", user.ConnString);
            Assert.Equal(NetWork.GetMacAddress(), user.MacAddress);
            Assert.Equal(NetWork.GetIPAddress(), user.IPAddress);
            Assert.Equal(NetWork.GetHostName(), user.HostName);
            Assert.Equal(NetWork.GetMachineName(), user.MacName);

            // A user built from explicit connection parts is not valid and has no MAC until
            // GetNetWork fills the network fields.
            LoginUser byHand = new LoginUser("db1", "MES", "sa", "pw");
            Assert.False(byHand.IsValidUser);
            Assert.Null(byHand.MacAddress);
            byHand.GetNetWork();
            Assert.Equal(user.MacAddress, byHand.MacAddress);

            // Test.GetUser gives the registry user with the application name set.
            LoginUser fromTest = Test.GetUser("Mes10");
            Assert.Equal("Mes10", fromTest.APName);
            Assert.Equal("U001", fromTest.UserNo);
        }

        [Fact]
        public void TrackUserWritesWhoIsLoggedIn()
        {
            string file = Path.Combine(Environment.CurrentDirectory, "loginUser.xml");
            Func<XmlElement> read = () =>
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(file);
                    return doc.DocumentElement;
                }
                catch (Exception)
                {
                    return null;
                }
            };
            LoginUser user = new LoginUser();
            user.LoginTime = "08:00";
            user.UserNo = "1001";
            // The first user has a login time and number 1001; the wait holds out for a file with
            // exactly one entry, which must be that user.
            TrackUser.AddUser(user);
            TrackUser.AddUser(new LoginUser());
            // An XML name can't start with a digit, so the first one is encoded.
            string name = "_x0031_001-" + user.MacName + "-" + user.IPAddress;
            // The writer thread may rewrite the file at any time, so each check looks at one read.
            XmlElement root = null;
            WaitFor(() => (root = read()) != null && root.ChildNodes.Count == 1);
            XmlElement entry = (XmlElement)root.FirstChild;
            Assert.Equal("LoginUser", root.Name);
            Assert.Equal(name, entry.Name);
            Assert.Equal("1001", entry.GetAttribute("UserNo"));
            Assert.Equal("Operator", entry.GetAttribute("UserName"));
            Assert.Equal("08:00", entry.GetAttribute("LoginTime"));

            // Removing the user empties the file again.
            TrackUser.RemoveUser(user);
            WaitFor(() => (root = read()) != null && root.ChildNodes.Count == 0);
        }

        [Fact]
        public void WinFileGetsIconsAndStartsPrograms()
        {
            // Small icons are 16 by 16 and large ones 32 by 32.
            Assert.Equal(new Size(16, 16), WinFile.GetIcon("a.txt", true).Size);
            Assert.Equal(new Size(32, 32), WinFile.GetIcon("a.txt", false).Size);

            string dir = Path.Combine(Path.GetTempPath(), "obdalin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string text = Path.Combine(dir, "note.txt");
            File.WriteAllText(text, "x");
            string script = Path.Combine(dir, "run.sh");
            File.WriteAllText(script, "#!/bin/sh\necho \"$2 $1\" > out.txt\n");
            // The script writes its two arguments, reversed, to out.txt in its working folder, so
            // the output proves both the argument split and the folder.
            Process.Start("chmod", "+x " + script).WaitForExit();

            // Return codes follow the Win32 ShellExecute convention: 2 for a missing file, 31 for
            // a file with no program to open it, and above 32 for success.
            Assert.Equal(2, WinFile.ShellExecute(IntPtr.Zero, "open", Path.Combine(dir, "none"), "", "", 1));
            Assert.Equal(31, WinFile.ShellExecute(IntPtr.Zero, "open", text, "", "", 1));
            Assert.True(WinFile.ShellExecute(IntPtr.Zero, "open", script, "a b", dir, 1) > 32);
            string output = Path.Combine(dir, "out.txt");
            // The script runs on its own, so its output is awaited.
            WaitFor(() => File.Exists(output) && File.ReadAllText(output) == "b a\n");
        }

        [Fact]
        public void EventLogWritesAnEntry()
        {
            string mark = Guid.NewGuid().ToString("N");
            LoggedError.EventLog(new InvalidOperationException(mark));
            // The log name is looked up from the ObdaLin source, so the test does not depend on
            // which log that source is registered under.
            EventLog log = new EventLog(EventLog.LogNameFromSourceName("ObdaLin", "."));
            EventLogEntry entry = log.Entries.Cast<EventLogEntry>().Single(e => e.Message == mark);
            Assert.Equal("ObdaLin", entry.Source);
            Assert.Equal(EventLogEntryType.Error, entry.EntryType);
        }
    }
}
