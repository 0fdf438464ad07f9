/*
 * Drives MainForm.cfgForm.ConnectProduct against Device objects and checks what a connection
 * leaves behind: the grid row's caption and chip cells, the product form's enabled tabs, page
 * limit and option-byte layout, and any messages. ConnectProduct toggles, so a second call on a
 * connected row disconnects it and a third reconnects; the number of calls in each test matters.
 * Each test creates its Device before MainForm and disposes both at the end, and a Device number
 * reused after disposal (45 below) reaches the same row.
 */
using System.Windows.Forms;
using Xunit;

namespace ISP.Tests
{
    public class ConnectTests
    {
        /// <summary>
        /// Returns the grid row itself rather than its index so tests can read its cells directly;
        /// product is the form of that row, whose controls the asserts inspect.
        /// </summary>
        static DataGridViewRow Connect(Device device, out ISPForm product)
        {
            int row = Ui.Row(device, out product);
            MainForm.cfgForm.ConnectProduct(row);
            return Ui.Grid().Rows[row];
        }

        [Fact]
        public void ConnectFillsRowAndEnablesTab()
        {
            using (Device device = new Device(41))
            using (MainForm main = Ui.Start())
            {
                DataGridViewRow row = Connect(device, out ISPForm product);
                // After a connect the productSelect cell shows the disconnect caption 断开; the
                // connect caption 连接 means the row is not connected. The other cells come from the
                // chip: PID 0410 with 128 KB.
                Assert.Equal("断开", row.Cells["productSelect"].Value);
                Assert.Equal("2.2", row.Cells["FWVersion"].Value);
                Assert.Equal("0410", row.Cells["chipPID"].Value);
                Assert.Equal("APM32F1_Med-density_128K", row.Cells["chipName"].Value);
                Assert.True(Ui.Find<TabControl>(product, "FunControl").Enabled);
                // Pages are 1 KB on this 128 KB chip, so the last page index is 127.
                Assert.Equal(127, Ui.Find<NumericUpDown>(product, "FinalPageUpDown").Maximum);
                // The first option byte read at connect is 0xA5, the value the protected-chip test
                // finds written after unprotecting.
                Assert.Equal(0xA5, product.function.r_optionWord[0]);
                Assert.Empty(Boxes.Messages);
            }
        }

        [Fact]
        public void DisconnectClosesAndConnectWorksAgain()
        {
            using (Device device = new Device(42))
            using (MainForm main = Ui.Start())
            {
                DataGridViewRow row = Connect(device, out ISPForm product);
                // A second ConnectProduct on a connected row disconnects: the port closes and the
                // function tabs are disabled.
                MainForm.cfgForm.ConnectProduct(row.Index);
                Assert.Equal("连接", row.Cells["productSelect"].Value);
                Assert.False(product.portOper.serialPort.IsOpen);
                Assert.False(Ui.Find<TabControl>(product, "FunControl").Enabled);
                MainForm.cfgForm.ConnectProduct(row.Index);
                Assert.Equal("断开", row.Cells["productSelect"].Value);
                Assert.True(Ui.Find<TabControl>(product, "FunControl").Enabled);
            }
        }

        [Fact]
        public void ProtectedChipIsUnprotectedAndConnectedAfterYes()
        {
            using (Device device = new Device(43, "0410 128 --protected"))
            using (MainForm main = Ui.Start())
            {
                DataGridViewRow row = Connect(device, out ISPForm product);
                // With no answer set, the protection prompt is accepted, the chip is unprotected
                // (the prompt says this erases flash) and the connect then completes.
                Boxes.Expect("芯片处于读保护状态，是否解除读保护？解除后Flash将被全部擦除");
                Assert.Equal("断开", row.Cells["productSelect"].Value);
                Assert.Equal("0410", row.Cells["chipPID"].Value);
                // Offset 128 * 1024 is the first byte after the 128 KB flash in device memory,
                // where the option bytes sit; after unprotecting it holds 0xA5.
                Assert.Equal(0xA5, device.Memory()[128 * 1024]);
            }
        }

        [Fact]
        public void ProtectedChipStaysAfterNo()
        {
            using (Device device = new Device(44, "0410 128 --protected"))
            using (MainForm main = Ui.Start())
            {
                // Refusing unprotection leaves the row unconnected and the flash size unread, and
                // the option byte stays 0x00.
                Boxes.Answer = DialogResult.No;
                DataGridViewRow row = Connect(device, out ISPForm product);
                Assert.Equal("连接", row.Cells["productSelect"].Value);
                Boxes.Expect("读取Flash容量失败");
                Assert.Equal(0x00, device.Memory()[128 * 1024]);
            }
        }

        [Fact]
        public void ChipOf0413FamilyShowsSectorsAndItsOptionLayout()
        {
            using (Device device = new Device(45, "0413 1024"))
            using (MainForm main = Ui.Start())
            {
                DataGridViewRow row = Connect(device, out ISPForm product);
                Assert.Equal("APM32F4_High-density_1024K", row.Cells["chipName"].Value);
                // The 0413 family uses sectors, 12 on 1024 KB, so the last index is 11 and the
                // range label reads start sector instead of start page.
                Assert.Equal(11, Ui.Find<NumericUpDown>(product, "FinalPageUpDown").Maximum);
                Assert.Equal("起始扇区", Ui.Find<Label>(product, "lblStartPage").Text);
                Assert.Equal("5517AAE8", Ui.Find<Label>(product, "W_Optionlabel1").Text);
                Assert.Equal("0x1FFFC000:", Ui.Find<Label>(product, "label20").Text);
                // This layout hides the third option label, and its option words are shown at
                // 0x1FFFC000.
                Assert.False(Ui.Find<Label>(product, "W_Optionlabel3").Visible);
                Assert.Equal(0xAA, product.function.r_optionWord[1]);
                // Another chip on the same row gets its own layout back.
                MainForm.cfgForm.ConnectProduct(row.Index);
                // The ConnectProduct above disconnects; disposing the first device before creating
                // another with the same number lets the same row reach a default 0410 chip.
                device.Dispose();
                using (Device other = new Device(45))
                {
                    MainForm.cfgForm.ConnectProduct(row.Index);
                    Assert.Equal("0410", row.Cells["chipPID"].Value);
                    Assert.Equal("起始页", Ui.Find<Label>(product, "lblStartPage").Text);
                    Assert.Equal("0x1FFFF800:", Ui.Find<Label>(product, "label20").Text);
                    Assert.True(Ui.Find<Label>(product, "W_Optionlabel3").Visible);
                    Assert.True(Ui.Find<TextBox>(product, "W_WRPText0").Visible);
                    Assert.False(Ui.Find<CheckBox>(product, "W_BORLVL").Visible);
                    // The 0410 layout shows the third option label and the WRP boxes again and
                    // hides the BOR box; its option string has 32 hex digits, 16 bytes, against 16
                    // digits for 0413.
                    Assert.Equal(32, product.Get_W_OptWordStr().Length);
                }
            }
        }

        [Fact]
        public void ChipOf0440FamilyShowsTwelveOptionBytes()
        {
            using (Device device = new Device(46, "0440 64"))
            using (MainForm main = Ui.Start())
            {
                DataGridViewRow row = Connect(device, out ISPForm product);
                Assert.Equal("APM32F030/051_64K", row.Cells["chipName"].Value);
                Assert.Equal(63, Ui.Find<NumericUpDown>(product, "FinalPageUpDown").Maximum);
                // The 0440 chip has 64 pages of 1 KB (last index 63) and 12 option bytes, so WRP2
                // is hidden while BOOT1 is shown.
                Assert.Equal(12, product.optByteNum);
                Assert.Equal("37C855AA", Ui.Find<Label>(product, "W_Optionlabel1").Text);
                Assert.True(Ui.Find<CheckBox>(product, "W_BOOT1").Visible);
                Assert.False(Ui.Find<TextBox>(product, "W_WRPText2").Visible);
            }
        }

        [Fact]
        public void NoPortOrSilentPortIsRefused()
        {
            using (Device device = new Device(47, program: "sleep 60"))
            using (MainForm main = Ui.Start())
            {
                int row = Ui.Row(device, out ISPForm product);
                // A timeout of 1 in the row keeps the failed connect short, and the port must be
                // closed again afterwards.
                Ui.Grid().Rows[row].Cells["timeout"].Value = 1;
                MainForm.cfgForm.ConnectProduct(row);
                Boxes.Expect("连接失败，请检查端口及设备");
                Assert.False(product.portOper.serialPort.IsOpen);
                // With the port cell cleared, ConnectProduct refuses with a message that port and
                // baud rate must not be empty, and the row stays unconnected.
                Ui.Grid().Rows[row].Cells["comIndex"].Value = null;
                MainForm.cfgForm.ConnectProduct(row);
                Boxes.Expect("端口号和波特率不能为空");
                Assert.Equal("连接", Ui.Grid().Rows[row].Cells["productSelect"].Value);
            }
        }
    }
}
