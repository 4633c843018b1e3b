/*
 * Pairs a name with a value and a tagObjType marker. The two-argument constructor sets the marker
 * to Obj_Value, and the three-argument one takes it from the caller. All three are exposed as
 * read-write properties over private fields, so they can be changed after construction. The class
 * carries both the Serializable and XmlType attributes. Neither constructor checks its arguments,
 * so a null name or value is stored exactly as given.
 */
using System;
using System.Xml.Serialization;

namespace ObdaLin.Framework
{

    [Serializable]
	[XmlType]
    public class ExchObject
    {
        private string _name;
        private object _value;
        private tagObjType _objType;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Name">关键字段名称</param>
        /// <param name="Value">关键字段数值</param>
		public ExchObject(string Name, object Value)
        {
            _name = Name;
            _value = Value;
            _objType = tagObjType.Obj_Value;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Name">关键字段名称</param>
        /// <param name="Value">关键字段数值</param>
        public ExchObject(string Name, object Value, tagObjType objType)
        {
            _name = Name;
            _value = Value;
            _objType = objType;
        }

        /// <summary>
        /// 值类型
        /// </summary>
        public tagObjType ObjType
        {
            get
            {
                return _objType;
            }
            set
            {
                _objType = value;
            }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        /// <summary>
        /// 值
        /// </summary>
        public object Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
    }
}
