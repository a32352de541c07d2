/*
 * Runs the workflow actions of a voucher-management screen built on a main grid and a detail grid.
 * Most actions are split into steps: a Pre...UI check that returns whether to go on, a ...BO step
 * that reads the ticked rows of the main grid and calls the service or writes files, and a ...UI
 * step that refreshes the grid, the status bar and the details. All shared state lives in the
 * wrapped DPCQManageForm, in its DPCQManageUIC (EditState, column lookups, service, schema) and in
 * the two grids handed to the base class. Column 0 of the main grid is the row check box that
 * UploadBO, Export, DelBO, DelUI and UnUploadBO test. Upload and Export build one XML document per
 * ticked bill through GenerateEData, whose query varies with a config option read by ReadOption.
 * Adding a voucher chains PreAddUI, AddBO and AddUI, and AddUI relies on the row Tag that AddBO's
 * save step stores.
 */
#region
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Security;
using FarPoint.Win.Spread;
using LANDANEX.Framework.UI.BussinessBaseForm;
using LANDANEX.PT.WFButtonCtrl;
using LANDANEX.WF.Model;
using LANDANEX.PT.FpSpeadControl;
using LANDANEX.RP.UI.DPCQ;
using LANDANEX.RP.BLL.DPCQ;
using LANDANEX.RP.Model.DPCQ;
using LANDANEX.RP.UI.DPCQ.Forms;
using LANDANEX.FM.BLL;
using LANDANEX.DC;
using LANDANEX.PT.Report.FastReportNet;

using LANDANEX.PT.UI;
using LANDANEX.PT.UIControl;
using LANDANEX.VM.Model;
using Raltetec.Tools.DAC;
using Raltetec.Tools.UtilityLib;
using LANDANEX.DC.Model.Table;



using LANDANEX.Framework.DTO;

using LANDANEX.PM.BLL.DT;
#endregion

namespace LANDANEX.RP.UI.DPCQ.UIC
{
    /// <summary>
    /// Takes the form plus its fpMainVoucher and fpDetailVoucher grids at construction; the methods
    /// below work on those grids as FPMainVoucher and FPDetailVoucher.
    /// </summary>
    public class DPCQManageWFActionBaseUIC : LANDANEX.RP.UI.BasicUIC.RPWFActionBaseUIC
    {
        /// <summary>
        /// The form passed to the constructor, set once there and read everywhere through the
        /// DPCQManageForm property.
        /// </summary>
        private DPCQManageForm dvManageForm;
        #region 预览
        /// <summary>
        /// 预览
        /// </summary>
        public void Preview()
        {
            // Opens a print preview of the bill in the active main row, filtered by its BILLID,
            // using the report template code PM_DirectPayQunt; any exception ends up in an error
            // message box rather than reaching the caller.
            try
            {
                #region 数据准备
                // The empty-grid check comes first, so the later reads of the active row never run
                // on a sheet with no rows.
                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    ShowInformationMsg("没有业务数据。");
                    return;
                }

                // Only a saved row can be previewed: pending Add, Modify or Import states show a
                // message and stop, while every other state falls through.
                switch (DPCQManageForm.DPCQManageUIC.EditState)
                {
                    case EditState.Add:
                        ShowInformationMsg(string.Format("请首先保存新增的{0}。", DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName));
                        return;
                    case EditState.Modify:
                        ShowInformationMsg(string.Format("请首先保存修改的{0}。", DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName));
                        return;
                    case EditState.Import:
                        ShowInformationMsg(string.Format("请首先保存导入的{0}。", DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName));
                        return;
                    default:
                        break;
                }

                // With no active row the method returns quietly, without a message.
                if (FPMainVoucher.ActiveSheet.ActiveRowIndex < 0)
                {
                    return;
                }
                #endregion

                // Convert.ToInt32 throws if the BILLID cell text is empty or not numeric; the
                // catch below turns that into the error message. For a cell holding 1052 the
                // filter becomes " WHERE pm.BILLID = 1052 ".
                int dpcqID = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[FPMainVoucher.ActiveSheet.ActiveRow.Index, DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.GetFieldVColNo(1, "BILLID")].Text);
                string sqlWhere = string.Format(" WHERE pm.BILLID = {0} ", dpcqID);
                string sqlWhereForFooter = string.Format(" WHERE pm.BILLID = {0} ", dpcqID);
                // The same BILLID filter is passed for both the report body and its footer,
                // together with the form's Para4 and MenuID.
                BasePrint basePrint = new BasePrint("PM_DirectPayQunt", sqlWhere, sqlWhereForFooter, BussnessForm.Para4, BussnessForm.MenuID);
                basePrint.Prview();
            }
            catch (Exception exp)
            {
                ShowErrorMsg("预览单据时出现错误！", exp);
            }
        }
        #endregion

        #region 打印
        /// <summary>
        /// Sends the active main row's bill to the printer; the guards and the BILLID filter match
        /// Preview, and only the final BasePrint call and the error text differ.
        /// </summary>
        public void Print()
        {
            try
            {
                #region 数据准备
                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    ShowInformationMsg("没有业务数据。");
                    return;
                }

                switch (DPCQManageForm.DPCQManageUIC.EditState)
                {
                    case EditState.Add:
                        ShowInformationMsg(string.Format("请首先保存新增的{0}。", DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName));
                        return;
                    case EditState.Modify:
                        ShowInformationMsg(string.Format("请首先保存修改的{0}。", DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName));
                        return;
                    case EditState.Import:
                        ShowInformationMsg(string.Format("请首先保存导入的{0}。", DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName));
                        return;
                    default:
                        break;
                }

                if (FPMainVoucher.ActiveSheet.ActiveRowIndex < 0)
                {
                    return;
                }
                #endregion

                int dpcqID = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[FPMainVoucher.ActiveSheet.ActiveRow.Index, DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.GetFieldVColNo(1, "BILLID")].Text);
                string sqlWhere = string.Format(" WHERE pm.BILLID = {0} ", dpcqID);
                string sqlWhereForFooter = string.Format(" WHERE pm.BILLID = {0} ", dpcqID);
                BasePrint basePrint = new BasePrint("PM_DirectPayQunt", sqlWhere, sqlWhereForFooter, BussnessForm.Para4, BussnessForm.MenuID);
                basePrint.Print();
            }
            catch (Exception exp)
            {
                ShowErrorMsg("打印单据时出现错误！", exp);
            }
        }
        #endregion

        #region 获取打印Sql
        /// <summary>
        /// 获取打印Sql
        /// </summary>
        /// <param name="temlpateCode"></param>
        /// <returns></returns>
        internal string GetSqlForPrint(string temlpateCode)
        {
            // Builds the WHERE clause for the active row's BILLID. When no row is active, or the
            // lookup throws, it shows a message and returns an empty string instead, so callers
            // must be ready for "".
            try
            {
                if (FPMainVoucher.ActiveSheet.ActiveRow.Index >= 0)
                {
                    int fieldNoDPCQID = DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.GetFieldVColNo(1, "BILLID");
                    // Unlike Preview, the cell text goes into the clause as it stands, without
                    // numeric conversion; "1052" gives " WHERE pm.BILLID= 1052".
                    return string.Format(" WHERE pm.BILLID= {0}", FPMainVoucher.ActiveSheet.Cells[FPMainVoucher.ActiveSheet.ActiveRow.Index, fieldNoDPCQID].Text);
                }
                else
                {
                    ShowInformationMsg("请先选择单据！");
                    return "";
                }

            }
            catch (Exception exp)
            {
                ShowErrorMsg("获取单据编号出错！", exp);
                return "";
            }
        }
        #endregion

        #region 上传数据
        /// <summary>
        /// 上传数据
        /// </summary>
        /// <param name="boInvokeResult">操作结果</param>
        /// <returns>操作成功的单据ID列表</returns>
        public List<int> UploadBO(BOInvokeResult boInvokeResult)
        {
            // Asks for FTP settings, then uploads one XML file per ticked main row, named D plus
            // the row's DPCQNO plus .xml, and returns the BILLIDs in upload order. Cancelling the
            // dialog counts as success and returns an empty list; exceptions are rethrown to the
            // caller.
            try
            {
                ftpSettingForm frm = new ftpSettingForm();
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    boInvokeResult.Success = true;
                    return new List<int>();
                }

                string host = frm.Host;
                string path = frm.Path;
                string user = frm.User;
                string password = frm.Password;
                int port = frm.Port;

                FtpFactory ftp = new FtpFactory();
                // The host field may include a path: the text before the first '/' is kept, with
                // '\' tried only when there is no '/'. For example "server/dir" gives "server",
                // and "server" alone is used whole.
                int ipindex = host.IndexOf("/");
                string ftphost = "";
                string ftppath = "";
                if (ipindex == -1)
                {
                    ipindex = host.IndexOf("\\");

                }
                if (ipindex != -1)
                {

                    ftphost = host.Substring(0, ipindex);
                }
                else
                {
                    ftphost = host;
                }

                // Leading '/' characters are stripped first and leading '\' characters second, so
                // "//in/box" becomes "in/box", while "\/in" loses only its backslash and keeps
                // "/in".
                ftppath = path.TrimStart("/".ToCharArray()).TrimStart("\\".ToCharArray());

                ftp.Server = ftphost;
                ftp.Username = user;
                ftp.Password = password;
                ftp.Port = port;

                ftp.RemotePath = ftppath;

                //获取授权支付编号
                int billID = -1;
                string dpcqNo = "";
                int dpcqNoColumnIndex = DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.GetFieldVColNo(1, "DPCQNO");
                // Without a DPCQNO column no file name can be formed, so the call is marked failed
                // with a message and returns null, not an empty list.
                if (dpcqNoColumnIndex == -1)
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = "直接支付汇总清算额度主单没有 编号[DPCQNO] 列！";
                    return null;
                }

                string EData = "";
                string filePath = "";
                List<int> billIdList = new List<int>();
                for (int rowIndex = 0; rowIndex < FPMainVoucher.ActiveSheet.RowCount; rowIndex++)
                {
                    // Convert.ToBoolean maps a null cell value to false, so rows whose check box
                    // was never touched are skipped.
                    if (Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[rowIndex, 0].Value))
                    {
                        // BillIDColIndex is read through .Value and must already be set; the
                        // BILLID text must parse as an integer.
                        billID = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[rowIndex, DPCQManageForm.DPCQManageUIC.BillIDColIndex.Value].Text);
                        dpcqNo = FPMainVoucher.ActiveSheet.Cells[rowIndex, dpcqNoColumnIndex].Text;
                        //根据授权支付额度单生成E数据
                        EData = GenerateEData(billID);
                        // Each file is named D followed by the row's DPCQNO text and .xml; two
                        // ticked rows with the same DPCQNO give the same remote name.
                        filePath = string.Format("D{0}.xml", dpcqNo);
                        //上传ftp服务器
                        ftp.Upload(filePath, EData);
                        // An id is added only after its Upload call returns, so if a later row
                        // throws, the files already sent stay on the server and the exception
                        // carries no list.
                        billIdList.Add(billID);
                    }
                }
                ftp.Close();
                return billIdList;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region 导出数据
        /// <summary>
        /// 导出数据
        /// </summary>
        /// <param name="boInvokeResult"></param>
        /// <returns></returns>
        public List<int> Export(BOInvokeResult boInvokeResult)
        {
            // Writes the same per-bill XML as UploadBO into a local folder the user picks, and
            // returns the exported BILLIDs. Cancelling the folder dialog counts as success with an
            // empty list; any failure is reported here and yields an empty list.
            try
            {
                #region 选择导出目录
                FolderBrowserDialog folderDlg = new FolderBrowserDialog();
                folderDlg.Description = "选择导出文件存放目录";

                if (folderDlg.ShowDialog() != DialogResult.OK)
                {
                    boInvokeResult.Success = true;
                    return new List<int>();
                }
                #endregion
                #region 导出
                //获取授权支付编号
                int billID = -1;
                string dpcqNo = "";
                int dpcqNoColumnIndex = DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.GetFieldVColNo(1, "DPCQNO");
                // Here a missing DPCQNO column gives a warning box and an empty list, where
                // UploadBO returns null with ErrMsg set.
                if (dpcqNoColumnIndex == -1)
                {
                    boInvokeResult.Success = false;
                    ShowExclamationMsg("直接支付汇总清算额度主单没有 编号[DPCQNO] 列！");
                    return new List<int>();
                }
                string EData = "";
                string filePath = "";
                List<int> billIdList = new List<int>();
                for (int rowIndex = 0; rowIndex < FPMainVoucher.ActiveSheet.RowCount; rowIndex++)
                {
                    // Like UploadBO, only rows whose column-0 check box is true are exported; a
                    // null value counts as unticked.
                    if (Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[rowIndex, 0].Value))
                    {
                        billID = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[rowIndex, DPCQManageForm.DPCQManageUIC.BillIDColIndex.Value].Text);
                        dpcqNo = FPMainVoucher.ActiveSheet.Cells[rowIndex, dpcqNoColumnIndex].Text;
                        //根据授权支付额度单生成E数据
                        EData = GenerateEData(billID);
                        //导出到本地目录
                        filePath = Path.Combine(folderDlg.SelectedPath, string.Format("D{0}.xml", dpcqNo));
                        // false overwrites any existing file of the same name. The text is written in
                        // GB2312, the encoding its XML declaration names.
                        using (StreamWriter sw = new StreamWriter(filePath, false, Encoding.GetEncoding("GB2312")))
                        {
                            sw.WriteLine(EData);
                        }
                        billIdList.Add(billID);
                    }
                }

                // The success message appears even when no row was ticked and the returned list is
                // empty.
                ShowInformationMsg(VoucherDefineInfo.VoucherName + "导出成功!");

                return billIdList;
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception discards the ids gathered so far; files written before the failure
                // stay on disk.
                boInvokeResult.Success = false;
                ShowErrorMsg("上传授权支付清算额度时出现错误！错误信息" + ex.Message);
                return new List<int>();
            }
        }

        #region 读取加密选项参数

        /// <summary>
        /// 读取加密选项参数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private string ReadOption(string key)
        {
            // Returns the trimmed KEYVALUE of the config row whose USERID is '-1', APPTYPE is
            // 'EMPTY', MENUID is '-1' and whose KEYCODE matches key ignoring case, or "" when
            // ExistOption finds no such row. This takes two queries, the count first and then the
            // value, and any error is wrapped in an ApplicationException.
            string errMsg = "在读取加密选项参数时出现错误！";
            try
            {
                if (ExistOption(key))
                {
                    string sql = string.Format(@"
select nvl(KEYVALUE, ' ') from {0}t_pubconfig c 
where c.USERID='-1' and c.APPTYPE='EMPTY' and c.MENUID='-1' and lower(c.KEYCODE)='{1}'
", Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema, key.ToLower());
                    // nvl turns a null KEYVALUE into a single space, which Trim reduces to "", so
                    // a null value and a missing row both read as "".
                    return DBAccess.GetString(sql).Trim();
                }
                return "";
            }
            catch (Exception exp)
            {
                throw new ApplicationException(errMsg, exp);
            }
        }
        #endregion 读取加密选项参数

        #region 是否存在加密选项参数

        /// <summary>
        /// 是否存在加密选项参数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private bool ExistOption(string key)
        {
            // Counts the config rows matching the same USERID, APPTYPE, MENUID and lower-cased
            // KEYCODE filter that ReadOption uses.
            string errMsg = "在判断加密选项参数是否存在时出现错误！";
            try
            {
                string sql = string.Format(@"
select count(0) from {0}t_pubconfig c 
where c.USERID='-1' and c.APPTYPE='EMPTY' and c.MENUID='-1' and lower(c.KEYCODE)='{1}'
", Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema, key.ToLower());
                // Any count above zero means the option exists, so duplicate rows still answer
                // true.
                return DBAccess.GetInteger(sql) > 0;
            }
            catch (Exception exp)
            {
                throw new ApplicationException(errMsg, exp);
            }
        }
        #endregion 是否存在加密选项参数


        #region 生成直接支付清算数据
        /// <summary>
        /// 生成直接支付清算数据
        /// </summary>
        /// <param name="billID"></param>
        /// <returns></returns>
        private string GenerateEData(int billID)
        {
            // Queries the bill's rows and renders them as a DIREQUANTUM XML document: header
            // attributes come from the first row and one DATA element follows for each row. The
            // table code comes from the voucher's main table definition, and the schema is the
            // service's schema prefix put before every table name.
            string TableCode = DPCQManageForm.DPCQManageUIC.VoucherMainTableDefine.TableCode;
            string dataBaseName = DPCQManageForm.DPCQManageUIC.DPCQManageService.Schema;
            DataTable dt = new DataTable();
            try
            {
                StringBuilder sb = new StringBuilder();
                //查询主单数据
                if (!ReadOption("isqsgdh").Equals("1")) //不需要清算号
                {
                    #region select
                    // Joins the bill table t1 to the dictionary tables for fund type (t2), budget
                    // sector (t3), budget agency (t4), functional subject (t5), economic subject
                    // (t6) and clearing bank (t7), aliasing the columns to the attribute names the
                    // XML uses.
                    sb.Append(@"select DPCQNO as DIREID,t2.ITEMNAME as FUNDCLASSCODE,t7.LIQUDISPNAME as PAYPERSON,t7.LIQUBANKNAME as PAYBANKNAME,t7.LIQUACCOUNT as PAYACCOUNTCODE,t8.DIREDISPNAME as RECIPERSON,t8.DIREBANKNAME as RECIBANKNAME,t8.DIREACCOUNT as RECIACCOUNTCODE,t3.ITEMCODE as SECTORCODE,t3.ITEMNAME as SECTORNAME,t4.UNITGBCODE as UNITGBCODE,t4.ITEMCODE as UNITCODE,");
                    sb.Append("t4.ITEMNAME as UNINAME,t5.ITEMCODE as SUBJCODE,t5.ITEMNAME as SUBJNAME,t6.ITEMCODE as DESUBJCODE,t6.ITEMNAME as DESUBJNAME,");
                    sb.Append("AMT as FUNDS,t9.programcode as ITEMCODE,t9.programname as ITEMNAME,0 as SNO,t1.DIREPAYNO as PAYNO,t1.AMT");
                    sb.Append(string.Format(@" from {0}{1} t1 left join {0}t_dicenumitem t2 on t1.FUNDTYPE=t2.ITEMID left join {0}T_DICBASEUNIT t3 on t1.BDGSECTOR=t3.ITEMID left join {0}T_DICBASEUNIT t4 on t1.BDGAGENCY=t4.ITEMID ", dataBaseName, TableCode));
                    sb.Append(string.Format(@"  left join {0}T_DICBASESUBJECT t5 on t1.EXPFUNC=t5.ITEMID Left join {0}T_DICBASEDESUBJECT t6 on t1.EXPECONOMIC=t6.ITEMID  left join {0}T_DICBASELIQUBANK t7 on t1.CLEARINGBANK=t7.itemid 
                                           left join (select d2.itemid,d1.diredispname,d1.direbankname,d1.direaccount,d1.direbankcode
                                                     from {0}t_dicbasedirebank d1,{0}t_dicbaseproxybank d2 
                                                     where d1.direbankcode=d2.bankno) t8 on t1.AGENCYBANK=t8.itemid ", dataBaseName));
                    // t9 gives one program code and name per direct payment number: for each
                    // direpayid it takes the detail row with the largest ccid and links back to
                    // the voucher's direpayno.
                    sb.Append(string.Format(@"left join (select distinct r1.direpayno,r4.programcode,r4.programname 
                                                      from (select r2.direpayid,max(r2.ccid) ccid from {0}t_rpdirepaydetail r2 group by r2.direpayid) r3
                                                      left join {0}t_rpdirepayvoucher r1 on r3.direpayid=r1.direpayid
                                                      left join {0}t_rpdirepaydetail r4 on r3.ccid=r4.ccid) t9 on t9.direpayno=t1.direpayno ", dataBaseName));
                    sb.Append(string.Format(@" Where t1.BILLID='{0}'", billID));
                    #endregion

                }
                else//需要清算号
                {
                    #region select
                    // Same select as the other branch; only the t8 subquery below differs.
                    sb.Append(@"select DPCQNO as DIREID,t2.ITEMNAME as FUNDCLASSCODE,t7.LIQUDISPNAME as PAYPERSON,t7.LIQUBANKNAME as PAYBANKNAME,t7.LIQUACCOUNT as PAYACCOUNTCODE,t8.DIREDISPNAME as RECIPERSON,t8.DIREBANKNAME as RECIBANKNAME,t8.DIREACCOUNT as RECIACCOUNTCODE,t3.ITEMCODE as SECTORCODE,t3.ITEMNAME as SECTORNAME,t4.UNITGBCODE as UNITGBCODE,t4.ITEMCODE as UNITCODE,");
                    sb.Append("t4.ITEMNAME as UNINAME,t5.ITEMCODE as SUBJCODE,t5.ITEMNAME as SUBJNAME,t6.ITEMCODE as DESUBJCODE,t6.ITEMNAME as DESUBJNAME,");
                    sb.Append("AMT as FUNDS,t9.programcode as ITEMCODE,t9.programname as ITEMNAME,0 as SNO,t1.DIREPAYNO as PAYNO,t1.AMT");
                    sb.Append(string.Format(@" from {0}{1} t1 left join {0}t_dicenumitem t2 on t1.FUNDTYPE=t2.ITEMID left join {0}T_DICBASEUNIT t3 on t1.BDGSECTOR=t3.ITEMID left join {0}T_DICBASEUNIT t4 on t1.BDGAGENCY=t4.ITEMID ", dataBaseName, TableCode));
                    // Here t8 pairs direct banks and proxy banks by matching direbankname to
                    // itemname, keeping only direct banks whose trimmed code is null.
                    sb.Append(string.Format(@"  left join {0}T_DICBASESUBJECT t5 on t1.EXPFUNC=t5.ITEMID Left join {0}T_DICBASEDESUBJECT t6 on t1.EXPECONOMIC=t6.ITEMID  left join {0}T_DICBASELIQUBANK t7 on t1.CLEARINGBANK=t7.itemid 
                                           left join (select d2.itemid,d1.diredispname,d1.direbankname, d1.direaccount, d1.direbankcode
                                                       from {0}t_dicbasedirebank  d1,
                                                            {0}t_dicbaseproxybank d2
                                                      where d1.direbankname = d2.itemname and trim(d1.direbankcode) is null) t8 on t1.AGENCYBANK=t8.itemid ", dataBaseName));
                    sb.Append(string.Format(@"left join (select distinct r1.direpayno,r4.programcode,r4.programname 
                                                      from (select r2.direpayid,max(r2.ccid) ccid from {0}t_rpdirepaydetail r2 group by r2.direpayid) r3
                                                      left join {0}t_rpdirepayvoucher r1 on r3.direpayid=r1.direpayid
                                                      left join {0}t_rpdirepaydetail r4 on r3.ccid=r4.ccid) t9 on t9.direpayno=t1.direpayno ", dataBaseName));
                    sb.Append(string.Format(@" Where t1.BILLID='{0}'", billID));
                    #endregion

                }

                // With no rows for the bill, dt.Rows[0] throws, and the exception is rethrown to
                // UploadBO or Export.
                dt = DPCQManageForm.DPCQManageUIC.DPCQManageService.FindDataBySQL(sb.ToString());
                //日期
                string date = dt.Rows[0]["DIREID"].ToString().Substring(0, 8);
                // The first eight characters of DIREID are read as four, two and two digits and
                // joined with hyphens, so "ABCDEFGH01" becomes "ABCD-EF-GH". A DIREID shorter than
                // eight characters makes Substring throw.
                string date1 = string.Format("{0}-{1}-{2}", date.Substring(0, 4), date.Substring(4, 2), date.Substring(6, 2));
                //资金性质
                string fundClassCode = dt.Rows[0]["FUNDCLASSCODE"].ToString().Trim();
                //支付单位
                string payPerson = dt.Rows[0]["PAYPERSON"].ToString().Trim();
                //支付银行
                string payBankName = dt.Rows[0]["PAYBANKNAME"].ToString().Trim();
                //付款账户
                string payAccountCode = dt.Rows[0]["PAYACCOUNTCODE"].ToString().Trim();
                //收款单位        
                string recPerson = dt.Rows[0]["RECIPERSON"].ToString().Trim();
                //收款银行
                string recBankName = dt.Rows[0]["RECIBANKNAME"].ToString().Trim();
                //收款账户
                string recAccountCode = dt.Rows[0]["RECIACCOUNTCODE"].ToString().Trim();

                //备注
                string memo = "";

                //清算批复ID号
                string direId = dt.Rows[0]["DIREID"].ToString().Trim();

                //处理（一般预算什么的）
                switch (fundClassCode)
                {
                    // Three known fund type names are replaced by the codes 01, 02 and 03; any
                    // other name goes into FUNDCLASSCODE unchanged.
                    case "一般预算":
                        fundClassCode = "01";
                        break;
                    case "基金":
                        fundClassCode = "02";
                        break;
                    case "预算外":
                        fundClassCode = "03";
                        break;
                    default:
                        break;
                }

                #region New
                // The document is built as text with AppendLine, so each element sits on its own
                // line.
                StringBuilder builder = new StringBuilder();
                // The declaration says GB2312; Export writes the file in that encoding.
                builder.AppendLine("<?xml version=\"1.0\" encoding=\"GB2312\"?>");
                // Header attributes come from the first row only; the bank and account names are
                // escaped, so a quote, '<' or '&' in them stays inside its attribute.
                builder.AppendLine(string.Format("<DIREQUANTUM DATE=\"{0}\" FUNDCLASSCODE=\"{1}\" PAYPERSON=\"{2}\" PAYBANKNAME=\"{3}\" PAYACCOUNTCODE=\"{4}\" RECIPERSON=\"{5}\" RECIBANKNAME=\"{6}\" RECIACCOUNTCODE=\"{7}\" MEMO=\"{8}\" DIREID=\"{9}\" >",
                    date1, fundClassCode, SecurityElement.Escape(payPerson), SecurityElement.Escape(payBankName), payAccountCode, SecurityElement.Escape(recPerson), SecurityElement.Escape(recBankName), recAccountCode, memo, direId));


                // One DATA line is written per result row, so a bill that joins to several t9 or
                // t8 matches produces one line for each match.
                foreach (DataRow dr in dt.Rows)
                {
                    string dataItemName = dr["ITEMNAME"].ToString();
                    // ITEMNAME has its quote and angle-bracket characters replaced with full-width
                    // quotes; it and the other names are escaped, and the codes inserted as they stand.
                    if (dataItemName.Contains("\""))
                    {
                        // For example an item name a"b<c>d ends up as a“b“c”d, since both '"' and
                        // '<' become the opening full-width quote and '>' the closing one.
                        dataItemName = dataItemName.Replace("\"", "“");
                    }

                    if (dataItemName.Contains("<"))
                    {
                        dataItemName = dataItemName.Replace("<", "“");
                    }

                    if (dataItemName.Contains(">"))
                    {
                        dataItemName = dataItemName.Replace(">", "”");
                    }
                    // SNO is always written as the literal "0". The code columns, PAYNO and FUNDS
                    // are formatted from the DataRow values as they are, so a null column gives an
                    // empty attribute.
                    builder.AppendLine(string.Format("<DATA SNO=\"{0}\" SECTORCODE=\"{1}\" SECTORNAME=\"{2}\" UNITGBCODE=\"{3}\" UNITCODE=\"{4}\" UNITNAME=\"{5}\" SUBJCODE=\"{6}\" SUBJNAME=\"{7}\" DESUBJCODE=\"{8}\" DESUBJNAME=\"{9}\" ITEMCODE=\"{10}\" ITEMNAME=\"{11}\" PAYNO=\"{12}\" FUNDS=\"{13}\"/>",
                        "0", dr["SECTORCODE"], SecurityElement.Escape(dr["SECTORNAME"].ToString()), dr["UNITGBCODE"], dr["UNITCODE"], SecurityElement.Escape(dr["UNINAME"].ToString()), dr["SUBJCODE"],
                        SecurityElement.Escape(dr["SUBJNAME"].ToString()), dr["DESUBJCODE"], SecurityElement.Escape(dr["DESUBJNAME"].ToString()), dr["ITEMCODE"], SecurityElement.Escape(dataItemName), dr["PAYNO"], dr["FUNDS"]));

                }
                // Closes the root element opened by the header line; the result is returned as one
                // string with line breaks.
                builder.AppendLine("</DIREQUANTUM>");
                string str = builder.ToString();
                #endregion
                return str;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion


        #endregion

        #region Field

        /// <summary>
        /// Gets the DPCQ manage form.
        /// </summary>
        /// <value>The DPCQ manage form.</value>
        protected DPCQManageForm DPCQManageForm
        {
            // Read-only access to the form set in the constructor.
            get { return dvManageForm; }
        }

        #endregion
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="DPCQManageWFActionBaseUIC"/> class.
        /// </summary>
        /// <param name="dpcqManageForm">The DPCQ manage form.</param>
        public DPCQManageWFActionBaseUIC(DPCQManageForm dpcqManageForm)
            : base(dpcqManageForm, dpcqManageForm.fpMainVoucher, dpcqManageForm.fpDetailVoucher)
        {
            // Keeps the form for this class's own calls; the base constructor has already received
            // its two grids.
            dvManageForm = dpcqManageForm;
        }

        #endregion Ctor

        #region Public Methods

        #region 新增

        #region 预新增单据

        /// <summary>
        /// 预新增单据
        /// </summary>
        /// <param name="actionDesc">动作描述</param>
        /// <returns>成功返回true，否则返回false</returns>
        public bool PreAddUI(WFActionDesc actionDesc)
        {
            // Gets a new main row ready for input. It is allowed only in View state and outside
            // the done-voucher query mode. It appends the row, clears the details, locks the
            // filter columns, fills defaults or copies the row above, puts the action id into
            // column 0, switches to Add state and then posts the source-voucher dialog. It returns
            // false when a check fails, when the previous row has vanished, or when a filter
            // column is missing from the grid; only in that last case is the new row removed
            // again.
            try
            {
                //编辑状态检查
                if (DPCQManageForm.DPCQManageUIC.EditState != EditState.View)
                {
                    ShowInformationMsg(string.Format(string.Format(Resource.INFO_PV_61005, DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName)));
                    return false;
                }

                //浏览已办
                if (DPCQManageForm.optDoneVoucher.Checked)
                {
                    ShowExclamationMsg(string.Format("查询{0}的{1}不能{2}！", DPCQManageForm.optDoneVoucher.Text, DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName, actionDesc.Name));
                    return false;
                }

                //添加新行
                int intCurrentRow = FPMainVoucher.ActiveSheet.RowCount;
                // An empty sheet grows to one row and uses index 0; otherwise a row is inserted at
                // index RowCount, after the last row, so a sheet of 3 rows gets its new row at
                // index 3.
                if (intCurrentRow <= 0)
                {
                    FPMainVoucher.ActiveSheet.RowCount++;
                    intCurrentRow = FPMainVoucher.ActiveSheet.RowCount - 1;
                }
                else
                {
                    FPMainVoucher.ActiveSheet.Rows.Add(intCurrentRow, 1);
                }

                FPMainVoucher.ActiveSheet.Rows[intCurrentRow].VerticalAlignment = CellVerticalAlignment.Center;

                // The header text is saved in the header cell's Tag so AddUI can put it back after
                // the save; AddUI reads that Tag without a null check.
                FPMainVoucher.ActiveSheet.RowHeader.Cells[intCurrentRow, 0].Tag = FPMainVoucher.ActiveSheet.RowHeader.Cells[intCurrentRow, 0].Text;
                DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.SetRowNewState(1, intCurrentRow);

                //设置当前行
                BussnessForm.CurRow = intCurrentRow;

                //使主单据获得焦点
                FPMainVoucher.Focus();

                //激活第一列
                FPMainVoucher.ActiveSheet.SetActiveCell(intCurrentRow, 0);

                //清空详细数据（交易明细）
                DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.ClearActiveSheetRow(FPDetailVoucher);


                //设置过滤条件列的显示值
                int colNo = -1;
                // Each filter column of the data source must also exist in the main grid; the
                // first one missing gives a configuration warning and the new row is removed at
                // BussnessForm.CurRow.
                for (int colIndex = 0; colIndex < DPCQManageForm.DPCQManageUIC.FilterColumns.Count; colIndex++)
                {
                    colNo = DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.GetFieldVColNo(1, DPCQManageForm.DPCQManageUIC.FilterColumns[colIndex]);
                    if (colNo == -1)
                    {
                        ShowWarningMsg("单据配置错误！\r\n\r\n数据源要素配置中的列必须在主单据要素配置中存在！\r\n\r\n请通过管理平台，调整单据定义。");
                        FPMainVoucher.ActiveSheet.Rows.Remove(BussnessForm.CurRow, 1);
                        return false;
                    }
                    // Filter-column cells in the new row are locked, and their column header's
                    // ColumnInfo is flagged ForbidModify.
                    FPMainVoucher.ActiveSheet.Cells[intCurrentRow, colNo].Locked = true;
                    ((ColumnInfo)(FPMainVoucher.ActiveSheet.ColumnHeader.Cells[0, colNo].Tag)).ForbidModify = true;
                }

                //可以编辑（正是因为Grid控件处于【操作模式】的【ReadOnly】才可以实现主从单据设置焦点的功能）
                FPMainVoucher.ActiveSheet.OperationMode = OperationMode.Normal;

                //设置缺省值
                if (DPCQManageForm.CurRow == 0) //如果第一行,设置缺省值
                {
                    // The first row (CurRow 0) gets the configured defaults; any later row copies
                    // the row above. For CurRow 3, row 2 is re-read by its DPCQID and then copied
                    // into row 3.
                    DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.SetDefaultValue(1, DPCQManageForm.CurRow);
                }
                else  //否则，复制上一行的值到这一行
                {
                    // The row above must hold a numeric DPCQID, or Convert.ToInt32 throws and the
                    // catch reports the add as failed.
                    int dpcqID = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[DPCQManageForm.CurRow - 1, DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.GetFieldVColNo(1, "DPCQID")].Text);

                    // Refreshes the ElementItem Tags of the row above from the database before
                    // copying, so the copy carries current dictionary items; if that bill is gone,
                    // the method returns false.
                    if (!ReQueryVoucherRow(dpcqID, DPCQManageForm.CurRow - 1, DPCQManageForm.MainBillTypeID))
                        return false;

                    DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.CopyValuesFromOneRow(1, DPCQManageForm.CurRow - 1, DPCQManageForm.CurRow);
                }

                #region 编号默认为空
                // The voucher number is blanked so the value copied from the row above is not
                // reused.
                FPMainVoucher.ActiveSheet.Cells[DPCQManageForm.CurRow, DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.GetFieldVColNo(1, "DPCQNO")].Text = "";
                #endregion

                FPMainVoucher.ActiveSheet.ActiveRowIndex = DPCQManageForm.CurRow;

                // Input starts at the FUNDTYPE column.
                FPMainVoucher.ActiveSheet.ActiveColumnIndex = DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.GetFieldVColNo(1, "FUNDTYPE");

                //关闭编辑状态，使下面的动作（AddUIAfter）能供用户使用
                DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.EditModeoff_MainVoucher();

                //在主单据设置两个隐藏列，存储当前操作（新增、修改）的流程ID
                FPMainVoucher.ActiveSheet.Cells[intCurrentRow, 0].Text = actionDesc.ActionDescID.ToString();
                // Column 0 holds the action id in both Text and Tag while the row is being added;
                // AddUI clears that text after the save.
                FPMainVoucher.ActiveSheet.Cells[intCurrentRow, 0].Tag = actionDesc.ActionDescID.ToString();
                FPMainVoucher.ActiveSheet.Cells[intCurrentRow, 0].Locked = true;

                //设置操作状态
                DPCQManageForm.DPCQManageUIC.EditState = EditState.Add;

                //设置状态栏
                DPCQManageForm.sbState.Panels[0].Text = "操作状态：" + actionDesc.Name;

                //弹出数据源单据
                DPCQManageForm.BeginInvoke(new SelectSourceVoucherDelegate(DPCQManageForm.DPCQManageUIC.SelectSourceVoucher), new object[] { actionDesc });

                //全部要素设置完毕后增加合计行
                DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.AddSumRow(FPDetailVoucher);

                // By now the source-voucher dialog has only been queued with BeginInvoke, so it
                // opens after this method returns.
                return true;
            }
            catch (Exception exp)
            {
                ShowErrorMsg(Resource.ERROR_PV_61006, exp);
                return false;
            }
        }
        #endregion

        #region 新增单据

        /// <summary>
        /// 新增单据
        /// </summary>
        /// <param name="boInvokeResult">调用结果</param>
        /// <returns>操作成功的单据ID列表</returns>
        public List<int> AddBO(BOInvokeResult boInvokeResult)
        {
            try
            {
                // Saves the new row at CurRow through AddBussData; its BILLID is listed only when
                // boInvokeResult.Success is true, otherwise the list is empty and ErrMsg tells
                // why.
                List<int> curBillIds = new List<int>();
                int curBillId = AddBussData(DPCQManageForm.CurRow, boInvokeResult);
                if (boInvokeResult.Success)
                {
                    curBillIds.Add(curBillId);
                }
                return curBillIds;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        #endregion

        #region 后新增单据

        /// <summary>
        /// 后新增单据
        /// </summary>
        public void AddUI()
        {
            // Finishes an add after AddBO: it returns to View state, locks the row apart from its
            // check box, restores the row header, marks the detail rows as View, copies the saved
            // ids into the hidden columns and reloads the details.
            try
            {
                //设置操作状态
                DPCQManageForm.DPCQManageUIC.EditState = EditState.View;
                //设置状态栏
                DPCQManageForm.sbState.Panels[0].Text = "操作状态：浏览";
                //清空主键，设置为只读
                int curRow = DPCQManageForm.CurRow;
                // Removes the action id that PreAddUI put into column 0.
                FPMainVoucher.ActiveSheet.Cells[curRow, 0].Text = "";
                // The whole row is locked and column 0 alone is unlocked again, so the check box
                // stays usable while the data stays fixed.
                FPMainVoucher.ActiveSheet.Rows[curRow].Locked = true;
                FPMainVoucher.ActiveSheet.Cells[curRow, 0].Locked = false;
                DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.SetRowReadOnly(FPMainVoucher, curRow);

                // Restores the header text saved in the Tag by PreAddUI; without that Tag this
                // line throws.
                FPMainVoucher.ActiveSheet.RowHeader.Cells[curRow, 0].Text = FPMainVoucher.ActiveSheet.RowHeader.Cells[curRow, 0].Tag.ToString();

                FPMainVoucher.ActiveSheet.Cells[DPCQManageForm.CurRow, 0].Text = "";

                //清空详细数据Tag
                for (int rowindex = 0; rowindex < FPDetailVoucher.ActiveSheet.RowCount; rowindex++)
                {
                    // Every detail row's Tag is reset to DetailRowState.View, ending its pending
                    // state.
                    FPDetailVoucher.ActiveSheet.Rows[rowindex].Tag = DetailRowState.View;
                }

                // The Tag is the first DPCQVoucherModel stored by SaveBussDataForAddAndImp after a
                // successful create; when it is null, the id columns and the details are left as
                // they are.
                if (FPMainVoucher.ActiveSheet.Rows[DPCQManageForm.CurRow].Tag != null)
                {
                    int dpcqId = ((DPCQVoucherModel)FPMainVoucher.ActiveSheet.Rows[DPCQManageForm.CurRow].Tag).DPCQID;
                    int billId = ((DPCQVoucherModel)FPMainVoucher.ActiveSheet.Rows[DPCQManageForm.CurRow].Tag).BILLID;
                    string dpcqNo = ((DPCQVoucherModel)FPMainVoucher.ActiveSheet.Rows[DPCQManageForm.CurRow].Tag).DPCQNO;

                    //设置主单据Sheet中的隐藏字段的值
                    int colDPCQID = DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.GetFieldVColNo(1, "DPCQID");
                    int colBillID = DPCQManageForm.DPCQManageUIC.BillIDColIndex.Value;
                    int colDPCQNO = DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.GetFieldVColNo(1, "DPCQNO");
                    // Each hidden column is written only when the grid has it (index not -1).
                    if (colDPCQID != -1)
                    {
                        FPMainVoucher.ActiveSheet.Cells[DPCQManageForm.CurRow, colDPCQID].Text = dpcqId.ToString();
                    }
                    if (colBillID != -1)
                    {
                        FPMainVoucher.ActiveSheet.Cells[DPCQManageForm.CurRow, colBillID].Text = billId.ToString();
                    }
                    if (colDPCQNO != -1)
                    {
                        FPMainVoucher.ActiveSheet.Cells[DPCQManageForm.CurRow, colDPCQNO].Text = dpcqNo;
                    }

                    FPMainVoucher.ActiveSheet.RowHeader.Cells[DPCQManageForm.CurRow, 0].Text = FPMainVoucher.ActiveSheet.RowHeader.Cells[DPCQManageForm.CurRow, 0].Tag.ToString();

                    //重新查询详细单据，显示各明细保存后的DPCQID、BILLID和BILLSEQ
                    DPCQManageForm.DPCQManageUIC.QueryDetailVouchers(DPCQManageForm.CurRow);
                }


                // Puts the grid selection back to single-select after the add.
                DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.SetSingleSelect();
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #endregion

        #region 删除


        /// <summary>
        /// Confirms a delete: it needs no pending add, modify or import, at least one main row, and
        /// at least one ticked check box in column 0, and then returns true only when the
        /// confirmation box answers OK.
        /// </summary>
        public bool PreDelUI(WFActionDesc actionDesc)
        {
            try
            {
                //编辑状态检查
                switch (DPCQManageForm.DPCQManageUIC.EditState)
                {
                    case EditState.Add:
                        ShowInformationMsg(string.Format("请首先保存新增的{0}。", DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName));
                        return false;
                    case EditState.Modify:
                        ShowInformationMsg(string.Format("请首先保存修改的{0}。", DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName));
                        return false;
                    case EditState.Import:
                        ShowInformationMsg(string.Format("请首先保存导入的{0}。", DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName));
                        return false;
                    default:
                        break;
                }

                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    ShowInformationMsg(string.Format("没有{0}！", DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }

                if (!HaveCheckedCellsInOnColumn(FPMainVoucher, 0))
                {
                    ShowInformationMsg(string.Format("请选择要删除的{0}！", DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName));
                    return false;
                }

                return ShowQuestionMsg(string.Format("确定要删除当前的{0}吗？", DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName)) == DialogResult.OK;
            }
            catch (Exception exp)
            {
                ShowErrorMsg("删除操作的前界面处理出现错误！", exp);
                return false;
            }
        }


        #region 删除单据

        /// <summary>
        /// 删除单据
        /// </summary>
        /// <param name="boInvokeResult">调用结果</param>
        /// <returns>操作成功的单据ID列表</returns>
        public List<int> DelBO(BOInvokeResult boInvokeResult)
        {
            // Deletes each ticked bill by BILLID through DeleteDPCQ and returns the ids that were
            // deleted. A failure sets Success to false and overwrites ErrMsg but does not stop the
            // loop; with three ticked rows where the second fails, the list holds the first and
            // third and ErrMsg holds the second's message.
            try
            {
                List<int> billIds = new List<int>();

                
                //获得业务单据ID的列的索引
                int billIDColumnIndex = DPCQManageForm.DPCQManageUIC.BillIDColIndex.Value;
                int billId = -1;
                string message = "";

                for (int rowIndex = 0; rowIndex < FPMainVoucher.ActiveSheet.RowCount; rowIndex++)
                {
                    if (Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[rowIndex, 0].Value))
                    {
                        //依次删除
                        billId = Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[rowIndex, billIDColumnIndex].Text);
                        if (DPCQManageForm.DPCQManageUIC.DPCQManageService.DeleteDPCQ(billId, ref message))
                        {
                            billIds.Add(billId);
                        }
                        else
                        {
                            boInvokeResult.Success = false;
                            boInvokeResult.ErrMsg = message;
                        }
                    }
                }
                return billIds;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region 删除单据界面

        /// <summary>
        /// 删除单据界面
        /// </summary>
        /// <param name="actionDesc">动作描述</param>
        public void DelUI(WFActionDesc actionDesc)
        {
            // Clears the details and removes every ticked main row, then returns to View state and
            // reloads the details of a nearby row, finishing with a success message.
            try
            {
                //清除详细数据
                DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.ClearActiveSheetRow(FPDetailVoucher);

                //移除主单据中被选择的行
                for (int rowIndex = FPMainVoucher.ActiveSheet.RowCount - 1; rowIndex >= 0; rowIndex--)
                {
                    // The loop runs from the last row up, so removing a row never shifts the index
                    // of a row still to be checked; ticking rows 1 and 2 removes 2 first and 1
                    // second.
                    if (Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[rowIndex, 0].Value))
                    {
                        FPMainVoucher.ActiveSheet.RemoveRows(rowIndex, 1);
                    }
                }

                //使光标处于主单据
                FPMainVoucher.Focus();

                //设置操作状态
                DPCQManageForm.DPCQManageUIC.EditState = EditState.View;

                //设置状态栏
                DPCQManageForm.sbState.Panels[0].Text = "操作状态：浏览";

                //设置活动行，并查询详细
                if (FPMainVoucher.ActiveSheet.RowCount > 0)
                {
                    // Moves to the row above the old current row, kept within the remaining rows,
                    // then loads its details.
                    int activeRow = DPCQManageForm.CurRow - 1;
                    // For example CurRow 0 gives -1, which is raised to 0; CurRow 5 with 3 rows
                    // left gives 4, which is lowered to the last index, 2.
                    if (activeRow < 0)
                    {
                        activeRow = 0;
                    }
                    else if (activeRow >= FPMainVoucher.ActiveSheet.RowCount)
                    {
                        activeRow = FPMainVoucher.ActiveSheet.RowCount - 1;
                    }
                    FPMainVoucher.ActiveSheet.ActiveRowIndex = activeRow;
                    FPMainVoucher.Focus();
                    DPCQManageForm.DPCQManageUIC.QueryDetailVouchers(activeRow);
                    DPCQManageForm.CurRow = activeRow;
                }

                //提示成功
                ShowInformationMsg(string.Format("{0}成功！", actionDesc.Name));
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #endregion

        #region 上传单据

        /// <summary>
        /// 预上传单据
        /// </summary>
        /// <param name="actionDesc">操作活动描述</param>
        /// <returns>成功返回true,失败返回false</returns>
        public bool PreUploadUI(WFActionDesc actionDesc)
        {
            // Allows an upload only with no pending add, modify or import and outside the
            // done-voucher query mode, then leaves the bill-state check to UnivPreCheckUI.
            try
            {
                //编辑状态检查
                switch (DPCQManageForm.DPCQManageUIC.EditState)
                {
                    case EditState.Add:
                        ShowInformationMsg(string.Format("请首先保存新增的{0}。", DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName));
                        return false;
                    case EditState.Modify:
                        ShowInformationMsg(string.Format("请首先保存修改的{0}。", DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName));
                        return false;
                    case EditState.Import:
                        ShowInformationMsg(string.Format("请首先保存导入的{0}。", DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName));
                        return false;
                    default:
                        break;
                }

                //模式是否正确
                string voucherName = DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName;
                if (DPCQManageForm.optDoneVoucher.Checked)
                {
                    ShowExclamationMsg(string.Format("{0}的{1}不能{2}！", DPCQManageForm.optDoneVoucher.Text, voucherName, actionDesc.Name));
                    return false;
                }

                //单据状态是否正确
                return UnivPreCheckUI(voucherName, actionDesc.Name);
            }
            catch (Exception exp)
            {
                ShowErrorMsg("传出操作的前界面处理出现错误！", exp);
                return false;
            }
        }
        #endregion

        #region 取消单据传出
        /// <summary>
        /// 预取消传出单据
        /// </summary>
        /// <param name="actionDesc">活动描述</param>
        /// <returns>成功返回true,失败返回false</returns>
        public bool PreUnUploadUI(WFActionDesc actionDesc)
        {
            // Undoing an upload has no edit-state check; it is blocked in the undo-voucher mode,
            // the reverse of PreUploadUI, and then goes through UnivPreCheckUI.
            try
            {
                //模式是否正确
                string voucherName = DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName;
                if (DPCQManageForm.optUndoVoucher.Checked)
                {
                    ShowExclamationMsg(string.Format("{0}的{1}不能{2}！", DPCQManageForm.optUndoVoucher.Text, voucherName, actionDesc.Name));
                    return false;
                }
                //单据状态是否正确
                return UnivPreCheckUI(voucherName, actionDesc.Name);
            }
            catch (Exception exp)
            {
                ShowErrorMsg("取消传出操作的前界面处理出现错误！", exp);
                return false;
            }
        }
        #endregion

        #region 取消传单据出
        /// <summary>
        /// 取消传出单据。
        /// </summary>
        /// <param name="boInvokeResult">调用结果</param>
        /// <returns>操作成功的单据ID列表</returns>
        public List<int> UnUploadBO(BOInvokeResult boInvokeResult)
        {
            try
            {
                // Only gathers the BILLIDs of ticked rows in grid order; no service call is made
                // here.
                List<int> billIds = new List<int>();
                for (int rowIndex = 0; rowIndex < FPMainVoucher.ActiveSheet.RowCount; rowIndex++)
                {
                    if (Convert.ToBoolean(FPMainVoucher.ActiveSheet.Cells[rowIndex, 0].Value))
                    {
                        //收集选中的单据ID
                        billIds.Add(Convert.ToInt32(FPMainVoucher.ActiveSheet.Cells[rowIndex, DPCQManageForm.DPCQManageUIC.BillIDColIndex.Value].Text));
                    }
                }

                return billIds;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region 上传单据界面

        /// <summary>
        /// 上传/退回单据界面。
        /// </summary>
        /// <param name="actionDesc">活动描述</param>
        public void UploadUI(WFActionDesc actionDesc)
        {
            // After an upload or undo, it aligns the buttons and menus with the action, reloads
            // the details for the current row when there is one, and reports success.
            try
            {
                //使按钮和菜单状态与当前操作状态相符。
                UnivCheckUI(actionDesc.Name);

                if (BussnessForm.CurRow >= 0)
                {
                    //如果选择单据，则更新详细单据显示
                    DPCQManageForm.DPCQManageUIC.QueryDetailVouchers(BussnessForm.CurRow);
                }

                //提示成功
                ShowInformationMsg(string.Format("{0}成功！", actionDesc.Name));
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region 导出单据

        /// <summary>
        /// 预导出单据
        /// </summary>
        /// <param name="actionDesc">操作活动描述</param>
        /// <returns>成功返回true,失败返回false</returns>
        public bool PreExportUI(WFActionDesc actionDesc)
        {
            // Same gate as PreUploadUI: nothing pending, not in the done-voucher mode, and then
            // UnivPreCheckUI.
            try
            {
                //编辑状态检查
                switch (DPCQManageForm.DPCQManageUIC.EditState)
                {
                    case EditState.Add:
                        ShowInformationMsg(string.Format("请首先保存新增的{0}。", DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName));
                        return false;
                    case EditState.Modify:
                        ShowInformationMsg(string.Format("请首先保存修改的{0}。", DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName));
                        return false;
                    case EditState.Import:
                        ShowInformationMsg(string.Format("请首先保存导入的{0}。", DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName));
                        return false;
                    default:
                        break;
                }

                //模式是否正确
                string voucherName = DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName;
                if (DPCQManageForm.optDoneVoucher.Checked)
                {
                    ShowExclamationMsg(string.Format("{0}的{1}不能{2}！", DPCQManageForm.optDoneVoucher.Text, voucherName, actionDesc.Name));
                    return false;
                }

                //单据状态是否正确
                return UnivPreCheckUI(voucherName, actionDesc.Name);
            }
            catch (Exception exp)
            {
                ShowErrorMsg("传出操作的前界面处理出现错误！", exp);
                return false;
            }
        }
        #endregion

        #region 导出单据界面

        /// <summary>
        /// 导出单据界面。
        /// </summary>
        /// <param name="actionDesc">活动描述</param>
        public void ExportUI(WFActionDesc actionDesc)
        {
            // Mirrors UploadUI for the export action: button state, a detail refresh for the
            // current row, then a success message.
            try
            {
                //使按钮和菜单状态与当前操作状态相符。
                UnivCheckUI(actionDesc.Name);

                if (BussnessForm.CurRow >= 0)
                {
                    //如果选择单据，则更新详细单据显示
                    DPCQManageForm.DPCQManageUIC.QueryDetailVouchers(BussnessForm.CurRow);
                }

                //提示成功
                ShowInformationMsg(string.Format("{0}成功！", actionDesc.Name));
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region 保存

        /// <summary>
        /// 保存
        /// </summary>
        public void SaveVoucher()
        {
            // The detail sum row is removed before Save runs and added back afterwards, so it is
            // absent from the detail grid while the save reads it.
            DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.RemoveSumRow(FPDetailVoucher);

            // Save receives the form, its main grid, CurRow and the error text to show if saving
            // fails.
            DPCQManageForm.DPCQManageUIC.Save(DPCQManageForm, DPCQManageForm.fpMainVoucher, DPCQManageForm.CurRow, "保存单据时出现错误！");

            DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.AddSumRow(FPDetailVoucher);
        }
        #endregion

        #region 撤销
        /// <summary>
        /// 撤销
        /// </summary>
        public void Cancel()
        {
            // Same removal and re-adding of the sum row around the undo of pending edits.
            DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.RemoveSumRow(FPDetailVoucher);
            DPCQManageForm.DPCQManageUIC.Cancel();
            DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.AddSumRow(FPDetailVoucher);
        }
        #endregion

        #region 查询

        /// <summary>
        /// 查询
        /// </summary>
        public void Query()
        {
            // Delegates to the UIC's voucher query.
            DPCQManageForm.DPCQManageUIC.QueryDCQPVoucher();
        }
        #endregion

        #region 查询单据历史
        /// <summary>
        /// 查询单据历史
        /// </summary>
        public void GetBillHistory()
        {
            // Opens the workflow history of the active main row's bill in a modal window owned by
            // the form, once the grid has rows and nothing is pending.
            try
            {
                if (FPMainVoucher.ActiveSheet.RowCount == 0)
                {
                    ShowInformationMsg("没有选中的单据！");
                    return;
                }
                switch (DPCQManageForm.DPCQManageUIC.EditState)
                {
                    case EditState.Add:
                        ShowInformationMsg(string.Format("请首先保存新增的{0}。", DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName));
                        return;
                    case EditState.Modify:
                        ShowInformationMsg(string.Format("请首先保存修改的{0}。", DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName));
                        return;
                    case EditState.Import:
                        ShowInformationMsg(string.Format("请首先保存导入的{0}。", DPCQManageForm.DPCQManageUIC.VoucherDefineInfo.VoucherName));
                        return;
                    default:
                        break;
                }
                // The active row, not the ticked rows, selects the bill; -1 means no row is
                // active.
                int curRow = FPMainVoucher.ActiveSheet.ActiveRowIndex;
                if (curRow >= 0)
                {
                    int billId = GetCurrentBillId("BILLID", curRow, DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC);
                    // The workflow description is looked up by the form's menu id, and the bill by
                    // its BILLID column.
                    int wfDescID = WFService.FindWFDescByMenu(DPCQManageForm.MenuID);
                    HistoryForm winShow = new HistoryForm(wfDescID, billId);
                    winShow.ShowDialog(DPCQManageForm);
                }
                else
                {
                    ShowInformationMsg("没有选中的单据！");
                    return;
                }

            }
            catch (Exception exp)
            {
                ShowErrorMsg("查询单据历史时出现错误！", exp);
            }
        }
        #endregion

        #endregion

        #region Private Method

        #region 新增单据

        /// <summary>
        /// 获取界面数据，构造DTO数据，并保存到数据库。
        /// </summary>
        /// <param name="curRow">当前行</param>
        /// <param name="boInvokeResult">处理结果参数</param>
        /// <returns>业务主键</returns>
        private int AddBussData(int curRow, BOInvokeResult boInvokeResult)
        {
            // Ends cell editing in both grids before any values are read, checks the required main
            // columns, and only then saves; a failed check returns -1 with ErrMsg set.
            try
            {
                FPMainVoucher.EditMode = false;
                FPDetailVoucher.EditMode = false;

                // 1.1.2 检验必填列（主单据要素中有配置且必填的，而从单据要素没有配置，这些列要检查）
                string errMsg = "";
                // ValidateMustInputColumns fills errMsg when it returns false.
                if (!ValidateMustInputColumns(curRow, DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC, ref errMsg))
                {
                    boInvokeResult.Success = false;
                    boInvokeResult.ErrMsg = errMsg;
                    return -1;
                }
                return SaveBussDataForAddAndImp(curRow, boInvokeResult);
            }
            catch (Exception exp)
            {
                // curRow is attached to the exception before it is rethrown.
                AddExceptionData(this, exp, "curRow", curRow);
                throw exp;
            }
        }
        #endregion

        #region 新增、导入的保存单据

        /// <summary>
        /// 获取界面数据，构造DTO数据，并保存到数据库。
        /// </summary>
        /// <param name="curRow">当前行</param>
        /// <param name="boInvokeResult">处理结果参数</param>
        /// <returns>业务主键</returns>
        private int SaveBussDataForAddAndImp(int curRow, BOInvokeResult boInvokeResult)
        {
            // Builds one DPCQVoucherModel for each detail row, each also filled from main row
            // curRow, creates them in one CreateDPCQ call, and returns the first model's BILLID,
            // or -1 with ErrMsg set.
            try
            {
                //2.ListNewVoucherDTO集合中保存数据。
                string errMsg = "";
                // The form's ListNewVoucherDTO is emptied first, so nothing from an earlier
                // attempt is left in it.
                DPCQManageForm.ListNewVoucherDTO.Clear();
                List<DPCQVoucherModel> listModel = new List<DPCQVoucherModel>();
                // The model type is resolved by its full name and passed to
                // GetCurrentVoucherDTOInfo together with each new model.
                Type modelType = Type.GetType("LANDANEX.RP.Model.DPCQ.DPCQVoucherModel");

                // One model per detail row; every model also carries the values of main row
                // curRow. An empty detail grid is refused by CreateDPCQ before listModel[0] is read.
                for (int rowIndex = 0; rowIndex < FPDetailVoucher.ActiveSheet.Rows.Count; rowIndex++)
                {
                    listModel.Add(new DPCQVoucherModel());
                    this.GetCurrentVoucherDTOInfo(listModel[rowIndex], modelType, curRow, rowIndex);
                }


                // CreateDPCQ sets Success, and errMsg carries the reason when it fails.
                boInvokeResult.Success = DPCQManageForm.DPCQManageUIC.DPCQManageService.CreateDPCQ(listModel, ref errMsg);
                if (boInvokeResult.Success)
                {
                    // The first model is stored in the row Tag; AddUI reads its DPCQID, BILLID and
                    // DPCQNO from there, and its BILLID is read after CreateDPCQ returns.
                    FPMainVoucher.ActiveSheet.Rows[DPCQManageForm.CurRow].Tag = listModel[0];
                    return listModel[0].BILLID;
                }
                else
                {
                    boInvokeResult.ErrMsg = errMsg;
                    return -1;
                }
            }
            catch (Exception exp)
            {
                AddExceptionData(this, exp, "curRow", curRow);
                throw exp;
            }
        }
        #endregion

        #region 重新获得数据行对象
        /// <summary>
        /// 重新获得数据行对象
        /// </summary>
        /// <param name="dpcqID">业务单据ID</param>
        /// <param name="rowIndex">数据行序号</param>
        /// <param name="voucherTypeId">当前要查询的单据类型</param>
        private bool ReQueryVoucherRow(int dpcqID, int rowIndex, int voucherTypeId)
        {
            // Re-reads bill dpcqID and puts a fresh ElementItem into the Tag of each
            // dictionary-backed cell of row rowIndex. It returns false with a warning when the
            // bill no longer exists.
            try
            {
                DataTable dt = DPCQManageForm.DPCQManageUIC.DPCQManageService.FindDPCQ(dpcqID);
                if (dt.Rows.Count == 0)
                {
                    ShowWarningMsg("查询不到当前数据，可能的情况是该单据已经被别人修改，请重新查询后再尝试修改。");
                    return false;
                }

                // Only the main-grid columns shown for this voucher type are visited; of those,
                // only columns with a SourceElement and a data type of N or S are handled.
                List<VM.Model.VmVoucherMainShow> listVMVoucherMainShow = VMService.GetVoucherMainShow(voucherTypeId);
                int colNo = -1;
                int intValue = 0;
                string strValue = "";
                foreach (VM.Model.VmVoucherMainShow vmVoucherMainShow in listVMVoucherMainShow)
                {
                    DC.Model.Table.DicTableColumn dicTableColumn = DCService.GetSingleTableColumn(vmVoucherMainShow.ColumnID);
                    if (!string.IsNullOrEmpty(dicTableColumn.SourceElement))
                    {
                        if (dicTableColumn.DataType == "N")
                        {
                            // N columns are looked up by integer id and S columns by string code;
                            // a value of 0 or "" leaves the cell Tag unchanged.
                            intValue = Convert.ToInt32(dt.Rows[0][dicTableColumn.ColumnCode]);
                            if (vmVoucherMainShow.InputStyle != 3 && intValue != 0)  //只读形式以及显示值为空时，不赋值
                            {
                                ElementItem elementItem = DCService.GetSingleElementItem(dicTableColumn.SourceElement, intValue);
                                colNo = DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.GetFieldVColNo(1, dicTableColumn.ColumnCode);
                                // Columns missing from the grid (index -1) are skipped.
                                if (colNo != -1)
                                {
                                    FPMainVoucher.ActiveSheet.Cells[rowIndex, colNo].Tag = elementItem;
                                }
                            }
                        }
                        else if (dicTableColumn.DataType == "S")
                        {
                            strValue = dt.Rows[0][dicTableColumn.ColumnCode].ToString();
                            if (vmVoucherMainShow.InputStyle != 3 && !string.IsNullOrEmpty(strValue))  //只读形式以及显示值为空时，不赋值
                            {
                                ElementItem elementItem = DCService.GetSingleElementItem(dicTableColumn.SourceElement, strValue);
                                colNo = DPCQManageForm.DPCQManageUIC.DPCQDataGridStyleUIC.GetFieldVColNo(1, dicTableColumn.ColumnCode);
                                if (colNo != -1)
                                {
                                    FPMainVoucher.ActiveSheet.Cells[rowIndex, colNo].Tag = elementItem;
                                }
                            }
                        }
                    }
                }
                return true;


            }
            catch (Exception exp)
            {
                // All three arguments are attached to the exception before it is rethrown.
                AddExceptionData(this, exp, "dpcqID", dpcqID);
                AddExceptionData(this, exp, "rowIndex", rowIndex);
                AddExceptionData(this, exp, "voucherTypeId", voucherTypeId);
                throw exp;
            }
        }
        #endregion

        #endregion Private Method

        #region Delegate
        /// <summary>
        /// Matches SelectSourceVoucher's signature so PreAddUI can queue it with BeginInvoke; the
        /// dialog then runs only after the current UI handler has finished.
        /// </summary>
        private delegate void SelectSourceVoucherDelegate(WFActionDesc actionDesc);
        #endregion

    }
}
