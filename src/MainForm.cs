using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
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
        /// <summary>
        /// These are static so tests and other forms reach them through MainForm. Load rebuilds
        /// them, so they describe the most recently loaded window only.
        /// </summary>
        public static DeviceInfo cfgForm;
        public static ResultForm resultForm;
        /// <summary>
        /// 产品窗口，键为 "产品:" + 产品编号
        /// </summary>
        public static Dictionary<string, ISPForm> iSPForms = new Dictionary<string, ISPForm>();
        /// <summary>
        /// 正在执行的产品数
        /// </summary>
        public static int runningProductNum = 0;

        /// <summary>
        /// Each page's form is later made a child control of one of these hosts by ShowIn.
        /// </summary>
        private Panel devicePanel = new Panel();
        private Panel resultPanel = new Panel();
        private TabControl productTabs = new TabControl();
        private MenuStrip menuStrip = new MenuStrip();
        private ToolStripMenuItem 文件ToolStripMenuItem = new ToolStripMenuItem { Name = "文件ToolStripMenuItem" };
        private ToolStripMenuItem 导入程序设置文件ToolStripMenuItem = new ToolStripMenuItem { Name = "导入程序设置文件ToolStripMenuItem" };
        private ToolStripMenuItem 保存程序设计文件ToolStripMenuItem = new ToolStripMenuItem { Name = "保存程序设计文件ToolStripMenuItem" };
        private ToolStripMenuItem tsmiLanguage = new ToolStripMenuItem { Name = "tsmiLanguage" };
        private ToolStripMenuItem tsmiChineseSelect = new ToolStripMenuItem { Name = "tsmiChineseSelect" };
        /// <summary>
        /// This item's text is fixed and is left out of the renaming loop in ChangeLanguage, so it
        /// reads "English" in both languages.
        /// </summary>
        private ToolStripMenuItem tsmiEnglishSelect = new ToolStripMenuItem("English");

        public MainForm()
        {
            Text = "Mirofen-ISP";
            ClientSize = new System.Drawing.Size(900, 860);
            productTabs.Dock = DockStyle.Fill;
            devicePanel.Dock = DockStyle.Top;
            devicePanel.Height = 130;
            resultPanel.Dock = DockStyle.Bottom;
            resultPanel.Height = 150;
            // WinForms docks controls from the last added to the first. The Fill tabs, added
            // first, are laid out last and take only the space that the panels and the menu leave.
            Controls.Add(productTabs);
            Controls.Add(devicePanel);
            Controls.Add(resultPanel);
            文件ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { 导入程序设置文件ToolStripMenuItem, 保存程序设计文件ToolStripMenuItem });
            tsmiLanguage.DropDownItems.AddRange(new ToolStripItem[] { tsmiChineseSelect, tsmiEnglishSelect });
            menuStrip.Items.AddRange(new ToolStripItem[] { 文件ToolStripMenuItem, tsmiLanguage });
            // Added last, so the menu is docked first and sits above the device panel.
            Controls.Add(menuStrip);
            MainMenuStrip = menuStrip;
            导入程序设置文件ToolStripMenuItem.Click += 导入程序设置文件ToolStripMenuItem_Click;
            保存程序设计文件ToolStripMenuItem.Click += 保存程序设计文件ToolStripMenuItem_Click;
            tsmiChineseSelect.Click += (sender, e) => ChangeLanguage(1);
            tsmiEnglishSelect.Click += (sender, e) => ChangeLanguage(0);
            // Set before Load because ResultForm and each ISPForm take this manager when they are
            // created.
            rmLanguage = GetLanguage(languageSelect);
            Load += MainForm_Load;
            FormClosing += MainForm_FormClosing;
        }

        private ResourceManager GetLanguage(int language)
        {
            // The Chinese manager is built by its resource name on each switch. The English one
            // comes from its generated class.
            return language == 1 ? new ResourceManager("ISP.Chinese", typeof(MainForm).Assembly) : English.ResourceManager;
        }

        /// <summary>
        /// Creates the grid, the result log and one product per serial port (1 to 9).
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // These statics outlive a window, and a later MainForm in the same process would
            // otherwise find the previous window's products and run count.
            iSPForms.Clear();
            runningProductNum = 0;
            cfgForm = new DeviceInfo(this);
            ShowIn(cfgForm, devicePanel);
            resultForm = new ResultForm(rmLanguage);
            ShowIn(resultForm, resultPanel);
            // One product per serial port, between 1 and 9. With no ports there is 1 product; with
            // 12 ports there are 9.
            int products = Math.Max(1, Math.Min(9, SerialPort.GetPortNames().Length));
            for (int n = 1; n <= products; n++)
            {
                ISPForm form = new ISPForm(this);
                // ChangeLanguage parses the number after this prefix, so every key needs the form
                // "产品:" followed by a number.
                iSPForms.Add("产品:" + n, form);
                form.changeText(n, languageSelect, rmLanguage);
                TabPage page = new TabPage(form.Text);
                // The tab title follows the form's text, for example after a language switch. form
                // and page are declared inside the loop, so each handler keeps its own pair.
                form.TextChanged += (s, args) => page.Text = form.Text;
                productTabs.TabPages.Add(page);
                // A form loads (ISPForm_Load reads the step list) only once its tab is shown.
                productTabs.SelectedTab = page;
                ShowIn(form, page);
                // The grid gets row n for product n.
                cfgForm.DGVAddRows(n);
            }
            // After every tab has been shown once, the first tab is selected again.
            productTabs.SelectedIndex = 0;
            // ISPForm_Load may have read another language from Config.config.
            ChangeLanguage(languageSelect);
        }

        /// <summary>
        /// 切换语言：设备信息、每个产品（含其 rm）、结果记录及菜单
        /// </summary>
        public void ChangeLanguage(int language)
        {
            languageSelect = language;
            rmLanguage = GetLanguage(language);
            cfgForm.changeText(rmLanguage);
            // Mono repaints changed column headers only when asked.
            cfgForm.Refresh();
            foreach (KeyValuePair<string, ISPForm> product in iSPForms)
            {
                // rm is set first, so the product holds the new manager before it renames itself.
                product.Value.rm = rmLanguage;
                // The key's number after the prefix becomes the product number. A key without a
                // number there makes int.Parse throw.
                product.Value.changeText(int.Parse(product.Key.Substring("产品:".Length)), languageSelect, rmLanguage);
            }
            resultForm.changeText(rmLanguage);
            // Each item's Name is also its resource key. If a key is missing, GetString gives null
            // and the item is left without text.
            foreach (ToolStripMenuItem item in new[] { 文件ToolStripMenuItem, 导入程序设置文件ToolStripMenuItem, 保存程序设计文件ToolStripMenuItem, tsmiLanguage, tsmiChineseSelect })
            {
                item.Text = rmLanguage.GetString(item.Name);
            }
        }

        /// <summary>
        /// The product whose tab is selected.
        /// </summary>
        private ISPForm SelectedProduct()
        {
            // This relies on ShowIn having added the form as the page's first control.
            return (ISPForm)productTabs.SelectedTab.Controls[0];
        }

        private void 导入程序设置文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChooseFile(new OpenFileDialog(), ImportConfigFile);
        }

        private void 保存程序设计文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChooseFile(new SaveFileDialog(), SaveConfigFile);
        }

        private static void ChooseFile(FileDialog dialog, Action<string> job)
        {
            // The dialog is disposed even when the job throws.
            using (dialog)
            {
                dialog.Filter = "config文件(*.config)|*.config";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    job(dialog.FileName);
                }
            }
        }

        public void ImportConfigFile(string fileName)
        {
            SelectedProduct().ReadConfigFile(fileName);
            // The imported file may carry another language, so every text is refreshed before the
            // message is shown in that language.
            ChangeLanguage(languageSelect);
            SelectedProduct().ShowInfo(rmLanguage.GetString("ConfgFileImportSuccess"));
        }

        public void SaveConfigFile(string fileName)
        {
            SelectedProduct().SaveConfigFile(fileName);
            SelectedProduct().ShowInfo(rmLanguage.GetString("ConfgFileSaveSuccess"));
        }

        /// <summary>
        /// Refused while a run is active; otherwise every product is closed, and a product that
        /// refuses keeps the window open.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (runningProductNum > 0)
            {
                MessageBox.Show(rmLanguage.GetString("FormClosingTip"), Text, MessageBoxButtons.OK);
                e.Cancel = true;
                return;
            }
            // The loop runs over a copy, so iSPForms may change while products close.
            foreach (ISPForm product in iSPForms.Values.ToList())
            {
                product.Close();
                // A product that is still undisposed cancelled its own closing. Products closed
                // before it stay closed.
                if (!product.IsDisposed)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        private void ShowIn(DockContent content, Control host)
        {
            // WinForms refuses to add a top-level form to another control, so this must come
            // before Controls.Add.
            content.TopLevel = false;
            // A form's maximum size is for its own window; here it fills its container.
            content.MaximumSize = System.Drawing.Size.Empty;
            content.FormBorderStyle = FormBorderStyle.None;
            content.Dock = DockStyle.Fill;
            host.Controls.Add(content);
            // This runs before Show, once the layout is in place.
            CheckBoxesToFront(content);
            content.Show();
        }

        /// <summary>
        /// Where the designers' font is missing, font scaling can move a panel over the check box
        /// in its group's title (the write file box under Mono); check boxes are never meant to be
        /// covered.
        /// </summary>
        private static void CheckBoxesToFront(Control parent)
        {
            // BringToFront reorders Controls, so the loop runs over an array taken beforehand.
            foreach (Control control in parent.Controls.Cast<Control>().ToArray())
            {
                if (control is CheckBox)
                {
                    control.BringToFront();
                }
                // Every level is searched, since check boxes sit inside group boxes and panels.
                CheckBoxesToFront(control);
            }
        }
    }
}
