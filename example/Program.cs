/*
 * Does a client program's part: a module whose form is made by CreateChdForm, the login user
 * from the registry settings, and the label-layout dialog.
 */
using System;
using System.Reflection;
using System.Runtime.Remoting;
using System.Windows.Forms;
using ObdaLin.Framework;

namespace ObdaLin.Example
{
    /// <summary>
    /// Its full name is passed as text to GetFormInst in InstanceForm, so renaming or moving this
    /// class breaks that lookup.
    /// </summary>
    public class ChildForm : Form
    {
    }

    public class ExampleModule : CallForm
    {
        public override void InstanceForm(Form mainForm, string formNo)
        {
            AssemblyName name = GetType().Assembly.GetName();
            // GetFormInst finds the type by assembly name, type name, version and the assembly's
            // file path, and returns a handle rather than the form itself.
            ObjectHandle handle = new CreateChdForm().GetFormInst(name.Name, "ObdaLin.Example.ChildForm",
                name.Version.ToString(), GetType().Assembly.Location);
            Form child = (Form)handle.Unwrap();
            child.Text = formNo;
            // Registering the form is what lets module.Dispose in Main dispose it.
            SetForm(child);
            child.Show();
            Console.WriteLine("Form " + formNo + ": " + child.GetType().FullName);
        }
    }

    public static class Program
    {
        public static void Main()
        {
            ExampleModule module = new ExampleModule();
            module.InstanceForm(null, "F01");

            LoginUser user = new LoginUser();
            Console.WriteLine("ConnString: " + user.ConnString);
            Console.WriteLine("UserNo: " + user.UserNo);
            Console.WriteLine("MacAddress: " + user.MacAddress);
            TrackUser.AddUser(user);

            LabPageSet page = new LabPageSet();
            // PageSet shows the label-layout dialog and returns once it is closed, so the printed
            // sizes are the edited ones after OK and the previous ones after Cancel.
            page.PageSet();
            Console.WriteLine("Label " + page.LabelName + ": " + page.LabRowi + " rows x " + page.LabColi
                + " columns, " + page.LabWi + " x " + page.LabHi + " each");

            module.Dispose();
        }
    }
}
