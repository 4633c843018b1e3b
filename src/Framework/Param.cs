/*
 * Passes named values between screens in two parallel arrays, one for names and one for values,
 * matched by index. Names are lowercased on both read and write, so lookups ignore case. Each
 * write grows both arrays by one slot through Redim. ParamArray flattens the whole state into an
 * object array and rebuilds it from one.
 */
using System;
using System.Windows.Forms; //MsgBox

namespace ObdaLin.Framework
{
    /// <summary>
    /// 用法：Param p=new Param(); 
    ///       p[index]=2008 // index
    ///       string value=p[index] // 2008
    /// </summary>
    public class Param
    {
        #region "属性和方法\事件\常量\变量定义"

        /// <summary>
        /// 传递的参数值数组
        /// </summary>
        private object[] mParam = new object[1];

        /// <summary>
        /// 传递的参数名称数组
        /// </summary>
        private string[] mParamName = new string[1];

        /// <summary>
        /// 参数数量
        /// </summary>
        private int Length = 0;

        /// <summary>
        /// 是否成功
        /// </summary>
        private bool isSuccess = false;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Param()
        {

        }

        /// <summary>
        /// 传递参数，如p[索引]=值
        /// </summary>
        /// <param name="SendIndex"> 主要是一个名称，主子函数可以通过这个名称即可获得参数。</param>
        public object this[string SendIndex]
        {
            get
            {
                // A null default means a missing name triggers the message box below.
                return this[SendIndex, null];
            }
            set
            {
                this[SendIndex, null] = value;
            }
        }

        /// <summary>
        /// 接收传入的参数，主要返回值
        /// </summary>
        /// <param name="SendIndex">要找的名称</param>
        /// <param name="DefaultKey">如果找不到名称需要返回的值</param>
        /// <returns></returns>
        public object this[string SendIndex, object DefaultKey]
        {
            get
            {
                SendIndex = SendIndex.ToLower();
                object paramValue = null;
                bool result = false;
                // The scan covers the full array, including any empty trailing slots, and stops at
                // the first match.
                for (int i = 0; i < mParamName.Length; i++)
                {
                    if (mParamName[i] == SendIndex)
                    {
                        result = true;
                        paramValue = mParam[i];
                        break;
                    }
                }
                if (!result)
                {
                    paramValue = DefaultKey;
                }
                // A name that is missing with no default, or a stored null, shows a blocking
                // dialog and still returns null.
                if (paramValue == null)
                {
                    MessageBox.Show("GetParam没有取得值,也没有Default!!!");
                }
                return paramValue;
            }
            set
            {
                SendIndex = SendIndex.ToLower();
                // Length counts assignments, not distinct names. Re-setting an existing name still
                // grows both arrays, leaving a null slot at the end.
                Length += 1;
                if (Length > 1)
                {
                    // Redim copies the existing pairs into arrays one slot longer. The new slot
                    // starts as null.
                    mParamName = (string[])Redim(mParamName, Length);
                    mParam = (object[])Redim(mParam, Length);
                }
                else
                {
                    // The first write fills slot 0 directly; the search below then finds it and
                    // stores the same value again.
                    mParamName[0] = SendIndex;
                    mParam[0] = value;
                    Length = 1;
                }
                bool result = false;
                // An existing name is updated in place at its original index.
                for (int i = 0; i < mParamName.Length; i++)
                {
                    if (mParamName[i] == SendIndex)
                    {
                        result = true;
                        mParam[i] = value;
                        break;
                    }
                }
                // A new name takes the slot just added by Redim.
                if (result == false)
                {
                    mParam[Length - 1] = value;
                    mParamName[Length - 1] = SendIndex;
                }
            }
        }

        /// <summary>
        /// 属性，是否成功
        /// </summary>
        public bool IsSuccess
        {
            get
            {
                return isSuccess;
            }
            set
            {
                isSuccess = value;
            }
        }

        /// <summary>
        /// 把Param类当作一个Object数组进行存储和传输
        /// 其中的元素包括: IsSuccess  传递参数数量   参数名称数组   参数值数组
        /// </summary>
        public object[] ParamArray
        {
            get
            {
                // Element order (success flag, count, names, values) must match the casts in the
                // setter. The internal arrays are handed out by reference.
                return new object[] { isSuccess, Length, mParamName, mParam };
            }
            set
            {
                // Casts by position, so an array of any other shape throws. The incoming arrays
                // are shared, not copied, until the next write replaces them through Redim.
                object[] ptmp = value;
                isSuccess = (bool)ptmp[0];
                Length = (int)ptmp[1];
                mParamName = (string[])ptmp[2];
                mParam = (object[])ptmp[3];
            }
        }

        /// <summary>
        /// 重新申请一个更大的数组
        /// </summary>
        /// <param name="origArray"></param>
        /// <param name="desiredSize"></param>
        /// <returns></returns>
        private static System.Array Redim(System.Array origArray, int desiredSize)
        {
            // Keeps the original element type, so the caller's cast back to string[] or object[]
            // succeeds.
            Type baseType = origArray.GetType().GetElementType();
            Array newArray = System.Array.CreateInstance(baseType, desiredSize);
            // Copies only as many elements as fit in the new size.
            System.Array.Copy(origArray, 0, newArray, 0, Math.Min(origArray.Length, desiredSize));
            return newArray;
        }

        #endregion
    }
}
