/*
 * Exercises the lower layers one at a time: FileClass reading hex images, Order framing commands
 * over a pseudo-terminal serial link, Function's address, page, sector and write-protection rules,
 * the grid's row lookup by product name, and ISPForm's chip list and option-byte labels. Most
 * tests need a started MainForm because FileClass and Function are reached through the form
 * registered as 产品:1. FunctionTests.Product changes that one shared form to pose as a chip, so
 * each call overwrites the previous setup.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ISP.Tests
{
    public class FileClassTests
    {
        [Fact]
        public void HexFromFirstRecordToEndRecordIsPaddedToFourAndReadWhileHeldOpen()
        {
            using (MainForm main = Ui.Start())
            {
                string hex = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".hex");
                // Records: extended address 0x0801, data at 0x0010 (1, 2, 3) and 0x0014 (4), the
                // end record, then data at 0x0018 that must be ignored because it follows the end
                // record.
                File.WriteAllLines(hex, new[] { Files.Record(4, 0, new byte[] { 0x08, 0x01 }), Files.Record(0, 0x0010, new byte[] { 1, 2, 3 }),
                    Files.Record(0, 0x0014, new byte[] { 4 }), Files.Record(1, 0, new byte[0]), Files.Record(0, 0x0018, new byte[] { 9 }) });
                FileClass file = new FileClass(MainForm.iSPForms["产品:1"]);
                byte[] start = new byte[4];
                // Another program holds the file open for reading.
                using (new FileStream(hex, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // The file is already open elsewhere for reading with read sharing, and
                    // ReadFile must still succeed.
                    Assert.True(file.ReadFile(hex, start));
                }
                // start receives the full address of the first data record, 0x08010010, high byte
                // first.
                Assert.Equal(new byte[] { 0x08, 0x01, 0x00, 0x10 }, start);
                // Data runs from 0x0010: 1, 2, 3, an 0xFF gap at 0x0013, then 4; these five bytes
                // are padded with 0xFF to eight, a multiple of four, and the record after the end
                // record adds nothing.
                Assert.Equal(new byte[] { 1, 2, 3, 0xFF, 4, 0xFF, 0xFF, 0xFF }, file.fileData);
                // This file has no extended address record.
                File.WriteAllLines(hex, new[] { Files.Record(0, 0x0020, new byte[] { 5, 6, 7, 8 }), Files.Record(0, 0x0024, new byte[] { 9 }), Files.Record(1, 0, new byte[0]) });
                Assert.True(file.ReadFile(hex, start));
                // The upper half still reads 0x0801 as after the first read, giving 0x08010020.
                Assert.Equal(new byte[] { 0x08, 0x01, 0x00, 0x20 }, start);
                // Five bytes again padded to eight.
                Assert.Equal(new byte[] { 5, 6, 7, 8, 9, 0xFF, 0xFF, 0xFF }, file.fileData);
            }
        }

        [Fact]
        public void BadLinesAndMissingFileAreRejected()
        {
            using (MainForm main = Ui.Start())
            {
                FileClass file = new FileClass(MainForm.iSPForms["产品:1"]);
                // An empty second line and a record too short for its declared length are both
                // malformed.
                foreach (string second in new[] { "", "10000000AA" })
                {
                    string hex = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".hex");
                    File.WriteAllLines(hex, new[] { Files.Record(4, 0, new byte[] { 0x08, 0x00 }), second });
                    Assert.False(file.ReadFile(hex, new byte[4]));
                    // After each rejected read FileIsOpen must report 0 for that file.
                    Assert.Equal(0, FileStatus.FileIsOpen(hex));
                }
                // One format message for each malformed file.
                Assert.Equal(2, Boxes.Messages.Count(message => message == ".hex文件中数据格式不正确"));
                Assert.False(file.ReadFile("missing.bin", new byte[4]));
                // A missing file gives a message naming the file instead of the format message.
                Ui.WaitFor(() => Boxes.Messages.Any(message => message.Contains("missing.bin")));
            }
        }
    }

    /// <summary>
    /// Order on one end of a pseudo-terminal pair, the test as the device on the other.
    /// </summary>
    public class OrderTests
    {
        /// <summary>
        /// Links /dev/ttyUSB80 and /dev/ttyUSB81 as a pseudo-terminal pair, plays the device side
        /// of script on 81 and runs command with an Order on 80. Each step reads Item1 bytes and
        /// records them, then writes Item2. The returned list holds every byte the command sent, in
        /// order, and the command's result must equal expected.
        /// </summary>
        static List<byte> Exchange(Func<Order, bool> command, bool expected, params Tuple<int, byte[]>[] script)
        {
            Process socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=/dev/ttyUSB80 pty,raw,echo=0,link=/dev/ttyUSB81") { UseShellExecute = false });
            try
            {
                // Waits until both links exist; they are deleted in finally so a later call cannot
                // find stale links and go ahead early.
                Ui.WaitFor(() => File.Exists("/dev/ttyUSB80") && File.Exists("/dev/ttyUSB81"), 10);
                List<byte> received = new List<byte>();
                // 8 data bits, even parity and one stop bit at 115200; reads give up after 2000 ms
                // instead of blocking for good.
                using (SerialPort device = new SerialPort("/dev/ttyUSB81", 115200, Parity.Even, 8, StopBits.One) { ReadTimeout = 2000 })
                {
                    device.Open();
                    Thread peer = new Thread(() =>
                    {
                        foreach (Tuple<int, byte[]> step in script)
                        {
                            for (int i = 0; i < step.Item1; i++) received.Add((byte)device.ReadByte());
                            device.Write(step.Item2, 0, step.Item2.Length);
                        }
                    });
                    peer.Start();
                    Order order = new Order { portCom = new RS232() };
                    order.portCom.OpenPort("/dev/ttyUSB80", "115200", "1");
                    Assert.Equal(expected, command(order));
                    order.portCom.ClosePort();
                    // The port is closed before joining the peer, and received is read only after
                    // Join returns, when the peer has finished adding to it.
                    peer.Join();
                }
                return received;
            }
            finally
            {
                // Killing the link process may leave the link names behind, so they are removed
                // here.
                socat.Kill();
                File.Delete("/dev/ttyUSB80");
                File.Delete("/dev/ttyUSB81");
            }
        }

        static Tuple<int, byte[]> Step(int length, params byte[] reply)
        {
            return Tuple.Create(length, reply);
        }

        [Fact]
        public void CommandAddressAndDataAreFramedWithChecksums()
        {
            List<byte> write = Exchange(order => order.Write(new byte[] { 0x08, 0x00, 0x01, 0x00 }, new byte[] { 9, 0x10, 0x20, 0x40, 0x80 }, 3, 1), true,
                Step(2, 0x79), Step(5, 0x79), Step(6, 0x79));
            // Write frame: command 0x31 with its complement 0xCE; address 08 00 01 00 with XOR
            // checksum 0x09; length byte 3 for four data bytes taken from index 1, then 0x03 ^
            // 0x10 ^ 0x20 ^ 0x40 ^ 0x80 = 0xF3. Each of the three parts is answered with 0x79.
            Assert.Equal(new byte[] { 0x31, 0xCE, 0x08, 0x00, 0x01, 0x00, 0x09, 0x03, 0x10, 0x20, 0x40, 0x80, 0xF3 }, write);
            byte[] data = new byte[4];
            List<byte> read = Exchange(order => order.Read(new byte[] { 0x1F, 0xFF, 0xF8, 0x00 }, data, 3, 0), true,
                Step(2, 0x79), Step(5, 0x79), Step(2, 0x79, 0xA5, 0x5A, 0xF8, 0x07));
            // Read: 0x11 and 0xEE, address 1F FF F8 00 with XOR 0x18, then count minus one, 3,
            // with its complement 0xFC; the last reply is 0x79 followed by four bytes, stored from
            // index 0 of data.
            Assert.Equal(new byte[] { 0x11, 0xEE, 0x1F, 0xFF, 0xF8, 0x00, 0x18, 0x03, 0xFC }, read);
            Assert.Equal(new byte[] { 0xA5, 0x5A, 0xF8, 0x07 }, data);
            List<byte> erase = Exchange(order => order.ExtendedPageErase(1, new byte[] { 0x00, 0x05, 0x00, 0x06 }), true,
                Step(2, 0x79), Step(7, 0x79));
            // Extended erase: 0x44 and 0xBB, page count minus one as 00 01, pages 0005 and 0006,
            // then the XOR of those six bytes, 0x02.
            Assert.Equal(new byte[] { 0x44, 0xBB, 0x00, 0x01, 0x00, 0x05, 0x00, 0x06, 0x02 }, erase);
        }

        [Fact]
        public void NackEndsCommandAfterTwoTries()
        {
            List<byte> sent = Exchange(order => order.Write(new byte[] { 0x08, 0x00, 0x00, 0x00 }, new byte[4], 3, 0), false,
                Step(2, 0x1F), Step(2, 0x1F));
            // The command pair is sent twice, each answered with 0x1F; after the second, Write
            // returns false without sending an address.
            Assert.Equal(new byte[] { 0x31, 0xCE, 0x31, 0xCE }, sent);
        }
    }

    public class FunctionTests
    {
        /// <summary>
        /// Poses the shared form as chip pid with flashKB of flash. Pages are 2 KB above 128 KB and
        /// 1 KB otherwise, so 128 KB gives 128 pages and 512 KB gives 256; 0413 instead has 12
        /// sectors, set up by SectorAddress.
        /// </summary>
        static ISPForm Product(string pid, int flashKB)
        {
            ISPForm product = MainForm.iSPForms["产品:1"];
            product.PID = pid;
            product.function.flashCap = flashKB;
            product.function.flashPage = pid == "0413" ? 12 : flashKB * 1024 / (flashKB > 128 ? 2048 : 1024);
            product.function.pageCap = flashKB > 128 ? 2048 : 1024;
            if (pid == "0413") product.function.SectorAddress();
            return product;
        }

        [Fact]
        public void StartAddressPastEndIsRefusedAndLongImageCutWithYes()
        {
            using (MainForm main = Ui.Start())
            {
                Function function = Product("0410", 128).function;
                // 0x8020000 is the first address past 128 KB of flash from 0x8000000, so the
                // message gives 0x801FFFF as the limit.
                Assert.False(function.PrepareWrite(Files.Image(Files.Random(16), ".bin"), "8020000"));
                Boxes.Expect("起始地址过大，最大为0x801FFFF");
                // 2048 bytes at 0x801FC00 overrun the end by 1024; with the cut accepted
                // PrepareWrite succeeds.
                Assert.True(function.PrepareWrite(Files.Image(Files.Random(2048), ".bin"), "801FC00"));
                Boxes.Expect("数据超出Flash空间，是否截断后写入？");
                // The 1024 bytes left after the cut give a write progress count of 4.
                Assert.Equal(4, function.GetProgressNum("Write"));
            }
        }

        [Fact]
        public void WriteAndVerifySplitBlocksAcross64KB()
        {
            byte[] data = Files.Random(1000);
            using (Device device = new Device(81))
            using (MainForm main = Ui.Start())
            {
                ISPForm product = Ui.Connect(device);
                // From 0x800FF00 the first 256 bytes lie below 0x8010000 and the other 744 above
                // it, so the write and the verify cross the 64 KB boundary.
                RunTests.Write(product, Files.Image(data, ".bin"), "800FF00");
                Ui.Check(product, "VerifyCheckBox");
                Ui.Run(product);
                Assert.Equal("下载后校验 成功", Ui.Log().Last());
                Assert.Equal(data, device.Memory().Skip(0xFF00).Take(1000));
            }
        }

        [Fact]
        public void PageRangesEraseInGroupsOfTenForBothEraseCommands()
        {
            using (Device pages = new Device(82, "0410 128 --load " + Files.Image(Files.Zeros(32 * 1024), ".bin")))
            using (Device sectors = new Device(83, "0413 1024 --load " + Files.Image(Files.Zeros(1024 * 1024), ".bin")))
            using (MainForm main = Ui.Start())
            {
                // The same erase on a 1 KB page chip and on a sector chip; 23 pages (3 to 25) and
                // 11 sectors (1 to 11) both take more than one group of ten.
                foreach (Device device in new[] { pages, sectors })
                {
                    ISPForm product = Ui.Connect(device);
                    Ui.Check(product, "EraseSpecifyButton");
                    Ui.Find<NumericUpDown>(product, "FirstPageUpDown").Value = device == pages ? 3 : 1;
                    Ui.Find<NumericUpDown>(product, "FinalPageUpDown").Value = device == pages ? 25 : 11;
                    Ui.Run(product);
                }
                Assert.Equal(2, Ui.Log().Count(line => line == "擦除指定空间 成功"));
                byte[] paged = pages.Memory(), sectored = sectors.Memory();
                // Pages 3 to 25 are bytes 3 KB to 26 KB; the rest of the loaded 32 KB keeps its
                // zeros.
                Assert.True(paged.Take(3 * 1024).All(b => b == 0));
                Assert.True(paged.Skip(3 * 1024).Take(23 * 1024).All(b => b == 0xFF));
                Assert.True(paged.Skip(26 * 1024).Take(6 * 1024).All(b => b == 0));
                // Sector 0 is 16 KB and stays zero; sectors 1 to 11 cover the remaining 1008 KB.
                Assert.True(sectored.Take(16 * 1024).All(b => b == 0));
                Assert.True(sectored.Skip(16 * 1024).Take(1008 * 1024).All(b => b == 0xFF));
            }
        }

        [Fact]
        public void UsedMemoryCoversPagesAndSectorsOfTheImage()
        {
            using (MainForm main = Ui.Start())
            {
                Function function = Product("0410", 128).function;
                Assert.True(function.PrepareWrite(Files.Image(Files.Random(0x900), ".bin"), "8000400"));
                function.GetUsedMemory();
                // 0x900 bytes at 0x8000400 cover offsets 0x400 to 0xCFF: page 0x400 / 0x400 = 1 to
                // page 0xCFF / 0x400 = 3.
                Assert.Equal(new byte[] { 1, 3 }, new[] { function.startPage, function.endPage });
                function = Product("0413", 1024).function;
                // Sector cases: 0x4000 lies in sector 1; 40000 bytes from 0 end at 0x9C3F in
                // sector 2; 0x2000 is still sector 0; 0x20001 bytes from 0x20000 end one byte past
                // 0x3FFFF, so they span sectors 5 and 6.
                foreach (var image in new[] { Tuple.Create("8004000", 0x100, 1, 1), Tuple.Create("8000000", 40000, 0, 2), Tuple.Create("8002000", 0x100, 0, 0), Tuple.Create("8020000", 0x20001, 5, 6) })
                {
                    Assert.True(function.PrepareWrite(Files.Image(Files.Random(image.Item2), ".bin"), image.Item1));
                    function.GetUsedMemory();
                    Assert.Equal(new[] { (byte)image.Item3, (byte)image.Item4 }, new[] { function.startPage, function.endPage });
                }
            }
        }

        [Fact]
        public void EraseIsRefusedOnWriteProtectedPages()
        {
            using (MainForm main = Ui.Start())
            {
                ISPForm product = MainForm.iSPForms["产品:1"];
                string all = product.rm.GetString("EraseAllButton"), range = product.rm.GetString("EraseSpecifyButton");
                // Chip, protection value byte and value, erase mode, pages, erase allowed.
                var cases = new[]
                {
                    Tuple.Create("0412", 32, 8, 0xFE, all, 0, 0, false),
                    Tuple.Create("0412", 32, 8, 0xFE, range, 4, 7, true),
                    Tuple.Create("0412", 32, 8, 0xFE, range, 2, 5, false),
                    Tuple.Create("0410", 64, 10, 0x7F, all, 0, 0, false),
                    Tuple.Create("0410", 128, 14, 0x7F, all, 0, 0, false),
                    Tuple.Create("0410", 128, 14, 0xFF, all, 0, 0, true),
                    Tuple.Create("0414", 512, 14, 0x7F, range, 100, 110, false),
                    Tuple.Create("0414", 512, 14, 0x7F, range, 0, 10, true),
                    Tuple.Create("0413", 1024, 8, 0x00, all, 0, 0, false),
                    Tuple.Create("0413", 1024, 9, 0xF0, range, 1, 2, false),
                    Tuple.Create("0413", 1024, 9, 0x00, range, 1, 2, true),
                };
                foreach (var test in cases)
                {
                    Function function = Product(test.Item1, test.Item2).function;
                    // Bytes 8 to 15 are reset to 0xFF at even and 0x00 at odd indices before each
                    // case, so only the byte under test differs.
                    for (int i = 8; i < 16; i++) function.r_optionWord[i] = (byte)(i % 2 == 0 ? 0xFF : 0x00);
                    function.r_optionWord[test.Item3] = (byte)test.Item4;
                    function.startPage = (byte)test.Item6;
                    function.endPage = (byte)test.Item7;
                    // Per the cases: on 0412, byte 8 = 0xFE refuses erase all and pages 2 to 5 but
                    // allows 4 to 7; 0x7F in byte 10 or 14 refuses erase all on 0410 while 0xFF in
                    // byte 14 allows it; on 0414, 0x7F in byte 14 refuses pages 100 to 110 but not
                    // 0 to 10; on 0413, byte 8 = 0x00 refuses erase all and byte 9 = 0xF0 refuses
                    // sectors 1 and 2.
                    Assert.True(test.Rest.Item1 == function.IsCanErase(test.Item5), test.ToString());
                }
                // Each refusal shows one message, so the seven false cases give seven messages.
                Assert.Equal(cases.Count(test => !test.Rest.Item1), Boxes.Messages.Count(message => message == "所选区域受写保护，不能擦除"));
            }
        }

        [Fact]
        public void UnsupportedFlashSizeIsRefused()
        {
            // PID 0410 with 48 KB is refused as an unsupported chip, and the row stays
            // unconnected.
            using (Device device = new Device(84, "0410 48"))
            using (MainForm main = Ui.Start())
            {
                Ui.Connect(device);
                Boxes.Expect("不支持该芯片");
                Assert.Equal("连接", Ui.Grid().Rows[Ui.Row(device, out _)].Cells["productSelect"].Value);
            }
        }

        [Fact]
        public void OptionBytesOf0413AreWrittenTwice()
        {
            using (Device device = new Device(85, "0413 1024"))
            using (MainForm main = Ui.Start())
            {
                ISPForm product = Ui.Connect(device);
                Ui.Check(product, "W_OptionCheckBox");
                // Byte 8 is FF: no sector is write protected.
                Assert.True(Ui.Find<CheckBox>(product, "R_NWPROT").Checked);
                Ui.Check(product, "W_nRST_STOP");
                // Checking nRST_STOP and clearing NWPROT changes both option words before the run.
                Ui.Check(product, "W_NWPROT", false);
                Ui.Run(product);
                string labels = product.Get_W_OptWordStr();
                Assert.Equal(16, labels.Length);
                // The 16 digits hold two words, each read from its last two digits back, so label2
                // from the first eight digits, 0FFFF000, is 00 F0 FF 0F, and label1 from the last
                // eight ends in EA.
                byte[] label2 = Enumerable.Range(0, 4).Select(i => Convert.ToByte(labels.Substring(6 - 2 * i, 2), 16)).ToArray();
                byte[] label1 = Enumerable.Range(0, 4).Select(i => Convert.ToByte(labels.Substring(14 - 2 * i, 2), 16)).ToArray();
                Assert.Equal(0xEA, label1[0]);
                Assert.Equal(new byte[] { 0x00, 0xF0, 0xFF, 0x0F }, label2);
                Ui.Check(product, "W_OptionCheckBox", false);
                // Unchecking and checking the option box again keeps the edited boxes and the same
                // string.
                Ui.Check(product, "W_OptionCheckBox");
                Assert.False(Ui.Find<CheckBox>(product, "W_NWPROT").Checked);
                Assert.Equal(labels, product.Get_W_OptWordStr());
                byte[] options = device.Memory().Skip(1024 * 1024).ToArray();
                // After the 1024 KB flash the device holds each word twice, label1, label1,
                // label2, label2, sixteen bytes.
                Assert.Equal(label1.Concat(label1).Concat(label2).Concat(label2), options);
            }
        }
    }

    public class DeviceInfoTests
    {
        [Fact]
        public void TenthAndEleventhProductsFindTheirOwnRows()
        {
            using (MainForm main = Ui.Start())
            {
                // The names 产品:10 and 产品:11 both begin with 产品:1, so each lookup must match a
                // whole name.
                int first = Ui.Grid().Rows.Count;
                MainForm.cfgForm.DGVAddRows(10);
                MainForm.cfgForm.DGVAddRows(11);
                // New rows follow the existing ones, and 产品:11 is the second of them.
                Assert.Equal(first + 1, MainForm.cfgForm.GetRowIndex("产品:11"));
                MainForm.cfgForm.UpdateProgress("产品:11", 50);
                // Updating 产品:11 must leave row 0, the row of 产品:1, at 0.
                Assert.Equal(0, Ui.Grid().Rows[0].Cells["Progress"].Value);
                MainForm.cfgForm.SetConnectbtnText("产品:10", "断开");
                Assert.Equal("断开", Ui.Grid().Rows[first].Cells["productSelect"].Value);
                MainForm.cfgForm.RemoveRow("产品:10");
                // Removing 产品:10 moves 产品:11 up by one, and its progress of 50 moves with it.
                Assert.Equal(first, MainForm.cfgForm.GetRowIndex("产品:11"));
                Assert.Equal(50, Ui.Grid().Rows[first].Cells["Progress"].Value);
            }
        }
    }

    public class ISPFormTests
    {
        [Fact]
        public void ChipListsSelectTheDetectedChip()
        {
            // PID and flash size given to each Device, and the chip name its row must then show.
            var chips = new[] { Tuple.Create("0412 32", "APM32F1_Low-density_32K"), Tuple.Create("0414 256", "APM32F/E1_High-density_256K"),
                Tuple.Create("0442 256", "APM32F030xC/09X_256K"), Tuple.Create("0444 16", "APM32F030/051_16K"),
                Tuple.Create("0447 128", "APM32L072_128K"), Tuple.Create("0448 128", "APM32F07x_128K"), Tuple.Create("0440 32", "APM32F030_32K") };
            foreach (var chip in chips)
            {
                // Each pair gets a fresh Device 86 and MainForm, both disposed before the next, so
                // one number serves every chip.
                using (Device device = new Device(86, chip.Item1))
                using (MainForm main = Ui.Start())
                {
                    Ui.Connect(device);
                    Assert.Equal(chip.Item2, Ui.Grid().Rows[Ui.Row(device, out _)].Cells["chipName"].Value);
                }
            }
        }

        [Fact]
        public void OptionLabelsFollowBoxesAndBadInputIsRestored()
        {
            using (MainForm main = Ui.Start())
            {
                ISPForm product = MainForm.iSPForms["产品:1"];
                Label label1 = Ui.Find<Label>(product, "W_Optionlabel1"), label2 = Ui.Find<Label>(product, "W_Optionlabel2");
                Ui.Check(product, "W_nRST_STOP");
                Ui.Check(product, "W_WDG_SW");
                // With nRST_STOP and WDG_SW checked the first word reads 04FB5AA5; checking RDP
                // changes only its low half, to 00FF.
                Assert.Equal("04FB5AA5", label1.Text);
                Ui.Check(product, "W_RDPCheckBox");
                Assert.Equal("04FB00FF", label1.Text);
                TextBox data = Ui.Find<TextBox>(product, "W_DataText0");
                data.Text = "12";
                // Data byte 0x12 is placed in the second word with its complement 0xED.
                Assert.Equal("00FFED12", label2.Text);
                data.Text = "";
                // Empty and non-hex input are refused with a message, the last good text 12 comes
                // back and the word stays the same.
                Assert.Equal("12", data.Text);
                data.Text = "G1";
                Assert.Equal("12", data.Text);
                Assert.Equal("00FFED12", label2.Text);
                Ui.WaitFor(() => Boxes.Shown("输入不能为空") && Boxes.Shown("输入不合法"));
            }
        }
    }
}
