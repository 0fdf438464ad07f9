/*
 * Runs a docked grid with one row per product, holding its serial port, baud rate, timeout, chip
 * name, PID, firmware version and progress. DGVAddRows appends a row and gives it the first listed
 * port not yet in usedComPort. Editing the port column rebuilds that list from all rows, and
 * RemoveRow releases a row's port before deleting the row. A click on the button cell goes through
 * ConnectProduct, which finds the row's ISPForm in MainForm.iSPForms and, depending on the button
 * text, opens the port and handshakes or closes it. Other code finds rows by a form name whose
 * part after the last colon equals the row's index cell, then sets progress or button text there.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using DevComponents.DotNetBar.Controls;

namespace ISP
{
    public partial class DeviceInfo : DockContent
    {
        /// <summary>
        /// Supplies rmLanguage, which gives every localized button text and header set in this
        /// class.
        /// </summary>
        private MainForm mainForm;

        /// <summary>
        /// Port names from SerialPort.GetPortNames. They fill the port combo column and set the
        /// order in which DGVAddRows tries ports for a new row.
        /// </summary>
        private List<string> comPortIndex = new List<string>();
        /// <summary>
        /// A name stays here until RemoveComPort or a port-column edit rebuilds the list, so
        /// DGVAddRows passes over it.
        /// </summary>
        private List<string> usedComPort = new List<string>();//记录已经分配过的端口号

        public DeviceInfo(MainForm form)
        {
            mainForm = form;
            InitializeComponent();

            // The empty handler stops the grid's default error dialog for data errors, such as a
            // combo cell value that is not among its items.
            dgvXDevInfo.DataError += (sender, e) => 
            {
            };
            // Both paint hooks are attached after InitializeComponent, because they look up
            // columns that it creates.
            DGVXSelect_Initialize();
            DGVXProgressBar_Initialize();
        }

        private void DeviceInfo_Load(object sender, EventArgs e)
        {
            // EditOnEnter starts editing as soon as a cell gets focus, so combo and integer cells
            // open with a single click.
            dgvXDevInfo.EditMode = DataGridViewEditMode.EditOnEnter;
            comPortIndex.AddRange(SerialPort.GetPortNames());
        }

        //获取端口号
        public void GetComPort()
        {
            // The list is cleared before refilling, so each call holds only the ports present now.
            // The combo items are then replaced from it.
            comPortIndex.Clear();
            comPortIndex.AddRange(SerialPort.GetPortNames());
            (this.dgvXDevInfo.Columns["comIndex"] as DataGridViewComboBoxColumn).Items.Clear();
            (this.dgvXDevInfo.Columns["comIndex"] as DataGridViewComboBoxColumn).Items.AddRange(comPortIndex.ToArray());
        }

        /// <summary>
        /// 添加新的行
        /// </summary>
        public void DGVAddRows(object ProductIndex)
        {
            // Invoke runs the body on the grid's UI thread and waits for it, so rows can be added
            // from any thread.
            dgvXDevInfo.Invoke(new Action(() =>
            {
                int index = dgvXDevInfo.Rows.Add();
                dgvXDevInfo.Rows[index].Cells["index"].Value = ProductIndex;
                // The button starts with the localized connect text. ConnectProduct and ConnectDev
                // only treat it as "connect" when it equals "连接" or "Connect".
                dgvXDevInfo.Rows[index].Cells["productSelect"].Value = mainForm.rmLanguage.GetString("ConnectButton");

                // Defaults for each new row: 115200 baud and a timeout of 2 (the header's unit is
                // seconds).
                dgvXDevInfo.Rows[index].Cells["baudrate"].Value = "115200";
                dgvXDevInfo.Rows[index].Cells["timeout"].Value = 2;

                (this.dgvXDevInfo.Columns["comIndex"] as DataGridViewComboBoxColumn).Items.Clear();
                (this.dgvXDevInfo.Columns["comIndex"] as DataGridViewComboBoxColumn).Items.AddRange(comPortIndex.ToArray());

                // Example: the ports are COM1 and COM3, and usedComPort holds COM1, so COM3 is set
                // and recorded. If every port is taken, the cell stays empty and ConnectDev later
                // rejects the empty port.
                foreach (string comport in comPortIndex)
                {
                    if (!usedComPort.Contains(comport))
                    {
                        dgvXDevInfo.Rows[index].Cells["comIndex"].Value = comport;
                        usedComPort.Add(comport);
                        break;
                    }
                }

                dgvXDevInfo.Rows[index].Cells["Progress"].Value = 0;

                //单独更改语言
                dgvXDevInfo.Columns["index"].HeaderText = mainForm.rmLanguage.GetString("lblProduct");
                // Headers are localized again on every add, not only in changeText.
                dgvXDevInfo.Columns["productSelect"].HeaderText = mainForm.rmLanguage.GetString("lblProductSelect");
                dgvXDevInfo.Columns["comIndex"].HeaderText = mainForm.rmLanguage.GetString("lblPort");
                dgvXDevInfo.Columns["baudrate"].HeaderText = mainForm.rmLanguage.GetString("lblBandrate");
                dgvXDevInfo.Columns["timeout"].HeaderText = mainForm.rmLanguage.GetString("lblTimeout");
                dgvXDevInfo.Columns["chipName"].HeaderText = mainForm.rmLanguage.GetString("lblChipType");
                dgvXDevInfo.Columns["FWVersion"].HeaderText = mainForm.rmLanguage.GetString("lblFWVersion");
                dgvXDevInfo.Columns["Progress"].HeaderText = mainForm.rmLanguage.GetString("lblProgress");
            }));
        }

        private void dgvXDevInfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks in the button column act, and they are passed on by row index.
            if (e.ColumnIndex == productSelect.Index)
            {
                ConnectProduct(e.RowIndex);
            }
        }

        //连接断开设备
        public void ConnectProduct(int rowIndex)
        {
            // The key is "产品:" plus the row's index cell. This lookup sits outside the try, so the
            // catch below does not handle a failure here.
            ISPForm ispForm = MainForm.iSPForms["产品:" + dgvXDevInfo.Rows[rowIndex].Cells["index"].EditedFormattedValue];
            try
            {
                if (dgvXDevInfo.Rows[rowIndex].Cells["productSelect"].Value.ToString() == "连接" || dgvXDevInfo.Rows[rowIndex].Cells["productSelect"].Value.ToString() == "Connect")
                {
                    ConnectDev(rowIndex, ispForm);
                }
                else if ((dgvXDevInfo.Rows[rowIndex].Cells["productSelect"].Value.ToString() == "断开" || dgvXDevInfo.Rows[rowIndex].Cells["productSelect"].Value.ToString() == "Disconnect") && ispForm.disconnectEnabled)
                {
                    DisconnectDev(rowIndex, ispForm);
                }
            }
            catch (Exception exception)
            {
                // Any exception from opening, handshaking or closing is shown through that
                // product's own form.
                ispForm.ShowError(exception.Message);
                return;
            }
        }

        public void DisconnectDev(int rowIndex, ISPForm ispForm)
        {
            //判断按钮文字
            if ((dgvXDevInfo.Rows[rowIndex].Cells["productSelect"].Value.ToString() == "断开" || dgvXDevInfo.Rows[rowIndex].Cells["productSelect"].Value.ToString() == "Disconnect") && ispForm.disconnectEnabled)
            {
                // The port is closed before CloseConnect(false) updates the form's state.
                ispForm.portOper.ClosePort();
                //更改视窗状态
                ispForm.CloseConnect(false);
            }
        }


        public void ConnectDev(int rowIndex, ISPForm ispForm)
        {
            //判断按钮文字
            if (dgvXDevInfo.Rows[rowIndex].Cells["productSelect"].Value.ToString() == "连接" || dgvXDevInfo.Rows[rowIndex].Cells["productSelect"].Value.ToString() == "Connect")
            {
                // Earlier results are cleared first, so a failed attempt leaves progress at 0 and
                // the version and PID empty.
                dgvXDevInfo.Rows[rowIndex].Cells["Progress"].Value = 0;
                dgvXDevInfo.Rows[rowIndex].Cells["FWVersion"].Value = "";
                dgvXDevInfo.Rows[rowIndex].Cells["chipPID"].Value = "";

                // EditedFormattedValue gives the text shown in the cell, including an edit that
                // has not been committed yet.
                string port = dgvXDevInfo.Rows[rowIndex].Cells["comIndex"].EditedFormattedValue.ToString();
                string baudRate = dgvXDevInfo.Rows[rowIndex].Cells["baudrate"].EditedFormattedValue.ToString();
                string timeout = dgvXDevInfo.Rows[rowIndex].Cells["timeout"].EditedFormattedValue.ToString();

                // Only the port and baud rate are checked for empty. The timeout text is passed to
                // OpenPort unchecked.
                if (port != "" && baudRate != "")
                {
                    ispForm.portOper.OpenPort(port, baudRate, timeout);
                    // The handshake runs on the port just opened. If it fails, the port is closed
                    // again and the button is set back to connect.
                    if (ispForm.order.SendHandShakeCode())
                    {
                        string[] target;
                        // The returned index selects the chip name inside target. For example,
                        // index 1 with target {A, B} selects B.
                        int index = ispForm.ReadMCUStatus(out string fwVersion, out string pid, out target);
                        dgvXDevInfo.Rows[rowIndex].Cells["FWVersion"].Value = fwVersion;
                        dgvXDevInfo.Rows[rowIndex].Cells["chipPID"].Value = pid;
                        var comboColumn = (DataGridViewComboBoxCell)dgvXDevInfo.Rows[rowIndex].Cells["chipName"];
                        comboColumn.Items.Clear();
                        // When target is null, the row's chip list stays empty and no chip is
                        // selected.
                        if (target != null)
                        {
                            comboColumn.Items.AddRange(target);
                            comboColumn.Value = comboColumn.Items[index];
                        }
                    }
                    else
                    {
                        ispForm.portOper.ClosePort();
                        ispForm.ShowError(mainForm.rmLanguage.GetString("ConnectFailTip"));
                        dgvXDevInfo.Rows[rowIndex].Cells["productSelect"].Value = mainForm.rmLanguage.GetString("ConnectButton");
                    }
                }
                else
                {
                    ispForm.ShowError(mainForm.rmLanguage.GetString("PortOrBaudRateNotEmpty"));
                }
            }
        }

        /// <summary>
        /// 外界调用，改变DataGridView的状态
        /// </summary>
        public void UpdateProgress(string formName, int value)
        {
            // A product's worker thread calls this, so the cell is set on the grid's UI thread.
            dgvXDevInfo.Invoke(new Action(() =>
            {
            int rowIndex = GetRowIndex(formName);
            if (rowIndex >= 0)
            {
                dgvXDevInfo.Rows[rowIndex].Cells["Progress"].Value = value;
            }
            }));
        }

        //根据窗口找行索引
        public int GetRowIndex(string formName)
        {
            int rowIndex = -1;
            // The number after the colon of formName ("产品:10" gives "10") is compared with each
            // row's index cell; -1 means no row matched.
            string num = formName.Substring(formName.LastIndexOf(':') + 1);

            // The first row whose shown index matches is used.
            for (int i = 0; i < dgvXDevInfo.Rows.Count; i++)
            {
                //EditedFormattedValue获取当前单元格显示的值,Value获取单元格的值
                if (dgvXDevInfo.Rows[i].Cells["index"].EditedFormattedValue.ToString() == num)
                {
                    rowIndex = i;
                    break;
                }
            }
            return rowIndex;
        }
        public void RemoveRow(string formName)
        {
            // The port is released first, because RemoveComPort reads the port from the row that
            // is about to be removed.
            int rowIndex = GetRowIndex(formName);
            //先清除编号
            RemoveComPort(rowIndex);
            //移除控件
            dgvXDevInfo.Rows.RemoveAt(rowIndex);
        }

        /// <summary>
        /// 关闭时端口号归位
        /// </summary>
        private void RemoveComPort(int index)
        {
            string comport = dgvXDevInfo.Rows[index].Cells["comIndex"].EditedFormattedValue.ToString();

            // A port is only removed if it is listed, so a port that was never assigned is
            // ignored.
            if (usedComPort.Contains(comport))
            {
                usedComPort.Remove(comport);
            }
        }

        public void SetConnectbtnText(string formName, string btnText)
        {
            int rowIndex = GetRowIndex(formName);
            // The given text becomes the new state for ConnectProduct, so it must equal one of the
            // literal connect or disconnect texts to be acted on.
            dgvXDevInfo.Rows[rowIndex].Cells["productSelect"].Value = btnText;
        }

        private void DGVXSelect_Initialize()
        {
            // The pattern match attaches the handler only if the column really is a DevComponents
            // button column.
            if (dgvXDevInfo.Columns["productSelect"] is DataGridViewButtonXColumn productSelect)
            {
                productSelect.BeforeCellPaint += ProductSelect_BeforeCellPaint;
            }
        }

        private void ProductSelect_BeforeCellPaint(object sender, BeforeCellPaintEventArgs e)
        {
            if (sender is DataGridViewButtonXColumn productSelect)
            {
                // The style is chosen from the column's Text, not the cell's. Office2007 is used
                // while it equals the localized connect text, and VS2005 otherwise.
                productSelect.Style = productSelect.Text == mainForm.rmLanguage.GetString("ConnectButton") ? DevComponents.DotNetBar.eDotNetBarStyle.Office2007 : DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            }
        }

        private void DGVXProgressBar_Initialize()
        {
            if (dgvXDevInfo.Columns["Progress"] is DataGridViewProgressBarXColumn progressBar)
            {
                progressBar.UseColumnTextForButtonValue = false;
                progressBar.BeforeCellPaint += Progress_BeforeCellPaint;
            }
        }

        private void Progress_BeforeCellPaint(object sender, BeforeCellPaintEventArgs e)
        {
            if (sender is DataGridViewProgressBarXColumn progressBar)
            {
                // Before each paint, the column text is rebuilt from its value. A value of 40
                // shows as "40%".
                progressBar.Text = progressBar.Value.ToString() + "%";
            }
        }

        private void dgvXDevInfo_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Index 2 is comIndex because of the column order in the designer. Moving that column
            // would change which edits run this case.
            switch (e.ColumnIndex)
            {
                //当端口号变化
                case 2:
                    // The list is rebuilt from every row. Rows set to COM3, COM3 and COM5 give
                    // {COM3, COM5}. An empty port cell adds "" as well.
                    usedComPort.Clear();
                    string comport = "";
                    for (int i = 0; i < dgvXDevInfo.RowCount; i++)
                    {
                        comport = dgvXDevInfo.Rows[i].Cells["comIndex"].EditedFormattedValue.ToString();

                        if (!usedComPort.Contains(comport))
                        {
                            usedComPort.Add(comport);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        public void changeText(System.Resources.ResourceManager rmLanguage)
        {
            // Sets the window title and the column headers from the given resource manager.
            this.Text = rmLanguage.GetString("DeviceInfo");
            dgvXDevInfo.Columns["index"].HeaderText = rmLanguage.GetString("lblProduct");
            dgvXDevInfo.Columns["productSelect"].HeaderText = rmLanguage.GetString("lblProductSelect");
            dgvXDevInfo.Columns["comIndex"].HeaderText = rmLanguage.GetString("lblPort");
            dgvXDevInfo.Columns["baudrate"].HeaderText = rmLanguage.GetString("lblBandrate");
            dgvXDevInfo.Columns["timeout"].HeaderText = rmLanguage.GetString("lblTimeout");
            dgvXDevInfo.Columns["chipName"].HeaderText = rmLanguage.GetString("lblChipType");
            dgvXDevInfo.Columns["FWVersion"].HeaderText = rmLanguage.GetString("lblFWVersion");
            dgvXDevInfo.Columns["Progress"].HeaderText = rmLanguage.GetString("lblProgress");

            //连接状态下刷改变语言
            for (int rowIndex = 0; rowIndex< dgvXDevInfo.Rows.Count;rowIndex++)
            {
                // Rows showing a connect literal get the localized connect text. Every other row
                // gets the localized "Disconnect" text.
                if (dgvXDevInfo.Rows[rowIndex].Cells["productSelect"].Value.ToString() == "连接" || dgvXDevInfo.Rows[rowIndex].Cells["productSelect"].Value.ToString() == "Connect")
                {
                    dgvXDevInfo.Rows[rowIndex].Cells["productSelect"].Value = rmLanguage.GetString("ConnectButton");
                }
                else
                {
                    dgvXDevInfo.Rows[rowIndex].Cells["productSelect"].Value = rmLanguage.GetString("Disconnect");
                }
            }
        }
    }
}
