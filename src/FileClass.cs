/*
 * Loads a firmware image from a .bin file or an Intel HEX text file into one flat byte array, and
 * writes flash contents read back from a device to .bin or .hex files. ReadFile leaves the image
 * in fileData, padded with 0xFF to a multiple of four bytes. For HEX input it also fills the
 * caller's four-byte, big-endian startAdd array with the load address through GetHexFileStartAdd.
 * For output, GetPageHead and GetPageStr format single HEX records with their checksums, the
 * caller collects them, and WriteHexFile or WriteBinFile puts them on disk. Failures go to the
 * owning form's ShowError and give a false return instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ISP
{
    /// <summary>
    /// 处理读写文件
    /// </summary>
    class FileClass
    {
        /// <summary>
        /// These two are fields rather than locals so that the catch block in ReadFile can close
        /// whichever one was open when an exception cut the read short.
        /// </summary>
        FileStream readStream = null;
        StreamReader rHexFile = null;

        /// <summary>
        /// Result of the last successful .bin or .hex read. It is replaced on each such call, and
        /// its length is then a multiple of four.
        /// </summary>
        public byte[] fileData = null;
        private ISPForm ispForm = null;

        public FileClass(ISPForm form)
        {
            ispForm = form;
        }

        #region 读文件
        /// <summary>
        /// 读.bin或.hex文件中的数据
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="startAdd"></param>
        /// <returns></returns>
        public bool ReadFile(string fileName, byte[] startAdd)
        {
            try
            {
                // Cleared first so that the catch block never closes a stream left over from an
                // earlier call.
                rHexFile = null;
                readStream = null;

                readStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                if (readStream.Length == 0)
                {
                    readStream.Close();
                    ispForm.ShowError("文件为空");
                    return false;
                }

                // The extension test is a case-insensitive substring match. A name with neither
                // ".bin" nor ".hex" falls through, returns true and leaves fileData as it was.
                if (fileName.ToLowerInvariant().Contains(".bin"))
                {
                    if (readStream.Length % 4 != 0)
                    {
                        // Example: a 10-byte file gives dataAdd 2 and a 12-byte array whose bytes
                        // 10 and 11 are set to 0xFF before the read.
                        long dataAdd = 4 - readStream.Length % 4;
                        fileData = new byte[readStream.Length + dataAdd];
                        for (int i = 0; i < dataAdd; i++)
                        {
                            fileData[readStream.Length + i] = 0xff;
                        }
                        // The read asks for the padded length, but the stream holds only the real
                        // bytes, so the 0xFF padding after them stays in place.
                        readStream.Read(fileData, 0, (int)(readStream.Length + dataAdd));
                    }
                    else
                    {
                        fileData = new byte[readStream.Length];
                        readStream.Read(fileData, 0, (int)readStream.Length);
                    }
                }
                else if (fileName.ToLowerInvariant().Contains(".hex"))
                {
                    bool flag = false;
                    List<byte> tempList = new List<byte>();
                    // The reader wraps readStream, so closing rHexFile also closes the file
                    // stream.
                    rHexFile = new StreamReader(readStream);
                    string tempStr = rHexFile.ReadLine();
                    // FileFormatJudge closes the reader itself when it rejects a line, so
                    // returning here leaves no stream open.
                    if (!FileFormatJudge(tempStr))
                    {
                        return false;
                    }

                    int baseAddValue = 0;
                    int writeAdd = -1;
                    int startAddress = -1;
                    // Record layout: ':' at 0, byte count at 1-2, 16-bit address at 3-6, record
                    // type at 7-8, data from 9, and the checksum in the last two characters. Type
                    // 04 carries the upper 16 address bits.
                    if (tempStr.Substring(7, 2) == "04")
                    {
                        flag = true;
                        GetHexFileStartAdd(tempStr, "baseAdd", startAdd);
                        // Takes the four digits just before the two checksum digits, which are the
                        // record's two data bytes. For example, ":020000040800F2" gives "0800", so
                        // the base is 0x08000000. Any trailing whitespace on the line would shift
                        // this window.
                        baseAddValue = Convert.ToInt32(tempStr.Substring(tempStr.Length - 6, 4), 16) << 16;
                    }
                    int j = 0;
                    byte dataLen = 0;
                    // A first line that is not a type 04 record is taken by the loop as well.
                    string firstLine = flag ? null : tempStr;
                    while ((tempStr = firstLine ?? rHexFile.ReadLine()) != null)
                    {
                        firstLine = null;
                        if (!FileFormatJudge(tempStr))
                        {
                            return false;
                        }

                        // Type 00 is a data record. Its bytes are appended to tempList so that the
                        // list stays contiguous from the first data address.
                        if (tempStr.Substring(7, 2) == "00")
                        {
                            byte dataPos = 9;
                            // The full address is the current base plus the record's 16-bit
                            // offset.
                            writeAdd = baseAddValue + Convert.ToInt32(tempStr.Substring(3, 4), 16);
                            // The first data record fixes the image start. Its offset goes into
                            // startAdd[2..3], while startAdd[0..1] change only if the first line
                            // was a type 04 record.
                            if (startAddress == -1)
                            {
                                GetHexFileStartAdd(tempStr, "offsetAdd", startAdd);
                                startAddress = writeAdd;
                            }
                            // k is the gap between this record and the end of the previous one,
                            // filled with 0xFF. Example: 16 bytes at 0x08000000 set startAddress
                            // to 0x08000010, so a next record at 0x08000020 adds 16 bytes of 0xFF
                            // first. A record at a lower address adds no fill.
                            int k = writeAdd - startAddress;
                            if (k > 0)
                            {
                                for (int m = 0; m < k; m++)
                                {
                                    tempList.Add(0xff);
                                }
                            }
                            // The byte count comes from characters 1-2. Each data byte is then two
                            // hex digits, starting at character 9.
                            dataLen = Convert.ToByte(tempStr.Substring(1, 2), 16);
                            for (int i = 0; i < dataLen; i++)
                            {
                                tempList.Add(Convert.ToByte(tempStr.Substring(dataPos, 2), 16));
                                dataPos += 2;
                            }
                            // startAddress now holds the next expected address, which the gap
                            // check on the following data record compares against.
                            startAddress = writeAdd + dataLen;
                        }
                        // Type 01 (end of file) stops the loop. Record types other than 00, 01 and
                        // 04 are read but ignored.
                        if (tempStr.Substring(7, 2) == "01")
                        {
                            break;
                        }
                        else if (tempStr.Substring(7, 2) == "04")
                        {
                            // A later type 04 record changes the base for the data records that
                            // follow, but it does not touch startAdd.
                            baseAddValue = Convert.ToInt32(tempStr.Substring(tempStr.Length - 6, 4), 16) << 16;
                            flag = true;
                        }
                    }
                    rHexFile.Close();
                    // Pads the image to a multiple of four. Example: 30 bytes gives j = 30 and 4 -
                    // 30 % 4 = 2 added bytes, for 32 in all.
                    if (tempList.Count % 4 != 0)
                    {
                        j = tempList.Count;
                        for (int i = 0; i < 4 - j % 4; i++)
                        {
                            tempList.Add(0xff);
                        }
                    }
                    fileData = tempList.ToArray();
                }
                readStream.Close();
                return true;
            }
            catch (Exception ex)
            {
                // Streams are closed here only when FileStatus.FileIsOpen returns 1. Closing
                // rHexFile closes readStream under it, which is why only one of the two is closed.
                if (FileStatus.FileIsOpen(fileName) == 1)
                {
                    if (rHexFile != null)
                    {
                        rHexFile.Close();
                    }
                    else if (readStream != null)
                    {
                        readStream.Close();
                    }
                }
                ispForm.ShowError(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 将烧录数据以十六进制文本写入日志文件
        /// </summary>
        /// <param name="readData"></param>
        private void WriteLog(byte[] readData)
        {
            try
            {
                string readDataStr = ConvertByteToString(readData);
                // Inserts a line break after every 32 hex characters, which is 16 bytes of data
                // per log line.
                string s = Regex.Replace(readDataStr, "(.{32})", "$1" + Environment.NewLine);

                // File.Create does not create folders, so the "日志" directory must already exist
                // under the application's base directory. Otherwise the exception reaches the
                // message box below.
                string filename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "日志", "hex解析" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt");

                if (!File.Exists(filename))
                {
                    File.Create(filename).Dispose();
                }

                // FileMode.Create truncates, so each call replaces that day's log file instead of
                // appending to it.
                using (FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
                {
                    Byte[] buffer = Encoding.Default.GetBytes(s);
                    fs.Write(buffer, 0, buffer.Length);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("写Log文件出错！\r\n" + ex.Message, "Log", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 将byte[]数据转换为字符串string
        /// </summary>
        /// <param name="readData"></param>
        /// <returns></returns>
        private string ConvertByteToString(byte[] readData)
        {
            string str = string.Empty;

            for (int i = 0; i < readData.Length; i++)
            {
                // Two uppercase hex digits per byte with no separator; for example, {0x0A, 0xFF}
                // becomes "0AFF".
                str += readData[i].ToString("X2");
            }
            return str.Trim();
        }

        /// <summary>
        /// 判断.hex文件中的每一行数据是否是以“:”开头，若否，则返回false，上层函数会显示错误提示
        /// </summary>
        /// <param name="hexStr"></param>
        /// <returns></returns>
        private bool FileFormatJudge(string hexStr)
        {
            bool flag = true;
            // The empty-string test comes first so that Substring is never called on an empty
            // line. Closing rHexFile here is why ReadFile can simply return false after a
            // rejection.
            if (hexStr == "" || hexStr.Substring(0, 1) != ":")
            {
                rHexFile.Close();
                flag = false;
                ispForm.ShowError(".hex文件中数据格式不正确");
            }
            return flag;
        }

        /// <summary>
        /// 得到.hex文件数据下载的开始地址，若是.bin文件不需调用此函数
        /// </summary>
        /// <param name="str">addStr为处理后的每一行数据</param>
        /// <param name="addType">数据地址的类型，可选：baseAdd基地址，offsetAdd偏移量</param>
        /// <param name="startAdd"></param>
        private void GetHexFileStartAdd(string str, string addType, byte[] startAdd)
        {
            // "baseAdd" copies the type 04 record's two data bytes (characters 9-12) into
            // startAdd[0..1]. "offsetAdd" copies the data record's address field (characters 3-6)
            // into startAdd[2..3]. For example, ":10100000..." gives startAdd[2] = 0x10 and
            // startAdd[3] = 0x00.
            if (addType == "baseAdd")
            {
                startAdd[0] = Convert.ToByte(str.Substring(9, 2), 16);
                startAdd[1] = Convert.ToByte(str.Substring(11, 2), 16);
            }
            else if (addType == "offsetAdd")
            {
                startAdd[2] = Convert.ToByte(str.Substring(3, 2), 16);
                startAdd[3] = Convert.ToByte(str.Substring(5, 2), 16);
            }
        }
        #endregion

        #region 写文件
        /// <summary>
        /// 写数据到.bin文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="readData"></param>
        /// <returns></returns>
        public bool WriteBinFile(string fileName, List<byte[]> readData)
        {
            bool flag = true;
            FileStream writeStream = null;
            try
            {
                // FileMode.Create overwrites any existing file.
                writeStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                // Chunks are written back to back in list order with nothing between them, so the
                // file is the flash image laid out in read order.
                foreach (byte[] data in readData)
                {
                    writeStream.Write(data, 0, data.Length);
                }
                writeStream.Flush();
            }
            catch (Exception ex)
            {
                flag = false;
                ispForm.ShowError(ex.Message);
            }
            finally
            {
                if (writeStream != null)
                {
                    writeStream.Close();
                }
            }
            return flag;
        }

        /// <summary>
        /// 写数据到.hex文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="readData"></param>
        /// <returns></returns>
        public bool WriteHexFile(string fileName, List<string> readData)
        {
            bool flag = true;
            FileStream fileStream = null;
            StreamWriter writeStream = null;
            try
            {
                fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                writeStream = new StreamWriter(fileStream);
                // Each string already ends in CRLF line breaks from GetPageHead and GetPageStr, so
                // nothing is added between entries.
                foreach (string data in readData)
                {
                    writeStream.Write(data);
                }
                writeStream.Flush();
            }
            catch (Exception ex)
            {
                flag = false;
                ispForm.ShowError(ex.Message);
            }
            finally
            {
                // Closing the writer also closes fileStream. The else branch covers the case where
                // the StreamWriter was never created.
                if (writeStream != null)
                {
                    writeStream.Close();
                }
                else if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
            return flag;
        }

        /// <summary>
        /// 得到.hex文件中一个页的基本信息
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetPageHead(byte[] data)
        {
            byte checkSum;
            int valueSum = 0;
            string str = ":";
            // data must be the whole record body (count, two address bytes, type and data),
            // because every byte counts toward the checksum.
            for (int i = 0; i < data.Length; i++)
            {
                valueSum += data[i];
                str += data[i].ToString("X2");
            }
            // The checksum is the low byte of the two's complement of the sum. Example:
            // {02,00,00,04,08,00} sums to 0x0E, giving 0xF2 and the line ":020000040800F2".
            valueSum = ~valueSum;
            checkSum = (byte)++valueSum;
            str += checkSum.ToString("X2") + "\r\n";
            return str;
        }

        /// <summary>
        /// 读出32字节数据后，得到其在.hex文件中的存储格式
        /// </summary>
        /// <param name="readData">页中读出的256字节数据</param>
        /// <param name="add">需要变换格式的起始地址</param>
        /// <param name="startPos">数据的起始位置</param>
        /// <returns></returns>
        public string GetPageStr(byte[] readData, byte[] add, int startPos)
        {
            byte checkSum;
            // The count is fixed at 0x20 (32 bytes), and only the low two address bytes enter the
            // record. The upper half must come from a type 04 record written earlier.
            string str = ":20";
            // The checksum sum starts with the count and both address bytes. The type byte 00 adds
            // nothing.
            int valueSum = 0x20 + add[2] + add[3];
            str += add[2].ToString("X2") + add[3].ToString("X2") + "00";
            // Reads readData[startPos] through readData[startPos + 31]. The caller steps startPos
            // by 32 to cover a 256-byte buffer in eight records.
            for (int j = 0; j < 32; j++)
            {
                valueSum += readData[startPos];
                str += readData[startPos].ToString("X2");
                startPos++;
            }
            valueSum = ~valueSum;
            checkSum = (byte)++valueSum;
            str += checkSum.ToString("X2") + "\r\n";
            return str;
        }
        #endregion
    }
}
