/*
 * Runs whole Write and Read page jobs on connected products and checks the device's memory, the
 * output files, the log and the messages. Write and ReadTo only set a form's controls for a job,
 * and the run follows; each log line pairs a job with 成功 or 失败. Several devices are loaded with
 * zeros first so that erased 0xFF ranges stand out against untouched bytes. Write is internal
 * because FunctionTests reuses it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ISP.Tests
{
    /// <summary>
    /// The Write and Read pages' jobs, run from a product's Run against the stand-in (0410, 128 KB).
    /// </summary>
    public class RunTests
    {
        /// <summary>
        /// Size of the 128 KB flash; the option bytes follow at this offset in device memory.
        /// </summary>
        const int Flash = 128 * 1024;

        /// <summary>
        /// Only checks the write box and fills file and address; an empty file or a bad address is
        /// left for the run to reject.
        /// </summary>
        internal static void Write(ISPForm product, string file, string address = "8000000")
        {
            Ui.Check(product, "WriteCheckBox");
            Ui.Find<TextBox>(product, "DfileTextBox").Text = file;
            Ui.Find<TextBox>(product, "AddInput").Text = address;
        }

        static void ReadTo(ISPForm product, string file)
        {
            // Tab 1 is the read page, which holds the read box and the file name.
            Ui.Find<TabControl>(product, "FunControl").SelectedIndex = 1;
            Ui.Check(product, "ReadCheckBox");
            Ui.Find<TextBox>(product, "UfileTextBox").Text = file;
        }

        static byte[] Range(byte[] memory, int start, int count)
        {
            return memory.Skip(start).Take(count).ToArray();
        }

        [Fact]
        public void EraseAllLeavesFlashErased()
        {
            using (Device device = new Device(61, "0410 128 --load " + Files.Image(Files.Zeros(8192), ".bin")))
            using (MainForm main = Ui.Start())
            {
                ISPForm product = Ui.Connect(device);
                // Erase all must set all 128 KB to 0xFF, not only the 8 KB loaded with zeros.
                Ui.Check(product, "EraseCheckBox");
                Ui.Run(product);
                Assert.Equal(new[] { "擦除全部空间 成功" }, Ui.Log());
                Assert.True(Range(device.Memory(), 0, Flash).All(b => b == 0xFF));
            }
        }

        [Fact]
        public void ErasePagesErasesOnlyThoseAndRefusesReversedRange()
        {
            using (Device device = new Device(62, "0410 128 --load " + Files.Image(Files.Zeros(8192), ".bin")))
            using (MainForm main = Ui.Start())
            {
                ISPForm product = Ui.Connect(device);
                Ui.Check(product, "EraseSpecifyButton");
                Ui.Find<NumericUpDown>(product, "FirstPageUpDown").Value = 5;
                Ui.Find<NumericUpDown>(product, "FinalPageUpDown").Value = 3;
                Ui.Run(product);
                // First page 5 after last page 3 is refused before anything runs, so the log stays
                // empty.
                Boxes.Expect("起始页不能大于终止页");
                Assert.Empty(Ui.Log());
                Ui.Find<NumericUpDown>(product, "FirstPageUpDown").Value = 2;
                Ui.Find<NumericUpDown>(product, "FinalPageUpDown").Value = 4;
                Ui.Run(product);
                byte[] memory = device.Memory();
                // Pages 2 to 4 of 1 KB are bytes 2048 to 5119; pages 1 and 5 keep their zeros.
                Assert.True(Range(memory, 0, 2048).All(b => b == 0x00));
                Assert.True(Range(memory, 2048, 3072).All(b => b == 0xFF));
                Assert.True(Range(memory, 5120, 3072).All(b => b == 0x00));
            }
        }

        [Fact]
        public void WriteBinLandsAtAddressPaddedAndChecksAddress()
        {
            byte[] data = Files.Random(1022);
            using (Device device = new Device(63, "0410 128 --load " + Files.Image(Files.Zeros(8192), ".bin")))
            using (MainForm main = Ui.Start())
            {
                ISPForm product = Ui.Connect(device);
                string file = Files.Image(data, ".bin");
                // Six hex digits are rejected because the address needs seven.
                Write(product, file, "800100");
                Ui.Run(product);
                Boxes.Expect("起始地址须为7位十六进制数");
                // An address below the flash start 0x8000000 is refused.
                Ui.Find<TextBox>(product, "AddInput").Text = "7FFF000";
                Ui.Run(product);
                Boxes.Expect("起始地址不正确");
                // Declining the cut of 2048 bytes at 0x801FC00 runs nothing, so no log line
                // follows.
                Boxes.Answer = DialogResult.No;
                Write(product, Files.Image(Files.Random(2048), ".bin"), "801FC00");
                Ui.Run(product);
                Boxes.Expect("数据超出Flash空间，是否截断后写入？");
                Assert.Empty(Ui.Log());
                Write(product, file, "8001000");
                Ui.Run(product);
                // A write alone first erases the pages it uses, then writes.
                Assert.Equal(new[] { "擦除使用空间 成功", "写入文件 成功" }, Ui.Log());
                byte[] memory = device.Memory();
                // 1022 bytes are padded with two 0xFF to 1024; bytes 0x0FFF and 0x1400 keep their
                // zeros, so only page 4, 0x1000 to 0x13FF, was erased.
                Assert.Equal(data.Concat(new byte[] { 0xFF, 0xFF }), Range(memory, 0x1000, 1024));
                Assert.Equal(0x00, memory[0x0FFF]);
                Assert.Equal(0x00, memory[0x1400]);
            }
        }

        [Fact]
        public void WriteHexLandsWhereRecordsSayWithGapFilled()
        {
            byte[] first = Files.Random(16, 2), second = Files.Random(16, 3);
            string hex = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".hex");
            File.WriteAllLines(hex, new[] { Files.Record(4, 0, new byte[] { 0x08, 0x00 }), Files.Record(0, 0x2000, first), Files.Record(0, 0x2020, second), Files.Record(1, 0, new byte[0]) });
            using (Device device = new Device(64, "0410 128 --load " + Files.Image(Files.Zeros(16384), ".bin")))
            using (MainForm main = Ui.Start())
            {
                ISPForm product = Ui.Connect(device);
                // An empty file name is refused with a message to choose a file.
                Write(product, "");
                Ui.Run(product);
                Boxes.Expect("请选择文件");
                Write(product, hex);
                Ui.Run(product);
                byte[] memory = device.Memory();
                // The 16 bytes between the records, from 0x2010, are filled with 0xFF; 0x1FFF
                // below the first record keeps its zero.
                Assert.Equal(first.Concat(Enumerable.Repeat((byte)0xFF, 16)).Concat(second), Range(memory, 0x2000, 48));
                Assert.Equal(0x00, memory[0x1FFF]);
            }
        }

        [Fact]
        public void VerifyPassesOnGoodWriteAndFailsOnOtherData()
        {
            using (Device device = new Device(65))
            using (MainForm main = Ui.Start())
            {
                ISPForm product = Ui.Connect(device);
                Write(product, Files.Image(Files.Random(1024), ".bin"));
                Ui.Check(product, "VerifyCheckBox");
                Ui.Run(product);
                Assert.Equal("下载后校验 成功", Ui.Log().Last());
                // PrepareWrite loads different data without running; VerifyData compares it with
                // the chip and must fail.
                Assert.True(product.function.PrepareWrite(Files.Image(Files.Random(1024, 9), ".bin"), "8000000"));
                Assert.False(product.function.VerifyData());
            }
        }

        [Fact]
        public void GoJumpsToStartAndClosesConnection()
        {
            using (Device device = new Device(66))
            using (MainForm main = Ui.Start())
            {
                ISPForm product = Ui.Connect(device);
                // The image is written at 0x8000400, and Go starts it there, so the device reports
                // a jump to 0x08000400.
                Write(product, Files.Image(Files.Random(512), ".bin"), "8000400");
                Ui.Check(product, "GoCheckBox");
                Ui.Run(product);
                Boxes.Expect("程序已开始执行");
                // After Go the connection is closed and the row shows the connect caption again.
                Assert.False(product.portOper.serialPort.IsOpen);
                Assert.Equal("连接", Ui.Grid().Rows[Ui.Row(device, out _)].Cells["productSelect"].Value);
                Ui.WaitFor(() => device.Said.ToString().Contains("Go: jumped to 0x08000400"), 5);
            }
        }

        [Fact]
        public void WriteOptionBytesAsLabelsShowThenReadProtection()
        {
            using (Device device = new Device(67))
            using (MainForm main = Ui.Start())
            {
                ISPForm product = Ui.Connect(device);
                Ui.Check(product, "W_OptionCheckBox");
                // Second option word before any edit.
                Assert.Equal("00FF00FF", Ui.Find<Label>(product, "W_Optionlabel2").Text);
                Ui.Find<TextBox>(product, "W_DataText0").Text = "12";
                Ui.Find<TextBox>(product, "W_WRPText0").Text = "FE";
                Ui.Check(product, "W_nRST_STOP");
                Ui.Run(product);
                Assert.Equal(new[] { "写入选项字节 成功" }, Ui.Log());
                string labels = product.Get_W_OptWordStr();
                // The 32 digits hold 16 bytes in four words, each read from its last two digits
                // back, so shown[i] comes from digits 30 - 2i.
                byte[] shown = Enumerable.Range(0, 16).Select(i => Convert.ToByte(labels.Substring(30 - 2 * i, 2), 16)).ToArray();
                // Data byte 0x12 with its complement 0xED at bytes 4 and 5; WRP 0xFE with 0x01 at
                // bytes 8 and 9.
                Assert.Equal(new byte[] { 0x12, 0xED }, shown.Skip(4).Take(2));
                Assert.Equal(new byte[] { 0xFE, 0x01 }, shown.Skip(8).Take(2));
                // Reading the options back from the chip yields the same 16 bytes.
                Assert.True(product.function.ReadOptionWord());
                Assert.Equal(shown, product.function.r_optionWord);
                // Setting read protection writes, reports success and closes the port.
                Ui.Check(product, "W_RDPCheckBox");
                Ui.Run(product);
                Boxes.Expect("选项字节写入成功");
                Assert.False(product.portOper.serialPort.IsOpen);
                Boxes.Answer = DialogResult.No;
                Ui.Connect(device);
                Boxes.Expect("芯片处于读保护状态，是否解除读保护？解除后Flash将被全部擦除");
                // Protection was refused on reconnect, so the options stay as written: byte 0 is
                // 0xFF rather than the 0xA5 seen after unprotecting, and bytes 2 onwards match
                // shown.
                byte[] options = Range(device.Memory(), Flash, 16);
                Assert.Equal(0xFF, options[0]);
                Assert.Equal(shown.Skip(2), options.Skip(2));
            }
        }

        [Fact]
        public void ReadFlashToBinAndHexFiles()
        {
            byte[] data = Files.Random(4096);
            using (Device device = new Device(68, "0410 128 --load " + Files.Image(data, ".bin")))
            using (MainForm main = Ui.Start())
            {
                ISPForm product = Ui.Connect(device);
                ReadTo(product, "");
                Ui.Run(product);
                Boxes.Expect("请确定文件名及路径");
                ReadTo(product, "flash.bin");
                Ui.Run(product);
                ReadTo(product, "flash.hex");
                Ui.Run(product);
                byte[] flash = Range(device.Memory(), 0, Flash);
                Assert.Equal(data, Range(flash, 0, 4096));
                // The bin file holds the whole 128 KB, the loaded 4 KB followed by the rest of
                // flash.
                Assert.Equal(flash, File.ReadAllBytes("flash.bin"));
                // Starts as all 0xFF, so any range the hex file leaves out must be 0xFF in flash.
                byte[] fromHex = Enumerable.Repeat((byte)0xFF, Flash).ToArray();
                int upper = 0;
                foreach (string line in File.ReadAllLines("flash.hex"))
                {
                    // Digits after the colon, two per byte: length, address high and low, type,
                    // data, checksum.
                    byte[] record = Enumerable.Range(0, (line.Length - 1) / 2).Select(i => Convert.ToByte(line.Substring(1 + 2 * i, 2), 16)).ToArray();
                    // All bytes of a record, checksum included, sum to 0 mod 256.
                    Assert.Equal(0, record.Sum(b => b) & 0xFF);
                    // Type 4 sets the upper 16 address bits; type 0 copies record[0] bytes to its
                    // full address minus 0x08000000, so upper 0x0800 with address 0x1000 lands at
                    // index 0x1000.
                    if (record[3] == 4) upper = (record[4] << 24) + (record[5] << 16);
                    if (record[3] == 0) Array.Copy(record, 4, fromHex, upper + (record[1] << 8) + record[2] - 0x08000000, record[0]);
                }
                Assert.Equal(flash, fromHex);
            }
        }

        [Fact]
        public void ReadOptionBytesFillsReadPage()
        {
            using (Device device = new Device(69))
            using (MainForm main = Ui.Start())
            {
                ISPForm product = Ui.Connect(device);
                Ui.Find<TabControl>(product, "FunControl").SelectedIndex = 1;
                // Clears the fields the read must fill and checks RDP, so the read must also
                // uncheck it for this unprotected chip.
                Ui.Find<Label>(product, "R_Optionlabel1").Text = "";
                Ui.Find<TextBox>(product, "R_WRPText0").Text = "";
                Ui.Check(product, "R_RDPCheckBox");
                Ui.Check(product, "R_OptionCheckBox");
                Ui.Run(product);
                Assert.Equal(new[] { "读出选项字节 成功" }, Ui.Log());
                Assert.Equal("07F85AA5", Ui.Find<Label>(product, "R_Optionlabel1").Text);
                Assert.Equal("FF", Ui.Find<TextBox>(product, "R_WRPText0").Text);
                Assert.False(Ui.Find<CheckBox>(product, "R_RDPCheckBox").Checked);
            }
        }

        [Fact]
        public void StopYesEndsRunAndNoLetsItFinish()
        {
            using (Device device = new Device(70, "0410 128 --baud 1000000"))
            using (MainForm main = Ui.Start())
            {
                ISPForm product = Ui.Connect(device);
                foreach (DialogResult answer in new[] { DialogResult.Yes, DialogResult.No })
                {
                    Boxes.Answer = answer;
                    ReadTo(product, answer + ".bin");
                    bool asked = false;
                    // The callback stops once, the first time progress is above 0; asked keeps
                    // later calls from stopping again.
                    Ui.Run(product, () =>
                    {
                        if (!asked && (int)Ui.Grid().Rows[Ui.Row(device, out _)].Cells["Progress"].Value > 0)
                        {
                            asked = true;
                            product.StopButton_Click(Ui.Find<Button>(product, "StopButton"), EventArgs.Empty);
                        }
                    });
                }
                // Answering Yes ends the read as failed with no file; No lets it finish and write
                // all 128 KB.
                Assert.Equal(new[] { "读出文件 失败", "读出文件 成功" }, Ui.Log());
                Assert.False(File.Exists("Yes.bin"));
                Assert.Equal(Flash, new FileInfo("No.bin").Length);
                // The tabs are enabled again after a stopped run.
                Assert.True(Ui.Find<TabControl>(product, "FunControl").Enabled);
            }
        }

        [Fact]
        public void ProgressClimbsToHundredAndEveryStepIsLogged()
        {
            using (Device device = new Device(71, "0410 128 --baud 115200"))
            using (MainForm main = Ui.Start())
            {
                ISPForm product = Ui.Connect(device);
                Ui.Run(product);
                // A run with no job checked only shows a message.
                Boxes.Expect("未选择任何操作");
                Ui.Check(product, "EraseCheckBox");
                Write(product, Files.Image(Files.Random(4096), ".bin"));
                Ui.Check(product, "VerifyCheckBox");
                DataGridViewCell progress = Ui.Grid().Rows[Ui.Row(device, out _)].Cells["Progress"];
                List<int> seen = new List<int>();
                // Progress is sampled during the run; it ends at 100 and passes through some value
                // in between.
                Ui.Run(product, () => seen.Add((int)progress.Value));
                Assert.Equal(100, (int)progress.Value);
                Assert.Contains(seen, value => value > 0 && value < 100);
                // With erase all first, the write logs no erase of its own pages.
                Assert.Equal(new[] { "擦除全部空间 成功", "写入文件 成功", "下载后校验 成功" }, Ui.Log());
            }
        }

        [Fact]
        public void TwoProductsRunAtOnceEachOnItsBoard()
        {
            byte[] one = Files.Random(8192, 4), two = Files.Random(8192, 5);
            using (Device first = new Device(72))
            using (Device second = new Device(73))
            using (MainForm main = Ui.Start())
            {
                ISPForm product1 = Ui.Connect(first), product2 = Ui.Connect(second);
                Write(product1, Files.Image(one, ".bin"));
                Write(product2, Files.Image(two, ".bin"));
                Button run1 = Ui.Find<Button>(product1, "RunButton"), run2 = Ui.Find<Button>(product2, "RunButton");
                // Both runs start before either ends, so runningProductNum counts 2 at once.
                product1.RunButton_Click(run1, EventArgs.Empty);
                product2.RunButton_Click(run2, EventArgs.Empty);
                Assert.Equal(2, MainForm.runningProductNum);
                Ui.WaitFor(() => run1.Enabled && run2.Enabled);
                // Each product logs an erase of its used pages and a write, four success lines in
                // all.
                Assert.Equal(4, Ui.Log().Count(line => line.EndsWith("成功")));
                Assert.Equal(one, Range(first.Memory(), 0, 8192));
                Assert.Equal(two, Range(second.Memory(), 0, 8192));
            }
        }
    }
}
