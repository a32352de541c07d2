/*
 * Lets the user change the code of one account row in an Oracle account table, shown in a
 * spreadsheet grid sorted by that code. The Load event fills the grid, and toolbar clicks are
 * routed by tool key to edit, save, cancel or close. The currentRow field holds the edit state
 * shared by these handlers: Modify sets it, Save and Cancel clear it through RefreshData, and
 * Close asks for confirmation while it is set. Save checks that the new code is not held by
 * another account before writing it, then reloads the grid and reselects the edited account by its
 * id.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;
using Raltetec.Tools.DAC;
using DDTek.Oracle;

using LANDANEX.RP.UI.BasicForm;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;

#endregion

namespace LANDANEX.RP.UI.PV.Forms
{
	/// <summary>
	/// 该窗口功能：修改单位账户编码
	/// </summary>
	public class AdjustUnitAccount : RPRootForm
	{
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager utmToolBar;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPRootForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPRootForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPRootForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _RPRootForm_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.ImageList imageList;
        internal FarPoint.Win.Spread.FpSpread grdAccount;
        internal FarPoint.Win.Spread.SheetView grdAccount_Sheet1;
        /// <summary>
        /// Index of the row currently unlocked for editing, or -1 when no edit is open; at most one
        /// row is edited at a time.
        /// </summary>
        public int currentRow=-1;//当前修改行
		public AdjustUnitAccount()
		{
			InitializeComponent();
		}
        private void AdjustUnitAccount_Load(object sender, EventArgs e)
        {
            LoadBaseUnitAccount();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The tool keys set here ("Modify", "Save", "Cancel", lowercase "close") are matched
        /// case-sensitively in utmToolBar_ToolClick, so renaming a key here also requires changing
        /// the switch. Column 6 holds whole numbers from 0 to 9999999.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar _RPRootForm_Toolbars_Dock_Area_Left_Toolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolModify = new Infragistics.Win.UltraWinToolbars.ButtonTool("Modify");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cancel");
            Infragistics.Win.UltraWinToolbars.ButtonTool butExit = new Infragistics.Win.UltraWinToolbars.ButtonTool("close");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolAgain = new Infragistics.Win.UltraWinToolbars.ButtonTool("Modify");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolSave = new Infragistics.Win.UltraWinToolbars.ButtonTool("Save");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolExit = new Infragistics.Win.UltraWinToolbars.ButtonTool("close");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonToolCancel = new Infragistics.Win.UltraWinToolbars.ButtonTool("Cancel");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdjustUnitAccount));
            FarPoint.Win.Spread.TipAppearance tipAppearance1 = new FarPoint.Win.Spread.TipAppearance();
            FarPoint.Win.Spread.CellType.NumberCellType numberCellType1 = new FarPoint.Win.Spread.CellType.NumberCellType();
            FarPoint.Win.Spread.CellType.NumberCellType numberCellType2 = new FarPoint.Win.Spread.CellType.NumberCellType();
            this.utmToolBar = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this._RPRootForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._RPRootForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._RPRootForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._RPRootForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.grdAccount = new FarPoint.Win.Spread.FpSpread();
            this.grdAccount_Sheet1 = new FarPoint.Win.Spread.SheetView();
            ((System.ComponentModel.ISupportInitialize)(this.utmToolBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAccount_Sheet1)).BeginInit();
            this.SuspendLayout();
            // 
            // utmToolBar
            // 
            this.utmToolBar.DesignerFlags = 1;
            this.utmToolBar.DockWithinContainer = this;
            this.utmToolBar.ImageListLarge = this.imageList;
            this.utmToolBar.ImageListSmall = this.imageList;
            this.utmToolBar.ShowFullMenusDelay = 500;
            _RPRootForm_Toolbars_Dock_Area_Left_Toolbar.DockedColumn = 0;
            _RPRootForm_Toolbars_Dock_Area_Left_Toolbar.DockedRow = 0;
            _RPRootForm_Toolbars_Dock_Area_Left_Toolbar.Settings.CaptionPlacement = Infragistics.Win.TextPlacement.LeftOfImage;
            _RPRootForm_Toolbars_Dock_Area_Left_Toolbar.Text = "UltraToolbar";
            buttonTool1.InstanceProps.IsFirstInGroup = true;
            _RPRootForm_Toolbars_Dock_Area_Left_Toolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolModify,
            buttonTool2,
            buttonTool1,
            butExit});
            this.utmToolBar.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            _RPRootForm_Toolbars_Dock_Area_Left_Toolbar});
            appearance1.Image = 5;
            buttonToolAgain.SharedProps.AppearancesSmall.Appearance = appearance1;
            buttonToolAgain.SharedProps.Caption = "修改";
            buttonToolAgain.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance2.Image = 6;
            buttonToolSave.SharedProps.AppearancesSmall.Appearance = appearance2;
            buttonToolSave.SharedProps.Caption = "保存";
            buttonToolSave.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance3.Image = 4;
            buttonToolExit.SharedProps.AppearancesSmall.Appearance = appearance3;
            buttonToolExit.SharedProps.Caption = "关闭";
            buttonToolExit.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance4.Image = 7;
            buttonToolCancel.SharedProps.AppearancesSmall.Appearance = appearance4;
            buttonToolCancel.SharedProps.Caption = "取消";
            buttonToolCancel.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.utmToolBar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonToolAgain,
            buttonToolSave,
            buttonToolExit,
            buttonToolCancel});
            this.utmToolBar.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.utmToolBar_ToolClick);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "arrow_back_16.ico");
            this.imageList.Images.SetKeyName(1, "arrow_forward_16.ico");
            this.imageList.Images.SetKeyName(2, "control_forward_16.ico");
            this.imageList.Images.SetKeyName(3, "control_reverse_16.ico");
            this.imageList.Images.SetKeyName(4, "cancel_16.ico");
            this.imageList.Images.SetKeyName(5, "EDIT_32.ICO");
            this.imageList.Images.SetKeyName(6, "SAVE_32.ICO");
            this.imageList.Images.SetKeyName(7, "UNDO_32.ICO");
            // 
            // _RPRootForm_Toolbars_Dock_Area_Left
            // 
            this._RPRootForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPRootForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._RPRootForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._RPRootForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPRootForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 41);
            this._RPRootForm_Toolbars_Dock_Area_Left.Name = "_RPRootForm_Toolbars_Dock_Area_Left";
            this._RPRootForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 508);
            this._RPRootForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.utmToolBar;
            // 
            // _RPRootForm_Toolbars_Dock_Area_Right
            // 
            this._RPRootForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPRootForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._RPRootForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._RPRootForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPRootForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(759, 41);
            this._RPRootForm_Toolbars_Dock_Area_Right.Name = "_RPRootForm_Toolbars_Dock_Area_Right";
            this._RPRootForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 508);
            this._RPRootForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.utmToolBar;
            // 
            // _RPRootForm_Toolbars_Dock_Area_Top
            // 
            this._RPRootForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPRootForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._RPRootForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._RPRootForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPRootForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._RPRootForm_Toolbars_Dock_Area_Top.Name = "_RPRootForm_Toolbars_Dock_Area_Top";
            this._RPRootForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(759, 41);
            this._RPRootForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.utmToolBar;
            // 
            // _RPRootForm_Toolbars_Dock_Area_Bottom
            // 
            this._RPRootForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._RPRootForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._RPRootForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._RPRootForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._RPRootForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 549);
            this._RPRootForm_Toolbars_Dock_Area_Bottom.Name = "_RPRootForm_Toolbars_Dock_Area_Bottom";
            this._RPRootForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(759, 0);
            this._RPRootForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.utmToolBar;
            // 
            // grdAccount
            // 
            this.grdAccount.About = "3.0.2003.2005";
            this.grdAccount.AccessibleDescription = "grdAccount, Sheet1, Row 0, Column 0, ";
            this.grdAccount.BackColor = System.Drawing.SystemColors.Control;
            this.grdAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAccount.HorizontalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            this.grdAccount.Location = new System.Drawing.Point(0, 41);
            this.grdAccount.Name = "grdAccount";
            this.grdAccount.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
            this.grdAccount_Sheet1});
            this.grdAccount.Size = new System.Drawing.Size(759, 508);
            this.grdAccount.TabIndex = 4;
            tipAppearance1.BackColor = System.Drawing.SystemColors.Info;
            tipAppearance1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            tipAppearance1.ForeColor = System.Drawing.SystemColors.InfoText;
            this.grdAccount.TextTipAppearance = tipAppearance1;
            this.grdAccount.VerticalScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy.AsNeeded;
            // 
            // grdAccount_Sheet1
            // 
            this.grdAccount_Sheet1.Reset();
            this.grdAccount_Sheet1.SheetName = "Sheet1";
            // Formulas and custom names must be loaded with R1C1 reference style
            this.grdAccount_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            this.grdAccount_Sheet1.ColumnCount = 7;
            this.grdAccount_Sheet1.RowCount = 2;
            this.grdAccount_Sheet1.AlternatingRows.Get(1).BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            numberCellType1.DecimalPlaces = 0;
            numberCellType1.MaximumValue = 9999999D;
            numberCellType1.MinimumValue = -9999999D;
            this.grdAccount_Sheet1.Cells.Get(0, 6).CellType = numberCellType1;
            this.grdAccount_Sheet1.ColumnHeader.Cells.Get(0, 0).Value = "账户编码";
            this.grdAccount_Sheet1.ColumnHeader.Cells.Get(0, 1).Value = "账户名称";
            this.grdAccount_Sheet1.ColumnHeader.Cells.Get(0, 2).Value = "显示名称";
            this.grdAccount_Sheet1.ColumnHeader.Cells.Get(0, 3).Value = "银行名称";
            this.grdAccount_Sheet1.ColumnHeader.Cells.Get(0, 4).Value = "银行行号";
            this.grdAccount_Sheet1.ColumnHeader.Cells.Get(0, 5).Value = "支付账户";
            this.grdAccount_Sheet1.ColumnHeader.Cells.Get(0, 6).Value = "流水号";
            this.grdAccount_Sheet1.Columns.Get(0).Label = "账户编码";
            this.grdAccount_Sheet1.Columns.Get(0).Locked = true;
            this.grdAccount_Sheet1.Columns.Get(1).Label = "账户名称";
            this.grdAccount_Sheet1.Columns.Get(1).Locked = true;
            this.grdAccount_Sheet1.Columns.Get(1).Width = 160F;
            this.grdAccount_Sheet1.Columns.Get(2).Label = "显示名称";
            this.grdAccount_Sheet1.Columns.Get(2).Locked = true;
            this.grdAccount_Sheet1.Columns.Get(2).Width = 160F;
            this.grdAccount_Sheet1.Columns.Get(3).Label = "银行名称";
            this.grdAccount_Sheet1.Columns.Get(3).Locked = true;
            this.grdAccount_Sheet1.Columns.Get(3).Width = 160F;
            this.grdAccount_Sheet1.Columns.Get(4).Label = "银行行号";
            this.grdAccount_Sheet1.Columns.Get(4).Locked = true;
            this.grdAccount_Sheet1.Columns.Get(5).Label = "支付账户";
            this.grdAccount_Sheet1.Columns.Get(5).Locked = true;
            this.grdAccount_Sheet1.Columns.Get(5).Width = 175F;
            numberCellType2.DecimalPlaces = 0;
            numberCellType2.MaximumValue = 9999999D;
            numberCellType2.MinimumValue = 0D;
            this.grdAccount_Sheet1.Columns.Get(6).CellType = numberCellType2;
            this.grdAccount_Sheet1.Columns.Get(6).Label = "流水号";
            this.grdAccount_Sheet1.Columns.Get(6).Locked = true;
            this.grdAccount_Sheet1.DataAutoHeadings = false;
            this.grdAccount_Sheet1.OperationMode = FarPoint.Win.Spread.OperationMode.RowMode;
            this.grdAccount_Sheet1.RowHeader.Columns.Default.Resizable = false;
            this.grdAccount_Sheet1.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;
            // 
            // AdjustUnitAccount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(759, 549);
            this.Controls.Add(this.grdAccount);
            this.Controls.Add(this._RPRootForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._RPRootForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._RPRootForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._RPRootForm_Toolbars_Dock_Area_Bottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdjustUnitAccount";
            this.Text = "调整账户顺序";
            this.Load += new System.EventHandler(this.AdjustUnitAccount_Load);
            ((System.ComponentModel.ISupportInitialize)(this.utmToolBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdAccount_Sheet1)).EndInit();
            this.ResumeLayout(false);

        }

		#region 控件事件
        private void utmToolBar_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Keys not listed fall through and do nothing.
            switch (e.Tool.Key)
            {
                case "Modify":
                    Modify();
                    break;
                case "Save":
                    Save();
                    break;           
                case "Cancel":
                    CancelForm();
                    break;
                case "close":
                    CloseForm();
                    break;
            }
        }
		#endregion
       
		#region 方法
        /// <summary>
        /// 加载账户
        /// </summary>
        private void LoadBaseUnitAccount()
        {            
            // The schema value is joined straight to the table name with no separator added.
            // Sorting by code means a code change also moves the row once the grid is reloaded.
            string sql = string.Format("select trim(t.itemcode), t.itemname, t.itemnamedisp, t.unitbankname, t.unitbankcode, t.unitaccount, t.itemid from {0}t_dicbaseaccount t order by t.itemcode", Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema);
            
            DataTable dt=Raltetec.Tools.DAC.DBAccess.ExecuteDataTable(CommandType.Text, sql, "Account");
            // Each binding replaces the grid contents, and the widths below are set again after
            // every binding so each reload ends with the same widths.
            grdAccount.DataSource=dt;
            grdAccount.ActiveSheet.Columns[0].Width=60;
            grdAccount.ActiveSheet.Columns[1].Width = 160;
            grdAccount.ActiveSheet.Columns[2].Width = 160;
            grdAccount.ActiveSheet.Columns[3].Width = 160;
            grdAccount.ActiveSheet.Columns[4].Width = 60;
            grdAccount.ActiveSheet.Columns[5].Width = 175;
            grdAccount.ActiveSheet.Columns[6].Width = 60;         

            
        }

        /// <summary>
        /// 修改行
        /// </summary>
        private void Modify()
        {
            // Refuses to open a second edit while one is pending, so the row header marker and the
            // unlocked cell always refer to a single row.
            if (currentRow >= 0)
            {
                MessageBoxEx.Show(this,"有未保存行，请先保存修改行！","提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // ActiveRowIndex is negative when no row is selected; currentRow then stays negative
            // and no edit is opened.
            currentRow = grdAccount.ActiveSheet.ActiveRowIndex;

            if (currentRow >= 0)
            {
                grdAccount.ActiveSheet.RowHeader.Cells[currentRow, 0].Text = "*";
                // Only the code cell is unlocked; every other column stays read-only.
                grdAccount.ActiveSheet.Cells[currentRow, 0].Locked=false;
                return;
            }
            MessageBoxEx.Show(this,"请选择修改行！","提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// 保存行
        /// </summary>
        private void Save()
        {
            if (currentRow < 0)
            {
                MessageBoxEx.Show(this, "请选择修改行！", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string itemCode;            
            int  itemId;
            // Convert.ToString turns a null cell value into an empty string, so a cleared cell is
            // caught here rather than failing on the ToString call below.
            if (Convert.ToString(grdAccount.ActiveSheet.Cells[currentRow, 0].Value).Length == 0)
            {
                MessageBoxEx.Show(this, "账户编码不能为空！", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            itemCode = grdAccount.ActiveSheet.Cells[currentRow, 0].Value.ToString();           
            // Column 6 carries the account id, which identifies the row in the update and in the
            // reselection after reload.
            itemId =Convert.ToInt32(grdAccount.ActiveSheet.Cells[currentRow, 6].Value.ToString());
            // Doubling single quotes keeps a code containing an apostrophe inside the SQL literal.
            string sql = string.Format("select * from {0}t_dicbaseaccount  t where t.itemcode ='{1}'", Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema, itemCode.Replace("'", "''"));
            DataTable dt = Raltetec.Tools.DAC.DBAccess.ExecuteDataTable(CommandType.Text, sql, "Account");

            // Example: the row with id 5 is given code "04". If "04" belongs to id 8, saving is
            // refused and the row stays open for editing. If "04" already belongs to id 5, the
            // code is unchanged, so nothing is written but the grid still reloads. If no row has
            // "04", the update runs.
            if (dt.Rows.Count > 0)
            {
                if(dt.Rows[0]["ITEMID"].ToString()!=itemId.ToString())
                {
                    MessageBoxEx.Show(this,"存在相同的账户编码，不能保存！","提示",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);                            
                    return;
                }
            }
            else
            {               
                UpdataData(itemCode, itemId);
            }
            
            
            // The reload discards the grid's row order, so the edited account is found again by id
            // rather than by its old row index.
            RefreshData();
            ScrollToCurRow(itemId.ToString());
        }
        /// <summary>
        /// 取消修改
        /// </summary>
        private void CancelForm()
        {           
            // With no edit open, Cancel does nothing; this guard also keeps RefreshData from
            // indexing row -1.
            if (currentRow >= 0)
            {               
                RefreshData();
            }
        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void CloseForm()
        {
            try
            {
                if (currentRow >=0)
                {
                    // Closing while an edit is open asks first; choosing Cancel leaves the form
                    // and the pending edit as they are.
                    DialogResult ret = MessageBoxEx.Show("当前有未保存的数据，确定要退出吗？", "提示",
                           MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (ret == DialogResult.OK)
                    {
                        this.Close();
                    }
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception err)
            {
                // Any error during closing is rethrown as a new exception whose message is
                // prefixed with a close-failure text.
                throw new Exception("关闭窗体出错！" + err.Message);
            }
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        private void RefreshData()
        {
            // Must run before currentRow is reset because it uses that index; callers therefore
            // call this only while currentRow is 0 or more.
            grdAccount.ActiveSheet.Cells[currentRow, 0].Locked = true;
            grdAccount.ActiveSheet.RowHeader.Cells[currentRow, 0].Text = "";
            currentRow = -1;
            LoadBaseUnitAccount();
        }

        /// <summary>
        /// 定位到当前行
        /// </summary>
        private void ScrollToCurRow(string itemid)
        {
            // Linear search on the id column; if no row matches, the active row is left as the
            // reload set it.
            for (int i = 0; i < grdAccount.ActiveSheet.RowCount; i++)
            {
                if (grdAccount.ActiveSheet.Cells[i, 6].Value.ToString()==itemid)
                {
                    grdAccount.ActiveSheet.ActiveRowIndex = i;
                    break;
                }
            }
        }
        
        /// <summary>
        /// 更新数据
        /// </summary>
        private void UpdataData(string itemCode, int itemId)
        {
           
            // The ? placeholders are positional, so the code parameter must be added before the id
            // parameter.
            string sql = string.Format("Update {0}t_dicbaseaccount set itemcode=? where itemid=?", Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema);
            DACParameters paramArray = new DACParameters();
            OracleParameter dbp = new OracleParameter("code", DDTek.Oracle.OracleDbType.Char, 50);            
            dbp.Value = itemCode;
            paramArray.Add(dbp);
            dbp = new OracleParameter("id", DDTek.Oracle.OracleDbType.Integer,9);
            dbp.Value = itemId;
            paramArray.Add(dbp);                    
            Raltetec.Tools.DAC.DBAccess.ExecuteNonQuery(CommandType.Text, sql, paramArray, false);
        }

        /// <summary>
        /// 交换两行的序号
        /// </summary>

        private void ChangeTwoAccount(int sourceRowIndex, int targetRowIndex)
        {
            string sItemCode = grdAccount.ActiveSheet.Cells[sourceRowIndex, 0].Text; 
            // The id text is parsed as decimal first and then converted to int, so a value such as
            // "8" or "8.0" gives 8.
            int sItemId = Convert.ToInt32(Convert.ToDecimal(grdAccount.ActiveSheet.Cells[sourceRowIndex, 6].Text)); 
           

            string tItemCode = grdAccount.ActiveSheet.Cells[targetRowIndex, 0].Text; 
            int tItemId = Convert.ToInt32(Convert.ToDecimal(grdAccount.ActiveSheet.Cells[targetRowIndex, 6].Text));

            //交换编号
            string sql = string.Format("Update {0}t_dicbaseaccount set itemcode=? where itemid=?", Raltetec.Tools.UtilityLib.ApplicationContext.AppParameters.Schema);
            DACParameters paramArray = new DACParameters();
            OracleParameter dbp = new OracleParameter("code", DDTek.Oracle.OracleDbType.Char, 50);
            dbp.Value = tItemCode;
            paramArray.Add(dbp);
            dbp = new OracleParameter("id", DDTek.Oracle.OracleDbType.Integer, 9);
            dbp.Value = sItemId;
            paramArray.Add(dbp);
            Raltetec.Tools.DAC.DBAccess.ExecuteNonQuery(CommandType.Text, sql, paramArray, false);

            paramArray = new DACParameters();
            dbp = new OracleParameter("code", DDTek.Oracle.OracleDbType.Char, 50);
            dbp.Value = sItemCode;
            paramArray.Add(dbp);
            dbp = new OracleParameter("id", DDTek.Oracle.OracleDbType.Integer, 9);
            dbp.Value = tItemId;
            paramArray.Add(dbp);
            Raltetec.Tools.DAC.DBAccess.ExecuteNonQuery(CommandType.Text, sql, paramArray, false);

            //置数
            grdAccount.ActiveSheet.Cells[sourceRowIndex, 0].Text = tItemCode;
            grdAccount.ActiveSheet.Cells[targetRowIndex, 0].Text = sItemCode;
            grdAccount.ActiveSheet.ActiveRowIndex = targetRowIndex;
        }
        protected void ShowInformationMsg(string text)
        {
            // Shows the message under the application title from the resources instead of a fixed
            // caption.
            MessageBoxEx.Show(this, text, Resource.AppTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);                    
        }
        #endregion

	}
}
