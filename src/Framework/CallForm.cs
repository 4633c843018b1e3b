/*
 * Base for module entry classes: subclasses open forms in InstanceForm and register them with
 * SetForm, so disposing the object closes and disposes each of them. EventError sends exceptions
 * to the shared error log.
 */
using System;
using System.Windows.Forms;	
using System.Collections;

namespace ObdaLin.Framework
{
	/// <summary>
	/// 开启表单
	/// </summary>
    public abstract class CallForm : IDisposable
    {
        ArrayList formLst;

        public CallForm()
        {
            formLst = new ArrayList();
        }

        protected void SetForm(Form myForm)
        {
            formLst.Add(myForm);
        }		

		public void EventError(string Procedure,Exception ex)
		{
			//取得dll版本
			System.Reflection.Assembly runAs = this.GetType().Assembly;
			// The name and version come from the assembly of the subclass that calls it.
			string appName = runAs.GetName().Name;
			string appVer = runAs.GetName().Version.ToString();

			ObdaLin.Framework.Error.LoggedError.EventError(appName,appVer,Procedure,ex);
		}

        public virtual void InstanceForm(Form mainForm,string formNo)
        {
        }

        //Dispose
        public void Dispose()
        {
            for (int i = 0; i < formLst.Count; i++)
            {
                // Null entries are skipped.
                if (formLst[i] != null)
                {
                    Form eFrm = (Form)formLst[i];
                    eFrm.Close();
                    eFrm.Dispose();
                }
            }	
		}
	}
}
