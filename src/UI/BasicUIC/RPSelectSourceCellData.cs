/*
 * Stores a cell's display text, an untyped tag value and a field name as a serializable record.
 * Also supplies a binder that, during deserialization, maps an incoming type name to a type only
 * when it is one of four permitted types, and throws for anything else.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using LANDANEX.DC;

namespace LANDANEX.RP.UI.BasicUIC
{
    /// <summary> 参照数据类(用于反射)</summary>
    [Serializable]
    public class RPSelectSourceCellData
    {
        private string m_FieldText;     // 文本值

        /// <summary> 文本值 </summary>
        public string FieldText
        {
            get { return m_FieldText; }
            set { m_FieldText = value; }
        }

        private object m_FieldTag;      // ID

        /// <summary> ID值 </summary>
        public object FieldTag
        {
            get { return m_FieldTag; }
            set { m_FieldTag = value; }
        }

        private string m_Fieldname;     // 字段名

        /// <summary> 字段名 </summary>
        public string Fieldname
        {
            get { return m_Fieldname; }
            set { m_Fieldname = value; }
        }
    }

    /// <summary> 载入模板内容时只还原参照数据及其元素项，其他类型一律拒绝 </summary>
    public class RPSelectSourceCellDataBinder : SerializationBinder
    {
        /// <summary>
        /// The list and array types are listed alongside the element type because each is bound
        /// under its own type name.
        /// </summary>
        private static readonly Type[] allowedTypes = { typeof(List<RPSelectSourceCellData>), typeof(RPSelectSourceCellData[]), typeof(RPSelectSourceCellData), typeof(ElementItem) };

        public override Type BindToType(string assemblyName, string typeName)
        {
            foreach (Type type in allowedTypes)
            {
                // Only the simple assembly name is compared, so version or key-token differences
                // in assemblyName still match.
                if (type.FullName == typeName && type.Assembly.GetName().Name == new AssemblyName(assemblyName).Name)
                {
                    return type;
                }
            }
            // Throwing rather than returning null stops the formatter from resolving the name by
            // its default rules.
            throw new SerializationException("模板内容中含有不能载入的类型：" + typeName);
        }
    }

}
