/*
 * Imports transfer voucher rows from an Excel .xls file into the voucher table and starts a
 * workflow action for each new record. The import button checks the file path and the 1-based row
 * range, then loads the workbook into the grdMainVoucher spread control. Inside one DBAccess
 * transaction, each row goes through DoStartAction. DoSaveBussnessData maps fixed cell columns
 * onto a DVVoucherModel, CreateDV and Insert assign a serial number and a sequence ID and write
 * the row, and DoWFAction runs the workflow on that ID. Any exception rolls the whole batch back,
 * while a failed save stops the loop and commits the rows already written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.IO;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;

using Raltetec.Tools.DAC;

using LANDANEX.Framework.DTO;
using LANDANEX.WF;
using LANDANEX.WF.Model;
using LANDANEX.DC;
using LANDANEX.VM;
using LANDANEX.MA;
using LANDANEX.RP.Model.DV;


namespace LANDANEX.RP.UI.DV.Forms
{
    /// <summary>
    /// 转账凭证导入窗口
    /// </summary>
    public class ImportForm : System.Windows.Forms.Form
    {
        #region protected constants

        /// <summary>
        /// Created through the factory on first access and cached in wfService, so every later call
        /// in this form reuses the same service instance.
        /// </summary>
        protected IWFService WFService
        {
            get
            {
                if (wfService == null)
                {
                    wfService = WFServiceFactory.GetWFService();
                }

                return wfService;
            }
        }
        /// <summary>
        /// Same lazy creation as WFService, cached in dcService; DoSaveBussnessData uses it to turn
        /// code cells into element item IDs.
        /// </summary>
        protected IDCService DCService
        {
            get
            {
                if (dcService == null)
                {
                    dcService = DCServiceFactory.GetDCService();
                }

                return dcService;
            }
        }
        protected IVMService VMService
        {
            get
            {
                if (vmService == null)
                {
                    vmService = VMServiceFactory.GetVMService();
                }

                return vmService;
            }
        }
        protected IMAService MAService
        {
            get
            {
                if (maService == null)
                {
                    maService = MAServiceFactory.GetMAService();
                }

                return maService;
            }
        }
        /// <summary>
        /// Read-only prefix pasted directly in front of table and sequence names in the SQL built
        /// by GetSNO and Insert; it is set only by the constructor.
        /// </summary>
        public string Schema
        {
            get
            {
                return this.schema;
            }
        }
        #endregion

        #region private variables
        /// <summary>
        /// These four backing fields stay null until the matching property is first read.
        /// </summary>
        private IWFService wfService = null;
        private IDCService dcService = null;
        private IVMService vmService = null;
        private IMAService maService = null;
        private string schema;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip;
        internal System.Windows.Forms.OpenFileDialog ofdPath;
        internal Infragistics.Win.Misc.UltraButton btnClose;
        private Infragistics.Win.Misc.UltraGroupBox grpImportFile;
        /// <summary>
        /// Both row boxes accept 2 through 65536 and start at 2; the values are 1-based row numbers
        /// as Excel shows them.
        /// </summary>
        internal System.Windows.Forms.NumericUpDown numEndRow;
        internal System.Windows.Forms.NumericUpDown numStartRow;
        private Infragistics.Win.Misc.UltraLabel lblEndRow;
        private Infragistics.Win.Misc.UltraLabel lblStartRow;
        internal Infragistics.Win.UltraWinEditors.UltraTextEditor txtPath;
        private Infragistics.Win.Misc.UltraLabel lblExcelFile;
        internal Infragistics.Win.Misc.UltraButton btnImport;
        /// <summary>
        /// Spread control that OpenExcel loads the chosen workbook into; every cell value is read
        /// from its ActiveSheet.
        /// </summary>
        internal FarPoint.Win.Spread.FpSpread grdMainVoucher;
        private FarPoint.Win.Spread.SheetView grdMainVoucher_Sheet1;

        #endregion

        #region constructors
        /// <summary>
        /// Controls are built first, then the schema is stored for later SQL text; the schema is
        /// not validated here.
        /// </summary>
        public ImportForm(string schema)
        {
            InitializeComponent();

            this.schema = schema;
        }
        #endregion

        #region event handlers

        /// <summary>
        /// Checks run in a fixed order: path given, file exists, start row given, end row given,
        /// end not before start. Each failure shows a message, focuses the offending control and
        /// returns before the file is opened or the database is touched.
        /// </summary>
        private void btnImport_Click(object sender, System.EventArgs e)
        {
            // 检查导入的数据文件路径
            if (this.txtPath.Text.Length == 0)
            {
                ShowInformationMsg("请选择要导入的数据文件。");
                this.txtPath.Focus();

                return;
            }
            // The path comes from the file dialog, but the file can be moved or deleted before the
            // button is pressed, so existence is checked again here.
            if (!File.Exists(this.txtPath.Text))
            {
                ShowInformationMsg("要导入的数据文件不存在，请重新选择。");
                this.txtPath.Focus();

                return;
            }

            // 检查开始行
            if (this.numStartRow.Text.Length == 0)
            {
                // Text is checked rather than Value because a cleared box has empty Text while
                // Value still holds a number within Minimum and Maximum.
                ShowInformationMsg("请输入开始行号。");
                this.numStartRow.Focus();

                return;
            }

            // 检查结束行
            if (this.numEndRow.Text.Length == 0)
            {
                ShowInformationMsg("请输入结束行号。");
                this.numEndRow.Focus();

                return;
            }

            // 检查行号
            if (this.numEndRow.Value < this.numStartRow.Value)
            {
                // Equal values are allowed: start 5 and end 5 import exactly one row.
                ShowInformationMsg("结束行号必须大于等于开始行号。");
                this.numEndRow.Focus();

                return;
            }

            // 打开Excel数据文件
            string filePath = this.txtPath.Text;
            // The workbook has to be loaded before the loop, because DoSaveBussnessData reads
            // cells from grdMainVoucher.ActiveSheet.
            this.grdMainVoucher.OpenExcel(filePath);


            // 确定数据导入的范围
            int startRowIndex = (int)this.numStartRow.Value;
            // Both values are whole numbers between 2 and 65536, so the casts lose nothing.
            int endRowIndex = (int)this.numEndRow.Value;



            // 开始执行数据导入操作

            DBAccess.BeginTransaction();
            // Everything from here on, for every row, runs inside the single transaction opened
            // above, so one exception undoes all rows.
            try
            {
                // Counts only rows for which DoStartAction returned true; this is the number shown
                // in the success message.
                int count = 0;

                // 循环导入每一行
                for (int rowIndex = startRowIndex - 1; rowIndex < endRowIndex; rowIndex++)
                {
                    // The loop turns the inclusive 1-based range into 0-based sheet indices. For
                    // example, start 2 and end 4 give rowIndex 1, 2 and 3, which is three rows.
                    WFDesc wfDesc = null;
                    WFActionDesc wfActionDesc = null;


                    // The workflow description and action are looked up by the same fixed IDs on
                    // every pass and passed unchanged to DoStartAction.
                    wfDesc = this.WFService.FindWFDescByID(241);
                    wfActionDesc = this.WFService.FindActionDesc(361);

                    List<VoucherDTO> listNewVoucherDTO = null;
                    List<VoucherDTO> listOldVoucherDTO = null;

                    // Fresh lists are made for each row; on a successful save DoSaveBussnessData
                    // adds that row's model to listNewVoucherDTO.
                    listNewVoucherDTO = new List<VoucherDTO>();
                    listOldVoucherDTO = new List<VoucherDTO>();

                    // A false result only means CreateDV reported that fewer records were inserted
                    // than given. Failed lookups, bad amounts, database errors and workflow
                    // failures all surface as exceptions and go to the catch block instead.
                    bool ret = this.DoStartAction(grdMainVoucher.ActiveSheet, rowIndex, wfDesc,
                        wfActionDesc, listNewVoucherDTO, listOldVoucherDTO);
                    if (!ret)
                    {
                        // rowIndex + 1 converts back to the 1-based row number the user entered,
                        // so the message names the same row as Excel.
                        ShowExclamationMsg("导入第" + (rowIndex + 1).ToString() + "行数据时出现错误！导入操作将终止。");

                        // Rows after the failing one are never attempted.
                        break;
                    }

                    count++;
                }

                // This commit runs only if no exception was thrown, before the success is reported.
                // Rows already processed before a break are committed as well.
                DBAccess.CommitTransaction();

                // 输出统计信息

                ShowInformationMsg("导入成功 " + count.ToString() +
                    "行数据！\r\n\r\n请执行查询操作查看已导入数据。");

                // The form closes only after a commit; on an exception it stays open so the user
                // can change the range and try again.
                this.Close();
            }
            catch (Exception ex)
            {
                // Rolls back every row written in this run, including rows already counted, so
                // nothing from a failed run stays in the table.
                DBAccess.RollbackTransaction();
                ShowErrorMsg("导入时出现错误！错误信息：" + ex.Message);
            }
            finally
            {
                // Resets the form cursor whatever the outcome, after success, break or exception.
                this.Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Saves the row first, then runs the workflow on the new record's ID. The workflow needs
        /// the ID that only exists after the insert, so the order cannot be swapped.
        /// </summary>
        private bool DoStartAction(FarPoint.Win.Spread.SheetView sheet, int rowIndex, WFDesc wfDesc,
            WFActionDesc startActionDesc, List<VoucherDTO> listNewVoucherDTO, List<VoucherDTO> listOldVoucherDTO)
        {
            int businessDataID = this.DoSaveBussnessData(sheet, rowIndex, listNewVoucherDTO);
            // -1 is the failure marker from DoSaveBussnessData; it is returned only when CreateDV
            // returns false.
            if (businessDataID == -1)
            {
                return false;
            }

            // DoWFAction reports failure by throwing, so a workflow failure skips the true return
            // and goes to btnImport_Click's catch, which rolls the transaction back.
            this.DoWFAction(businessDataID, wfDesc, startActionDesc);

            return true;
        }

        /// <summary>
        /// Builds one DVVoucherModel from a sheet row using fixed column positions: 0, 2, 4, 6, 8
        /// and 21 hold codes resolved through DCService; 10 holds the amount; 11 the year; 12 to 15
        /// the recipient; 16 to 19 the payer; 20 the digest; 23 T01. It returns the new DIREPAYID,
        /// or -1 when the save reports a shortfall.
        /// </summary>
        private int DoSaveBussnessData(FarPoint.Win.Spread.SheetView sheet, int rowIndex, List<VoucherDTO> listNewVoucherDTO)
        {
            #region 生成转账单记录
            DVVoucherModel dvVoucherModel = new DVVoucherModel();

            // 预算单位
            ElementItem elementBdgsector = new ElementItem();
            // A blank code cell skips the lookup, and a lookup whose ElementItemID is zero or less
            // is ignored. In both cases BDGSECTOR keeps whatever value a new DVVoucherModel starts
            // with.
            string bdgsector = this.GetCellString(sheet, rowIndex, 0);
            if (!string.IsNullOrEmpty(bdgsector))
            {
                elementBdgsector = this.DCService.GetSingleElementItem("UNITINFO", bdgsector);
                if (elementBdgsector.ElementItemID > 0)
                {
                    dvVoucherModel.BDGSECTOR = elementBdgsector.ElementItemID;
                }
            }

            // 资金性质
            ElementItem elementFundType = new ElementItem();
            // Same lookup pattern as column 0, using the FUNDTYPE element set and filling
            // FUNDTYPE.
            string fundType = this.GetCellString(sheet, rowIndex, 2);
            if (!string.IsNullOrEmpty(fundType))
            {
                elementFundType = this.DCService.GetSingleElementItem("FUNDTYPE", fundType);
                if (elementFundType.ElementItemID > 0)
                {
                    dvVoucherModel.FUNDTYPE = elementFundType.ElementItemID;
                }
            }

            // 预算单位
            ElementItem elementBdgagency = new ElementItem();
            // Column 4 uses the same UNITINFO element set as column 0 but fills BDGAGENCY instead
            // of BDGSECTOR.
            string bdgagency = this.GetCellString(sheet, rowIndex, 4);
            if (!string.IsNullOrEmpty(bdgagency))
            {
                elementBdgagency = this.DCService.GetSingleElementItem("UNITINFO", bdgagency);
                if (elementBdgagency.ElementItemID > 0)
                {
                    dvVoucherModel.BDGAGENCY = elementBdgagency.ElementItemID;
                }
            }

            // 支出功能科目
            ElementItem elementExpFunc = new ElementItem();
            // Column 6 is looked up in FUNCSUBJECT and column 8 below in ECONSUBJECT, using the
            // same skip rules.
            string expFunc = this.GetCellString(sheet, rowIndex, 6);
            if (!string.IsNullOrEmpty(expFunc))
            {
                elementExpFunc = this.DCService.GetSingleElementItem("FUNCSUBJECT", expFunc);
                if (elementExpFunc.ElementItemID > 0)
                {
                    dvVoucherModel.EXPFUNC = elementExpFunc.ElementItemID;
                }
            }

            // 支出经济科目
            ElementItem elementExpEconomic = new ElementItem();
            string expEconomic = this.GetCellString(sheet, rowIndex, 8);
            if (!string.IsNullOrEmpty(expEconomic))
            {
                elementExpEconomic = this.DCService.GetSingleElementItem("ECONSUBJECT", expEconomic);
                if (elementExpEconomic.ElementItemID > 0)
                {
                    dvVoucherModel.EXPECONOMIC = elementExpEconomic.ElementItemID;
                }
            }

            //金额
            dvVoucherModel.AMT = this.GetCellDecimal(sheet, rowIndex, 10);
            //年度
            dvVoucherModel.BDGYEAR = this.GetCellString(sheet, rowIndex, 11);
            
            // The recipient and payer columns are copied as plain text with no lookup;
            // GetCellString turns a blank cell into an empty string, not null.
            dvVoucherModel.RECINAME = this.GetCellString(sheet, rowIndex, 12);
            dvVoucherModel.RECIBANKNAME = this.GetCellString(sheet, rowIndex, 13);
            dvVoucherModel.RECIBANKNO = this.GetCellString(sheet, rowIndex, 14); 
            dvVoucherModel.RECIACCOUNT = this.GetCellString(sheet, rowIndex, 15);

            // Columns 16 to 19 are the payer equivalents of columns 12 to 15, in the same name,
            // bank name, bank number, account order.
            dvVoucherModel.PAYNAME = this.GetCellString(sheet, rowIndex, 16); 
            dvVoucherModel.PAYBANKNAME = this.GetCellString(sheet, rowIndex, 17);
            dvVoucherModel.PAYBANKNO = this.GetCellString(sheet, rowIndex, 18); 
            dvVoucherModel.PAYACCOUNT = this.GetCellString(sheet, rowIndex, 19);

            //摘要
            dvVoucherModel.DIGEST = this.GetCellString(sheet, rowIndex, 20);
            // 指标文号
            ElementItem elementE06 = new ElementItem();
            // Column 21 follows the same lookup pattern against the ELEMENT06 element set and
            // fills E06.
            string e06 = this.GetCellString(sheet, rowIndex, 21);
            if (!string.IsNullOrEmpty(e06))
            {
                elementE06 = this.DCService.GetSingleElementItem("ELEMENT06", e06);
                if (elementE06.ElementItemID > 0)
                {
                    dvVoucherModel.E06 = elementE06.ElementItemID;
                }
            }

            //转账通知书号T01
            dvVoucherModel.T01 = this.GetCellString(sheet, rowIndex, 23);

            // Every imported record gets the same fixed BILLGENTYPE value, written by Insert into
            // its one-character parameter.
            dvVoucherModel.BILLGENTYPE = "2";

            // Wrapped in a one-item list because CreateDV and the list Insert work on lists.
            List<DVVoucherModel> dvVoucherModels = new List<DVVoucherModel>();
            dvVoucherModels.Add(dvVoucherModel);

            string errMsg = "";
            // errMsg is set by CreateDV only when the inserted count falls short.
            bool isSaveSuccess
                = this.CreateDV(dvVoucherModels, ref errMsg);
            if (isSaveSuccess)
            {
                // The model is added only after a successful save, so the list never holds a
                // record that failed to insert.
                listNewVoucherDTO.Add(dvVoucherModel);
                // DIREPAYID was filled in by Insert(DVVoucherModel) from the sequence during
                // CreateDV; before that call it holds no assigned ID.
                return dvVoucherModel.DIREPAYID;
            }
            else
            {
                // Returning -1 makes DoStartAction return false, which stops the import loop.
                return -1;
            }
            #endregion

        }
        /// <summary>
        /// Gives each model a DIREPAYNO serial, then inserts them all and compares the inserted row
        /// count with the list size. It returns true only when every model produced exactly one
        /// affected row; exceptions are rethrown to the caller.
        /// </summary>
        public bool CreateDV(List<DVVoucherModel> dvVoucherModels, ref string errMsg)
        {
            try
            {
                //添加交易序列号处理
                LANDANEX.PT.RULE.VchSerialRule.BPO.IVchSerialRuleBPO bpo = LANDANEX.PT.RULE.VchSerialRule.VchSerialRuleFactory.CreateVchSerialRuleBPO();
                for (int i = 0; i < dvVoucherModels.Count; i++) //为每条记录取得一个不重复的交易序列号
                {
                    // Each record gets its own call, so a list of n models uses n serial numbers.
                    // The table and column names are passed to the serial rule object as shown.
                    dvVoucherModels[i].DIREPAYNO = bpo.getVchSerialNo(3, "T_RPDIREPAYVOUCHER", "DIREPAYNO");
                }

                int count = Insert(dvVoucherModels);

                // For example, 3 models with per-row results 1, 1 and 0 give count 2, so the
                // method returns false with the shortfall message.
                if (count != dvVoucherModels.Count)
                {
                    errMsg = "没有完全保存数据!";
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Adds up the affected-row counts of each single-record Insert in list order. An exception
        /// stops at the first failing record; earlier inserts stay in the open transaction until
        /// the caller commits or rolls back.
        /// </summary>
        public int Insert(List<DVVoucherModel> dvVoucherModels)
        {
            try
            {
                int count = 0;

                for (int i = 0; i < dvVoucherModels.Count; i++)
                {
                    count += this.Insert(dvVoucherModels[i]);
                }

                return count;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns the next value of the S_RPDIREPAYVOUCHER sequence with the schema prefix; each
        /// call uses up one sequence value, even if the later insert fails.
        /// </summary>
        public int GetNewDVId()
        {
            try
            {
                return GetSNO("S_RPDIREPAYVOUCHER");
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// The schema is prefixed directly to the sequence name, so it must already end with its
        /// separator. For example, "LANDANEX." and "S_X" give "SELECT LANDANEX.S_X.NEXTVAL FROM DUAL".
        /// </summary>
        protected int GetSNO(string snoName)
        {
            try
            {
                // With an empty schema the sequence name is used unqualified.
                string sql = string.Format("SELECT {0}{1}.NEXTVAL FROM DUAL", Schema, snoName);

                return DBAccess.GetInteger(sql);
            }
            catch (Exception e)
            {
                // Attaches the sequence name to the exception's Data before rethrowing, so the
                // caller's handler can tell which sequence failed.
                e.Data.Add("snoName", snoName);
                throw e;
            }
        }
        /// <summary>
        /// Writes one voucher row. It first takes a new DIREPAYID from the sequence, overwriting
        /// any ID already on the model, then binds 73 parameters and executes the insert. It
        /// returns the affected-row count from ExecuteNonQuery.
        /// </summary>
        public int Insert(DVVoucherModel dvVoucherModel)
        {
            try
            {
                int ret = 0;
                // The ID is set on the model before the parameters are built, so the DIREPAYID
                // parameter carries it and DoSaveBussnessData can read it back from the same
                // object.
                dvVoucherModel.DIREPAYID = GetNewDVId();

                // The SQL uses ? markers and never the @ parameter names, so values bind by
                // position. Every paras.Add below must follow the order of this 73-column list.
                string sql = string.Format("Insert Into {0}T_RPDIREPAYVOUCHER (BDGTYPE, BDGLEVEL, EXPTYPE, EXPECONOMIC, EXPFUNC, FUNDTYPE, BDGAGENCY, CCID, BDGSECTOR, PLANGENTYPE, AGENCYBANK, CLEARINGBANK, PLANTYPE, BDGYEAR, BDGDOCNO, SENDDOCTIME, PROGRAMCODE, PROGRAMNAME, AMT, FILLDATE, FILLPERSON, PAYDATE, PAYPERSON, PAYNAME, PAYBANKNAME, PAYBANKNO, PAYACCOUNT, RECINAME, RECIBANKNAME, RECIBANKNO, RECIACCOUNT, VOUHERSTATE, QUNTSTATE, SETTLETYPE, BILLGENTYPE, DIREZEROACCOUNT, E01, E02, E03, E04, E05, E06, E07, E08, E09, E10, T01, T02, T03, T04, T05, T06, T07, T08, N01, N02, N03, N04, N05, N06, N07, N08, N09, T09, T10, N10, DIREPAYID, DIREPAYNO, DIGEST, PAYTYPE, BDGALLOW, FUNDSOURCE, FUNDSOURCETYPE) Values (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", Schema);

                DACParameters paras = new DACParameters();
                DDTek.Oracle.OracleParameter inPara = null;

                // Code and ID columns use this Number pattern: size 22, precision 9, scale 0.
                // Element IDs looked up in DoSaveBussnessData land in fields of this kind.
                inPara = new DDTek.Oracle.OracleParameter("@BDGTYPE", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.BDGTYPE;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@BDGLEVEL", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.BDGLEVEL;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@EXPTYPE", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.EXPTYPE;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@EXPECONOMIC", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.EXPECONOMIC;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@EXPFUNC", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.EXPFUNC;
                paras.Add(inPara);


                inPara = new DDTek.Oracle.OracleParameter("@FUNDTYPE", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.FUNDTYPE;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@BDGAGENCY", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.BDGAGENCY;
                paras.Add(inPara);


                inPara = new DDTek.Oracle.OracleParameter("@CCID", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.CCID;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@BDGSECTOR", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.BDGSECTOR;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@PLANGENTYPE", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.PLANGENTYPE;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@AGENCYBANK", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.AGENCYBANK;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@CLEARINGBANK", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.CLEARINGBANK;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@PLANTYPE", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.PLANTYPE;
                paras.Add(inPara);

                // Text columns are bound as NVarChar or NChar with the sizes given; BDGYEAR comes
                // from sheet column 11.
                inPara = new DDTek.Oracle.OracleParameter("@BDGYEAR", DDTek.Oracle.OracleDbType.NVarChar);
                inPara.Size = 4;
                inPara.Value = dvVoucherModel.BDGYEAR;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@BDGDOCNO", DDTek.Oracle.OracleDbType.NVarChar);
                inPara.Size = 255;
                inPara.Value = dvVoucherModel.BDGDOCNO;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@SENDDOCTIME", DDTek.Oracle.OracleDbType.NVarChar);
                inPara.Size = 10;
                inPara.Value = dvVoucherModel.SENDDOCTIME;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@PROGRAMCODE", DDTek.Oracle.OracleDbType.NVarChar);
                inPara.Size = 12;
                inPara.Value = dvVoucherModel.PROGRAMCODE;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@PROGRAMNAME", DDTek.Oracle.OracleDbType.NVarChar);
                inPara.Size = 30;
                inPara.Value = dvVoucherModel.PROGRAMNAME;
                paras.Add(inPara);

                // The amount is bound with precision 16 and scale 2, so it carries at most two
                // decimal places.
                inPara = new DDTek.Oracle.OracleParameter("@AMT", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 16;
                inPara.Scale = 2;
                inPara.Value = dvVoucherModel.AMT;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@FILLDATE", DDTek.Oracle.OracleDbType.NVarChar);
                inPara.Size = 10;
                inPara.Value = dvVoucherModel.FILLDATE;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@FILLPERSON", DDTek.Oracle.OracleDbType.NVarChar);
                inPara.Size = 50;
                inPara.Value = dvVoucherModel.FILLPERSON;
                paras.Add(inPara);

                // PAYDATE and the payer and recipient text columns below are bound as NChar, while
                // FILLDATE above is NVarChar.
                inPara = new DDTek.Oracle.OracleParameter("@PAYDATE", DDTek.Oracle.OracleDbType.NChar);
                inPara.Size = 10;
                inPara.Value = dvVoucherModel.PAYDATE;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@PAYPERSON", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.PAYPERSON;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@PAYNAME", DDTek.Oracle.OracleDbType.NChar);
                inPara.Size = 100;
                inPara.Value = dvVoucherModel.PAYNAME;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@PAYBANKNAME", DDTek.Oracle.OracleDbType.NChar);
                inPara.Size = 100;
                inPara.Value = dvVoucherModel.PAYBANKNAME;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@PAYBANKNO", DDTek.Oracle.OracleDbType.NChar);
                inPara.Size = 100;
                inPara.Value = dvVoucherModel.PAYBANKNO;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@PAYACCOUNT", DDTek.Oracle.OracleDbType.NChar);
                inPara.Size = 100;
                inPara.Value = dvVoucherModel.PAYACCOUNT;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@RECINAME", DDTek.Oracle.OracleDbType.NChar);
                inPara.Size = 100;
                inPara.Value = dvVoucherModel.RECINAME;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@RECIBANKNAME", DDTek.Oracle.OracleDbType.NChar);
                inPara.Size = 100;
                inPara.Value = dvVoucherModel.RECIBANKNAME;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@RECIBANKNO", DDTek.Oracle.OracleDbType.NChar);
                inPara.Size = 100;
                inPara.Value = dvVoucherModel.RECIBANKNO;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@RECIACCOUNT", DDTek.Oracle.OracleDbType.NChar);
                inPara.Size = 100;
                inPara.Value = dvVoucherModel.RECIACCOUNT;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@VOUHERSTATE", DDTek.Oracle.OracleDbType.NChar);
                inPara.Size = 1;
                inPara.Value = dvVoucherModel.VOUHERSTATE;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@QUNTSTATE", DDTek.Oracle.OracleDbType.NChar);
                inPara.Size = 1;
                inPara.Value = dvVoucherModel.QUNTSTATE;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@SETTLETYPE", DDTek.Oracle.OracleDbType.NChar);
                inPara.Size = 2;
                inPara.Value = dvVoucherModel.SETTLETYPE;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@BILLGENTYPE", DDTek.Oracle.OracleDbType.NChar);
                inPara.Size = 1;
                inPara.Value = dvVoucherModel.BILLGENTYPE;
                paras.Add(inPara);

                // DIREZEROACCOUNT, like DIREPAYID further down, uses precision 22 instead of 9.
                inPara = new DDTek.Oracle.OracleParameter("@DIREZEROACCOUNT", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 22;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.DIREZEROACCOUNT;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@E01", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.E01;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@E02", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.E02;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@E03", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.E03;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@E04", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.E04;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@E05", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.E05;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@E06", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.E06;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@E07", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.E07;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@E08", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.E08;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@E09", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.E09;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@E10", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.E10;
                paras.Add(inPara);

                // Of the T columns, only T01 is filled from the sheet (column 23); the others take
                // whatever the model holds.
                inPara = new DDTek.Oracle.OracleParameter("@T01", DDTek.Oracle.OracleDbType.NVarChar);
                inPara.Size = 255;
                inPara.Value = dvVoucherModel.T01;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@T02", DDTek.Oracle.OracleDbType.NVarChar);
                inPara.Size = 255;
                inPara.Value = dvVoucherModel.T02;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@T03", DDTek.Oracle.OracleDbType.NVarChar);
                inPara.Size = 255;
                inPara.Value = dvVoucherModel.T03;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@T04", DDTek.Oracle.OracleDbType.NVarChar);
                inPara.Size = 255;
                inPara.Value = dvVoucherModel.T04;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@T05", DDTek.Oracle.OracleDbType.NVarChar);
                inPara.Size = 255;
                inPara.Value = dvVoucherModel.T05;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@T06", DDTek.Oracle.OracleDbType.NVarChar);
                inPara.Size = 255;
                inPara.Value = dvVoucherModel.T06;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@T07", DDTek.Oracle.OracleDbType.NVarChar);
                inPara.Size = 255;
                inPara.Value = dvVoucherModel.T07;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@T08", DDTek.Oracle.OracleDbType.NVarChar);
                inPara.Size = 255;
                inPara.Value = dvVoucherModel.T08;
                paras.Add(inPara);

                // N01 to N10 use precision 15 and scale 2, one digit less than AMT.
                inPara = new DDTek.Oracle.OracleParameter("@N01", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 15;
                inPara.Scale = 2;
                inPara.Value = dvVoucherModel.N01;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@N02", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 15;
                inPara.Scale = 2;
                inPara.Value = dvVoucherModel.N02;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@N03", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 15;
                inPara.Scale = 2;
                inPara.Value = dvVoucherModel.N03;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@N04", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 15;
                inPara.Scale = 2;
                inPara.Value = dvVoucherModel.N04;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@N05", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 15;
                inPara.Scale = 2;
                inPara.Value = dvVoucherModel.N05;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@N06", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 15;
                inPara.Scale = 2;
                inPara.Value = dvVoucherModel.N06;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@N07", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 15;
                inPara.Scale = 2;
                inPara.Value = dvVoucherModel.N07;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@N08", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 15;
                inPara.Scale = 2;
                inPara.Value = dvVoucherModel.N08;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@N09", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 15;
                inPara.Scale = 2;
                inPara.Value = dvVoucherModel.N09;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@T09", DDTek.Oracle.OracleDbType.NVarChar);
                inPara.Size = 255;
                inPara.Value = dvVoucherModel.T09;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@T10", DDTek.Oracle.OracleDbType.NVarChar);
                inPara.Size = 255;
                inPara.Value = dvVoucherModel.T10;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@N10", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 15;
                inPara.Scale = 2;
                inPara.Value = dvVoucherModel.N10;
                paras.Add(inPara);

                // Carries the sequence value assigned at the start of this method.
                inPara = new DDTek.Oracle.OracleParameter("@DIREPAYID", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 22;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.DIREPAYID;
                paras.Add(inPara);

                // Carries the serial number set by CreateDV; a direct call to this method without
                // CreateDV binds whatever DIREPAYNO the model already has.
                inPara = new DDTek.Oracle.OracleParameter("@DIREPAYNO", DDTek.Oracle.OracleDbType.NVarChar);
                inPara.Size = 10;
                inPara.Value = dvVoucherModel.DIREPAYNO;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@DIGEST", DDTek.Oracle.OracleDbType.NVarChar);
                inPara.Size = 100;
                inPara.Value = dvVoucherModel.DIGEST;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@PAYTYPE", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.PAYTYPE;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@BDGALLOW", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.BDGALLOW;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@FUNDSOURCE", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.FUNDSOURCE;
                paras.Add(inPara);

                inPara = new DDTek.Oracle.OracleParameter("@FUNDSOURCETYPE", DDTek.Oracle.OracleDbType.Number);
                inPara.Size = 22;
                inPara.Precision = 9;
                inPara.Scale = 0;
                inPara.Value = dvVoucherModel.FUNDSOURCETYPE;
                paras.Add(inPara);

                // Runs inside the transaction opened by btnImport_Click, so the row becomes
                // permanent only when that caller commits.
                ret = DBAccess.ExecuteNonQuery(CommandType.Text, sql, paras, false);

                return ret;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Runs one workflow action on a single bill for the current user. The service reports its
        /// outcome through ref parameters; this method turns a failure into an ApplicationException
        /// naming the bill ID and workflow, so the import's catch block rolls everything back.
        /// </summary>
        protected void DoWFAction(int billID, WFDesc wfDesc, WFActionDesc wfActionDesc)
        {
            List<int> ids = new List<int>();
            ids.Add(billID);

            bool success = false;
            string message = "";

            // The action is identified by wfActionDesc.ActionDescID together with wfDesc.
            this.WFService.DoWFAction(ids, wfDesc, LANDANEX.Framework.ApplicationContext.BusinessParameters.UserID, wfActionDesc.ActionDescID, ref success, ref message);
            if (!success)
            {
                throw new ApplicationException("对新生成的单据(BillID="
                    + billID.ToString()
                    + ")执行流程处理时失败！流程名称为："
                    + wfDesc.Name
                    );
            }
        }


        /// <summary>
        /// Returns a cell's display text, or an empty string when the column is -1 or the text is
        /// null or empty, so it never returns null.
        /// </summary>
        private string GetCellString(FarPoint.Win.Spread.SheetView sheet, int row, int col)
        {
            if (col == -1)
            {
                return "";
            }

            string result = Convert.ToString(sheet.Cells[row, col].Text);

            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            return "";
        }
        /// <summary>
        /// Parses the cell's display text as a decimal with the current culture, for example
        /// "1200.50" gives 1200.50. Null text gives 0, but empty or non-numeric text makes
        /// Convert.ToDecimal throw a FormatException, which aborts the whole import through
        /// btnImport_Click's catch.
        /// </summary>
        private decimal GetCellDecimal(FarPoint.Win.Spread.SheetView sheet, int row, int col)
        {
            object obj = sheet.Cells[row, col].Text;

            if (obj != null)
            {
                return Convert.ToDecimal(obj);
            }

            return 0.0M;
        }

        /// <summary>
        /// Each message helper shows a box owned by this form with the same caption and differs
        /// only in icon. They show the message and return nothing.
        /// </summary>
        protected void ShowWarningMsg(string text)
        {
            MessageBox.Show(this, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        protected void ShowInformationMsg(string text)
        {
            MessageBox.Show(this, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        protected void ShowExclamationMsg(string text)
        {
            MessageBox.Show(this, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        protected void ShowErrorMsg(string text)
        {
            MessageBox.Show(this, text, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Asks with OK and Cancel and OK as the default, returning the button the user pressed.
        /// </summary>
        protected System.Windows.Forms.DialogResult ShowQuestionMsg(string text)
        {
            return MessageBox.Show(this, text, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// Same question box, but the caller chooses which button is the default.
        /// </summary>
        protected System.Windows.Forms.DialogResult ShowQuestionMsg(string text, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(this, text, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, defaultButton);
        }
        /// <summary>
        /// The caller chooses both the button set and the default button; the icon stays Question.
        /// </summary>
        protected System.Windows.Forms.DialogResult ShowQuestionMsg(string text, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(this, text, "提示", buttons, MessageBoxIcon.Question, defaultButton);
        }

        /// <summary>
        /// The caller also picks the icon; note that MessageBox.Show takes the icon before the
        /// default button, unlike this method's parameter order.
        /// </summary>
        protected System.Windows.Forms.DialogResult ShowQuestionMsg(string text, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, MessageBoxIcon icon)
        {
            return MessageBox.Show(this, text, "提示", buttons, icon, defaultButton);
        }

        /// <summary>
        /// txtPath is read-only, so this editor button is the only way the user sets a path here.
        /// The dialog shows only .xls files. After a confirmed choice, focus moves on to the start
        /// row; any exception shows a generic message and leaves the path as it was.
        /// </summary>
        private void txtPath_EditorButtonClick(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
        {
            try
            {
                if (this.ofdPath.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    this.txtPath.Text = this.ofdPath.FileName;
                    this.numStartRow.Focus();
                }
            }
            catch
            {
                ShowExclamationMsg("选择导入文件时出现错误！");
            }
        }

        /// <summary>
        /// Closes the form without importing anything.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion
        /// <summary>
        /// components holds the tooltip; it is disposed only on an explicit dispose, before the
        /// base class cleans up the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinEditors.EditorButton editorButton3 = new Infragistics.Win.UltraWinEditors.EditorButton();
            this.ofdPath = new System.Windows.Forms.OpenFileDialog();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.grdMainVoucher = new FarPoint.Win.Spread.FpSpread();
            this.grdMainVoucher_Sheet1 = new FarPoint.Win.Spread.SheetView();
            this.btnClose = new Infragistics.Win.Misc.UltraButton();
            this.grpImportFile = new Infragistics.Win.Misc.UltraGroupBox();
            this.numEndRow = new System.Windows.Forms.NumericUpDown();
            this.numStartRow = new System.Windows.Forms.NumericUpDown();
            this.lblEndRow = new Infragistics.Win.Misc.UltraLabel();
            this.lblStartRow = new Infragistics.Win.Misc.UltraLabel();
            this.txtPath = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblExcelFile = new Infragistics.Win.Misc.UltraLabel();
            this.btnImport = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.grdMainVoucher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMainVoucher_Sheet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpImportFile)).BeginInit();
            this.grpImportFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEndRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath)).BeginInit();
            this.SuspendLayout();
            // 
            // ofdPath
            // 
            this.ofdPath.DefaultExt = "xls";
            this.ofdPath.Filter = "Excel文件|*.xls";
            // 
            // grdMainVoucher
            // 
            this.grdMainVoucher.About = "3.0.2007.2005";
            this.grdMainVoucher.AccessibleDescription = "";
            this.grdMainVoucher.Location = new System.Drawing.Point(11, 147);
            this.grdMainVoucher.Name = "grdMainVoucher";
            this.grdMainVoucher.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.grdMainVoucher_Sheet1});
            this.grdMainVoucher.Size = new System.Drawing.Size(512, 356);
            this.grdMainVoucher.TabIndex = 11;
            this.toolTip.SetToolTip(this.grdMainVoucher, "指定工资统发指标查询条件");
            // 
            // grdMainVoucher_Sheet1
            // 
            this.grdMainVoucher_Sheet1.Reset();
            this.grdMainVoucher_Sheet1.SheetName = "Sheet1";
            this.grdMainVoucher_Sheet1.ColumnCount = 5;
            this.grdMainVoucher_Sheet1.RowCount = 3;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(448, 107);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 24);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "关　闭(&C)";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // grpImportFile
            // 
            this.grpImportFile.Controls.Add(this.numEndRow);
            this.grpImportFile.Controls.Add(this.numStartRow);
            this.grpImportFile.Controls.Add(this.lblEndRow);
            this.grpImportFile.Controls.Add(this.lblStartRow);
            this.grpImportFile.Controls.Add(this.txtPath);
            this.grpImportFile.Controls.Add(this.lblExcelFile);
            this.grpImportFile.Location = new System.Drawing.Point(11, 5);
            this.grpImportFile.Name = "grpImportFile";
            this.grpImportFile.Size = new System.Drawing.Size(512, 82);
            this.grpImportFile.SupportThemes = false;
            this.grpImportFile.TabIndex = 8;
            this.grpImportFile.Text = "文件信息 ";
            // 
            // numEndRow
            // 
            this.numEndRow.Location = new System.Drawing.Point(222, 51);
            this.numEndRow.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numEndRow.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numEndRow.Name = "numEndRow";
            this.numEndRow.Size = new System.Drawing.Size(74, 21);
            this.numEndRow.TabIndex = 2;
            this.numEndRow.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // numStartRow
            // 
            this.numStartRow.Location = new System.Drawing.Point(70, 51);
            this.numStartRow.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.numStartRow.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numStartRow.Name = "numStartRow";
            this.numStartRow.Size = new System.Drawing.Size(74, 21);
            this.numStartRow.TabIndex = 1;
            this.numStartRow.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // lblEndRow
            // 
            this.lblEndRow.Location = new System.Drawing.Point(158, 55);
            this.lblEndRow.Name = "lblEndRow";
            this.lblEndRow.Size = new System.Drawing.Size(66, 16);
            this.lblEndRow.TabIndex = 3;
            this.lblEndRow.Text = "结束行号：";
            // 
            // lblStartRow
            // 
            this.lblStartRow.Location = new System.Drawing.Point(9, 55);
            this.lblStartRow.Name = "lblStartRow";
            this.lblStartRow.Size = new System.Drawing.Size(66, 16);
            this.lblStartRow.TabIndex = 2;
            this.lblStartRow.Text = "开始行号：";
            // 
            // txtPath
            // 
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            this.txtPath.Appearance = appearance2;
            this.txtPath.ButtonsRight.Add(editorButton3);
            this.txtPath.Location = new System.Drawing.Point(70, 22);
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            this.txtPath.Size = new System.Drawing.Size(432, 21);
            this.txtPath.TabIndex = 0;
            this.txtPath.EditorButtonClick += new Infragistics.Win.UltraWinEditors.EditorButtonEventHandler(this.txtPath_EditorButtonClick);
            // 
            // lblExcelFile
            // 
            this.lblExcelFile.Location = new System.Drawing.Point(8, 26);
            this.lblExcelFile.Name = "lblExcelFile";
            this.lblExcelFile.Size = new System.Drawing.Size(66, 16);
            this.lblExcelFile.TabIndex = 1;
            this.lblExcelFile.Text = "文件名称：";
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(358, 107);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 24);
            this.btnImport.TabIndex = 9;
            this.btnImport.Text = "导　入(&I)";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // ImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 142);
            this.Controls.Add(this.grdMainVoucher);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grpImportFile);
            this.Controls.Add(this.btnImport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导入凭证";
            ((System.ComponentModel.ISupportInitialize)(this.grdMainVoucher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMainVoucher_Sheet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpImportFile)).EndInit();
            this.grpImportFile.ResumeLayout(false);
            this.grpImportFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEndRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStartRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
