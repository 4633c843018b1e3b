/*
 * Returns the pb_value of the first setting whose pb_no matches the key ignoring case, or the
 * given default.
 */
using System;

namespace ObdaLin.Tables
{
    public class PUBValue
    {
        public static string GetValue( damessys10h[] values, string key, string strdef)
        { 
            string strtmp = strdef;
            key = key.ToUpper();
            foreach (damessys10h tmpvalue in values)
            {
                // A row with a null pb_no throws here.
                if (tmpvalue.pb_no.ToUpper() == key)
                {
                    strtmp = tmpvalue.pb_value;
                    break;
                }
            }
            return strtmp;
         }
    }
}
