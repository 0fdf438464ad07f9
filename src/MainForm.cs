using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Resources;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace ISP
{
    /// <summary>
    /// 主窗口：上方为设备控制信息，中间每个产品一页，下方为执行结果
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// 当前语言的资源
        /// </summary>
        public ResourceManager rmLanguage;
        /// <summary>
        /// 1 中文，0 English
        /// </summary>
        public int languageSelect = 1;
        public static DeviceInfo cfgForm;
        public static ResultForm resultForm;
        /// <summary>
        /// 产品窗口，键为 "产品:" + 产品编号
        /// </summary>
        public static Dictionary<string, ISPForm> iSPForms = new Dictionary<string, ISPForm>();
        /// <summary>
        /// 正在执行的产品数
        /// </summary>
        public static int stopWindowsNum = 0;

        private Panel devicePanel = new Panel();
        private Panel resultPanel = new Panel();
        private TabControl productTabs = new TabControl();

        public MainForm()
        {
            Text = "Mirofen-ISP";
            ClientSize = new System.Drawing.Size(720, 760);
            productTabs.Dock = DockStyle.Fill;
            devicePanel.Dock = DockStyle.Top;
            devicePanel.Height = 130;
            resultPanel.Dock = DockStyle.Bottom;
            resultPanel.Height = 150;
            Controls.Add(productTabs);
            Controls.Add(devicePanel);
            Controls.Add(resultPanel);
            rmLanguage = GetLanguage(languageSelect);
            Load += MainForm_Load;
        }

        private ResourceManager GetLanguage(int language)
        {
            return language == 1 ? new ResourceManager("ISP.Chinese", typeof(MainForm).Assembly) : English.ResourceManager;
        }

        /// <summary>
        /// Creates the grid, the result log and one product per serial port (1 to 9).
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            iSPForms.Clear();
            stopWindowsNum = 0;
            cfgForm = new DeviceInfo(this);
            ShowIn(cfgForm, devicePanel);
            resultForm = new ResultForm(rmLanguage);
            ShowIn(resultForm, resultPanel);
            int products = Math.Max(1, Math.Min(9, SerialPort.GetPortNames().Length));
            for (int n = 1; n <= products; n++)
            {
                ISPForm form = new ISPForm(this);
                iSPForms.Add("产品:" + n, form);
                form.changeText(n, languageSelect, rmLanguage);
                TabPage page = new TabPage(form.Text);
                form.TextChanged += (s, args) => page.Text = form.Text;
                productTabs.TabPages.Add(page);
                ShowIn(form, page);
                cfgForm.DGVAddRows(n);
            }
        }

        private void ShowIn(DockContent content, Control host)
        {
            content.TopLevel = false;
            content.FormBorderStyle = FormBorderStyle.None;
            content.Dock = DockStyle.Fill;
            host.Controls.Add(content);
            content.Show();
        }
    }
}
