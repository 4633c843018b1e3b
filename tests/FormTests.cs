/*
 * Drives the Windows Forms side of the framework: the label-layout dialog through a timer that
 * edits and closes it, CallForm's disposal of forms and its error logging, CallTask's answer, and
 * making a form by type name through CreateChdForm.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Text;
using System.Windows.Forms;
using ObdaLin.Framework;
using Xunit;

namespace ObdaLin.Framework.Tests
{
    /// <summary>
    /// Looked up by its full name as text.
    /// </summary>
    public class ChildForm : Form
    {
    }

    // The WinForms tests run one after another, and share the error log with MiscTests.
    [Collection("c: logs")]
    public class FormTests
    {
        class Module : CallForm
        {
            public Form Opened;

            public override void InstanceForm(Form mainForm, string formNo)
            {
                Opened = new ChildForm();
                Opened.Text = formNo;
                Opened.Show();
                // Passing null right after is accepted, and Dispose still disposes the form
                // registered before it.
                SetForm(Opened);
                SetForm(null);
            }
        }

        /// <summary>
        /// Keeps CallTask's own InstanceTask, which answers true.
        /// </summary>
        class Task : CallTask
        {
        }

        class ClosedTask : CallTask
        {
            public override bool InstanceTask(string ts_no)
            {
                return false;
            }
        }

        // Runs PageSet while a timer finds the dialog, sets the zeroed boxes to 0 in turn, edits it
        // and clicks the named button; it returns the name and horizontal span the dialog opened with.
        static string EditAndClose(LabPageSet page, string button, params string[] zeroed)
        {
            string opened = null;
            int ticks = 0;
            // A Windows Forms timer ticks on this thread's message loop, which runs while PageSet
            // shows the dialog, so the edits happen inside that call.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "LabSet");
                if (dialog == null)
                {
                    return;
                }
                // After about 50 ticks the dialog is closed outright, so a button that fails to
                // close it cannot hang the test.
                if (++ticks > 50)
                {
                    dialog.Close();
                    return;
                }
                // Read before any edit, so it records what the dialog was loaded with.
                opened = dialog.Controls["LabName"].Text + " " + ((NumericUpDown)dialog.Controls["LabXW"]).Value;
                foreach (string box in zeroed)
                {
                    ((NumericUpDown)dialog.Controls[box]).Value = 0;
                }
                dialog.Controls["LabName"].Text = "Bin";
                ((NumericUpDown)dialog.Controls["LabRow"]).Value = 6;
                ((NumericUpDown)dialog.Controls["LabW"]).Value = 100;
                ((Button)dialog.Controls[button]).PerformClick();
            };
            timer.Start();
            page.PageSet();
            timer.Stop();
            timer.Dispose();
            return opened;
        }

        [Fact]
        public void PageSetKeepsEditsOnOkAndOldValuesOnCancel()
        {
            LabPageSet page = new LabPageSet();
            page.LabelName = "Shelf";
            page.LabXWi = 110;
            // Cancel leaves the name and the default rows 4 and width 95 untouched.
            Assert.Equal("Shelf 110", EditAndClose(page, "btnCancel"));
            Assert.Equal("Shelf", page.LabelName);
            Assert.Equal(4, page.LabRowi);
            Assert.Equal(95m, page.LabWi);

            // OK stores the edited name, rows and width, keeps the span of 110 set beforehand, and
            // leaves height 65 and columns 2 unchanged.
            Assert.Equal("Shelf 110", EditAndClose(page, "btnOK"));
            Assert.Equal("Bin", page.LabelName);
            Assert.Equal(6, page.LabRowi);
            Assert.Equal(100m, page.LabWi);
            Assert.Equal(110m, page.LabXWi);
            Assert.Equal(65m, page.LabHi);
            Assert.Equal(2, page.LabColi);
            Assert.Empty(Application.OpenForms);

            // Height, vertical span and top margin all at zero pass the check, and the view still draws.
            Exception thrown = null;
            System.Threading.ThreadExceptionEventHandler record = (sender, e) => thrown = e.Exception;
            // An exception raised in a UI event goes to Application.ThreadException, so recording
            // it there catches a drawing failure with zeroed sizes.
            Application.ThreadException += record;
            EditAndClose(page, "btnOK", "LabH", "LabYW", "LabY");
            Application.ThreadException -= record;
            Assert.Null(thrown);
            Assert.Equal(0m, page.LabYHi);
            Assert.Empty(Application.OpenForms);
        }

        [Fact]
        public void CallFormDisposesItsFormsAndLogsUnderTheModule()
        {
            Module module = new Module();
            module.InstanceForm(null, "F01");
            Assert.True(module.Opened.Visible);
            Assert.Equal("F01", module.Opened.Text);
            module.Dispose();
            Assert.True(module.Opened.IsDisposed);

            string mark = Guid.NewGuid().ToString("N");
            // The log line names the module's assembly as the component, unpadded since it is over
            // 20 characters, then Save padded to 20.
            module.EventError("Save", new Exception(mark));
            // On this Unix-like host the c: given to the logger is an ordinary folder under the
            // current directory.
            string log = Path.Combine(Environment.CurrentDirectory, "c:", "ElritraError.Log");
            Assert.EndsWith(" ObdaLin.Framework.Tests:Save                :" + mark,
                File.ReadAllLines(log, Encoding.UTF8).Single(l => l.Contains(mark)));

            Assert.True(new Task().InstanceTask("T01"));
            Assert.False(new ClosedTask().InstanceTask("T01"));
        }

        [Fact]
        public void GetFormInstMakesAFormFromAnAssembly()
        {
            AssemblyName name = typeof(ChildForm).Assembly.GetName();
            string url = new Uri(typeof(ChildForm).Assembly.Location).AbsoluteUri;
            CreateChdForm create = new CreateChdForm();
            ObjectHandle handle = create.GetFormInst(name.Name, typeof(ChildForm).FullName, name.Version.ToString(), url);
            using (Form form = (Form)handle.Unwrap())
            {
                Assert.Equal(typeof(ChildForm).FullName, form.GetType().FullName);
            }
            // An unknown type name ends in ArgumentNullException rather than a null handle.
            Assert.Throws<ArgumentNullException>(() => create.GetFormInst(name.Name, "ObdaLin.None", name.Version.ToString(), url));
        }
    }
}
