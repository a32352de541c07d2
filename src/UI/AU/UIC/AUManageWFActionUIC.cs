/*
 * Imports authorized-payment vouchers from one or more user-chosen XML files, writing each voucher
 * as a row of T_RPAUTHPAYVOUCHER, and passes queries on to the form's own query component. Import
 * opens one transaction on the DAO, loads each file into a shared XmlDocument and hands it to
 * SaveData. SaveData treats the command element either as a batch whose children are vouchers or
 * as a single voucher, and passes each voucher node to AddAuthCred. AddAuthCred reads the node's
 * attributes, resolves the fund type, function subject and economic subject to IDs, and builds an
 * INSERT through SqlText and SqlNumber. The first failure rolls back everything imported so far,
 * and only a full pass over all files commits.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using LANDANEX.RP.IDAL;
using LANDANEX.RP.UI.BasicUIC;
using LANDANEX.WF.Model;
using Raltetec.Tools.UtilityLib;
using FarPoint.Win.Spread;
using LANDANEX.RP.DAL;
using LANDANEX.RP.UI.AU.Forms;
using System.Xml;

namespace LANDANEX.RP.UI.AU.UIC
{
    /// <summary>
    /// 工作管理单项业务用户界面组件——授权支付管理
    /// </summary>
    public class AUManageWFActionUIC:RPWFActionBaseUIC
    {
        /// <summary>
        /// The main form given to the constructor; Query uses it to reach the form's query
        /// component.
        /// </summary>
        private AUManageForm auManageForm = null;
        protected AUManageForm AUManageForm
        {
            get
            {
                return this.auManageForm;
            }
        }
        
        /// <summary>
        /// Taken from RPDAOFactory once per instance; RPDAO returns this same object, so the
        /// transaction opened through RPDAO in Import also covers the lookups and inserts made
        /// through mRPBaseDAO.
        /// </summary>
        private LANDANEX.RP.IDAL.IRPBaseDAO mRPBaseDAO;
        internal LANDANEX.RP.IDAL.IRPBaseDAO RPDAO
        {
            get
            {
                return this.mRPBaseDAO;
            }
        }
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="auManageForm">业务主窗体</param>
        public AUManageWFActionUIC(AUManageForm auManageForm)
            :base(auManageForm, auManageForm.fpMainVoucher, null)
        {
            // The base receives the form's main voucher grid and null for the detail grid; the
            // form is also kept here for Query.
            this.auManageForm = auManageForm;
            this.mRPBaseDAO = LANDANEX.RP.DAL.RPDAOFactory.GetRPBaseDAO();
        }
        #endregion

        /// <summary>
        /// 查询
        /// </summary>
        public void Query()
        {
            // Querying is left entirely to the form's AUManageUIC; this method does no database
            // work of its own.
            AUManageForm.AUManageUIC.QueryVoucher();
        }
        /// <summary>
        /// 导入授权支付凭证
        /// </summary>
        public void Import()
        {
            OpenFileDialog Dialog = new OpenFileDialog();
            Dialog.CheckFileExists = true;
            Dialog.DefaultExt = "xml";
            // Several files may be picked; all of them are imported inside the single transaction
            // opened below.
            Dialog.Multiselect = true;
            Dialog.Title = "选择文件";
            Dialog.Filter = "授权支付凭证文件(*.xml)|*.xml";
            // Cancelling the dialog ends the import with no message and no database work.
            if (Dialog.ShowDialog() != DialogResult.OK)
                return;
            string[] fileName = Dialog.FileNames;
            if (fileName.Length == 0)
            {
                MessageBox.Show("请选择要导入的授权支付凭证数据文件！", Resource.AppTitle);
                return;
            }
            
            //遍历导入文件
            XmlDocument doc = new XmlDocument();
            string errMsg = "";
            // One transaction spans every file. If file 3 of 5 fails, the rows from files 1 and 2
            // are rolled back as well, and nothing is committed.
            RPDAO.BeginTransaction();
            for (int i = 0; i < fileName.Length;i++ )
            {
                try
                {
                    // The same XmlDocument is reused, and Load replaces its content with each file
                    // in turn.
                    doc.Load(fileName[i]);
                    // On false, errMsg holds the reason set by SaveData or AddAuthCred; it is
                    // shown together with the file name before the rollback.
                    if (!this.SaveData(doc, out errMsg))
                    {
                        this.ShowErrorMsg(string.Format("导入文件[{0}]时出现错误！错误信息：{1}", fileName[i], errMsg));
                        RPDAO.RollbackTranction();
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // SaveData reports its own errors, so this catches a file that Load cannot read.
                    this.ShowErrorMsg(string.Format("导入文件[{0}]时出现错误！错误信息：{1}", fileName[i],ex.Message));
                    RPDAO.RollbackTranction();
                    return;
                }
            }
            // Reached only after every file has saved, so one commit keeps all selected files
            // together.
            RPDAO.CommitTranction();
            ShowInformationMsg("导入成功！");
        }
        /// <summary>
        /// 保存导入的数据
        /// </summary>
        /// <param name="requestData"></param>
        /// <returns></returns>
        private bool SaveData(XmlDocument requestData,out string errMsg)
        {
            try
            {
                errMsg = "";
                // The command element must be the document's second child (index 1), which is the
                // slot right after an XML declaration. GetCommandNode throws if that node is not
                // an element, and the catch below turns the exception into errMsg.
                XmlNode command = GetCommandNode(requestData, 1);
                //读取 UPAUTHCREDBATCH 结点内容
                if (command.Name == "UPAUTHCREDBATCH")
                {
                    //包含有多个UPAUTHCRED结点
                    foreach (XmlNode node in command.ChildNodes)
                    {
                        // Each child is handled as one voucher. The first child that fails stops
                        // the batch, and the rows already inserted stay in the open transaction
                        // until Import rolls them back.
                        if (!AddAuthCred(node,ref errMsg))
                            return false;
                    }
                }
                else
                {
                    // Any other element name is read as a single voucher.
                    if (!AddAuthCred(command, ref errMsg))
                        return false;
                }
                return true;
            }
            catch(Exception err)
            {
                // Exceptions from reading attributes, parsing numbers or running the insert all
                // land here, for example a missing PAYNO attribute or a FUNDS value such as
                // "1,000".
                errMsg = err.Message;
                return false;
            }
        }
        /// <summary>
        /// 取得尽头结点
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="nodeIndex">结点在doc.ChildNodes中的索引</param>
        /// <returns></returns>
        protected XmlNode GetCommandNode(XmlDocument doc, int nodeIndex)
        {
            // If the document has fewer than two child nodes, node is null and the next line
            // throws.
            XmlNode node = doc.ChildNodes[nodeIndex];
            if (node.NodeType == XmlNodeType.Element)
            {
                return node;
            }
            else
            {
                // Thrown when the node at that index is a comment or another non-element node;
                // SaveData catches it.
                throw new ArgumentException("该属性不是元素节点!");
            }
        }
        /// <summary>
        /// 增加授权支付凭证
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private bool AddAuthCred(XmlNode node,ref string errMsg)
        {
            // Attributes[name] yields null for an absent attribute, so .Value throws and
            // SaveData's catch fails the voucher; all eighteen attributes read here are therefore
            // required.
            string payNo = this.GetAttributeValueByName(node, "PAYNO");          //支付令号
            string fundType = this.GetAttributeValueByName(node, "FUNDCLASSCODE");  //收支管理
            string payDate = this.GetAttributeValueByName(node, "PAYDATE");          //支付日期
            string payTime = this.GetAttributeValueByName(node, "PAYTIME");          //支付时间
            string sno = this.GetAttributeValueByName(node, "SNO");               //财政授权支付通知书编码
            string funds = this.GetAttributeValueByName(node, "FUNDS");           //直接支付金额合计
            string unitGBCode = this.GetAttributeValueByName(node, "UNITGBCODE"); //预算单位代码
            string funcCode = this.GetAttributeValueByName(node, "SUBJCODE"); //功能科目编码
            string ecoCode = this.GetAttributeValueByName(node, "DESUBJCODE"); //支出经济科目编码
            string subCode = this.GetAttributeValueByName(node, "ITEMCODE");  //政府收支分类科目编码
            string course = this.GetAttributeValueByName(node, "COURSE");     //资金用途
            string payType = this.GetAttributeValueByName(node, "SETLSTYL");  //结算方式
            string payName = this.GetAttributeValueByName(node, "PAYUNITNAME");   //支付单位名称
            string payAccount = this.GetAttributeValueByName(node, "PAYUNITACCOUNT");  //支付单位账号
            string payBank = this.GetAttributeValueByName(node, "PAYUNITBANK");     //支付单位账户所属银行
            string recName = this.GetAttributeValueByName(node, "RECIUNITNAME");  //收款单位名称
            string recAccount = this.GetAttributeValueByName(node, "RECIUNITACCOUNT");    //收款单位（人）账号
            string recBank = this.GetAttributeValueByName(node, "RECIUNITBANK");      //收款单位（人）账户所属银行

            int funcId = 0;
            int ecoId = 0;
            
            int fundId=0;
            LANDANEX.DC.ElementItem item=new LANDANEX.DC.ElementItem();  
            // Codes 01, 02 and 03 are turned into the item names used by the lookup below; any
            // other value is used as the item name unchanged.
            switch (fundType)
            {
                case "01": fundType = "一般预算"; break;
                case "03": fundType = "预算外"; break;
                case "02": fundType = "基金"; break;
            }
            try
            {
                // Looks up the FUNDTYPE item by name in t_dicenumitem, with the DAO schema as
                // table prefix. Any exception from this lookup is reported as an unknown fund
                // type.
                fundId = mRPBaseDAO.GetIntegerBySql(String.Format("select itemid from {0}t_dicenumitem e where e.elementcode='{1}' and e.itemname='{2}'", RPDAO.Schema, "FUNDTYPE", SqlText(fundType)));
            }
            catch
            {
                errMsg = "没有该资金性质!\""+fundType+"\"";
                return false;
            }
            //获取功能分类科目ID
            item = base.DCService.GetSingleElementItem("FUNCSUBJECT", funcCode);
            if (item.ElementItemCode == null)
            {
                errMsg = "功能分类科目编码不存在！";
                return false;
            }
            else
                funcId = item.ElementItemID;
            //获取支出经济分类科目ID
            item = base.DCService.GetSingleElementItem("ECONSUBJECT", ecoCode);
            if (item.ElementItemCode == null)
            {
                errMsg = "支出经济分类编码不存在！";
                return false;
            }
            else
                ecoId = item.ElementItemID;

            StringBuilder buffer = new StringBuilder();
            // The value order below must match this column list. AUTHPAYID comes from the
            // sequence; SNO fills CCID and FUNDS fills AMT, both unquoted via SqlNumber; all text
            // values are quoted and escaped via SqlText.
            buffer.AppendFormat("Insert Into {0}T_RPAUTHPAYVOUCHER(AUTHPAYID, AUTHPAYNO, FUNDTYPE, PAYDATE, PAYTIME, CCID, AMT, UNITGBCODE, ", this.mRPBaseDAO.Schema);
            buffer.Append("EXPFUNC, EXPECONOMIC, PROGRAMCODE, APPROCON, SETLSTYL, PAYNAME, PAYACCOUNT, PAYBANKNAME, RECINAME, RECIACCOUNT,");
            buffer.Append("RECIBANKNAME) Values(");
            buffer.AppendFormat("S_RPAUTHPAYVOUCHER.nextval,'{0}',{1},'{2}','{3}',{4},{5},'{6}',", SqlText(payNo), fundId, SqlText(payDate), SqlText(payTime), SqlNumber(sno), SqlNumber(funds), SqlText(unitGBCode));
            // The resolved IDs go into EXPFUNC and EXPECONOMIC, ITEMCODE goes into PROGRAMCODE,
            // and COURSE goes into APPROCON.
            buffer.AppendFormat("{0},{1},'{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}')", funcId, ecoId, SqlText(subCode), SqlText(course), SqlText(payType), SqlText(payName), SqlText(payAccount), SqlText(payBank), SqlText(recName), SqlText(recAccount), SqlText(recBank));
            // Runs inside Import's transaction, so the row is kept only if every selected file
            // succeeds.
            this.RPDAO.ExecuteNonQuery(buffer.ToString());
            errMsg = "";
            return true;
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Null becomes an empty string, and each single quote is doubled, so a'b is written
            // inside the quoted literal as 'a''b'.
            return value == null ? "" : value.Replace("'", "''");
        }
        /// <summary>
        /// 校验并规范化SQL数值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlNumber(string value)
        {
            // Float with the invariant culture accepts a sign, a decimal point, an exponent and
            // surrounding spaces, so " 12.50 " becomes 12.50. A thousands comma or a null value
            // throws and fails the voucher. The unquoted text placed in the SQL is always a plain
            // invariant-culture number.
            return decimal.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
        
        /// <summary>
        /// 读取节点属性值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="attIndex"></param>
        /// <returns></returns>
        protected string GetAttributeValue(XmlNode node, int attIndex)
        {
            // Reads by position, so the result depends on the order of attributes in the file.
            return node.Attributes[attIndex].Value;
        }
        /// <summary>
        /// 读取节点属性值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="attName"></param>
        /// <returns></returns>
        protected string GetAttributeValueByName(XmlNode node, string attName)
        {
            // Matches the attribute name exactly, case included; a missing attribute throws
            // NullReferenceException here.
            return node.Attributes[attName].Value;
        }

        private delegate void SelectSourceVoucherDelegate(WFActionDesc actionDesc);
        }
}
