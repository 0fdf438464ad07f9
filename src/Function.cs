/*
 * Runs a programming session with a microcontroller through an Order object: it queries the
 * device, reads and writes option bytes, erases, downloads, verifies, uploads flash to a file, and
 * jumps to the image. GetMcuInfo has to succeed first, because it fills supportCmd, flashCap,
 * pageCap and flashPage, which erase, upload and address checks use. PrepareWrite then loads the
 * image through FileClass into downloadData and sets startAdd and length. GetUsedMemory turns
 * those into the startPage..endPage range that erasing, protection checks and GetProgressNum
 * depend on. Every chunked loop checks ispForm.stopRun, reports a step with UpdateProgressBar and
 * then blocks on stopMessage.WaitOne before the next chunk. PID "0413" follows its own path, with
 * twelve fixed sectors of unequal size instead of uniform pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ISP
{
    public class Function
    {
        #region private variables
        /// <summary>
        /// 产品窗口
        /// </summary>
        private ISPForm ispForm = null;
        /// <summary>
        /// 支持的命令
        /// </summary>
        private string[] supportCmd = null;

        /// <summary>
        /// 下载数据长度
        /// </summary>
        private int length = 0;

        /// <summary>
        /// 存储下载数据的数组
        /// </summary>
        private byte[] downloadData = null;

        /// <summary>
        /// 下载起始地址
        /// </summary>
        private byte[] startAdd = new byte[] { 0x08, 0x00, 0x00, 0x00 };

        /// <summary>
        /// 处理文件的对象
        /// </summary>
        private FileClass file = null;

        /// <summary>
        /// 存储读出的OptionWord
        /// </summary>
        public byte[] r_optionWord = new byte[16];

        /// <summary>
        /// 扇区索引
        /// </summary>
        private int sectorIndex = 0;
        #endregion

        /// <summary>
        /// Built only for PID "0413", by SectorAddress: twelve sector start addresses as eight hex
        /// digits, and matching sector sizes in KB as strings.
        /// </summary>
        public string[] flash_Address;
        public string[] flash_pageCap;
        public static bool optByteFlag = false;
        /// <summary>
        /// The constructor does not set this, so it must be assigned before any method that talks
        /// to the device.
        /// </summary>
        public Order order;
        /// <summary>
        /// Inclusive range of pages, or of sectors for PID "0413", set by GetUsedMemory from
        /// startAdd and length.
        /// </summary>
        public byte startPage;
        public byte endPage;
        /// <summary>
        /// Flash size in KB: read from the device, or fixed at 1024 for PID "0413".
        /// </summary>
        public int flashCap;
        /// <summary>
        /// Number of uniform pages, or the twelve sectors for PID "0413".
        /// </summary>
        public int flashPage;
        /// <summary>
        /// Page size in bytes as set by DealFlashData. For PID "0413" the upload methods set it per
        /// sector in bytes, but GetUsedMemory and GetProgressNum store the sector size in KB.
        /// </summary>
        public int pageCap;

        public Function(ISPForm form)
        {
            ispForm = form;
            file = new FileClass(ispForm);
        }

        /// <summary>
        /// After PrepareWrite, startAdd is the image's load address. Before that it is the initial
        /// 0x08000000.
        /// </summary>
        public bool Execute()
        {
            return order.JumpToAdd(startAdd);
        }

        #region Option Byte
        /// <summary>
        /// 读取Option Byte
        /// </summary>
        /// <returns></returns>
        public bool ReadOptionWord()
        {
            bool flag = false;
            // The option bytes are read from a different address for PID "0413". The length
            // argument is one less than the byte count, the same convention as the 255 used for
            // 256-byte reads elsewhere.
            if (ispForm.PID == "0413")
            {
                byte[] flashAdd = new byte[] { 0x1F, 0xFF, 0xC0, 0x00 };

                flag = order.Read(flashAdd, r_optionWord, (byte)(ispForm.optByteNum - 1), 0);
            }
            else
            {
                byte[] flashAdd = new byte[] { 0x1F, 0xFF, 0xF8, 0x00 };
                flag = order.Read(flashAdd, r_optionWord, (byte)(ispForm.optByteNum - 1), 0);
            }

            return flag;
        }

        /// <summary>
        /// 写Option Byte
        /// </summary>
        /// <returns></returns>
        public bool WriteOptionWord()
        {
            bool flag = false;
            byte[] w_optionWord = new byte[ispForm.optByteNum];
            // The address defaults to the non-"0413" location and is replaced for "0413", matching
            // ReadOptionWord.
            byte[] flashAdd = new byte[] { 0x1F, 0xFF, 0xF8, 0x00 };
            if (ispForm.PID == "0413")
            {
                flashAdd = new byte[] { 0x1F, 0xFF, 0xC0, 0x00 };
            }

            GetWriteOptWord(w_optionWord);

            flag = order.Write(flashAdd, w_optionWord, (byte)(w_optionWord.Length - 1), 0);

            if (flag)
            {
                // Checks byte 1 for "0413" and byte 0 otherwise. If that byte is not 0xFF, the
                // device is handshaken again after 50 ms and the option bytes are read back. If it
                // is 0xFF, readProtectFlag is set instead.
                if ((w_optionWord[0] != 0xFF && ispForm.PID != "0413") || (w_optionWord[1] != 0xFF && ispForm.PID == "0413"))
                {
                    System.Threading.Thread.Sleep(50);
                    if (order.SendHandShakeCode())
                    {
                        ReadOptionWord();
                    }
                }
                else
                {
                    ispForm.readProtectFlag = true;
                }
            }

            return flag;
        }

        /// <summary>
        /// 获取OptionWord
        /// </summary>
        /// <param name="data"></param>
        private void GetWriteOptWord(byte[] data)
        {
            int sub = 0;
            string setValue = ispForm.Get_W_OptWordStr();
            if (ispForm.PID == "0413")
            {
                // The loop must run downward because data[i + 4] is copied after it has been
                // filled. For 16 bytes, indices 15..12 and 7..4 take successive hex pairs from
                // setValue, 11..8 copy 15..12, and 3..0 copy 7..4, so eight pairs are used.
                for (int i = data.Length - 1; i >= 0; i--)
                {
                    if (i >= 12 ||
                        (i >= 4 && i < 8))
                    {
                        data[i] = Convert.ToByte(setValue.Substring(sub, 2), 16);
                        sub += 2;
                    }
                    else
                    {
                        data[i] = data[i + 4];
                    }
                }
            }
            else
            {
                // The first pair in the string goes to the last byte. Example: "A55A" on a
                // two-byte array gives data[1] = 0xA5 and data[0] = 0x5A.
                for (int i = data.Length - 1; i >= 0; i--)
                {
                    data[i] = Convert.ToByte(setValue.Substring(sub, 2), 16);
                    sub += 2;
                }
            }
        }
        #endregion

        #region 读文件函数
        /// <summary>
        /// 读取flash中的数据，并处理
        /// </summary>
        /// <returns></returns>
        public bool UpLoadFile()
        {
            bool flag = false;
            string fileName = ispForm.saveFileName;
            // The extension test is case-sensitive, accepting only these two spellings. Anything
            // else, ".Bin" included, is written as HEX.
            if (fileName.Contains(".bin") || fileName.Contains(".BIN"))
            {
                flag = UpLoadBinFile(fileName);
            }
            else
            {
                flag = UpLoadHexFile(fileName);
            }
            return flag;
        }

        /// <summary>
        /// 读取flash中的数据，并写入bin文件
        /// </summary>
        /// <returns></returns>
        private bool UpLoadBinFile(string fileName)
        {
            bool flag = false;
            List<byte[]> dataList = new List<byte[]>();
            byte[] readData;
            byte[] flashAdd = new byte[] { 0x08, 0x00, 0x00, 0x00 };

            for (int i = 0; i < flashPage; i++)
            {
                if (ispForm.PID == "0413")
                {
                    // For "0413", each sector's size comes from flash_pageCap, in bytes. Other
                    // parts keep the uniform pageCap from DealFlashData.
                    if (flash_pageCap[i] == "16")
                    {
                        pageCap = 16 * 1024;
                    }
                    else if (flash_pageCap[i] == "64")
                    {
                        pageCap = 64 * 1024;
                    }
                    else if (flash_pageCap[i] == "128")
                    {
                        pageCap = 128 * 1024;
                    }
                }
                // Each read covers 256 bytes, so a 16 KB sector takes 64 reads and a 128 KB sector
                // takes 512.
                int num = pageCap / 256;
                for (int j = 0; j < num; j++)
                {
                    if (!ispForm.stopRun)
                    {
                        readData = new byte[256];
                        // A fresh array is needed on each pass because dataList keeps references
                        // to the arrays, not copies.
                        flag = order.Read(flashAdd, readData, 255, 0);
                        if (!flag)
                        {
                            // A failed read or a stop returns false without writing any file.
                            return flag;
                        }
                        dataList.Add(readData);
                        flashAdd = AddressUpdate(flashAdd, 256);

                        ispForm.UpdateProgressBar();

                        ispForm.stopMessage.WaitOne();
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            flag = file.WriteBinFile(fileName, dataList);
            return flag;
        }

        /// <summary>
        /// 读flash中的数据，并写入.hex文件中
        /// </summary>
        /// <returns></returns>
        private bool UpLoadHexFile(string fName)
        {
            bool flag = false;
            byte[] data = new byte[256];
            byte[] add = new byte[] { 0x08, 0x00, 0x00, 0x00 };
            // This is a type 04 record body: count 2, address 0000, type 04, and the upper address
            // half in bytes 4-5, which track add[0..1].
            byte[] baseAdd = new byte[] { 0x02, 0x00, 0x00, 0x04, 0x08, 0x00 };
            int start = 0;
            string str = "";
            List<string> hexList = new List<string>();
            for (int i = 0; i < flashPage; i++)
            {
                if (ispForm.PID == "0413")
                {
                    if (flash_pageCap[i] == "16")
                    {
                        pageCap = 16 * 1024;
                    }
                    else if (flash_pageCap[i] == "64")
                    {
                        pageCap = 64 * 1024;
                    }
                    else if (flash_pageCap[i] == "128")
                    {
                        pageCap = 128 * 1024;
                    }
                }
                int num = pageCap / 256;
                if (baseAdd[4] != add[0] || baseAdd[5] != add[1])
                {
                    baseAdd[4] = add[0];
                    baseAdd[5] = add[1];
                }
                // Each page's text starts with a type 04 record holding the address at the start
                // of that page. The page's data records are then appended to the same string,
                // which becomes one entry of hexList.
                str = file.GetPageHead(baseAdd);
                for (int j = 0; j < num; j++)
                {
                    if (!ispForm.stopRun)
                    {
                        start = 0;
                        // One buffer is reused for every read because GetPageStr copies the bytes
                        // into text straight away.
                        flag = order.Read(add, data, 255, 0);
                        if (!flag)
                        {
                            return flag;
                        }
                        // Eight records of 32 bytes cover the 256 bytes just read, and add moves
                        // forward in step.
                        for (int k = 0; k < 8; k++)
                        {
                            str += file.GetPageStr(data, add, start);
                            add = AddressUpdate(add, 32);
                            start += 32;
                        }

                        ispForm.UpdateProgressBar();

                        ispForm.stopMessage.WaitOne();
                    }
                    else
                    {
                        return false;
                    }
                }
                // hexList holds only type 04 and type 00 records, and WriteHexFile writes them as
                // they are.
                hexList.Add(str);
            }
            flag = file.WriteHexFile(fName, hexList);
            return flag;
        }
        #endregion

        #region 下载函数
        /// <summary>
        /// 下载文件中的数据
        /// </summary>
        /// <returns></returns>
        public bool DownLoadFile()
        {
            bool flag = false;
            byte tempLen;
            byte finalLen = 0xff;
            int dataPos = 0;
            int num;
            // Works on a copy, so startAdd stays at the image start for VerifyData and Execute.
            byte[] dataAdd = new byte[] { startAdd[0], startAdd[1], startAdd[2], startAdd[3] };

            // The image goes out in 256-byte chunks plus one shorter tail. Example: length 1000
            // gives 3 full chunks and a remainder of 232, so 4 chunks in all.
            num = length / 256;
            tempLen = (byte)(length % 256);
            if (tempLen != 0)
                num++;

            for (int j = 0; j < num; j++)
            {
                if (!ispForm.stopRun)
                {
                    // finalLen is the byte count minus one. It stays 0xFF (256 bytes) except on a
                    // short final chunk, which gets 231 for a 232-byte tail.
                    if (j == num - 1 && tempLen != 0)
                        finalLen = (byte)(tempLen - 1);

                    flag = order.Write(dataAdd, downloadData, finalLen, dataPos);
                    if (!flag)
                    {
                        return flag;
                    }

                    // dataPos and the target address both advance by the number of bytes just
                    // written.
                    dataPos = dataPos + finalLen + 1;

                    dataAdd = AddressUpdate(dataAdd, finalLen + 1);

                    ispForm.UpdateProgressBar();

                    ispForm.stopMessage.WaitOne();
                }
                else
                {
                    return false;
                }
            }

            return flag;
        }
        #endregion

        #region 校验数据
        /// <summary>
        /// 校验已下载到flash中的数据
        /// </summary>
        /// <returns></returns>
        public bool VerifyData()
        {
            bool flag = false;
            int dataPos = 0;
            int num;
            byte tempLen;
            byte finalLen = 255;
            byte[] readData = new byte[256];
            // Walks the same chunks as DownLoadFile from the same start address, so each chunk
            // read back lines up with the bytes that were written.
            byte[] readAdd = new byte[] { startAdd[0], startAdd[1], startAdd[2], startAdd[3] };

            num = length / 256;
            tempLen = (byte)(length % 256);
            if (tempLen != 0)
                num++;

            for (int j = 0; j < num; j++)
            {
                if (!ispForm.stopRun)
                {
                    if (j == num - 1 && tempLen != 0)
                        finalLen = (byte)(tempLen - 1);

                    flag = order.Read(readAdd, readData, finalLen, 0);
                    if (!flag)
                    {
                        return flag;
                    }

                    // Only the first finalLen + 1 bytes of the reused buffer are compared. The
                    // first mismatch ends verification with false.
                    for (int k = 0; k <= finalLen; k++)
                    {
                        if (readData[k] != downloadData[dataPos])
                        {
                            return false;
                        }
                        dataPos++;
                    }

                    readAdd = AddressUpdate(readAdd, finalLen + 1);

                    ispForm.UpdateProgressBar();

                    ispForm.stopMessage.WaitOne();
                }
                else
                {
                    return false;
                }
            }

            return flag;
        }
        #endregion

        #region 更新地址
        /// <summary>
        /// 更新下一次读写操作的起始地址
        /// </summary>
        /// <param name="oldAdd"></param>
        /// <param name="offset"></param>
        private byte[] AddressUpdate(byte[] oldAdd, int offset)
        {
            byte[] tempAdd;
            byte[] newAdd = new byte[4];
            // Packs the four big-endian bytes into an int before adding the offset. Example: 08 00
            // FF 00 plus 256 gives 08 01 00 00.
            int add = (oldAdd[0] << 24) + (oldAdd[1] << 16) + (oldAdd[2] << 8) + oldAdd[3];
            add += offset;
            // BitConverter gives the bytes in machine order; reversing them yields big-endian on a
            // little-endian machine.
            tempAdd = BitConverter.GetBytes(add);
            for (int j = 0; j < tempAdd.Length; j++)
            {
                newAdd[j] = tempAdd[tempAdd.Length - 1 - j];
            }
            return newAdd;
        }
        #endregion

        #region 擦除函数
        /// <summary>
        /// 擦除整片flash
        /// </summary>
        /// <returns></returns>
        public bool ErasrAllMemory()
        {
            bool flag = false;
            // supportCmd holds strings such as "0x43" built in GetMcuInfo. If neither erase
            // command is listed, nothing is erased and false is returned.
            if (supportCmd.Contains("0x43"))
            {
                flag = order.Erase();
            }
            else if (supportCmd.Contains("0x44"))
            {
                flag = order.ExtendedErase(new byte[] { 0xff, 0xff, 0x00 });
            }

            return flag;
        }

        /// <summary>
        /// 擦除指定的区域
        /// </summary>
        /// <returns></returns>
        public bool EraseDefinedMemory()
        {
            bool flag = false;
            // Pages are erased in groups of at most ten. Example: pages 3..25 is 23 pages, so
            // three commands of 10, 10 and 3.
            int maxPageCodeNum = 10;
            int codeNum;
            int extraNum;
            int num;
            byte[] pageCode = null;
            int start = startPage;
            int end = endPage;
            num = end - start + 1;
            extraNum = num % maxPageCodeNum;
            codeNum = num / maxPageCodeNum;
            if (extraNum != 0)
                codeNum++;

            for (int j = 0; j < codeNum; j++)
            {
                if (!ispForm.stopRun)
                {
                    if (j == codeNum - 1 && extraNum != 0)
                        maxPageCodeNum = extraNum;

                    if (supportCmd.Contains("0x43"))
                    {
                        pageCode = GetErasePageCode(start, start + maxPageCodeNum - 1);
                        // As with reads and writes, the count byte is the number of pages minus
                        // one.
                        flag = order.PageErase((byte)(maxPageCodeNum - 1), pageCode);
                    }
                    else if (supportCmd.Contains("0x44"))
                    {
                        pageCode = GetExtendErasePageCode(start, start + maxPageCodeNum - 1);
                        flag = order.ExtendedPageErase((byte)(maxPageCodeNum - 1), pageCode);
                    }

                    if (!flag)
                    {
                        return flag;
                    }

                    // The next group starts right after the pages just erased.
                    start += maxPageCodeNum;

                    ispForm.UpdateProgressBar();

                    ispForm.stopMessage.WaitOne();
                }
                else
                {
                    return false;
                }
            }
            return flag;
        }

        /// <summary>
        /// 由指定的起始和结束页码得到用于下载区间的擦除代码(针对命令0x43)
        /// </summary>
        /// <param name="startPage"></param>
        /// <param name="endPage"></param>
        /// <returns></returns>
        private byte[] GetErasePageCode(int startPage, int endPage)
        {
            // One byte per page number. Example: (5, 7) gives {5, 6, 7}.
            int num = endPage - startPage;
            byte[] pageCode = new byte[num + 1];
            for (int i = 0; i <= num; i++)
            {
                pageCode[i] = (byte)(startPage + i);
            }
            return pageCode;
        }

        /// <summary>
        /// 由指定的起始和结束页码得到用于下载区间的擦除代码(针对命令0x44)
        /// </summary>
        /// <param name="startPage"></param>
        /// <param name="endPage"></param>
        /// <returns></returns>
        private byte[] GetExtendErasePageCode(int startPage, int endPage)
        {
            int num = endPage - startPage;
            // Two bytes per page, high byte first. Example: page 300 becomes 0x01, 0x2C.
            byte[] pageCode = new byte[(num + 1) * 2];
            for (int i = 0; i < pageCode.Length; i += 2)
            {
                pageCode[i] = (byte)(startPage >> 8);
                pageCode[i + 1] = (byte)startPage;
                startPage++;
            }
            return pageCode;
        }
        #endregion

        #region 获取信息
        public bool GetMcuInfo(ref string firmwareVer, ref string PID, ref string MCUFlash)
        {
            byte tempValue = 0x00;
            byte[] flashCap;

            #region 得到支持的命令
            if (order.GetSupportCmd())
            {
                // InfoSet[0] is skipped. Each later byte becomes "0x" plus two uppercase hex
                // digits, matching the strings tested in the erase methods.
                supportCmd = new string[order.InfoSet.Length - 1];
                for (int i = 0; i < supportCmd.Length; i++)
                {
                    supportCmd[i] = "0x" + order.InfoSet[i + 1].ToString("X2");
                }
            }
            else
            {
                ispForm.ShowError(ispForm.rm.GetString("GetOrderFail"));
                return false;
            }
            #endregion

            #region 得到PID
            if (order.GetPID())
            {
                // Two bytes become four uppercase hex digits; for example, {0x04, 0x13} gives
                // "0413".
                PID = order.InfoSet[0].ToString("X2") + order.InfoSet[1].ToString("X2");
            }
            else
            {
                ispForm.ShowError(ispForm.rm.GetString("ReadPIDFail"));
                return false;
            }
            #endregion

            #region 读取Flash容量信息，并解析
            flashCap = GetFlashInfo(PID);
            if (flashCap == null)
            {
                ispForm.ShowError(ispForm.rm.GetString("ReadFlashFail"));
                return false;
            }
            else
            {
                // The two bytes are little-endian. Example: {0x80, 0x00} gives 128.
                this.flashCap = (flashCap[1] << 8) + flashCap[0];
                MCUFlash = this.flashCap.ToString();
                if (PID == "0413")
                {
                    // For "0413" the size read from the device is replaced with 1024.
                    this.flashCap = 1024;
                    MCUFlash = "1024";
                }


                if (!DealFlashData(PID))
                {
                    return false;
                }
            }
            #endregion

            #region 得到Firmware version
            if (order.GetVersion(ref tempValue))
            {
                string str = tempValue.ToString("X2");
                // Splits the two hex digits around a dot. Example: 0x22 gives "2.2".
                firmwareVer = str.Substring(0, 1) + "." + str.Substring(1, 1);
            }
            else
            {
                ispForm.ShowError(ispForm.rm.GetString("ReadFWFail"));
                return false;
            }
            #endregion
            return true;
        }

        /// <summary>
        /// 获取Flash容量
        /// </summary>
        /// <param name="PID"></param>
        /// <returns></returns>
        private byte[] GetFlashInfo(string PID)
        {
            byte[] memory = new byte[2];
            byte[] flashCapAdd = new byte[] { 0x1F, 0xFF, 0xF7, 0xE0 };
            // The address the size is read from depends on the PID.
            if (PID == "0444" || PID == "0440" || PID == "0448" || PID == "0442")
            {
                flashCapAdd = new byte[] { 0x1F, 0xFF, 0xF7, 0xCC };
            }
            else if (PID == "0413")
            {
                flashCapAdd = new byte[] { 0x08, 0x08, 0x00, 0x00 };
            }
            // The length argument 1 requests two bytes. A failed read gives null, which GetMcuInfo
            // reports as an error.
            if (!order.Read(flashCapAdd, memory, 1, 0))
            {
                memory = null;
            }
            return memory;
        }

        /// <summary>
        /// 处理读到的Flash中的数据
        /// </summary>
        /// <param name="PID"></param>
        /// <returns></returns>
        private bool DealFlashData(string PID)
        {
            bool flag = true;
            pageCap = 0;
            // Sizes 16-128 KB give 1 KB pages and 256-512 KB give 2 KB pages. Sizes 33-63, 129-255
            // and above 512 leave pageCap at 0, so the part is rejected unless its PID is "0448".
            // Example: 256 KB gives 2 KB pages and flashPage 128.
            if (flashCap >= 16 && flashCap <= 32)
            {
                pageCap = 1 * 1024;
            }
            else if (flashCap >= 64 && flashCap <= 128)
            {
                pageCap = 1 * 1024;
            }
            else if (flashCap >= 256 && flashCap <= 512)
            {
                pageCap = 2 * 1024;
            }

            if (PID == "0448")
                pageCap = 2 * 1024;

            if (PID != "0413" && pageCap != 0)
            {
                flashPage = flashCap * 1024 / pageCap;
            }
            else if (PID == "0413")
            {
                // "0413" ignores pageCap here and uses the twelve-entry sector table built by
                // SectorAddress.
                flashPage = 12;
                SectorAddress();
            }
            else
            {
                ispForm.ShowError(ispForm.rm.GetString("NotSupportMCU"));
                flag = false;
            }
            return flag;
        }
        #endregion

        #region 预处理烧录文件数据
        /// <summary>
        /// 预先处理待烧录的文件中的数据
        /// </summary>
        /// <param name="fileName">带烧录的文件名</param>
        /// <param name="InputAdd">用户输入的写入地址</param>
        /// <returns></returns>
        public bool PrepareWrite(string fileName, string InputAdd)
        {
            bool flag = false;
            downloadData = null;
            // For HEX files ReadFile writes the load address into startAdd. For BIN files startAdd
            // keeps its previous value until AddIsCorrect parses InputAdd.
            if (file.ReadFile(fileName, startAdd))
            {
                downloadData = file.fileData;
                // length may later be cut down by AddIsCorrect, so it can end up smaller than
                // downloadData.Length.
                length = downloadData.Length;
                flag = AddIsCorrect(fileName, InputAdd);
            }
            return flag;
        }

        /// <summary>
        /// 判断用户输入的写入起始地址是否合法
        /// </summary>
        /// <param name="add"></param>
        /// <returns></returns>
        private bool AddIsCorrect(string fileName, string addStr)
        {
            bool flag = true;
            // EndAdd is exclusive: 0x08100000 (1 MB above the base) for "0413", or the base plus
            // flashPage times pageCap.
            int StartAdd = 0x08000000;
            int EndAdd;

            if (ispForm.PID == "0413")
            {
                EndAdd = 0x08100000;
            }
            else
            {
                EndAdd = StartAdd + (flashPage * pageCap);
            }
            if (fileName.ToLowerInvariant().Contains(".bin"))
            {
                // BIN files need exactly seven hex digits, such as "8000000", which GetByteAddress
                // pads to eight. HEX files skip this and check the address taken from the file.
                if (addStr.Length != 7)
                {
                    ispForm.ShowError(ispForm.rm.GetString("AddrLengthNotEnough"));
                    return false;
                }
                if (!GetByteAddress(addStr))
                {
                    return false;
                }
            }

            int add = ((startAdd[0] << 24) + (startAdd[1] << 16) + (startAdd[2] << 8) +
                startAdd[3]);
            if (add < StartAdd)
            {
                ispForm.ShowError(ispForm.rm.GetString("StartAddrIncorrect"));
                return false;
            }
            else if (add > EndAdd - 1)
            {
                ispForm.ShowError(ispForm.rm.GetString("StartAddrToolarge") + string.Format("{0:X}", EndAdd - 1));
                return false;
            }

            // If the image runs past the end, the user can keep only the part that fits. Example:
            // EndAdd 0x08010000, add 0x0800FF00 and length 0x200 give a new length of 0x100.
            if (length + add > EndAdd)
            {
                if (DialogResult.Yes == MessageBox.Show(ispForm.rm.GetString("DataTooLong"), ispForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    length = EndAdd - add;
                    // length is then rounded down to a multiple of four.
                    length -= length % 4;              //must be an integer multiple of 4
                }
                else
                {
                    return false;
                }
            }
            return flag;
        }

        /// <summary>
        /// 将字符串形式的地址写入startAdd变量中
        /// </summary>
        /// <param name="add"></param>
        /// <returns></returns>
        private bool GetByteAddress(string add)
        {
            int j;
            int num = 3;
            byte value = 0;
            bool flag = true;
            // Pads to eight digits, then parses pairs from the right into startAdd[3] down to
            // startAdd[0]. Example: "8001000" becomes 08 00 10 00.
            add = add.PadLeft(8, '0');
            for (j = add.Length - 2; j >= 0; j -= 2)
            {
                if (HexToByte(add.Substring(j, 2), ref value))
                {
                    startAdd[num--] = value;
                }
                else
                {
                    flag = false;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// 将输入的地址字符串从16进制转换为byte
        /// </summary>
        /// <param name="str"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool HexToByte(string str, ref byte value)
        {
            bool flag = true;
            try
            {
                // NumberStyles.HexNumber takes bare hex digits only, so a "0x" prefix fails and is
                // reported as illegal input.
                value = byte.Parse(str, System.Globalization.NumberStyles.HexNumber);
            }
            catch (Exception)
            {
                flag = false;
                ispForm.ShowError(ispForm.rm.GetString("InputIllegal"));
            }
            return flag;
        }
        #endregion

        #region 判断选中的区域是否受保护
        public bool IsCanErase(string eraseMode)
        {
            bool flag = false;
            // The erase mode is matched against the localized button text, so a full erase checks
            // every protection byte.
            if (eraseMode == ispForm.rm.GetString("EraseAllButton"))
            {
                flag = IsWriteProtect();
            }
            else
            {
                flag = VerifyProtectWord();     //校验写保护字中状态是否受保护
            }

            // true from either check means a protected area was found, so erasing is refused.
            if (flag)
            {
                ispForm.ShowError(ispForm.rm.GetString("SectorCannotEraser"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// 用户未选择部分擦除模式时，判断写保护字的四个字节是否都为初值，
        /// 若否，则放弃执行擦除，并提示用户重新设置擦除模式。
        /// </summary>
        private bool IsWriteProtect()
        {
            bool flag = false;
            byte[] protectWord = GetWRPValue();
            if (ispForm.PID == "0413")
            {
                for (int i = 0; i < 2; i++)
                {
                    // (x ^ c) == 0 simply means x == c. For "0413", byte 0 equal to 0x00 or byte 1
                    // equal to 0xF0 counts as protected.
                    if (i == 0 && (protectWord[0] ^ 0x00) == 0)
                    {
                        flag = true;
                        break;
                    }
                    if (i == 1 && (protectWord[1] ^ 0xF0) == 0)
                    {
                        flag = true;
                    }
                }
            }
            else
            {
                // How many protection bytes are checked depends on the flash size: one up to 32
                // KB, two up to 64 KB, four from 128 to 512 KB. Any byte other than 0xFF counts as
                // protected. Sizes outside these tiers check nothing and return false.
                if (flashCap <= 32)
                {
                    if ((protectWord[0] ^ 0xff) != 0)
                    {
                        flag = true;
                    }
                }
                else if (flashCap <= 64)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        if ((protectWord[i] ^ 0xff) != 0)
                        {
                            flag = true;
                            break;
                        }
                    }
                }
                else if (flashCap >= 128 && flashCap <= 512)      //flash容量大于等于128K
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if ((protectWord[i] ^ 0xff) != 0)
                        {
                            flag = true;
                            break;
                        }
                    }
                }
            }

            return flag;
        }

        /// <summary>
        /// 用户选择部分擦除时，判断选定的扇区中是否含有受保护的扇区
        /// 目前的实现是只要选择擦除的扇区中有一个受保护，就作为受保护处理
        /// 保护字的值，0代表受保护，1代表未保护
        /// </summary>
        private bool VerifyProtectWord()
        {
            // factor is the number of pages covered by one protection bit: 4, or 2 above 128 KB.
            int factor = 4;
            byte end = endPage;
            byte[] protectWord = GetWRPValue();
            if (ispForm.PID == "0413")
            {
                // Either byte marks the sectors protected, as in IsWriteProtect.
                for (int j = 0; j < 2; j++)
                {
                    if (j == 0 && (protectWord[0] ^ 0x00) == 0)
                    {
                        return true;
                    }
                    if (j == 1 && (protectWord[1] ^ 0xF0) == 0)
                    {
                        return true;
                    }
                }
                return false;
            }
            // Above 128 KB, pages 62 and up share bit 7 of byte 3. If that bit is clear the range
            // is protected. A range lying wholly in that region returns false at once; otherwise
            // the end is clamped to page 61 so the per-bit check stays within bits 0-30.
            if (flashCap > 128)
            {
                factor = 2;
                if (end >= 62)
                {
                    if ((protectWord[3] & 0x80) == 0)
                    {
                        return true;
                    }
                    if (startPage >= 62)
                    {
                        return false;
                    }
                    end = 61;
                }
            }
            // Turns page numbers into protection-bit indices. Example: 64 KB with pages 5..9 gives
            // bits 1..2.
            int start = startPage / factor;
            end /= (byte)factor;
            return IsWriteProtect(start, end, protectWord);
        }

        /// <summary>
        /// 从读出的OptionWord中取得写保护字，取值位置从OptionWord[8]开始
        /// </summary>
        public byte[] GetWRPValue()
        {
            // Reads from r_optionWord, so ReadOptionWord must have filled it first. "0413" takes
            // bytes 8 and 9; other parts take bytes 8, 10, 12 and 14.
            int k = 8;
            byte[] protectWord = new byte[4];
            if (ispForm.PID == "0413")
            {
                protectWord = new byte[2];
                for (int j = 0; j < protectWord.Length; j++)
                {
                    protectWord[j] = r_optionWord[k];
                    k++;
                }
            }
            else
            {
                for (int j = 0; j < protectWord.Length; j++)
                {
                    protectWord[j] = r_optionWord[k];
                    k += 2;     //每两个字节中只有一个字节有效，须跳过一个字节
                }
            }
            return protectWord;
        }

        /// <summary>
        /// 判断指定的起始扇区和结束扇区是否受到保护
        /// </summary>
        /// <param name="startSector"></param>
        /// <param name="endSector"></param>
        /// <param name="WRP"></param>
        /// <returns></returns>
        private bool IsWriteProtect(int startSector, int endSector, byte[] WRP)
        {
            int k;
            bool flag = false;
            byte temp = 0xff;
            byte bitFlag;
            int i = startSector;
            while (i <= endSector)
            {
                bitFlag = 0x01;     //初始化扇区状态初值
                // Bit i sits in byte i / 8, at position i % 8. Example: bit 10 is WRP[1] & 0x04.
                k = i / 8;
                temp = WRP[k];
                if (i % 8 != 0)
                {
                    bitFlag <<= i % 8;  //得到相应bit位置位后的值
                }
                if ((temp & bitFlag) == 0)     //bit位被置零，表示受保护
                {
                    flag = true;
                    break;
                }
                i++;
            }
            return flag;
        }
        #endregion

        #region 检查设定是否符合要求
        /// <summary>
        /// 擦除区域检查
        /// </summary>
        public void GetUsedMemory()
        {
            int flashStartAdd = 0x8000000;
            int tempAddressValue = (startAdd[0] << 24) + (startAdd[1] << 16) + (startAdd[2] << 8) + startAdd[3];
            if (ispForm.PID == "0413")
            {
                endPage = 0;
                for (int j = 0; j < 12; j++)
                {
                    // Finds the sector that holds the image start, the first one that ends above
                    // it. pageCap is left holding that sector's size in KB, not bytes.
                    if (tempAddressValue < Convert.ToInt32(flash_Address[j], 16) + Convert.ToInt32(flash_pageCap[j]) * 1024)
                    {
                        pageCap = Convert.ToInt32(flash_pageCap[j]);
                        startPage = (byte)j;
                        sectorIndex = j;
                        break;
                    }
                }
                // allValue is the exclusive end address of the image. It is compared against
                // cumulative sector ends from 16 KB to 1024 KB. Example: start 0x08000000 with 40
                // KB gives endPage 2. An end beyond 1024 KB leaves endPage at 0.
                int allValue = length + tempAddressValue;
                if (allValue <= flashStartAdd + 16 * 1024)
                {
                    endPage = 0;
                }
                else if (flashStartAdd + 16 * 1024 < allValue && allValue <= flashStartAdd + 32 * 1024)
                {
                    endPage = 1;
                }
                else if (flashStartAdd + 32 * 1024 < allValue && allValue <= flashStartAdd + 48 * 1024)
                {
                    endPage = 2;
                }
                else if (flashStartAdd + 48 * 1024 < allValue && allValue <= flashStartAdd + 64 * 1024)
                {
                    endPage = 3;
                }
                else if (flashStartAdd + 64 * 1024 < allValue && allValue <= flashStartAdd + 128 * 1024)
                {
                    endPage = 4;
                }
                else if (flashStartAdd + 128 * 1024 < allValue && allValue <= flashStartAdd + 256 * 1024)
                {
                    endPage = 5;
                }
                else if (flashStartAdd + 256 * 1024 < allValue && allValue <= flashStartAdd + 384 * 1024)
                {
                    endPage = 6;
                }
                else if (flashStartAdd + 384 * 1024 < allValue && allValue <= flashStartAdd + 512 * 1024)
                {
                    endPage = 7;
                }
                else if (flashStartAdd + 512 * 1024 < allValue && allValue <= flashStartAdd + 640 * 1024)
                {
                    endPage = 8;
                }
                else if (flashStartAdd + 640 * 1024 < allValue && allValue <= flashStartAdd + 768 * 1024)
                {
                    endPage = 9;
                }
                else if (flashStartAdd + 768 * 1024 < allValue && allValue <= flashStartAdd + 896 * 1024)
                {
                    endPage = 10;
                }
                else if (flashStartAdd + 896 * 1024 < allValue && allValue <= flashStartAdd + 1024 * 1024)
                {
                    endPage = 11;
                }
            }
            else
            {
                // Uniform pages use integer division. Example: start 0x08000800, length 0x1800 and
                // 1 KB pages give startPage 2 and endPage 0x1FFF / 0x400 = 7.
                startPage = (byte)((tempAddressValue - flashStartAdd) / pageCap);
                endPage = (byte)((tempAddressValue + length - 1 - flashStartAdd) / pageCap);
            }
        }
        /// <summary>
        /// 得到进度条需设定的进度步长
        /// </summary>
        /// <param name="type">选择得到哪个操作的进度长度</param>
        public int GetProgressNum(string type)
        {
            int num = 0;
            if (ispForm.PID == "0413")
            {
                // For "0413", pageCap becomes the KB size of the sector found by GetUsedMemory.
                pageCap = Convert.ToInt32(flash_pageCap[sectorIndex]);
            }
            if (type == "Read") //上载
            {
                // One step per 256-byte read. For "0413" the step count is fixed at 4096, which is
                // 1024 KB divided by 256, the total of all twelve sectors.
                num = flashPage * (pageCap / 256);
                if (ispForm.PID == "0413")
                {
                    num = 16 * 1024 / 4;
                }
            }
            else if (type == "Erase")   //擦除
            {
                // Counts groups of ten pages, matching EraseDefinedMemory.
                int tempPageNum = endPage - startPage + 1;
                num = tempPageNum / 10;
                if (tempPageNum % 10 != 0)
                {
                    num += 1;
                }
            }
            else if (type == "Write" || type == "Verify")       //下载/校验
            {
                // Counts 256-byte chunks, rounded up, matching DownLoadFile and VerifyData.
                num = length / 256;
                if (length % 256 != 0)
                {
                    num += 1;
                }
            }
            return num;
        }
        public void SectorAddress()
        {
            // value fills hex digits 4-5 of the address, so one unit is 4 KB. Adding 4, 16 or 32
            // steps over 16, 64 or 128 KB, giving starts 08000000, 08004000, 08008000, 0800C000,
            // 08010000, 08020000 and so on up to 080E0000.
            byte value = 0x00;
            flash_Address = new string[12];
            flash_pageCap = new string[12] { "16", "16", "16", "16", "64", "128", "128", "128", "128", "128", "128", "128" };
            for (int i = 0; i < flash_pageCap.Length; i++)
            {
                if (flash_pageCap[i] == "16")
                {
                    flash_Address[i] = "080" + value.ToString("X2") + "000";
                    value += 0x04;
                }
                else if (flash_pageCap[i] == "64")
                {
                    flash_Address[i] = "080" + value.ToString("X2") + "000";
                    value += 0x04 * 4;
                }
                else if (flash_pageCap[i] == "128")
                {
                    flash_Address[i] = "080" + value.ToString("X2") + "000";
                    value += 0x04 * 8;
                }
            }
        }
        #endregion
    }
}
