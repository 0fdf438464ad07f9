/*
 * Checks MainForm's language switch, the settings file round trip and the rules for closing.
 * ChangeLanguage(0) selects English and 1 Chinese; the iSPForms key stays 产品:1 in both, while
 * form, tab and grid captions follow the language. MainForm.runningProductNum is static and blocks
 * closing while above zero, so the test that raises it sets it back to 0 before the form can
 * close.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ISP.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void EnglishChangesProductsGridLogAndMessages()
        {
            using (MainForm main = Ui.Start())
            {
                ISPForm product = MainForm.iSPForms["产品:1"];
                main.ChangeLanguage(0);
                Assert.Equal("Product:1", product.Text);
                Assert.Equal("Product:1", product.Parent.Text);
                Assert.Equal("Write", Ui.Find<TabPage>(product, "WritePage").Text);
                Assert.Equal("Connect", Ui.Grid().Rows[0].Cells["productSelect"].Value);
                Assert.Equal("Port", Ui.Grid().Columns["comIndex"].HeaderText);
                // product.rm returns strings for the current language; other tests use it to match
                // captions such as the erase modes.
                Assert.Equal("Erase all", product.rm.GetString("EraseAllButton"));
                main.ChangeLanguage(1);
                Assert.Equal("连接", Ui.Grid().Rows[0].Cells["productSelect"].Value);
                Assert.Equal("产品:1", product.Text);
            }
        }

        [Fact]
        public void SavedSettingsComeBackOnImport()
        {
            using (MainForm main = Ui.Start())
            {
                ISPForm product = MainForm.iSPForms["产品:1"];
                CheckBox write = Ui.Find<CheckBox>(product, "WriteCheckBox");
                TextBox address = Ui.Find<TextBox>(product, "AddInput");
                write.Checked = true;
                address.Text = "8001000";
                main.ChangeLanguage(0);
                // Saved while English with the write box checked and address 8001000; importing
                // after reverting both and switching to Chinese must restore all three, the
                // language included.
                main.SaveConfigFile("settings.config");
                write.Checked = false;
                address.Text = "8000000";
                main.ChangeLanguage(1);
                main.ImportConfigFile("settings.config");
                Assert.True(write.Checked);
                Assert.Equal("8001000", address.Text);
                Assert.Equal("Connect", Ui.Grid().Rows[0].Cells["productSelect"].Value);
                Assert.Equal("Product:1", product.Text);
                Ui.WaitFor(() => Boxes.Shown("The settings file is imported"));
            }
        }

        [Fact]
        public void ClosingIsRefusedDuringRunAndElseSavesLanguage()
        {
            MainForm main = Ui.Start();
            MainForm.runningProductNum = 1;
            main.Close();
            Assert.False(main.IsDisposed);
            Ui.WaitFor(() => Boxes.Shown("正在执行操作，请结束后再关闭"));
            MainForm.runningProductNum = 0;
            main.ChangeLanguage(0);
            main.Close();
            Assert.True(main.IsDisposed);
            // Closing writes the language to Config.config, and the next MainForm reads it back
            // and starts in English.
            Assert.Contains("languageSelect=\"0\"", File.ReadAllText("Config.config"));
            using (MainForm next = new MainForm())
            {
                next.Show();
                Ui.Pump(100);
                Assert.Equal(0, next.languageSelect);
                Assert.Equal("Product:1", MainForm.iSPForms["产品:1"].Text);
            }
        }
    }
}
