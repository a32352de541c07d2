using System;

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

        /// <summary>
        /// Because FieldTag is typed object, serializing an instance needs whatever it holds to be
        /// serializable too.
        /// </summary>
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

}
