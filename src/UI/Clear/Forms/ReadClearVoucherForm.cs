/*
 * Loads the FTP download settings from application settings into read-only boxes, or from a server
 * picked in SelectFTPForm, and uses them to connect, list the remote files whose names start with
 * "P", and then either save the checked files to a local folder or parse each one as XML and pass
 * it to ClearVoucherHandler. The ids returned for successfully read vouchers are collected in
 * BillIDList. Connect has to run before Read or Save, because ConnectAndGetFileList is where the
 * FtpFactory gets its server details and where the file list is filled. On closing, every field is
 * written back to the settings and the password is encrypted again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LANDANEX.PM.BLL.DT;
using LANDANEX.RP.BLL.DT.ReadClearVoucher.Handler;
using System.Xml;
using System.Data;
using Raltetec.Tools.UtilityLib.UI.ExceptionHandling;
using System.IO;
using Raltetec.Tools.UtilityLib.ApplicationContext;
using Raltetec.Tools.UtilityLib.Security.Cryptography;
using LANDANEX.BC.BussnessInfoConfig;
using LANDANEX.BC.DAL;
using LANDANEX.BC.Model;
using LANDANEX.RP.UI.BasicForm;

namespace LANDANEX.RP.UI.Clear.Forms
{
    /// <summary>
    /// 下载及读取划款凭证数据界面
    /// </summary>
    public partial class ReadClearVoucherForm : RPRootForm
    {
        /// <summary>
        /// These are the names under which AppSetting stores each FTP download value; the
        /// constructor reads them and FormClosing writes them back, so both sides depend on the
        /// same names.
        /// </summary>
        const string FtpDownHost = "DT_FTP_Down_Host";
        const string FtpDownPath = "DT_FTP_Down_Path";
        const string FtpDownPort = "DT_FTP_Down_Port";
        const string FtpDownUser = "DT_FTP_Down_User";
        const string FtpDownPWD = "DT_FTP_Down_PWD";
        const string FtpDownTimeOut = "DT_FTP_Down_TIMEOUT";
        const string FtpDownName = "DT_FTP_Down_NAME";
        /// <summary>
        /// Used by CryptographyUtility both to decrypt the stored password in the constructor and
        /// to encrypt it in FormClosing; the two calls must use the same value or a saved password
        /// cannot be read back.
        /// </summary>
        const String key = "ENCRYPTION_KEY_PLACEHOLDER";

        /// <summary>
        /// A single instance is created in the constructor, reconfigured on every connect, closed
        /// before each reconnect and closed again when the form closes.
        /// </summary>
        private FtpFactory ftp;
        private ClearVoucherHandler handler;
        /// <summary>
        /// Stays null until the first read; each read replaces it with a new list, so BillIDList
        /// returns null if nothing has been read yet.
        /// </summary>
        List<int> _billIDList;
        public List<Int32> BillIDList
        {
            get { return _billIDList; }
        }
        public ReadClearVoucherForm()
        {
            InitializeComponent();

            // The boxes are read-only, so their values come only from the stored settings or from
            // the server chosen in ultFTP_Click.
            txtHost.ReadOnly = true;
            txtPath.ReadOnly = true;
            txtPort.ReadOnly = true;
            txtUser.ReadOnly = true;
            txtPwd.ReadOnly = true;
            ultFTP.Text = AppSetting.GetAppSetingByName(FtpDownName);
            txtHost.Text = AppSetting.GetAppSetingByName(FtpDownHost);
            txtPath.Text = AppSetting.GetAppSetingByName(FtpDownPath);
            txtUser.Text = AppSetting.GetAppSetingByName(FtpDownUser);
            txtPwd.Text = AppSetting.GetAppSetingByName(FtpDownPWD);

            // The password is decrypted only when the stored setting is non-empty, which matches
            // FormClosing saving an empty password without encrypting it.
            if (!string.IsNullOrEmpty(txtPwd.Text))
            {
                txtPwd.Text = CryptographyUtility.DecryptText(txtPwd.Text, key);
            }
            // Empty settings fall back to defaults here: path ".", port "21" and timeout "10".
            if (string.IsNullOrEmpty(txtPath.Text))
            {
                txtPath.Text = ".";
            }
            txtPort.Text = AppSetting.GetAppSetingByName(FtpDownPort);
            if (string.IsNullOrEmpty(txtPort.Text))
            {
                txtPort.Text = "21";
            }
            txtTimeOut.Text = AppSetting.GetAppSetingByName(FtpDownTimeOut);
            if (string.IsNullOrEmpty(txtTimeOut.Text))
            {
                txtTimeOut.Text = "10";
            }
            ftp = new FtpFactory();
            handler = new ClearVoucherHandler();
            ftp.HaveMessage += new FtpFactory.FtpMessage(ftp_HaveMessage);
        }
        /// <summary>
        /// Serves both as the FtpFactory message event handler and as the form's own logger; when
        /// called off the UI thread it re-invokes itself through txtInfo.Invoke. It appends the
        /// message and a blank line, selects all text to move the caret to the end and scroll
        /// there, then clears the selection.
        /// </summary>
        void ftp_HaveMessage(string message)
        {
            if (txtInfo.InvokeRequired)
            {
                txtInfo.Invoke(new FtpFactory.FtpMessage(ftp_HaveMessage), new object[] { message });
            }
            else
            {
                txtInfo.Text += message + "\r\n\r\n";
                this.txtInfo.SelectAll();
                this.txtInfo.ScrollToCaret();
                this.txtInfo.SelectionLength = 0;
            }
        }
        private void ReadClearVoucherForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every field is saved on any close, whether or not a read succeeded or the user
            // cancelled.
            AppSetting.SaveAppSetting(FtpDownName, ultFTP.Text);
            AppSetting.SaveAppSetting(FtpDownHost, txtHost.Text);
            AppSetting.SaveAppSetting(FtpDownPath, txtPath.Text);
            AppSetting.SaveAppSetting(FtpDownUser, txtUser.Text);
            AppSetting.SaveAppSetting(FtpDownTimeOut, txtTimeOut.Text);
            // A non-empty password is stored encrypted and an empty one is stored as it is, so the
            // constructor skips decryption for it on the next load.
            if (!string.IsNullOrEmpty(txtPwd.Text))
            {
                AppSetting.SaveAppSetting(FtpDownPWD, CryptographyUtility.EncryptText(txtPwd.Text, key));
            }
            else
            {
                AppSetting.SaveAppSetting(FtpDownPWD, txtPwd.Text);
            }
            AppSetting.SaveAppSetting(FtpDownPort, txtPort.Text);
            ftp.Close();
        }
        /// <summary>
        /// Dispatches on the tool key. Any other key, including 断开, does nothing here. Exceptions
        /// from any action end up in the message box and do not leave the event handler.
        /// </summary>
        private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            try
            {
                switch (e.Tool.Key)
                {
                    case "连接":
                        ConnectAndGetFileList();
                        break;
                    case "读取":
                        GetAllClearVoucher();
                        break;
                    case "保存":
                        Save();
                        break;
                    case "退出":
                        this.DialogResult = DialogResult.Cancel;
                        this.Close();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(ex.Message);
            }
                
        }
        /// <summary>
        /// 保存下载的文件
        /// </summary>
        private void Save()
        {
            pbInfo.Value = 0;
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = "选定要存放下载文件的目录后单击确定";
            // Cancelling the folder dialog returns before any download and leaves the progress bar
            // at zero.
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            string path = dialog.SelectedPath;
            List<string> downLoadFiles = new List<string>();          
            foreach (ListViewItem item in lVDownLoad.Items)
            {
                if (item.Checked)
                {
                    // Any trailing carriage returns are stripped from the listed name before it is
                    // used as the remote file name.
                    downLoadFiles.Add(item.Text.TrimEnd("\r".ToCharArray()));
                }
            }
            if (downLoadFiles.Count == 0)
            {
                ftp_HaveMessage("请先选择要读取的文件");
                return;
            }
            pbInfo.Maximum = downLoadFiles.Count;
            ftp_HaveMessage("正在下载单据(共" + downLoadFiles.Count.ToString() + "条).....\r\n");
            try
            {
                foreach (string file in downLoadFiles)
                {
                    // The remote name is also used as the local file name inside the chosen
                    // folder. An exception stops the remaining downloads, but files already
                    // written are kept.
                    ftp.Download(file, Path.Combine(path, file));
                    pbInfo.Value += 1;
                }
                pbInfo.Value = pbInfo.Maximum;
                ftp_HaveMessage("下载完成!\r\n");
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(ex, ex.Message);
            }
        }

        /// <summary>
        /// 获取所有划款凭证数据
        /// </summary>
        private void GetAllClearVoucher()
        {
            pbInfo.Value = 0;
            // One document is reused for all files; LoadXml replaces its contents on every
            // iteration.
            XmlDocument xmlDoc = new XmlDocument();
            string sErrorMessage = "";
            int errNum = 0;
            List<string> downLoadFiles = new List<string>();
            foreach (ListViewItem item in lVDownLoad.Items)
            {
                if (item.Checked)
                {
                    downLoadFiles.Add(item.Text.TrimEnd("\r".ToCharArray()));
                }
            }
            if (downLoadFiles.Count == 0)
            {
                ftp_HaveMessage("请先选择要读取的文件");
                return;
            }
            pbInfo.Maximum = downLoadFiles.Count;
            ftp_HaveMessage("正在读取单据(共" + downLoadFiles.Count.ToString() + "条).....\r\n");
            DataTable dt = null;
            int id=0;
            try
            {
                // The list is replaced before the loop, so ids from an earlier read are dropped.
                _billIDList = new List<Int32>();
                foreach (string file in downLoadFiles)
                {
                    try
                    {
                        xmlDoc.LoadXml(ftp.DownloadToString(file));
                        // When the first column of the first row is non-empty the file is refused;
                        // when the row exists but that column is empty, the user is asked to
                        // confirm overwriting. A refusal or a cancel counts as an error but does
                        // not advance the progress bar.
                        dt = handler.GetExistSetlNo(xmlDoc);
                        if (dt.Rows.Count > 0)
                        {
                            if(dt.Rows[0][0].ToString().Length>0)
                            {
                                ftp_HaveMessage(file + "中的单据已经生成结算清单。不允许读取该单据！");
                                errNum++;
                                continue;
                            }
                            else 
                            {
                                if (MessageBoxEx.Show(file + "中的单据已经存在，重复读取将会删除现有单据，继续读取吗？", "系统提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                                {
                                    errNum++;
                                    continue;
                                }
                            }
                        }
                        // A return value of 0 means failure, and the handler's text comes back
                        // through sErrorMessage; any other value is a new id.
                        id=handler.DownloadClearVoucher(xmlDoc, ref sErrorMessage);
                        if (id==0)
                        {
                            ftp_HaveMessage(file + "的单据读取时发生错误\r\n" + sErrorMessage + "\r\n");
                            pbInfo.Value += 1;
                            errNum++;
                            continue;
                        }
                        else
                        {
                            _billIDList.Add(id);
                            pbInfo.Value += 1;
                        }
                    }
                    catch
                    {
                        // Any exception for one file (a download error, invalid XML or a handler
                        // failure) is counted as an error and the loop moves on to the next file.
                        pbInfo.Value += 1;
                        ftp_HaveMessage("读取单据出现错误!");
                        errNum++;
                        ftp_HaveMessage(file + "不是有效的划款凭证数据文件!");
                        continue;
                    }
                }
                // The bar is forced to full because refused or cancelled files never advanced it.
                pbInfo.Value = pbInfo.Maximum;
                // Example: 5 checked files with 1 refused and 1 failed give errNum 2, so the
                // message reports 5 in total and 3 read successfully.
                ftp_HaveMessage("读取完成!共" + downLoadFiles.Count.ToString() + "条，成功读取" + (downLoadFiles.Count - errNum).ToString() + "条\r\n");
            }
            catch (Exception ex)
            {
                pbInfo.Value = 0;
                ftp_HaveMessage("读取单据错误!\r\n");
                MessageBoxEx.Show(ex, ex.Message);
            }
        }

        private void ConnectAndGetFileList()
        {
            this.Cursor = Cursors.WaitCursor;
            if (ftp != null)
            {
                ftp.Close();
            }
            // The host is cut at the first "/" or, if there is none, at the first "\"; for example
            // "srv/data" gives host "srv". The path loses its leading "/" and then its leading "\"
            // characters, so "/in" becomes "in".
            int i = txtHost.Text.IndexOf("/");
            string host = "";
            string path = "";
            if (i == -1)
            {
                i = txtHost.Text.IndexOf("\\");
            }
            if (i != -1)
            {
                host = txtHost.Text.Substring(0, i);
            }
            else
            {
                host = txtHost.Text;
            }
            path = txtPath.Text.TrimStart("/".ToCharArray()).TrimStart("\\".ToCharArray());

            ftp.Server = host;
            ftp.RemotePath = path;
            // A non-numeric port or timeout throws here, outside the try below, and the exception
            // reaches the catch in the ToolClick handler.
            ftp.Port = int.Parse(txtPort.Text);
            ftp.Username = txtUser.Text;
            ftp.Password = txtPwd.Text;
            ftp.Timeout = Convert.ToInt32(txtTimeOut.Text);
            lVDownLoad.Items.Clear();
            try
            {
                string filterSql = "";
                List<string> result = null;
                string[] fileList = ftp.GetFileList();

                // When "only unread" is checked, the "P" names are quoted with single quotes
                // doubled and joined by commas; for example P1 and P'2 give 'P1','P''2'. The names
                // the handler returns for that list are then left out of the view. If there are no
                // "P" files, the filter stays empty and nothing is listed.
                if (chkShowUnReaded.CheckState == CheckState.Checked)
                {
                    foreach (string fileName in fileList)
                    {
                        if (fileName.StartsWith("P"))
                        {
                            filterSql += "'" + fileName.Replace("'", "''") + "',";
                        }
                    }
                    if (!string.IsNullOrEmpty(filterSql))
                    {
                        filterSql = filterSql.Remove(filterSql.Length - 1);
                        result = new List<string>();
                        result = handler.GetExistSetlNo(filterSql);
                        foreach (string fileName in fileList)
                        {
                            if (fileName.StartsWith("P") && !result.Contains(fileName))
                            {
                                ListViewItem item = new ListViewItem(fileName);
                                lVDownLoad.Items.Add(item);
                            }
                        }
                    }
                }
                else
                {
                    foreach (string fileName in fileList)
                    {
                        if (!string.IsNullOrEmpty(fileName) && fileName.StartsWith("P"))
                        {
                            ListViewItem item = new ListViewItem(fileName);
                            lVDownLoad.Items.Add(item);
                        }
                    }
                }
                if (lVDownLoad.Items.Count == 0)
                {
                    ftp_HaveMessage("没有数据可供下载！");
                }
                this.Cursor = Cursors.Arrow;

            }
            catch (FtpFactory.FtpException ex)
            {
                this.Cursor = Cursors.Arrow;
                txtInfo.Text = ex.Message;
            }
        }

        /// <summary>
        /// The chosen row's first sub-item is the key used by FTPSettingsDAO.QueryOne and is stored
        /// in Tag, and the box shows "[key]name". Nothing changes unless exactly one row is
        /// selected and the dialog returns OK. The returned password is put into the box as it is
        /// and is encrypted when the form closes.
        /// </summary>
        private void ultFTP_Click(object sender, EventArgs e)
        {
            SelectFTPForm selectFtpForm = new SelectFTPForm();
            if (selectFtpForm.ShowDialog() == DialogResult.OK)
            {
                if (selectFtpForm.listView1.SelectedItems.Count == 1)
                {
                    ListViewItem item = selectFtpForm.listView1.SelectedItems[0];
                    ultFTP.Text = "[" + item.SubItems[0].Text + "]" + item.SubItems[1].Text;
                    ultFTP.Tag = item.SubItems[0].Text;
                    FTPSettingsDAO dao = new FTPSettingsDAO();
                    FTPSettingsDTO dto = new FTPSettingsDTO();
                    dto = dao.QueryOne(item.SubItems[0].Text);
                    txtHost.Text = dto.HOST;
                    txtPath.Text = dto.PATH;
                    txtPort.Text = dto.PORT;
                    txtUser.Text = dto.USER;
                    txtTimeOut.Text = dto.TIMEOUT.ToString();
                    txtPwd.Text = dto.USERPWD;
                }
            }
        }

    }
}
