

/*
 * Carries one template record as plain get/set properties over private fields, with no checks or
 * logic: an integer ID, type and creating user, a name, a public flag kept as a string, and the
 * template content as a raw byte array.
 */
namespace LANDANEX.RP.UI.BasicUIC
{
    /// <summary>
    /// 模板的数据传输对象
    /// </summary>
    class RPTemplateDTO
    {
        // 模板标识
        private int m_TEMPLATEID;
        // 模板名称
        private string m_TEMPLATENAME;
        // 模板类型
        private int m_TEMPLATETYPE;
        // 是否公共模板
        private string m_ISPUBLIC;
        // 创建用户
        private int m_CREATEUSER;
        // 模板内容
        private byte[] m_TEMPLATECONTENT;

        public int TEMPLATEID{
            get{return m_TEMPLATEID;}
            set{m_TEMPLATEID=value;}
        }
        public string TEMPLATENAME
        {
            get { return m_TEMPLATENAME; }
            set { m_TEMPLATENAME = value; }
        }
        public int TEMPLATETYPE
        {
            get { return m_TEMPLATETYPE; }
            set { m_TEMPLATETYPE = value; }
        }
        public string ISPUBLIC
        {
            get { return m_ISPUBLIC; }
            set { m_ISPUBLIC = value; }
        }
        public int CREATEUSER
        {
            get { return m_CREATEUSER; }
            set { m_CREATEUSER = value; }
        }
        /// <summary>
        /// The array is stored and returned as the same reference, so a change made through either
        /// the setter's caller or a getter's caller is seen by both.
        /// </summary>
        public byte[] TEMPLATECONTENT
        {
            get { return m_TEMPLATECONTENT; }
            set { m_TEMPLATECONTENT = value; }
        }
    }
}
