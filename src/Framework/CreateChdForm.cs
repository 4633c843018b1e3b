/*
 * Loads a strong-named assembly by name, version, code base and a fixed public key token. It then
 * creates an instance of the named type and returns it wrapped in an ObjectHandle for the caller
 * to unwrap.
 */
using System;
using System.Runtime.Remoting;
using System.Reflection;


namespace ObdaLin.Framework
{
    /// <summary>
    /// 动态开启下层表单
    /// </summary>
    public class CreateChdForm
    {
        /// <summary>
        /// 取得程序集和类名,返回ObjectHandle
        /// </summary>
        /// <param name="AssemName"></param>
        /// <param name="TypeName"></param>
        /// <param name="AssemVer"></param>
        /// <param name="AssemURL"></param>
        /// <returns>ObjectHandle</returns>
        public ObjectHandle GetFormInst(string AssemName, string TypeName, string AssemVer, string AssemURL)
        {

            string strPKToken = "46da5fe4b7f29672";
            byte[] PKToken = GetPKToken(strPKToken);

            AssemblyName assName = new AssemblyName();
            assName.Name = AssemName;
            assName.Version = new Version(AssemVer);
            assName.CodeBase = AssemURL;
            assName.CultureInfo = new System.Globalization.CultureInfo("");
            assName.Flags = AssemblyNameFlags.PublicKey;
            assName.SetPublicKeyToken(PKToken);
            // Assembly.Load throws if no assembly matching this name, version and token can be
            // found.
            Assembly assembly = Assembly.Load(assName);

            // Activator.CreateInstance needs a public parameterless constructor. An unknown
            // TypeName makes GetType return null, and then the call throws.
            ObjectHandle hFinst = new ObjectHandle(Activator.CreateInstance(assembly.GetType(TypeName)));

            return hFinst;
        }

        private byte[] GetPKToken(string PKToken)
        {
            // Expects 16 hex characters, two per byte; a pair such as "ff" becomes 255.
            byte[] reval = new byte[8];
            for (int i = 0; i < 8; i++)
            {
                string hexVal = PKToken.Substring(i * 2, 2);
                reval[i] = (byte)Convert.ToInt32(hexVal, 16);
            }
            return reval;
        }
    }
}
