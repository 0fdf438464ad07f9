/*
 * Runs erase, write, after-write, option-byte and read steps for one connected chip and keeps the
 * form's controls in step with the chip's identity and option bytes. RunButton_Click checks the
 * chosen steps and adds up a progress total from writeNum or readNum plus shares from
 * function.GetProgressNum. It then hands the node list loaded from ProgramFile.config to StartRun
 * on a background thread, which calls by reflection the Function method named by each XML element
 * whose linked control is checked. The checkbox handlers keep writeNum and readNum matched to the
 * boxes that add one step each, and the option handlers rebuild the hex words in the W_Optionlabel
 * controls from the boxes, using a layout chosen per chip ID. Order, Function and RS232 share one
 * port object, the form's Text is the key for MainForm's product table, result list and config
 * form, and control states go to Config.config on close and come back on load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Linq;
using System.Resources;
using System.Globalization;

using WeifenLuo.WinFormsUI.Docking;
namespace ISP
{
    public partial class ISPForm : DockContent
    {
        #region  成员变量
        /// <summary>
        /// 父类窗体
        /// </summary>
        MainForm mainForm;
        /// <summary>
        /// 命令执行类
        /// </summary>
        public Order order = new Order();
        /// <summary>
        /// 功能类
        /// </summary>
        public Function function;
        /// <summary>
        /// 资源文件
        /// </summary>
        public ResourceManager rm = null;
        /// <summary>
        /// 用于串口通讯
        /// </summary>
        public RS232 portOper = new RS232();
        /// <summary>
        /// 执行功能的线程
        /// </summary>
        Thread funThread = null;
        /// <summary>
        /// 停止标志，中断执行状态
        /// </summary>
        public bool stopRun = false;
        /// <summary>
        /// 在支持多代理且开启写保护情况下将导致脱机
        /// </summary>
        public bool disconnectEnabled = true;
        /// <summary>
        /// Set to 12 or 16 in PID_TextBox_TextChanged. A change of this value is the guard that
        /// decides whether that method resets W_Optionlabel1 and the read-protect tags and swaps
        /// the write-protect box positions.
        /// </summary>
        public byte optByteNum = 16;
        /// <summary>
        /// Within this file it is only read and cleared in ModifyFormSetting: when it is true as a
        /// run ends, the connection is closed and a message shown, then it is reset so the next run
        /// starts clear.
        /// </summary>
        public bool readProtectFlag = false;
        /// <summary>
        /// 写入操作次数
        /// </summary>
        int writeNum = 0;
        /// <summary>
        /// 读取操作次数
        /// </summary>
        int readNum = 0;
        /// <summary>
        /// 操作成功的次数
        /// </summary>
        int successNum = 0;
        /// <summary>
        /// 最大进度条的值
        /// </summary>
        int progressBarMax = 0;
        /// <summary>
        /// 软件版本
        /// </summary>
        public string firmwareVer = "";
        /// <summary>
        /// Filled by reference through function.GetMcuInfo. Its value picks the chip names in
        /// SetChipItem, the option layout in PID_TextBox_TextChanged and SetOptionConfigVisible,
        /// and the byte positions in Config_CheckedChanged, GenOptionLabel and AnalysisOptionWord;
        /// some of these tests use Contains and others use equality.
        /// </summary>
        public string PID = "";
        /// <summary>
        /// Flash size as text, filled by function.GetMcuInfo and matched in SetChipItem as "_" +
        /// size + "K" inside a chip name.
        /// </summary>
        public string MCUFlash = "";
        /// <summary>
        /// 待执行操作的节点列表
        /// </summary>
        XmlNodeList writeNodeList = null;
        /// <summary>
        /// Child nodes of the Write and Read elements of ProgramFile.config, set in
        /// OpenProgramFile. If loading fails they stay null, and RunButton_Click then reports that
        /// no execution file is loaded.
        /// </summary>
        XmlNodeList readNodeList = null;
        /// <summary>
        /// Kept equal to UfileTextBox.Text by UfileTextBox_TextChanged.
        /// </summary>
        public string saveFileName;
        /// <summary>
        /// 暂停线程
        /// </summary>
        public ManualResetEvent stopMessage = new ManualResetEvent(true);
        #endregion

        #region 构造函数和基础消息显示
        /// <summary>
        /// Wires the shared objects: Order gets the RS232 created with the field, and Function gets
        /// this form and that Order, so all three use one port. rm is the owner's language resource
        /// manager.
        /// </summary>
        public ISPForm(MainForm form)
        {
            mainForm = form;
            InitializeComponent();
            function = new Function(this);
            order.portCom = portOper;
            function.order = order;
            rm = mainForm.rmLanguage;
        }
        /// <summary>
        /// Warning box captioned with the form's Text, which names this product. StartRun also
        /// calls it from the worker thread when a step throws.
        /// </summary>
        public void ShowError(string error)
        {
            MessageBox.Show(error, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        public void ShowInfo(string Info)
        {
            MessageBox.Show(Info, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region 连接状态控制
        /// <summary>
        /// 关闭端口并置相关界面状态
        /// </summary>
        public void CloseConnect(bool state)
        {
            // The port is closed, the write tab is selected again, and the tab control and Run
            // button are disabled, with the owner's Connect text shown on this product's row.
            portOper.ClosePort();
            FunControl.SelectedTab = WritePage;
            SetControl(false, mainForm.rmLanguage.GetString("ConnectButton"));
        }
        private void SetControl(bool state, string text)
        {
            // The config form finds this product's row by the form's Text. FunControl and
            // RunButton follow state together, so Run is clickable only while connected.
            MainForm.cfgForm.SetConnectbtnText(Text, text);
            FunControl.Enabled = state;
            RunButton.Enabled = state;
        }
        #endregion

        #region 连接及芯片信息处理
        /// <summary>
        /// 连接芯片并获取芯片信息
        /// </summary>
        /// <param name="FWVer"></param>
        /// <param name="PID"></param>
        /// <param name="MCUNames"></param>
        /// <returns></returns>
        public int ReadMCUStatus(out string FWVer, out string PID, out string[] MCUNames)
        {
            // Starts at -1, so a failed protection query or an unknown chip returns -1 together
            // with an empty version, an empty ID and null names.
            int McuIndex = -1;
            string FWVersion = "";
            string pid = "";
            string[] chips = null;
            // There are three paths. If the query fails, only an error is shown. If the chip is
            // read-protected, removal is offered and the chip info is read without updating the
            // form. Otherwise the info is read and, only if that succeeds, DealMcuInfo sets the
            // page limits and the option bytes.
            if (!order.ReadProtectStatus())
            {
                ShowError(mainForm.rmLanguage.GetString("ReadProStatusFail"));
            }
            else
            {
                if (order.readProtect)
                {
                    // On success RemoveProtection reconnects through the config form, so
                    // DealMcuInfo is not called on this path. The returned index still comes from
                    // the info read afterwards.
                    RemoveProtection();
                    GetMcuInfo(out FWVersion, out pid, out chips, out McuIndex);
                }
                else
                {
                    if (GetMcuInfo(out FWVersion, out pid, out chips, out McuIndex))
                    {
                        DealMcuInfo(McuIndex);
                    }
                }
            }
            FWVer = FWVersion;
            PID = pid;
            MCUNames = chips;
            return McuIndex;
        }
        /// <summary>
        /// 移除读保护
        /// </summary>
        public void RemoveProtection()
        {
            // Nothing is sent to the chip unless the user answers Yes.
            if (DialogResult.Yes == MessageBox.Show(mainForm.rmLanguage.GetString("RemoveProTip"), "Mirofen-ISP", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                if (order.ReadoutUnprotect())
                {
                    // Waits two seconds after the unprotect command succeeds, then asks the config
                    // form to reconnect this product's row, found again by Text.
                    Thread.Sleep(2000);
                    int row = MainForm.cfgForm.GetRowIndex(Text);
                    MainForm.cfgForm.ConnectProduct(row);
                }
                else
                {
                    ShowError(mainForm.rmLanguage.GetString("RemoveReadProFail"));
                }
            }
        }
        /// <summary>
        /// 获取芯片信息并检查芯片是否支持
        /// </summary>
        /// <param name="FWVersion"></param>
        /// <param name="pid"></param>
        /// <param name="chips"></param>
        /// <param name="mcuIndex"></param>
        private bool GetMcuInfo(out string FWVersion, out string pid, out string[] chips, out int mcuIndex)
        {
            // SetChipItem runs even when the read fails and uses whatever PID and MCUFlash hold
            // then. The out values always mirror the fields, and only the returned bool reports
            // success.
            bool result = function.GetMcuInfo(ref firmwareVer, ref PID, ref MCUFlash);
            mcuIndex = SetChipItem(PID, MCUFlash, out chips);
            FWVersion = firmwareVer;
            pid = PID;
            return result;
        }
        /// <summary>
        /// 获取芯片信息后更新有关界面
        /// </summary>
        /// <param name="McuIndex"></param>
        private void DealMcuInfo(int McuIndex)
        {
            // Example: a function.flashPage of 128 gives both spinners a maximum of 127, a first
            // page of 0 and a last page of 127. Maximum is set before Value because NumericUpDown
            // rejects a Value above its Maximum.
            if (McuIndex >= 0)
            {
                int pageNum = function.flashPage;
                FirstPageUpDown.Maximum = pageNum - 1;
                FinalPageUpDown.Maximum = pageNum - 1;
                FirstPageUpDown.Value = 0;
                FinalPageUpDown.Value = pageNum - 1;
            }
            else
            {
                // An unsupported chip returns before SetControl, so the tab control and Run button
                // stay disabled.
                ShowError(mainForm.rmLanguage.GetString("NotSupportMCU"));
                return;
            }
            // Rebuilds the option layout for the new PID before the option word is read and shown,
            // so the labels and tags match the chip family.
            PID_TextBox_TextChanged("", null);
            // If the write-side option box is ticked, the freshly read bytes fill both tabs.
            // Otherwise the write panel's boxes return to FF and unchecked.
            if (function.ReadOptionWord())
            {
                if (W_OptionCheckBox.Checked)
                {
                    AnalysisOptionWord();
                }
                else
                {
                    InitMcuOptionWord(W_OptionPanel);
                }
            }
            else
            {
                // A failed option read also returns before SetControl, so Run stays disabled. The
                // form becomes usable only when every step here has succeeded.
                ShowError(mainForm.rmLanguage.GetString("ReadWFail"));
                return;
            }
            SetControl(true, mainForm.rmLanguage.GetString("Disconnect"));
        }
        /// <summary>
        /// 检查芯片是否支持
        /// </summary>
        /// <param name="PID">芯片ID</param>
        /// <param name="flash">Flash空间大小</param>
        /// <param name="chipsName">支持的芯片名称</param>
        /// <returns>失败返回-1</returns>
        private int SetChipItem(string PID, string flash, out string[] chipsName)
        {
            // Returns the index of the last chip name that contains "_" + flash + "K", or -1 when
            // the PID is unknown or no name matches. For example, PID "0410" with flash "128"
            // gives 1. PID "0413" with any size other than "1024" or "512" gets no names and
            // returns -1.
            int McuIndex = -1;
            string[] chips = null;
            switch (PID)
            {
                case "0410":
                    chips = new string[] { "APM32F1_Med-density_64K", "APM32F1_Med-density_128K" };
                    break;
                case "0412":
                    chips = new string[] { "APM32F1_Low-density_16K", "APM32F1_Low-density_32K" };
                    break;
                case "0413":
                    if (flash == "1024")
                    {
                        chips = new string[] { "APM32F4_High-density_1024K" };
                    }
                    else if (flash == "512")
                    {
                        chips = new string[] { "APM32F4_High-density_512K" };
                    }
                    break;
                case "0414":
                    chips = new string[] { "APM32F/E1_High-density_256K", "APM32F/E1_High-density_512K" };
                    break;
                case "0440":
                    chips = new string[] { "APM32F030_32K", "APM32F030/051_64K" };
                    break;
                case "0442":
                    chips = new string[] { "APM32F030xC/09X_256K" };
                    break;
                case "0444":
                    chips = new string[] { "APM32F030/051_16K" };
                    break;
                case "0447":
                    chips = new string[] { "APM32L072_128K" };
                    break;
                case "0448":
                    chips = new string[] { "APM32F07x_128K" };
                    break;
            }
            if (chips != null)
            {
                for (int i = 0; i < chips.Length; i++)
                {
                    // The underscore and the K around the size keep a size such as "12" from
                    // matching "_128K". The loop does not break, so the last matching name wins.
                    if (chips[i].Contains("_" + flash + "K"))
                    {
                        McuIndex = i;
                    }
                }
            }
            chipsName = chips;
            return McuIndex;
        }
        #endregion
        private void FunControl_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #region  功能方法
        private void InitMcuOptionWord(Panel optionPanel)
        {
            // Only direct children of the panel are reset. Setting a TextBox to FF or unchecking a
            // CheckBox fires its TextChanged or CheckedChanged handler when the value actually
            // changes, and those handlers rewrite the matching part of the W_Optionlabel words.
            foreach (Control control in optionPanel.Controls)
            {
                string typeName = control.GetType().Name;
                if (typeName.Contains("TextBox"))
                {
                    control.Text = "FF";
                }
                else if (typeName.Contains("CheckBox"))
                {
                    CheckBox checkBox = (CheckBox)control;
                    checkBox.Checked = false;
                }
            }
        }
        /// <summary>
        /// 开始运行前初始化数据
        /// </summary>
        private void InitData()
        {
            // Clears the stop flag and progress counters before each run. writeNum and readNum are
            // left alone because they follow the checkbox states, not the run.
            stopRun = false;
            successNum = 0;
            progressBarMax = 0;
        }
        /// <summary>
        /// 选择编程功能
        /// </summary>
        public void RunButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs only when the form is idle and connected, with Run enabled and Stop
                // disabled. Both disabled means not connected. Run disabled with Stop enabled
                // means a run is active, and the click is ignored.
                if (RunButton.Enabled == true && StopButton.Enabled == false)
                {
                    InitData();
                    XmlNodeList nodeList = null;
                    if (FunControl.SelectedIndex == 0)
                    {
                        // temp starts from writeNum, which counts one step each for
                        // EraseAllButton, GoCheckBox and W_OptionCheckBox when checked; the checks
                        // below add larger shares. For example, with erase all and Go checked
                        // (writeNum 2), a Write share of 10 and a Verify share of 10,
                        // progressBarMax becomes 22.
                        int temp = writeNum;
                        // The used-space erase is skipped here because it is sized later, after
                        // WriteIsSatisfy has prepared the file and GetUsedMemory has run.
                        if (EraseCheckBox.Checked && !EraseUseButton.Checked)
                        {
                            if (!EraseIsSatisfy(ref temp)) return;
                        }
                        if (WriteCheckBox.Checked)
                        {
                            if (!WriteIsSatisfy(ref temp)) return;
                            // Write_CheckedChanged enables EraseUseButton only together with
                            // WriteCheckBox, so its share is added only inside this write branch.
                            // A refusal from IsCanErase ends the click without starting a run.
                            if (EraseUseButton.Checked)
                            {
                                function.GetUsedMemory();
                                if (function.IsCanErase(EraseUseButton.Text))
                                {
                                    temp += function.GetProgressNum("Erase");
                                }
                                else return;
                            }
                            if (VerifyCheckBox.Checked)
                            {
                                temp += function.GetProgressNum("Verify");
                            }
                           
                        }
                        // A zero total means no step was chosen at all, so there is nothing to
                        // run.
                        if (temp != 0)
                        {
                            progressBarMax = temp;
                            nodeList = writeNodeList;
                        }
                        else
                        {
                            ShowError(mainForm.rmLanguage.GetString("NotAnyOperSelect"));
                            return;
                        }

                    }
                    else if (FunControl.SelectedIndex == 1)
                    {
                        // readNum counts one step for R_OptionCheckBox. The file read adds its own
                        // share, and it needs an output path first.
                        int temp = readNum;
                        if (ReadCheckBox.Checked)
                        {
                            if (UfileTextBox.Text == "")
                            {
                                ShowError(mainForm.rmLanguage.GetString("FileNamePathTip"));
                                return;
                            }
                            temp += function.GetProgressNum("Read");
                        }
                        if (temp == 0)
                        {
                            ShowError(mainForm.rmLanguage.GetString("NotAnyOperSelect"));
                            return;
                        }
                        progressBarMax = temp;
                        nodeList = readNodeList;
                    }
                    //开始工作线程，执行相关功能
                    if (nodeList != null)
                    {
                        // The counter in MainForm is raised before the thread starts and lowered
                        // in StartRun's finally block, so each run adds and removes exactly one. A
                        // background thread does not keep the process alive at exit.
                        funThread = new Thread(new ParameterizedThreadStart(StartRun));
                        funThread.IsBackground = true;
                        Interlocked.Increment(ref MainForm.runningProductNum);
                        funThread.Start(nodeList);

                        // After the thread has started, Run is disabled, Stop is enabled and the
                        // tab control is locked. StartRun restores them on the UI thread when it
                        // ends.
                        ModifyFormSetting(false, false);
                    }
                    else
                    {
                        ShowError(mainForm.rmLanguage.GetString("ExecuteFileNull"));
                    }
                }
                else if (RunButton.Enabled == false && StopButton.Enabled == false)
                {
                    ShowError(mainForm.rmLanguage.GetString("PleaseConnectProduct"));
                }
            }
            catch (Exception error)
            {
                ShowError(error.Message);
            }
        }
        /// <summary>
        /// 获取写入选项字节字符串
        /// </summary>
        /// <returns></returns>
        public string Get_W_OptWordStr()
        {
            // Joins the visible labels from the highest address word to the lowest.
            // Control.Visible reads false when a parent is hidden, so with 0440 or 0444, where
            // W_WRP_2_3_Panel is hidden, the result is 24 hex digits from labels 3, 2 and 1. With
            // 0413, where labels 3 and 4 are hidden, it is 16 digits from labels 2 and 1. A tab
            // page that is not shown hides them too.
            string OptWord = "";
            Label[] labels = { W_Optionlabel4, W_Optionlabel3, W_Optionlabel2, W_Optionlabel1 };
            for (int i = 0; i < labels.Length; i++)
            {
                if (labels[i].Visible)
                {
                    OptWord += labels[i].Text;
                }
            }
            return OptWord;
        }
        /// <summary>
        /// 检查写入条件
        /// </summary>
        /// <param name="writeNum"></param>
        /// <returns></returns>
        private bool WriteIsSatisfy(ref int writeNum)
        {
            // The Write share is added only once function.PrepareWrite accepts the file path and
            // the start address text. A false from it stops the run without a message from this
            // method.
            bool result = true;
            if (DfileTextBox.Text != "")
            {
                if (function.PrepareWrite(DfileTextBox.Text, AddInput.Text))
                {
                    writeNum += function.GetProgressNum("Write");
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
                ShowError(mainForm.rmLanguage.GetString("SelectFile"));
            }
            return result;
        }
        /// <summary>
        /// 检查擦除条件
        /// </summary>
        /// <param name="writeNum"></param>
        /// <returns></returns>
        private bool EraseIsSatisfy(ref int writeNum)
        {
            bool result = true;
            // Only the all-space and specified-space radios are checked here, because the caller
            // has excluded EraseUseButton. If neither is checked, the method returns true and adds
            // nothing. Erase all is already counted in writeNum, so only a specified range adds
            // GetProgressNum("Erase").
            RadioButton[] radios = { EraseAllButton, EraseSpecifyButton };
            for (int i = 0; i < radios.Length; i++)
            {
                if (radios[i].Checked)
                {
                    if (radios[i] == EraseSpecifyButton)
                    {//指定空间擦除
                        // The spinners are capped at 255 or at the chip's last page, so the byte
                        // conversion fits. A start page above the end page, such as 10 to 5, is
                        // refused before any step is counted.
                        function.startPage = Convert.ToByte(FirstPageUpDown.Value);
                        function.endPage = Convert.ToByte(FinalPageUpDown.Value);
                        if (function.startPage > function.endPage)
                        {
                            ShowError(mainForm.rmLanguage.GetString("PageNumTip"));
                            result = false;
                            break;
                        }
                        writeNum += function.GetProgressNum("Erase");
                    }
                    // function.IsCanErase, given the radio's display text, makes the final
                    // decision for either radio.
                    result = function.IsCanErase(radios[i].Text);
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// 检查某按钮是否选中
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private bool IsChecked(Control control)
        {
            // Anything that is not exactly a CheckBox is cast to RadioButton. A program-file node
            // naming another control type therefore throws, and StartRun's catch ends the run.
            bool result = false;
            if (control.GetType().Name == "CheckBox")
            {
                CheckBox checkBox = (CheckBox)control;
                result = checkBox.Checked;
            }
            else
            {
                RadioButton radio = (RadioButton)control;
                result = radio.Checked;
            }
            return result;
        }
        /// <summary>
        /// 是否需要更新进度条
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private bool IsModifyProgress(Control control, ref bool commLoss)
        {
            bool result = false;
            // Only these four controls advance the progress by one step here, matching the four
            // one-step counts kept in writeNum and readNum. Steps whose share came from
            // GetProgressNum are not advanced by this method.
            Control[] controls = { EraseAllButton, W_OptionCheckBox, GoCheckBox, R_OptionCheckBox };
            if (controls.Contains(control))
            {
                result = true;
                if (control == GoCheckBox)
                {
                    // commLoss makes ModifyFormSetting close the connection and show the success
                    // message once the run ends.
                    commLoss = true;
                }
                else if (control == R_OptionCheckBox)
                {
                    // This runs on the worker thread, so the controls are refreshed from the read
                    // option bytes through Invoke on the UI thread, which waits until that is
                    // finished.
                    Invoke(new Action(() =>
                    {
                        AnalysisOptionWord();
                    }));
                }
            }
            return result;
        }
        /// <summary>
        /// 独写操作后改变状态
        /// </summary>
        /// <param name="nameOper"></param>
        /// <param name="result"></param>
        private void ShowRunResult(string nameOper, bool result)
        {
            // Adds one line to the shared result list: the local time, this product's Text and the
            // operation's display text, followed by the localized Success or Fail word.
            string info = "";
            if (result)
            {
                info = mainForm.rmLanguage.GetString("Success");
            }
            else
            {
                info = mainForm.rmLanguage.GetString("Fail");
            }
            string name = DateTime.Now.ToString() + "  " + Text + "  " + nameOper;
            MainForm.resultForm.ShowInfo(new ListViewItem(new string[] { name, info }));
        }
        /// <summary>
        /// 执行操作线程
        /// </summary>
        /// <param name="nodeList"></param>
        private void StartRun(object nodeList)
        {
            // Runs on the worker thread. Each element in the list is one step: its Control
            // attribute names a form control, and when that control is checked the Function method
            // with the element's name is called by reflection with no arguments and must return
            // bool.
            bool result = true;
            bool commLoss = false;
            try
            {
                MethodInfo methodInfo = null;
                Type functionType = function.GetType();
                XmlNodeList list = (XmlNodeList)nodeList;
                foreach (XmlNode node in list)
                {//一次执行列表中的操作
                    // The loop ends at the first false result or once stopRun is set. This loop
                    // reads stopRun only between steps, so it does not cut short a step already in
                    // progress.
                    if (!stopRun && result)
                    {
                        // Comment nodes have null Attributes and are skipped. A missing Control
                        // attribute, an unknown control name or an unknown method name throws, and
                        // the catch below reports it.
                        if (node.Attributes == null) continue;
                        string control = node.Attributes["Control"].Value;
                        // Searches all nested controls by name and uses only the first match.
                        Control[] controls = Controls.Find(control, true);
                        //根据结点对应的工作状态是否选中来确认执行该操作
                        if (IsChecked(controls[0]))
                        {
                            result = false;
                            methodInfo = functionType.GetMethod(node.Name);
                            result = (bool)methodInfo.Invoke(function, null);
                            if (result)
                            {
                                // Progress moves only after a successful step.
                                if (IsModifyProgress(controls[0], ref commLoss))
                                    UpdateProgressBar();
                            }
                            // The result line is written on the UI thread, and Invoke blocks the
                            // worker until it is done.
                            Invoke(new Action(() =>
                            {
                                ShowRunResult(controls[0].Text, result);
                            }));
                        }
                        // Blocks while StopButton_Click holds the event reset for its confirmation
                        // dialog, so no new step starts until the user answers.
                        stopMessage.WaitOne();
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception error)
            {
                ShowError(error.Message);
            }
            finally
            {
                try
                {
                    // Lowered even when a step threw, which balances the increment made in
                    // RunButton_Click.
                    Interlocked.Decrement(ref MainForm.runningProductNum);
                    // Restores the buttons on the UI thread and passes commLoss, so a Go step ends
                    // with the connection closed. If the form is gone, Invoke throws and only an
                    // error box results.
                    Invoke(new Action(() =>
                    {
                        ModifyFormSetting(true, commLoss);
                    }));
                }
                catch (Exception error)
                {
                    ShowError(error.Message);
                }
            }
        }
        /// <summary>
        /// 更新进度条
        /// </summary>
        public void UpdateProgressBar()
        {
            // Truncated percentage of progressBarMax: with progressBarMax 12, the third call gives
            // 3 / 12 * 100 = 25. RunButton_Click starts a run only with a nonzero total, so the
            // divisor is never zero.
            successNum++;
            int progress = (int)((successNum * 1.0 / progressBarMax) * 100);
            MainForm.cfgForm.UpdateProgress(Text, progress);
        }
        public void StopButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The event is reset before the dialog, so the worker pauses at its next WaitOne
                // while the user decides. Both answers set it again, and only Yes also sets
                // stopRun.
                stopMessage.Reset();
                if (sender is Button)
                {
                    if (DialogResult.Yes == MessageBox.Show(mainForm.rmLanguage.GetString("SuspendOper"), "Mirofen-ISP", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        stopRun = true;
                        stopMessage.Set();
                    }
                    else
                    {
                        stopMessage.Set();
                    }
                }
                else
                {
                    // Called with a sender that is not a Button, the run stops without asking.
                    stopRun = true;
                    stopMessage.Set();
                }
            }
            catch (Exception error)
            {
                ShowError(error.Message);
            }
        }
        #endregion

        #region  文件读取功能
        private void UfileTextBox_TextChanged(object sender, EventArgs e)
        {
            saveFileName = UfileTextBox.Text;
        }

        private void DfileTextBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // A path containing .hex or .HEX disables the start address box, and any other
                // path, such as one ending in .bin, enables it. The AddInput text is passed to
                // PrepareWrite in both cases.
                if ((DfileTextBox.Text.Contains(".hex")) || (DfileTextBox.Text.Contains(".HEX")))
                    AddInput.Enabled = false;
                else
                {
                    AddInput.Enabled = true;
                }
            }
            catch (Exception error)
            {
                ShowError(error.Message);
            }
        }
        /// <summary>
        /// 改变控件的状态
        /// </summary>
        /// <param name="status"></param>
        /// <param name="commLoss"></param>
        private void ModifyFormSetting(bool status, bool commLoss)
        {
            // disconnectEnabled mirrors status, so it is false while a run is active.
            RunButton.Enabled = status;
            // status true means idle: Run on, Stop off and the tab contents unlocked through
            // ControlEnable.
            StopButton.Enabled = !status;
            ControlEnable.SetControlEnabled(FunControl, status);
            disconnectEnabled = status;
            // Both checks can fire after one run, and each closes the connection and shows its own
            // message.
            if (commLoss)
            {
                CloseConnect(false);
                ShowInfo(mainForm.rmLanguage.GetString("SuccessExecute"));
            }
            if (readProtectFlag)
            {
                CloseConnect(false);
                readProtectFlag = false;
                ShowInfo(mainForm.rmLanguage.GetString("WriteWSuccess"));
            }
        }
        #endregion

        #region  选项字配置
        private void Config_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                CheckBox box = (CheckBox)sender;
                // W_NWPROT is a 0413 box; on other chips it is hidden and changes no label.
                if (box.Name == "W_NWPROT" && PID != "0413") return;
                // Ticking the box writes FF and unticking it writes the family's tag byte. With
                // label1 at 07F85AA5 on a non-0413 chip, ticking puts nCode 00 and code FF into
                // characters 4 to 7, giving 07F800FF. For 0413, nCode goes to characters 0 to 1
                // and code to characters 4 to 5, so 5517AAE8 becomes 0017FFE8.
                if (box.Name == "W_RDPCheckBox")
                {
                    byte code = 0;
                    if (W_RDPCheckBox.Checked)
                    {
                        code = 255;
                    }
                    else
                    {
                        code = Convert.ToByte(W_RDPCheckBox.Tag.ToString(), 16);
                    }
                    byte nCode = (byte)~code;
                    if (PID == "0413")
                        GenOptionLabel(code, nCode, W_Optionlabel1, 0);
                    else
                        GenOptionLabel(code, nCode, W_Optionlabel1, 4);
                }
                else if(box.Name == "W_NWPROT")
                {
                    // The box state sets both bytes of label2 with their complements: checked
                    // (no write protection) is FF and FF, unchecked is 00 and F0, the values that
                    // IsWriteProtect reads as protected.
                    byte code = 0, nCode;
                    for(int i = 0;i < 2;i++)
                    {
                        if(i == 0)
                        {
                            code = W_NWPROT.Checked ? (byte)0xFF : (byte)0x00;
                            nCode = (byte)~code;
                            GenOptionLabel(code, nCode, W_Optionlabel2, 2);
                        }
                        else if(i == 1)
                        {
                            code = W_NWPROT.Checked ? (byte)0xFF : (byte)0xF0;
                            nCode = (byte)~code;
                            GenOptionLabel(code, nCode, W_Optionlabel2, 0);
                        }
                    }
                }
                else
                {
                    // The other boxes rebuild the configuration byte from all visible boxes at
                    // once, so the order of clicks does not matter. On non-0413 chips nCode and
                    // code fill characters 0 to 3. For 0413, nCode goes to characters 2 to 3 and
                    // code to characters 6 to 7.
                    byte code = GetUserConfig();
                    byte nCode = (byte)~code;
                    if (PID == "0413")
                        GenOptionLabel(code, nCode, W_Optionlabel1, 2);
                    else
                        GenOptionLabel(code, nCode, W_Optionlabel1, 0);
                }
            }
            catch (Exception error)
            {
                ShowError(error.Message);
            }
        }
        private byte GetUserConfig()
        {
            // Starts from F8, masked to C8 for the 0440, 0444, 0448 and 0442 family and to E8 for
            // 0413. Each visible checked box other than read-protect then flips its tag bit with
            // XOR. Example for 0410: F8 with W_WDG_SW (01) and W_nRST_STOP (02) checked gives FB,
            // which label1 shows as 04FB.
            byte userDat = 0xF8;
            if (PID.Contains("0444") || PID.Contains("0440") || PID.Contains("0448") || PID.Contains("0442"))
            {
                userDat &= 0xc8;//清零RST0:4，BOOT0:1
            }
            else if (PID.Contains("0413"))
            {
                userDat &= 0xe8;
            }
            foreach (Control control in W_OptionPanel.Controls)
            {
                // Visible reads false for boxes that SetOptionConfigVisible has hidden, such as
                // W_BOOT1 on the 0410 family, so those boxes never change the byte.
                if (control.GetType().Name == "CheckBox" && control.Visible)
                {
                    // For 0413, W_NWPROT feeds W_Optionlabel2 and is handled separately in
                    // Config_CheckedChanged.
                    if (PID == "0413" && control.Name.Contains("NWPROT"))
                    {
                        continue;
                    }
                    CheckBox cb = (CheckBox)control;
                    byte tag = Convert.ToByte(control.Tag.ToString(), 16);
                    if (!control.Name.Contains("RDP"))
                    {
                        if (cb.Checked) userDat = (byte)(userDat ^ tag);
                    }
                }
            }
            return userDat;
        }
        /// <summary>
        /// 生成选项字
        /// </summary>
        /// <param name="Code"></param>
        /// <param name="nCode"></param>
        /// <param name="OptLabel"></param>
        /// <param name="pos"></param>
        private void GenOptionLabel(byte Code, byte nCode, Label OptLabel, int pos)
        {
            // Writes a byte and its complement into the label's hex text at character pos. Other
            // chips get the pair side by side as nCode then Code, replacing four characters. 0413
            // puts nCode at pos and Code four characters further on, replacing two characters each
            // time. Example for non-0413: pos 4, Code 12 and nCode ED on 00FF00FF give 00FFED12.
            string optionword = "";
            if (PID == "0413")
            {
                optionword = nCode.ToString("X2");
                OptLabel.Text = OptLabel.Text.Remove(pos, 2).Insert(pos, optionword);
                optionword = Code.ToString("X2");
                OptLabel.Text = OptLabel.Text.Remove(pos + 4, 2).Insert(pos + 4, optionword);
            }
            else
            {
                optionword = nCode.ToString("X2") + Code.ToString("X2");
                OptLabel.Text = OptLabel.Text.Remove(pos, 4).Insert(pos, optionword);
            }
        }
        private void UserData_TextChanged(object sender, EventArgs e)
        {
            // W_DataText0 fills characters 4 to 7 of W_Optionlabel2 and W_DataText1 fills
            // characters 0 to 3, each as complement then value.
            GenOptionWord(sender, "W_DataText0", W_Optionlabel2);
        }
        private void LWRP_TextChanged(object sender, EventArgs e)
        {
            // W_WRPText0 fills characters 4 to 7 of W_Optionlabel3 and W_WRPText1 fills characters
            // 0 to 3.
            GenOptionWord(sender, "W_WRPText0", W_Optionlabel3);
        }
        private void HWRP_TextChanged(object sender, EventArgs e)
        {
            // W_WRPText2 fills characters 4 to 7 of W_Optionlabel4 and W_WRPText3 fills characters
            // 0 to 3.
            GenOptionWord(sender, "W_WRPText2", W_Optionlabel4);
        }
        /// <summary>
        /// 生成选项字，对应相应输入框的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="RefName"></param>
        /// <param name="Optionlabel"></param>
        private void GenOptionWord(object sender, string RefName, Label Optionlabel)
        {
            try
            {
                // pos is where the value byte sits in the label: 6 for the box named by RefName
                // and 2 for its partner. DealInputStr reads back from pos and writes the
                // complement and value pair starting at pos - 2.
                int pos = 0;
                TextBox textBox = (TextBox)sender;
                if (textBox.Name == RefName)
                {
                    pos = 6;
                }
                else
                {
                    pos = 2;
                }
                DealInputStr(textBox, Optionlabel, pos);
            }
            catch (Exception error)
            {
                ShowError(error.Message);
            }
        }
        /// <summary>
        /// 处理输入的字符，生成选项字对应值，并置相应标签值
        /// </summary>
        /// <param name="textBox"></param>
        /// <param name="OptLabel"></param>
        /// <param name="pos"></param>
        private void DealInputStr(TextBox textBox, Label OptLabel, int pos)
        {
            byte code = 0;
            byte nCode;
            string str = textBox.Text.Trim();
            // An empty or non-hex entry puts back the byte the label holds at pos. That fires
            // TextChanged again with a valid value before the error box appears. Typing 1 into a
            // box that showed FF gives code 01 and nCode FE, and then typing 2 gives 12 and ED.
            if (str == "")
            {
                textBox.Text = OptLabel.Text.Substring(pos, 2);
                ShowError(mainForm.rmLanguage.GetString("InputNotNull"));
            }
            else if (!StrIsSatisfy(str, ref code))
            {
                textBox.Text = OptLabel.Text.Substring(pos, 2);
                ShowError(mainForm.rmLanguage.GetString("InputIllegal"));
            }
            else
            {
                nCode = (byte)~code;
                GenOptionLabel(code, nCode, OptLabel, pos - 2);
            }
        }
        /// <summary>
        /// 检查字串是否为16进制的字符表示
        /// </summary>
        /// <param name="str"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        private bool StrIsSatisfy(string str, ref byte Value)
        {
            bool result = true;
            try
            {
                // HexNumber parses the one or two digits the boxes allow. A format failure or
                // overflow leaves Value unchanged and returns false.
                Value = Byte.Parse(str, NumberStyles.HexNumber);
            }
            catch
            {
                result = false;
            }
            return result;
        }
        #endregion

        #region  操作选择确定
        private void Erase_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking erase with no method chosen picks erase all, which adds one to writeNum
            // through EraseType_CheckedChanged. Unticking clears whichever radio is checked, and
            // that handler takes the erase-all step back off.
            if (EraseCheckBox.Checked)
            {//擦除选中，代码内指定选中该擦除方式，与界面相关联的属性
                if (!EraseUseButton.Checked && !EraseAllButton.Checked && !EraseSpecifyButton.Checked)
                {
                    EraseAllButton.Checked = true;
                }
            }
            else
            {//擦除被取消选中
                RadioButton[] radios = { EraseUseButton, EraseAllButton, EraseSpecifyButton };
                for (int i = 0; i < radios.Length; i++)
                {
                    if (radios[i].Checked)
                    {
                        radios[i].Checked = !radios[i].Checked;
                    }
                }
            }
        }

        /// <summary>
        /// 处理擦除操作类型单选按钮
        /// </summary>
        private void EraseType_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radio = (RadioButton)sender;
            // Any radio turning on also ticks EraseCheckBox, even while its AutoCheck is off,
            // because code can still set Checked. writeNum follows only EraseAllButton, since the
            // other erase kinds add their shares when Run is clicked.
            if (radio.Checked)
            {//选中状态
                EraseCheckBox.Checked = true;
                if (radio == EraseAllButton)
                {
                    writeNum++;
                }
            }
            else
            {//关闭选中状态
                if (radio == EraseAllButton)
                {
                    writeNum--;
                }
            }
            // The page range can be edited only with the specified-space erase.
            if (radio.Name == "EraseSpecifyButton")
            {
                PagePanel.Enabled = radio.Checked;
            }
        }
        private void Write_CheckedChanged(object sender, EventArgs e)
        {
            // Writing allows the used-space erase and the after-write options, and it forbids the
            // specified-page erase. A specified erase, or no erase at all, switches to used-space
            // erase, while erase all is kept. AutoCheck off then stops the user from unticking
            // erase while writing.
            WriteFilePanel.Enabled = WriteCheckBox.Checked;
            EraseUseButton.Enabled = WriteCheckBox.Checked;
            AfterWriteGroup.Enabled = WriteCheckBox.Checked;
            EraseSpecifyButton.Enabled = !WriteCheckBox.Checked;
            if (WriteCheckBox.Checked)
            {
                if (EraseCheckBox.Checked)
                {
                    if (EraseSpecifyButton.Checked)
                    {
                        EraseUseButton.Checked = true;
                    }
                }
                else
                {
                    EraseUseButton.Checked = true;
                }
                EraseCheckBox.AutoCheck = false;
            }
            else
            {
                // Turning write off frees the erase box and clears the after-write options, which
                // clears Go and Verify. If erase stays on it moves to erase all, because the
                // used-space radio is now disabled.
                EraseCheckBox.AutoCheck = true;
                AfterWriteCheckBox.Checked = false;//关闭写入操作，终止写入后操作
                if (EraseCheckBox.Checked)
                {
                    EraseAllButton.Checked = true;
                }
            }
        }
        /// <summary>
        /// 处理写后操作
        /// </summary>
        private void AfterWrite_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking this box with neither option on turns both on, and unticking it turns both
            // off. The Go and Verify handlers tick it back whenever either is on, so after each
            // handler it is ticked while at least one of them is.
            if (AfterWriteCheckBox.Checked)
            {//设为选中状态时，指定选中下载后执行
                if (!VerifyCheckBox.Checked && !GoCheckBox.Checked)
                {
                    GoCheckBox.Checked = true;
                    VerifyCheckBox.Checked = true;
                }
            }
            else
            {
                VerifyCheckBox.Checked = false;
                GoCheckBox.Checked = false;
            }
        }
        private void GoCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Go and writing option bytes are never chosen together: Go disables and unticks
            // W_OptionCheckBox, whose handler takes its step off writeNum, while Go adds its own
            // step.
            W_OptionCheckBox.Enabled = !GoCheckBox.Checked;
            if (GoCheckBox.Checked)
            {
                writeNum++;
                W_OptionCheckBox.Checked = false;
                AfterWriteCheckBox.Checked = true;
            }
            else
            {
                writeNum--;
                if (!VerifyCheckBox.Checked && !GoCheckBox.Checked)
                {
                    AfterWriteCheckBox.Checked = false;
                }
            }
        }
        private void VerifyCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Verify adds no step to writeNum; its share is added in RunButton_Click from
            // GetProgressNum("Verify").
            if (VerifyCheckBox.Checked)
            {
                AfterWriteCheckBox.Checked = true;
            }
            else
            {
                if (!VerifyCheckBox.Checked && !GoCheckBox.Checked)
                {
                    AfterWriteCheckBox.Checked = false;
                }
            }
        }
        private void OptionCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The option step counts one in writeNum. With the port open the option bytes are
                // read again and shown, so the boxes start from the chip's current values.
                if (W_OptionCheckBox.Checked)
                {
                    writeNum++;
                    if (portOper.serialPort.IsOpen)
                    {
                        function.ReadOptionWord();//每次打开界面都检查一次与芯片的连接
                        AnalysisOptionWord();
                    }
                }
                else
                {
                    writeNum--;
                }
                // The edit panel and the word display can be used only while the option is ticked.
                W_OptionPanel.Enabled = W_OptionCheckBox.Checked;
                OptionInfoGroup.Enabled = W_OptionCheckBox.Checked;
            }
            catch (Exception error)
            {
                ShowError(error.Message);
            }
        }
        /// <summary>
        /// 解析选项字节数据
        /// </summary>
        private void AnalysisOptionWord()
        {
            Panel panel;
            Label[] writeLabels, readLabels;
            TextBox[] writeBoxes, readBoxes;
            int pos;
            // Uses bytes 0 to 15 of function.r_optionWord, so a shorter array throws. Every loop
            // walks pos down from 15 and writes each word's four bytes highest index first, so
            // bytes 0 to 3 holding 11 22 33 44 read as 44332211.
            byte[] wordInfo = function.r_optionWord;
            if (PID == "0413")
            {
                // For 0413 each label appears twice in the array. W_Optionlabel2 is first filled
                // from bytes 15 to 12, then cleared and refilled from bytes 11 to 8.
                // W_Optionlabel1 ends with bytes 3 to 0, so bytes 4 to 7 are overwritten.
                writeLabels = new Label[] { W_Optionlabel1, W_Optionlabel1, W_Optionlabel2, W_Optionlabel2 };
                pos = 15;
                for (int i = writeLabels.Length - 1; i >= 0; i--)
                {
                    writeLabels[i].Text = "";
                    for (int j = 0; j < 4; j++)
                    {
                        writeLabels[i].Text += wordInfo[pos--].ToString("X2");
                    }
                }
                readLabels = new Label[] { R_Optionlabel1, R_Optionlabel1, R_Optionlabel2, R_Optionlabel2 };
                pos = 15;
                for (int i = readLabels.Length - 1; i >= 0; i--)
                {
                    readLabels[i].Text = "";
                    for (int j = 0; j < 4; j++)
                    {
                        readLabels[i].Text += wordInfo[pos--].ToString("X2");
                    }
                }
                panel = R_OptionPanel;

                foreach (Control control in panel.Controls)
                {
                    if (control.GetType().Name == "CheckBox")
                    {
                        bool value = false;
                        CheckBox cb = (CheckBox)control;
                        byte tag = Convert.ToByte(control.Tag.ToString(), 16);
                        // The read-protect box is ticked when byte 1 differs from its tag. The
                        // no-write-protect box is ticked when byte 8 shares a bit with its tag,
                        // which is 01 on the read side and FF on the write side. Every other box
                        // is ticked when byte 0 has its tag's bit.
                        if (control.Name.Contains("RDP"))
                        {
                            if (wordInfo[1] != tag)
                            {
                                value = true;
                            }
                        }
                        else if(control.Name.Contains("NWPROT"))
                        {
                            if((wordInfo[8] & tag) != 0)
                            {
                                value = true;
                            }
                        }
                        else
                        {
                            if ((wordInfo[0] & tag) != 0)
                            {
                                value = true;
                            }
                        }
                        cb.Checked = value;
                    }
                }
                // Setting the write-side boxes fires Config_CheckedChanged whenever a value
                // changes. That handler rebuilds parts of W_Optionlabel1 and W_Optionlabel2 from
                // the box states rather than from the bytes just shown.
                panel = W_OptionPanel;

                foreach (Control control in panel.Controls)
                {
                    if (control.GetType().Name == "CheckBox")
                    {
                        bool value = false;
                        CheckBox cb = (CheckBox)control;
                        byte tag = Convert.ToByte(control.Tag.ToString(), 16);
                        if (control.Name.Contains("RDP"))
                        {
                            if (wordInfo[1] != tag)
                            {
                                value = true;
                            }
                        }
                        else if(control.Name.Contains("NWPROT"))
                        {
                            if((wordInfo[8] & tag) != 0)
                            {
                                value = true;
                            }
                        }
                        else
                        {
                            if ((wordInfo[0] & tag) != 0)
                            {
                                value = true;
                            }
                        }
                        cb.Checked = value;
                    }
                }
            }
            else
            {
                // Labels 4, 3, 2 and 1 take bytes 15 to 12, 11 to 8, 7 to 4 and 3 to 0 in that
                // order.
                writeBoxes = new TextBox[] { W_DataText0, W_DataText1, W_WRPText0, W_WRPText1, W_WRPText2, W_WRPText3 };
                writeLabels = new Label[] { W_Optionlabel1, W_Optionlabel2, W_Optionlabel3, W_Optionlabel4 };
                pos = 15;
                for (int i = writeLabels.Length - 1; i >= 0; i--)
                {
                    writeLabels[i].Text = "";
                    for (int j = 0; j < 4; j++)
                    {
                        writeLabels[i].Text += wordInfo[pos--].ToString("X2");
                    }
                }
                readBoxes = new TextBox[] { R_DataText0, R_DataText1, R_WRPText0, R_WRPText1, R_WRPText2, R_WRPText3 };
                readLabels = new Label[] { R_Optionlabel1, R_Optionlabel2, R_Optionlabel3, R_Optionlabel4 };
                pos = 15;
                for (int i = readLabels.Length - 1; i >= 0; i--)
                {
                    readLabels[i].Text = "";
                    for (int j = 0; j < 4; j++)
                    {
                        readLabels[i].Text += wordInfo[pos--].ToString("X2");
                    }
                }
                // Each box takes every second byte from byte 4: DataText0 byte 4, DataText1 byte
                // 6, WRPText0 byte 8, WRPText1 byte 10, WRPText2 byte 12 and WRPText3 byte 14.
                // When their text changes, the write-side boxes fire their TextChanged handlers,
                // which rewrite the neighbouring label byte as the complement of the value.
                pos = 4;
                for (int i = 0; i < writeBoxes.Length; i++)
                {
                    writeBoxes[i].Text = wordInfo[pos].ToString("X2");
                    readBoxes[i].Text = wordInfo[pos].ToString("X2");
                    pos += 2;
                }
                panel = R_OptionPanel;
                
                foreach (Control control in panel.Controls)
                {
                    if (control.GetType().Name == "CheckBox")
                    {
                        bool value = false;
                        CheckBox cb = (CheckBox)control;
                        byte tag = Convert.ToByte(control.Tag.ToString(), 16);
                        // Read-protect is ticked when byte 0 differs from the family's tag, either
                        // A5 or AA. The other boxes are ticked when byte 2 has their tag's bit.
                        if (control.Name.Contains("RDP"))
                        {
                            if (wordInfo[0] != tag)
                            {
                                value = true;
                            }
                        }
                        else
                        {
                            if ((wordInfo[2] & tag) != 0)
                            {
                                value = true;
                            }
                        }
                        cb.Checked = value;
                    }
                }
                // The write side uses the same rules, and each changed box also runs
                // Config_CheckedChanged, which rewrites its part of W_Optionlabel1.
                panel = W_OptionPanel;
                foreach (Control control in panel.Controls)
                {
                    if (control.GetType().Name == "CheckBox")
                    {
                        bool value = false;
                        CheckBox cb = (CheckBox)control;
                        byte tag = Convert.ToByte(control.Tag.ToString(), 16);
                        if (control.Name.Contains("RDP"))
                        {
                            if (wordInfo[0] != tag)
                            {
                                value = true;
                            }
                        }
                        else
                        {
                            if ((wordInfo[2] & tag) != 0)
                            {
                                value = true;
                            }
                        }
                        cb.Checked = value;
                    }
                }
            }
        }
        private void Read_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The output-path controls can be used only while file read is ticked.
                ReadPanel.Enabled = ReadCheckBox.Checked;
            }
            catch (Exception error)
            {
                ShowError(error.Message);
            }
        }
        private void ReadOption_CheckedChanged(object sender, EventArgs e)
        {
            if (R_OptionCheckBox.Checked)
            {
                // One step in readNum, matched by the progress step that IsModifyProgress gives
                // R_OptionCheckBox.
                readNum++;
            }
            else
            {
                readNum--;
            }
        }
        #endregion
        #region 窗体按钮事件
        private void OpenButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The chosen path goes to DfileTextBox, whose TextChanged handler then enables or
                // disables the start address box.
                OpenFile.Filter = "bin文件(*.bin)|*.bin|hex文件(*.hex)|*.hex";
                OpenFile.RestoreDirectory = true;
                OpenFile.FilterIndex = 0;
                if (OpenFile.ShowDialog() == DialogResult.OK)
                {
                    DfileTextBox.Text = OpenFile.FileName;//获得文件路径
                }
            }
            catch (Exception error)
            {
                ShowError(error.Message);
            }
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The chosen path goes to UfileTextBox and, through its handler, to saveFileName;
                // nothing is written to disk here.
                SaveFile.Filter = "bin文件(*.bin)|*.bin|hex文件(*.hex)|*.hex";
                SaveFile.RestoreDirectory = true;
                SaveFile.FilterIndex = 0;
                if (SaveFile.ShowDialog() == DialogResult.OK)
                {
                    UfileTextBox.Text = SaveFile.FileName;//获得文件路径
                }
            }
            catch (Exception error)
            {
                ShowError(error.Message);
            }
        }
        private void ISPForm_Load(object sender, EventArgs e)
        {
            try
            {
                //加载配置文件
                if (File.Exists("Config.config"))
                {
                    // Config.config is looked up relative to the current directory. Restoring it
                    // sets checkboxes and radios, which runs their handlers and so rebuilds
                    // writeNum and the enabled states.
                    ReadConfigFile("Config.config");
                }
                // ProgramFile.config is required: if it is missing or malformed the exception is
                // shown, and the node lists stay null.
                OpenProgramFile();
            }
            catch (Exception error)
            {
                ShowError(error.Message);
            }
        }
        private void 导入程序配置文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        #endregion
        #region 关闭和打开程序之前才去的动作
        /// <summary>
        /// 关闭程序前执行
        /// 检查是否有后台执行程序，若在打开工作页，未运行则关闭该窗体，并从容器中移除
        /// </summary>
        public void ISPForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Run off with Stop on means a run is active, so closing is refused.
                if (RunButton.Enabled == false && StopButton.Enabled == true)
                {
                    MessageBox.Show(mainForm.rmLanguage.GetString("FormClosingTip"), Text, MessageBoxButtons.OK);
                    e.Cancel = true;
                }
                else
                {
                    // Otherwise the port is closed, the control states are saved, and the product
                    // is removed from MainForm's form table and from the config form, both keyed
                    // by this form's Text.
                    portOper.ClosePort();
                    SaveConfigFile("Config.config");
                    MainForm.iSPForms.Remove(Text);
                    MainForm.cfgForm.RemoveRow(Text);
                }
            }
            catch (Exception error)
            {
                ShowError(error.Message);
            }
        }
        /// <summary>
        /// 解析程序执行顾虑文件
        /// </summary>
        private void OpenProgramFile()
        {
            XmlDocument xml = new XmlDocument();
            // With XmlResolver null the loader resolves no external resources. The file must have
            // an Operation root with Write and Read children; a missing child throws in
            // GetNodeList.
            xml.XmlResolver = null;
            xml.Load("ProgramFile.config");
            XmlNode root = xml.SelectSingleNode("Operation");
            writeNodeList = GetNodeList(root, "Write");
            readNodeList = GetNodeList(root, "Read");
        }
        private XmlNodeList GetNodeList(XmlNode root, string key)
        {
            // ChildNodes also contains comment nodes, which StartRun skips.
            return root.SelectSingleNode(key).ChildNodes;
        }
        /// <summary>
        /// 读取配置文件
        /// </summary>
        public void ReadConfigFile(string filename)
        {
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(filename);
            XmlNode node = xmldoc.SelectSingleNode("Record");
            XmlNodeList configs = node.ChildNodes;  //读取窗体配置
            // Each attribute name is a control name, and its value is applied by the control's
            // type. Attributes that name no control, such as the language element's, are ignored.
            // Check values must parse with bool.Parse, or the load stops with an exception.
            foreach (XmlNode config in configs)
            {
                foreach (XmlAttribute attribute in config.Attributes)
                {
                    Control[] controls = Controls.Find(attribute.Name, true);
                    if (controls.Length != 0)
                    {
                        string ControlType = controls[0].GetType().Name;
                        if (ControlType == "CheckBox")
                        {
                            CheckBox box = (CheckBox)controls[0];
                            box.Checked = bool.Parse(attribute.Value);
                        }
                        else if (ControlType == "RadioButton")
                        {
                            RadioButton Btn = (RadioButton)controls[0];
                            Btn.Checked = bool.Parse(attribute.Value);
                        }
                        else if (ControlType == "NumericUpDown")
                        {
                            NumericUpDown numeric = (NumericUpDown)controls[0];
                            numeric.Value = decimal.Parse(attribute.Value);
                        }
                        else if (ControlType == "ComboBox")
                        {
                            ComboBox comboBox = (ComboBox)controls[0];
                            int index = comboBox.FindString(attribute.Value);
                            if (index >= 0)
                            {
                                comboBox.SelectedIndex = index;
                            }
                        }
                        else//TextBox
                        {
                            controls[0].Text = attribute.Value;
                        }
                    }
                }
            }
            // The fifth child is taken as the language element, matching the order SaveConfigFile
            // writes: four control groups, then language. A file with fewer children gives null
            // here, and the language is left alone.
            XmlNode languageNode = node.ChildNodes[4];
            if(languageNode != null)
            {
                XmlAttribute att = languageNode.Attributes[0];
                mainForm.languageSelect = int.Parse(att.Value);
            }
        }
        /// <summary>
        /// 保存窗体配置信息
        /// </summary>
        /// <param name="fileName">尝试名称</param>
        public void SaveConfigFile(string fileName)
        {
            // Saves four elements named after WriteGroup, EraseGroup, OptionGroup and
            // AfterWritePanel, each holding its controls' states as attributes. The language
            // element comes after them and must stay fifth for ReadConfigFile.
            XmlDocument xmldoc = new XmlDocument();
            XmlNode node = xmldoc.CreateXmlDeclaration("1.0", "utf-8", "");
            xmldoc.AppendChild(node);
            XmlNode xmlnode = xmldoc.CreateElement("Record"); //创建根节点
            xmldoc.AppendChild(xmlnode);
            XmlElement xmlelem;    //添加一个元素节点
            Control[] controls = { WriteGroup, EraseGroup, OptionGroup, AfterWritePanel };
            for (int i = 0; i < controls.Length; i++)
            {
                xmlelem = xmldoc.CreateElement(controls[i].Name);
                SetNodeAttribute(ref xmlelem, controls[i]);
                xmlnode.AppendChild(xmlelem);
            }
            xmlelem = xmldoc.CreateElement("language");
            xmlelem.SetAttribute("languageSelect", mainForm.languageSelect.ToString());
            xmlnode.AppendChild(xmlelem);
            xmldoc.Save(fileName);
        }
        /// <summary>
        /// 依次加载每个节点的特性值
        /// </summary>
        /// <param name="node">每个节点</param>
        /// <param name="control">对应的控件</param>
        private void SetNodeAttribute(ref XmlElement node, Control control)
        {
            string typeName;
            string attributeValue = "";
            // Walks the child controls recursively and skips buttons and labels. Nested panels are
            // flattened into the same element, except W_OptionPanel, so option-byte boxes are not
            // saved and OptionGroup keeps only W_OptionCheckBox. EraseGroup, for example, saves
            // its three radios and both page spinners but not EraseCheckBox.
            foreach (Control child in control.Controls)
            {
                typeName = child.GetType().Name;
                switch (typeName)
                {
                    case "Button":
                    case "Label": continue;
                    case "Panel":
                        if (child.Controls.Count != 0 && child.Name != "W_OptionPanel")
                            SetNodeAttribute(ref node, child);
                        break;
                    default:
                        if (typeName == "NumericUpDown")
                        {
                            NumericUpDown numeric = (NumericUpDown)child;
                            attributeValue = numeric.Value.ToString();
                        }
                        else if (typeName == "CheckBox")
                        {
                            if (child.Name == "EraseCheckBox")
                            {//此项选中与否经AutoCheck控制，不需要预处理
                                continue;
                            }
                            CheckBox box = (CheckBox)child;
                            attributeValue = box.Checked.ToString();
                        }
                        else if (typeName == "RadioButton")
                        {
                            RadioButton Btn = (RadioButton)child;
                            attributeValue = Btn.Checked.ToString();
                        }
                        else if (typeName == "ComboBox" || typeName == "TextBox")
                        {
                            attributeValue = child.Text;
                        }
                        node.SetAttribute(child.Name, attributeValue);
                        break;
                }
            }
        }
        #endregion
        /// <summary>
        /// 改变芯片ID后的响应函数
        /// </summary>
        private void PID_TextBox_TextChanged(object sender, EventArgs e)
        {
            // A family branch acts only when optByteNum changes; 0440 and 0444 use 12 and the rest
            // use 16. A change between 12 and 16 resets the read-protect tags and the default
            // W_Optionlabel1 text and swaps the write-protect box positions. Moving between two
            // 16-byte families changes nothing here, and SetOptionConfigVisible below sets the
            // tags again.
            if (PID.Contains("0444") || PID.Contains("0440"))
            {
                if (optByteNum != 12)
                {
                    optByteNum = 12;
                    W_RDPCheckBox.Tag = "AA";
                    R_RDPCheckBox.Tag = "AA";
                    W_Optionlabel1.Text = "37C855AA";
                    ModifyWRPLocation();
                }
            }
            else if (PID.Contains("0412") || PID.Contains("0410") || PID.Contains("0414"))
            {
                if (optByteNum != 16)
                {
                    optByteNum = 16;
                    W_RDPCheckBox.Tag = "A5";
                    R_RDPCheckBox.Tag = "A5";
                    W_Optionlabel1.Text = "07F85AA5";
                    ModifyWRPLocation();
                }
            }
            else if (PID.Contains("0448") || PID.Contains("0442"))
            {
                if (optByteNum != 16)
                {
                    optByteNum = 16;
                    W_RDPCheckBox.Tag = "AA";
                    R_RDPCheckBox.Tag = "AA";
                    W_Optionlabel1.Text = "37C855AA";
                    ModifyWRPLocation();
                }
            }
            else if (PID.Contains("0413"))
            {
                if (optByteNum != 16)
                {
                    optByteNum = 16;
                    W_RDPCheckBox.Tag = "AA";
                    R_RDPCheckBox.Tag = "AA";
                    // The 0413 branch does not swap box positions; SetOptionConfigVisible hides
                    // those boxes for 0413.
                    W_Optionlabel1.Text = "5517AAE8";
                }
            }
            SetOptionConfigVisible();
        }
        /// <summary>
        /// 设置按钮是否可见
        /// </summary>
        private void SetOptionConfigVisible()
        {
            // The 0413 branch below hides, disables and renames some controls; every chip starts
            // from the designer's layout again, so another chip after a 0413 gets all of them.
            foreach (Control control in new Control[] { lblUserData, W_DataText0, W_DataText1, lblWritePro, W_WRPText0, W_WRPText1, W_Optionlabel3, W_Optionlabel4, label22, label23,
                lblUserdata_R, R_DataText0, R_DataText1, lblWritePro_R, R_WRPText0, R_WRPText1, R_Optionlabel3, R_Optionlabel4, label16, label17 })
            {
                control.Visible = true;
            }
            W_BORLVL.Visible = W_NWPROT.Visible = R_BORLVL.Visible = R_NWPROT.Visible = false;
            W_BOOT1.Enabled = W_VDDA_MONITOR.Enabled = R_BOOT1.Enabled = R_VDDA_MONITOR.Enabled = true;
            label20.Text = label27.Text = "0x1FFFF800:";
            label21.Text = label26.Text = "0x1FFFF804:";
            lblStartPage.Text = rm.GetString("lblStartPage");
            lblEndPage.Text = rm.GetString("lblEndPage");
            // The 0410, 0412 and 0414 family shows all four write-protect bytes and the fourth
            // word, but hides W_BOOT1 and W_VDDA_MONITOR.
            if (PID.Contains("0412") || PID.Contains("0410") || PID.Contains("0414"))
            {
                W_BOOT1.Visible = false;
                W_VDDA_MONITOR.Visible = false;
                W_WRPText2.Visible = true;
                W_WRPText3.Visible = true;
                W_WRP_2_3_Panel.Visible = true;
                R_BOOT1.Visible = false;
                R_VDDA_MONITOR.Visible = false;
                R_WRPText2.Visible = true;
                R_WRPText3.Visible = true;
                R_WRP_2_3_Panel.Visible = true;
                W_RDPCheckBox.Tag = "A5";
                R_RDPCheckBox.Tag = "A5";
            }
            else if (PID.Contains("0444") || PID.Contains("0440"))
            {
                // The 0440 and 0444 family shows W_BOOT1 and W_VDDA_MONITOR but hides the upper
                // two write-protect bytes and the panel holding the fourth word, which also drops
                // that word from Get_W_OptWordStr.
                W_BOOT1.Visible = true;
                W_VDDA_MONITOR.Visible = true;
                W_WRPText2.Visible = false;
                W_WRPText3.Visible = false;
                W_WRP_2_3_Panel.Visible = false;
                R_BOOT1.Visible = true;
                R_VDDA_MONITOR.Visible = true;
                R_WRPText2.Visible = false;
                R_WRPText3.Visible = false;
                R_WRP_2_3_Panel.Visible = false;
                W_RDPCheckBox.Tag = "AA";
                R_RDPCheckBox.Tag = "AA";
            }
            else if (PID.Contains("0448") || PID.Contains("0442"))
            {
                // 0448 and 0442 show every option box and every word.
                W_BOOT1.Visible = true;
                W_VDDA_MONITOR.Visible = true;
                W_WRPText2.Visible = true;
                W_WRPText3.Visible = true;
                W_WRP_2_3_Panel.Visible = true;
                R_BOOT1.Visible = true;
                R_VDDA_MONITOR.Visible = true;
                R_WRPText2.Visible = true;
                R_WRPText3.Visible = true;
                R_WRP_2_3_Panel.Visible = true;
                W_RDPCheckBox.Tag = "AA";
                R_RDPCheckBox.Tag = "AA";
            }
            else if (PID.Contains("0413"))
            {
                // For 0413 the user-data and write-protect inputs and the third and fourth words
                // are hidden, and W_BORLVL and W_NWPROT appear. The address captions change and
                // the page captions refer to sectors. W_BOOT1 and W_VDDA_MONITOR keep their
                // visibility but are disabled.
                W_BOOT1.Enabled = false;
                W_VDDA_MONITOR.Enabled = false;
                R_BOOT1.Enabled = false;
                R_VDDA_MONITOR.Enabled = false;

                lblUserData.Visible = false;//隐藏用户数据
                W_DataText0.Visible = false;
                W_DataText1.Visible = false;

                lblWritePro.Visible = false;//隐藏读写保护
                W_WRPText0.Visible = false;
                W_WRPText1.Visible = false;
                W_WRPText2.Visible = false;
                W_WRPText3.Visible = false;

                W_Optionlabel3.Visible = false;//隐藏标签
                W_Optionlabel4.Visible = false;//隐藏标签
                W_BORLVL.Visible = true;//欠压复位等级
                W_NWPROT.Visible = true;//无读写保护
                W_WRP_2_3_Panel.Visible = true;

                //读隐藏用户数据
                lblUserdata_R.Visible = false;
                R_DataText0.Visible = false;
                R_DataText1.Visible = false;

                //读隐藏写保护
                lblWritePro_R.Visible = false;//隐藏读写保护
                R_WRPText0.Visible = false;
                R_WRPText1.Visible = false;
                R_WRPText2.Visible = false;
                R_WRPText3.Visible = false;
                R_Optionlabel3.Visible = false;//隐藏标签
                R_Optionlabel4.Visible = false;//隐藏标签
                R_BORLVL.Visible = true;
                R_NWPROT.Visible = true;
                R_WRP_2_3_Panel.Visible = true;
                //读隐藏写保护

                W_RDPCheckBox.Tag = "AA";
                R_RDPCheckBox.Tag = "AA";
                W_Optionlabel1.Text = "5517AAE8";
                label20.Text = "0x1FFFC000:";
                label21.Text = "0x1FFFC008:";
                label22.Visible = false;
                label23.Visible = false;

                label27.Text = "0x1FFFC000:";
                label26.Text = "0x1FFFC008:";
                label16.Visible = false;
                label17.Visible = false;
                // languageSelect 1 picks the Chinese captions; any other value picks the English
                // ones.
                if (mainForm.languageSelect == 1)
                {
                    lblStartPage.Text = "起始扇区";
                    lblEndPage.Text = "终止扇区";
                }
                else
                {
                    lblStartPage.Text = "StartSector";
                    lblEndPage.Text = "EndSector";
                }
            }
        }
        /// <summary>
        /// 改变读写保护的位置
        /// </summary>
        private void ModifyWRPLocation()
        {
            // Swaps horizontal positions pairwise, so two calls restore the layout. From the
            // designer layout, with W_WRPText3 at 351, 2 at 378, 1 at 406 and 0 at 430, one call
            // puts W_WRPText1 at 351 and W_WRPText0 at 378, next to the caption. Boxes 3 and 2
            // move right, where the 12-byte family hides them.
            ControlOfLeft(W_WRPText1, W_WRPText3);
            ControlOfLeft(W_WRPText0, W_WRPText2);
            ControlOfLeft(R_WRPText1, R_WRPText3);
            ControlOfLeft(R_WRPText0, R_WRPText2);
        }
        private void ControlOfLeft(TextBox textBox1, TextBox textBox2)
        {
            int temp = textBox1.Left;
            textBox1.Left = textBox2.Left;
            textBox2.Left = temp;
        }
      
        /// <summary>
        /// 根据操作语言更改窗体对应操作显示的文本
        /// </summary>
        /// <param name="num"></param>
        /// <param name="languageSelect"></param>
        /// <param name="rmLanguage"></param>
        public void changeText(int num, int languageSelect, ResourceManager rmLanguage)
        {
            // The form's Text becomes the product caption plus num. The config form,
            // MainForm.iSPForms and the result list look this product up by that Text, so this
            // method sets the key that later lookups here use.
            Text = rmLanguage.GetString("Product:") + num;
            EraseCheckBox.Text = rmLanguage.GetString("EraseCheckBox");
            EraseAllButton.Text = rmLanguage.GetString("EraseAllButton");
            EraseSpecifyButton.Text = rmLanguage.GetString("EraseSpecifyButton");
            EraseUseButton.Text = rmLanguage.GetString("EraseUseButton");
            // 0413 keeps its sector captions in either language. These captions follow
            // mainForm.languageSelect, while the position set at the end follows the
            // languageSelect argument.
            if (PID == "0413")
            {
                if (mainForm.languageSelect == 1)
                {
                    lblStartPage.Text = "起始扇区";
                    lblEndPage.Text = "终止扇区";
                }
                else
                {
                    lblStartPage.Text = "StartSector";
                    lblEndPage.Text = "EndSector";
                }
            }
            else
            {
                lblStartPage.Text = rmLanguage.GetString("lblStartPage");
                lblEndPage.Text = rmLanguage.GetString("lblEndPage");
            }
            lblStartAdd.Text = rmLanguage.GetString("lblStartAdd");
            OpenButton.Text = rmLanguage.GetString("OpenButton");
            WritePage.Text = rmLanguage.GetString("WritePage");
            WriteCheckBox.Text = rmLanguage.GetString("WriteCheckBox");
            OptionInfoGroup.Text = rmLanguage.GetString("OptionInfoGroup");//W
            W_OptionCheckBox.Text = rmLanguage.GetString("W_OptionCheckBox");
            W_RDPCheckBox.Text = rmLanguage.GetString("W_RDPCheckBox");
            W_nRST_STOP.Text = rmLanguage.GetString("W_nRST_STOP");
            W_nRST_STDBY.Text = rmLanguage.GetString("W_nRST_STDBY");
            W_WDG_SW.Text = rmLanguage.GetString("W_WDG_SW");
            W_VDDA_MONITOR.Text = rmLanguage.GetString("W_VDDA_MONITOR");
            W_BORLVL.Text = rmLanguage.GetString("W_BORLVL");
            W_NWPROT.Text = rmLanguage.GetString("W_NWPROT");
            lblUserData.Text = rmLanguage.GetString("lblUserData");
            lblWritePro.Text = rmLanguage.GetString("lblWritePro");
            lblAdd.Text = rmLanguage.GetString("lblAdd");
            ReadPage.Text = rmLanguage.GetString("ReadPage");
            ReadCheckBox.Text = rmLanguage.GetString("ReadCheckBox");
            OptionInfoGroup_R.Text = rmLanguage.GetString("OptionInfoGroup");
            SaveButton.Text = rmLanguage.GetString("SaveButton");
            R_OptionCheckBox.Text = rmLanguage.GetString("R_OptionCheckBox");
            R_RDPCheckBox.Text = rmLanguage.GetString("W_RDPCheckBox");
            R_nRST_STOP.Text = rmLanguage.GetString("W_nRST_STOP");
            R_nRST_STDBY.Text = rmLanguage.GetString("W_nRST_STDBY");
            R_WDG_SW.Text = rmLanguage.GetString("W_WDG_SW");
            R_VDDA_MONITOR.Text = rmLanguage.GetString("W_VDDA_MONITOR");
            R_BORLVL.Text = rmLanguage.GetString("W_BORLVL");
            R_NWPROT.Text = rmLanguage.GetString("W_NWPROT");
            lblUserdata_R.Text = rmLanguage.GetString("lblUserData");
            lblWritePro_R.Text = rmLanguage.GetString("lblWritePro");
            lblAdd_R.Text = rmLanguage.GetString("lblAdd");
            AfterWriteCheckBox.Text = rmLanguage.GetString("AfterWriteCheckBox");
            GoCheckBox.Text = rmLanguage.GetString("GoCheckBox");
            VerifyCheckBox.Text = rmLanguage.GetString("VerifyCheckBox");
            StopButton.Text = rmLanguage.GetString("StopButton");
            RunButton.Text = rmLanguage.GetString("RunButton");
            // The start-page caption moves only while EraseAllButton is not at the X given for
            // that language. With the designer's X of 165 it moves to X 14 for language 1 and to X
            // 0 otherwise.
            if (languageSelect == 1)
            {
                if (EraseAllButton.Location.X != 114)
                {
                    lblStartPage.Location = new Point(14, 9);
                }
            }
            else
            {
                if (EraseAllButton.Location.X != 139)
                {
                    lblStartPage.Location = new Point(0, 9);
                }
            }
        }
    }
}
