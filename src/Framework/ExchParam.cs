/*
 * Carries values between a caller and a callee as an ordered list of entries whose names are
 * matched case-insensitively. ExchParam pairs an outgoing ExchData (SendParam) with an incoming
 * one (GetParam), and IsSuccess reads the flag of the incoming one. ExchData keeps ExchObject
 * entries in an ArrayList and finds them by name through the string indexers. The typed getters
 * convert an entry through ValidateUtil or cast it. Setting a name that already exists replaces
 * that entry's value instead of adding a second entry.
 */
using System;
using System.Collections;

namespace ObdaLin.Framework
{
	#region Comments
	/// <summary>
	/// 转换类型的返回值
	/// 返回的实际对象为ExchData结构
	/// </summary>
	#endregion Comments
	[Serializable]
	public class ExchParam 
	{
        /// <summary>
        /// SendParam has no setter, so callers fill this instance in place.
        /// </summary>
        ExchData _sendParam;
		ExchData _getParam;
        public ExchData SendParam
        {
            get{ return _sendParam; }
        }
        public ExchData GetParam
        {
            get { return _getParam; }
            set { _getParam = value; }

        }
        public bool IsSuccess 
        {
            // Reads through GetParam, so it reflects whichever ExchData was last assigned there.
            get { return _getParam.isSuccess; }
        }

		/// <summary>
		/// Prepares the pair for reuse. The send data loses its entries. The get data loses its
		/// entries and is marked successful again.
		/// </summary>
		public void InitilizeParam()
		{
            _sendParam.Clear();
            _getParam.Initilize();

		}
		public ExchParam()
		{

			_sendParam = new ExchData();
            _getParam = new ExchData();
		}
    }

    [Serializable]
    [System.Xml.Serialization.XmlTypeAttribute()]
    public class ExchData
    {

        ArrayList _objList;
        bool _isSuccess;

        /// <summary>
        /// Drops all entries by swapping in a new list. isSuccess is left unchanged, unlike
        /// Initilize.
        /// </summary>
        public void Clear()
        {
            _objList = new ArrayList();
        }

        public int Count
        {
            get
            {
                // A null list counts as empty.
                int result = 0;
                if (_objList != null)
                {
                    result = _objList.Count;
                }
                return result; 
            }
        }
        public void Initilize()
        {
            this.Clear();
            _isSuccess = true;
        }

        /// <summary>
        /// New data starts empty and successful, so a result counts as success until something sets
        /// isSuccess to false.
        /// </summary>
        public ExchData()
        {
            _objList = new ArrayList();
            _isSuccess = true;
        }
        public bool isSuccess
        {
            get { return _isSuccess; }
            set { _isSuccess = value; }
        }



        public string GetString(string key)
        {
            return ValidateUtil.ToString(this[key]);
        }
        public decimal GetDecimal(string key)
        {
            return ValidateUtil.ToDecimal(this[key]);
        }
        public Int32 GetToInt32(string key)
        {
            return ValidateUtil.ToInt32(this[key]);
        }

        /// <summary>
        /// Direct cast, so a stored value of another type throws InvalidCastException.
        /// </summary>
        public ExchTable GetExchTable(string key)
        {
            return (ExchTable)this[key];
        }

        /// <summary>
        /// Cast like GetExchTable. A missing name gives null, and a value of another type throws.
        /// </summary>
        public System.Data.DataTable GetDataTable(string key)
        {
            return (System.Data.DataTable)this[key];
        }
        /// <summary>
        /// Shorthand for the two-argument indexer with Obj_Value. That type only matters when the
        /// setter has to add a new entry.
        /// </summary>
        public object this[string objName]
        {
            get
            {
                return this[objName, tagObjType.Obj_Value];
            }
            set
            {
                this[objName, tagObjType.Obj_Value] = value;
            }
        }
        /// <summary>
        /// Positional read in insertion order. An index past the end returns null, but a negative
        /// index reaches the ArrayList and throws.
        /// </summary>
        public object this[int objIndex]
        {
            get
            {
                object objResult = null;
                if (_objList != null && _objList.Count > objIndex)
                {
                    objResult = _objList[objIndex];
                }
                return objResult;
            }
        }
        /// <summary>
        /// Linear search on lower-cased names, so 'Qty' and 'QTY' address the same entry, and only
        /// the first match counts.
        /// </summary>
        public object this[string objName, tagObjType objType]
        {
            get
            {
                object objResult = null;
                try
                {
                    // The objType argument plays no part when reading.
                    for (int i = 0; i < _objList.Count; i++)
                    {
                        ExchObject objItem = (ExchObject)_objList[i];
                        if (objItem.Name.ToLower() == objName.ToLower())
                        {
                            // Both branches return the stored value unchanged; the ExchTable case
                            // only casts it. A null value gives a null type name and takes the
                            // default branch.
                            switch (objItem.Value?.GetType().Name)
                            {
                                case "ExchTable":
                                    objResult = ((ExchTable)objItem.Value);
                                    break;
                                default:
                                    objResult = objItem.Value;
                                    break;
                            }
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures during the search, such as a null objName or a list item that is
                    // not an ExchObject, are shown in a message box, and the getter then returns
                    // null.
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
                return objResult;
            }
            set
            {
                // The value is assigned to the first entry whose name matches case-insensitively,
                // and that entry keeps its original spelling and type. Otherwise a new ExchObject
                // with objType is appended. Unlike the getter, this has no try/catch, so errors
                // reach the caller.
                bool isNew = true;
                for (int i = 0; i < _objList.Count; i++)
                {
                    ExchObject objItem = (ExchObject)_objList[i];
                    if (objItem.Name.ToLower() == objName.ToLower())
                    {
                        objItem.Value = value;
                        isNew = false;
                        break;
                    }
                }
                if (isNew)
                {
                    ExchObject NewParam = new ExchObject(objName, value, objType);
                    _objList.Add(NewParam);
                }
            }
        }

    }


}
