/*
 * Imports one clearing voucher from an XML command: the command element's attributes form the
 * header, and each child element is a detail line. Header codes are mapped to dictionary labels
 * and then to database IDs. Any voucher already stored under the same application number is
 * deleted, and the new header and details are inserted inside a transaction that is rolled back
 * unless the commit is reached. On failure the method returns 0 and fills errMsg; on success it
 * returns the new voucher ID. Two GetExistSetlNo overloads let callers check what has already been
 * stored.
 */
using System;
using System.Xml;

using LANDANEX.Framework.DAL;
using LANDANEX;

using Infragistics.Win.UltraWinToolbars;
using DDTek.Oracle;
using System.Collections.Generic;
using System.Xml.Xsl;
using System.Data;
using LANDANEX.PT.RULE.VchSerialRule;
using System.Text;
using LANDANEX.DC;
using LANDANEX.RP.Model.DV;
using LANDANEX.RP.BLL.PV;
using Raltetec.Tools.DAC;
using LANDANEX.RP.Model;
using LANDANEX.Framework;

namespace LANDANEX.RP.BLL.DT.ReadClearVoucher.Handler
{
    public class ClearVoucherHandler : BaseHandler
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原值</param>
        /// <returns>转义后的值</returns>
        private static string EscapeSqlValue(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal, e.g.
            // a'b becomes a''b. Null is returned unchanged, which string concatenation and
            // AppendFormat render as nothing.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 下载划款凭证
        /// </summary>
        /// <returns></returns>
        public int DownloadClearVoucher(XmlDocument doc,ref string errMsg)
        {
            // This outer try catches failures outside the inner one, such as a missing header
            // attribute before the transaction starts or an exception thrown by the rollback
            // itself, and reports them through errMsg with 0.
            try
            {
                #region 读XML数据

                XmlNode node = this.GetCommandNode(doc, 1);//获取节点
                // All six header attributes read here are required; a missing one throws and ends
                // the import through the outer catch.
                string setlDate = this.GetAttributeValue(node, "DATE");//清算日期
                string fundclasscode = this.GetAttributeValue(node, "FUNDCLASSCODE");//资金性质
                // Codes 01 to 03 become the Chinese fund-type labels used as dictionary item
                // names. Any other value is kept as given and looked up by name directly, e.g.
                // "02" is looked up as 基金.
                switch (fundclasscode)
                {
                    case ("01"):
                        fundclasscode = "一般预算";
                        break;
                    case ("02"):
                        fundclasscode = "基金";
                        break;
                    case ("03"):
                        fundclasscode = "预算外";
                        break;
                }
                
                string bankid = this.GetAttributeValue(node, "BANKID");//代理银行代码
                string bankname = this.GetAttributeValue(node, "BANKNAME");//代理银行名称
                string paystyl = this.GetAttributeValue(node, "PAYSTYL");//支付方式
                string applid = this.GetAttributeValue(node, "APPLID");//业务申请号

                int fund=0;
                try
                {
                    // Any exception from this lookup is reported as an unknown fund type and ends
                    // the import with 0 before anything is written.
                    fund = DBAccess.GetInteger("select itemid from " + Schema + "t_dicenumitem e where e.elementcode='FUNDTYPE' and e.itemname='" + EscapeSqlValue(fundclasscode) + "'");
                }
                catch 
                {
                    errMsg = "没有该资金性质!\"" + fundclasscode + "\"";
                    return 0;
                }

                // A and D become the authorized and direct payment labels. The direct label is
                // compared again in the detail loop to decide whether the direct payment checks
                // run.
                switch (paystyl)
                {
                    case ("A"):
                        paystyl = "授权支付";
                        break;
                    case ("D"):
                        paystyl = "直接支付";
                        break;
                }
                int paytype = 0;
                try
                {
                    // Same name-based lookup against the PAYTYPE dictionary; a failure ends the
                    // import before any write.
                    paytype = DBAccess.GetInteger("select itemid from " + Schema + "t_dicenumitem e where e.elementcode='PAYTYPE' and e.itemname='" + EscapeSqlValue(paystyl) + "'");
                }
                catch 
                {
                    errMsg = "没有该支付方式!\"" + paystyl + "\"";
                    return 0;
                }

                #endregion


                // One StringBuilder is reused for every statement, so each use first resets Length
                // to 0.
                StringBuilder sql = new StringBuilder();
                #region 判断原有数据
                int oldClearId = 0;
                try
                {
                    // Finds an earlier import of the same application by APPLNO. Any failure of
                    // this query is treated as no earlier voucher.
                    oldClearId = DBAccess.GetInteger("Select CLEARID From " + Schema + "T_RPCLEARVOUCHER Where APPLNO='" + EscapeSqlValue(applid) + "'");
                }
                catch
                {
                    oldClearId = 0;
                }
                #endregion 
                #region
                //代理银行转为int
                int proxybankid = 0;
                try
                {
                    // Bank codes are compared as integers, so a BANKID of "3" or "03" matches an
                    // item code of 3. A non-numeric BANKID makes int.Parse throw inside this try
                    // and is reported as an unknown bank, named by BANKNAME.
                    proxybankid = DBAccess.GetInteger("select itemid from "+Schema+"T_DICBASEPROXYBANK e where e.elementcode='PROXYBANK' and cast(e.itemcode as int)="+int.Parse(bankid)+"");
                }
                catch 
                {
                    errMsg = "没有名称为" + bankname + "的代理银行!";
                    return 0;
                }
                #endregion
                // saved turns true only after the commit, so every early return or exception in
                // the block below leaves it false and the finally block calls RollbackTranction.
                bool saved = false;
                try
                {
                // The detail validations run after this point, so their early returns still pass
                // through the rollback in finally.
                this.BeginTransaction();
                #region 删除原有数据
                // Re-importing an application replaces its old voucher: the header row and the
                // detail rows with that CLEARID are deleted before the new rows are inserted.
                if (oldClearId != 0)
                {
                    sql.Append("Delete From " + Schema + "T_RPCLEARVOUCHER Where CLEARID=" + oldClearId + "");
                    DBAccess.ExecuteNonQuery(sql.ToString());
                    sql.Length = 0;
                    sql.Append("Delete From " + Schema + "T_RPCLEARDETAIL Where CLEARID=" + oldClearId + "");
                    DBAccess.ExecuteNonQuery(sql.ToString());
                   
                }
                #endregion

                #region 先插入主表数据
                // The new header ID comes from sequence S_RPCLEARVOUCHER. It is also the CLEARID
                // of every detail row and the method's return value on success.
                int clearID = this.GetSNO("S_RPCLEARVOUCHER");
                sql.Length = 0;
                sql.Append("Insert Into " + Schema + "T_RPCLEARVOUCHER(CLEARID,");
                sql.Append("APPLNO,FUNDTYPE,AGENCYBANK,RECIBANKNO,RECIBANKNAME,PAYTYPE,PAYDATE,FILLPERSON,FILLDATE,VOUHERSTATE,QUNTSTATE,BDGYEAR)");
                // RECIBANKNO holds the bank code padded to two digits, e.g. BANKID "3" becomes
                // '03'. VOUHERSTATE starts at '1' and QUNTSTATE at '0', PAYDATE takes the DATE
                // attribute, and the filler, fill date and budget year come from the application
                // context and GetCurDate.
                sql.AppendFormat(" values({0},'{1}',{2},{3},'{4}','{5}',{6},'{7}',{8},'{9}','1','0','{10}')", clearID, EscapeSqlValue(applid), fund, proxybankid, int.Parse(bankid).ToString("00"), EscapeSqlValue(bankname), paytype, EscapeSqlValue(setlDate), ApplicationContext.BusinessParameters.UserID, this.GetCurDate(), ApplicationContext.BusinessParameters.BudgetYear);
                DBAccess.ExecuteNonQuery(sql.ToString());
                #endregion
                #region 插入从表数据
                // The element service resolves each detail's codes to element item IDs; a returned
                // item whose ElementItemCode is null is treated as not found.
                IDCService service =DCServiceFactory.GetDCService();
                sql.Length = 0;
                int subjID = 0;
                int sectorID = 0;
                int unitID = 0;
                string pno = "";//指标编号
                int DebtorSubjID = 0;//借方科目
                string itemCode = "";
                string itemName = "";
                decimal money = 0;
                string payno = "";//直接支付凭证编号
                ElementItem element = new ElementItem();
                // Each child node of the command element is one detail line and must carry SNO,
                // SUBJCODE, UNITCODE, SECTORCODE, DESUBJCODE, ITEMCODE, ITEMNAME, FUNDS and PAYNO.
                foreach (XmlNode node1 in node.ChildNodes)
                {
                    #region 读数据
                    pno = this.GetAttributeValue(node1, "SNO");
                    element = service.GetSingleElementItem("FUNCSUBJECT", this.GetAttributeValue(node1, "SUBJCODE"));
                    if (element.ElementItemCode == null)
                    {
                        errMsg = "指标编号为" + pno + "的单据科目编码不存在！";
                        return 0;
                    }
                    subjID = element.ElementItemID;
                    element = service.GetSingleElementItem("UNITINFO", this.GetAttributeValue(node1, "UNITCODE"));
                    if (element.ElementItemCode == null)
                    {
                        errMsg = "指标编号为" + pno + "的单据单位编码不存在！";
                        return 0;
                    }
                    unitID = element.ElementItemID;
                    // Sector codes are resolved against the same UNITINFO element as unit codes.
                    element = service.GetSingleElementItem("UNITINFO", this.GetAttributeValue(node1, "SECTORCODE"));
                    if (element.ElementItemCode == null)
                    {
                        errMsg = "指标编号为" + pno + "的单据部门编码不存在！";
                        return 0;
                    }
                    sectorID = element.ElementItemID;
                    element = service.GetSingleElementItem("ECONSUBJECT", this.GetAttributeValue(node1, "DESUBJCODE"));
                    if (element.ElementItemCode == null)
                    {
                        errMsg = "指标编号为" + pno + "的单据支出经济分类编码不存在！";
                        return 0;
                    }
                    DebtorSubjID = element.ElementItemID;
                    itemCode = this.GetAttributeValue(node1, "ITEMCODE");
                    itemName = this.GetAttributeValue(node1, "ITEMNAME");
                    // FUNDS is parsed with Convert.ToDecimal, so a non-numeric amount throws, is
                    // reported by the inner catch, and the transaction is rolled back.
                    money = Convert.ToDecimal(this.GetAttributeValue(node1, "FUNDS"));
                    #region 导入的划款凭证数据中不能存在负数
                    // Zero amounts are accepted; only a negative one aborts the whole import, and
                    // the message directs refunds to a separate refund voucher.
                    if (money < 0)
                    {
                        errMsg = "导入的申请划款凭证不能存在负数。如果导入负数是处理退单业务，请新建申请退款凭证。";
                        return 0;
                    }
                    #endregion
                    payno = this.GetAttributeValue(node1, "PAYNO");
                    //语音播报的方式和清算的方式的值分别为直接支付 和授权支付,判断导入的凭证支付方式是直接支付，
                    //而且同一直接支付凭证只能导入一次
                    if (paystyl.Equals("直接支付"))
                    {
                        #region 判断直接支付凭证
                        // These checks run only for direct payment imports. Authorized payment
                        // lines are never checked against the direct payment voucher tables.
                        sql.Length = 0;
                        sql.Append("select count(0) from "+Schema+"t_rpdirepayvoucher where direpayno='" + EscapeSqlValue(payno) + "'");
                        int isexists = DBAccess.GetInteger(sql.ToString());
                        //判断直接支付凭证是否已经存在直接支付凭证表中
                        if (isexists == 0)
                        {
                            errMsg = "直接支付凭证[" + payno + "]已不存在，请确认此凭证是否已被删除!";
                            return 0;
                        }
                        //导入划款凭证中是否已经存在相同直接支付凭证
                        sql.Length = 0;
                        // The left join fetches the application number of the voucher already
                        // using this PAYNO so the message can name it. Any row at all blocks the
                        // import.
                        sql.Append("select t1.applno from " + Schema + "t_rpcleardetail t left join " + Schema + "t_rpclearvoucher t1 on t.clearid=t1.clearid where t.direpayno='" + EscapeSqlValue(payno) + "'");
                        DataTable payNoTable = DBAccess.ExecuteDataTable(CommandType.Text, sql.ToString(), "T_RPCLEARVOUCHER");
                        if (payNoTable.Rows.Count > 0)
                        {
                            errMsg = "直接支付凭证[" + payno + "]已生成申请划款凭证[" + payNoTable.Rows[0][0].ToString() + "]，不能重复生成！";
                            return 0;
                        }
                        #endregion
                    }
                    #endregion

                    #region 插入从表数据
                    sql.Length = 0;
                    sql.Append("Insert Into " + Schema + "T_RPCLEARDETAIL(CLEARITEMID,CLEARID,EXPFUNC,EXPECONOMIC,BDGAGENCY,CCID,BDGSECTOR,");
                    sql.Append("PROGRAMCODE,PROGRAMNAME,AMT,DIREPAYNO) Values(");
                    // The placeholders are out of order: {9} puts DebtorSubjID into EXPECONOMIC,
                    // while EXPFUNC, BDGAGENCY and BDGSECTOR take the subject, unit and sector
                    // IDs. CCID receives SNO converted to decimal, so SNO must be numeric, and
                    // CLEARITEMID comes from S_RPCLEARDETAIL.nextval.
                    sql.AppendFormat("S_RPCLEARDETAIL.nextval,{0},{1},{9},{2},{3},{4},'{5}','{6}',{7},'{8}')", clearID, subjID, unitID, Convert.ToDecimal(pno), sectorID, EscapeSqlValue(itemCode), EscapeSqlValue(itemName), money, EscapeSqlValue(payno), DebtorSubjID);
                    DBAccess.ExecuteNonQuery(sql.ToString());
                    #endregion
                }
                #endregion

                // The commit follows the last detail insert, so a voucher is committed only
                // together with all of its detail lines.
                this.CommitTranction();
                saved = true;
                return clearID;
                }
                catch(Exception e)
                {
                    // Any exception after BeginTransaction, from XML reads, lookups or inserts,
                    // becomes errMsg with a return of 0; the finally block then rolls back.
                    errMsg = e.Message;
                    return 0;
                }
                finally
                {
                    // Runs after the early returns, the catch and the successful return alike;
                    // only the committed path has set saved.
                    if (!saved)
                    {
                        this.RollbackTranction();
                    }
                }
            }
            catch (Exception e)
            {
                errMsg = e.Message;
            }
            return 0;
        }

        /// <summary>
        /// Returns the SETLNO of each voucher stored under the command's APPLID; an empty table
        /// means that application has not been imported.
        /// </summary>
        public System.Data.DataTable GetExistSetlNo(XmlDocument doc)
        {
            try
            {
                #region 读数据
                XmlNode node = this.GetCommandNode(doc, 1);//获取节点
                string applid = this.GetAttributeValue(node, "APPLID");//业务申请号
                #endregion
                
                string sql = "Select SETLNO from " + Schema + "T_RPCLEARVOUCHER Where APPLNO='" + EscapeSqlValue(applid) + "'";
                return DBAccess.ExecuteDataTable(CommandType.Text, sql, "T_RPCLEARVOUCHER");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public List<string> GetExistSetlNo(string files)
        {
            try
            {
                // files is inserted into the IN list exactly as given, so it must already be a
                // comma-separated list of quoted names. The result lists those names, built as 'P'
                // + APPLNO + '.xml', that match a stored voucher: for 'P12.xml','P34.xml' with
                // only APPLNO 12 stored, it returns P12.xml.
                string sql = "Select 'P'||APPLNO||'.xml' from " + Schema + "T_RPCLEARVOUCHER Where 'P'||APPLNO||'.xml' in ("+files+")";
                DataTable table = DBAccess.ExecuteDataTable(CommandType.Text, sql, "T_RPCLEARVOUCHER");
                List<string> result = new List<string>();
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    result.Add(table.Rows[i][0].ToString());
                }
                return result;
                
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
