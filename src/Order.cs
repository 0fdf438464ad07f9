/*
 * Drives a serial bootloader protocol through an RS232 instance. Each public operation sends a
 * command byte with its bitwise complement and waits for a one-byte ACK. It then sends address,
 * count or code frames and, for reads, collects the reply bytes. Address and data frames end with
 * an XOR checksum built by GetCheckSum. Most operations retry the whole exchange at most twice,
 * counting in the shared sendNum field, so one instance should run one operation at a time.
 * portCom must be assigned before any call, since every method uses it without a check.
 */
namespace ISP
{
    public class Order
    {
        /// <summary>
        /// 定义串口类
        /// </summary>
        public RS232 portCom;
        /// <summary>
        /// Attempt counter shared by the retry loops; each public operation that uses it resets it
        /// to 0 before looping, so overlapping calls on one instance would disturb each other's
        /// count.
        /// </summary>
        private byte sendNum = 0;     //发送次数
        /// <summary>
        /// 读保护状态，true 表示有读保护
        /// </summary>
        public bool readProtect = false;

        #region 私有工具方法定义
        /// <summary>
        /// 异或方式计算校验值
        /// </summary>
        /// <param name="checkData">用于计算的数据</param>
        /// <param name="num">校验数据的个数-1</param>
        /// <param name="offset">起始位置</param>
        /// <returns></returns>
        byte GetCheckSum(byte[] checkData,byte num,int offset)
        {
            // Seeds with the first byte and XORs in the next num bytes, so num+1 bytes starting at
            // offset are covered; e.g. {0x08,0x00,0x00,0x00} with num 3 gives 0x08. An empty array
            // throws here.
            byte temp = checkData[offset];
            for (int i = 1; i <= num; i++)
            {
                offset = offset + 1;
                temp = (byte)(temp ^ checkData[offset]);
            }
            return temp;
        }
        /// <summary>
        /// 发送命令，并接收命令发送结果
        /// </summary>
        /// <param name="order">命令值</param>
        /// <returns>发送命令是否成功</returns>
        bool SendRequest(byte order)
        {
            bool flag = false;
            // The command frame is the byte followed by its complement, e.g. 0x31 becomes 0x31
            // 0xCE.
            byte[] bytes = new byte[] { order, (byte)(~order) };
            // Sending as "Order" makes RS232 discard buffered input first, so the ACK read next
            // cannot be a stale byte.
            if (portCom.SendData("Order", bytes, 0, bytes.Length))
            {
                flag = GetAckResult();
            }
            return flag;
        }
        /// <summary>
        /// 判断命令返回结果
        /// </summary>
        /// <returns>返回判定结果</returns>
        bool GetAckResult()
        {
            bool flag = false;
            byte b = 0;
            // A timeout or read error also yields false.
            if (portCom.ReadData(ref b))
            {
                // Only an ACK (0x79) is success; a NACK (0x1F) fails the try.
                if (b == 0x79)
                    flag = true;
            }
            return flag;
        }
        /// <summary>
        /// 发送用户数据。无地址
        /// </summary>
        /// <param name="num">数据个数</param>
        /// <param name="data">数据</param>
        /// <param name="offset">数据起始位置</param>
        /// <returns>发送数据是否正确</returns>
        bool SendUserData(byte num, byte[] data, int offset)
        {
            bool flag = false;
            // Frame layout is count byte, num+1 data bytes, checksum, hence num+3 bytes. The
            // checksum covers the count byte as well as the data; e.g. num 1 with data 0x10 0x20
            // gives 0x01^0x10^0x20 = 0x31, frame 01 10 20 31.
            byte[] temp = new byte[num + 3];
            temp[0] = num;
            
            //计算校验值
            temp[temp.Length-1] = (byte)(num ^ GetCheckSum(data, num, offset));
            //存储数据
            for (int i = 0; i <= num; i++)
            {
                // Copies num+1 bytes, so data must hold at least offset+num+1 elements.
                temp[i + 1] = data[offset];
                offset++;
            }
            //发送数据并判断结果
            if (portCom.SendData("Data", temp, 0, temp.Length))
            {
                flag = GetAckResult();
            }
            return flag;
        }
        /// <summary>
        /// 发送用户数据。简单
        /// </summary>
        /// <param name="data">数据</param>
        /// <returns>数据发送结果</returns>
        bool SendUserData(byte data)
        {
            bool flag = false;
            // Single-byte frames carry the value and its complement, e.g. 0xFF becomes 0xFF 0x00;
            // used for counts and erase codes.
            byte[] temp = new byte[] { data, (byte)(~data) };
            if (portCom.SendData("Data", temp, 0, temp.Length))
            {
                flag = GetAckResult();
            }
            return flag;
        }
        /// <summary>
        /// 发送地址
        /// </summary>
        /// <param name="add">地址</param>
        /// <returns></returns>
        bool SendAddress(byte[] add)
        {
            bool flag = false;
            // The address frame is the address bytes plus one XOR checksum byte, e.g. 08 00 00 00
            // becomes 08 00 00 00 08.
            byte[] temp = new byte[add.Length + 1];
            for (int i = 0; i < add.Length; i++)
            {
                temp[i] = add[i];
            }
            // Passing add.Length - 1 makes GetCheckSum cover every address byte.
            temp[temp.Length - 1] = GetCheckSum(add, (byte)(add.Length - 1), 0);
            if (portCom.SendData("Data", temp, 0, temp.Length))
            {
                flag=GetAckResult();
            }
            return flag;
        }
        /// <summary>
        /// 单片机支持的命令和PID 读协议返回信息
        /// </summary>
        /// <returns></returns>
        bool GetInformationOfChip()
        {
            bool flag = false;
            byte N = 0;
            // The first reply byte N is one less than the number of bytes that follow.
            if (portCom.ReadData(ref N))
            {
                // InfoSet is replaced on every call; N up to 255 means up to 256 bytes, and N+1 is
                // computed as int so it does not wrap.
                InfoSet = new byte[N + 1];
                flag = portCom.ReadData(InfoSet, 0, N + 1);
            }
            return flag;
        }
        #endregion
        /// <summary>
        /// Holds the bytes from the last GetSupportCmd or GetPID, without the leading count; null
        /// until one of them reads a count.
        /// </summary>
        public byte[] InfoSet;

        #region 写单片机内容（写寄存器 写RAM 数据和全局变量都算）
        /// <summary>
        /// 写命令，不包括三个SYNC命令，仅写存储器区域的RAM和寄存器。
        /// </summary>
        /// <param name="add">需要写的存储器的起始地址。地址范围：0～0xFBFF</param>
        /// <param name="data">数据，数据和写的范围都是手工设定0～0xFF。最大256字节数</param>
        /// <param name="byteNum">下标从0开始</param>
        /// <param name="offset">用户数据的索引开始位置</param>
        /// <returns>返回写是否成功</returns>
        public bool Write(byte[] add, byte[] data, byte byteNum, int offset)
        {
            bool flag = false;
            // Up to two attempts; each one resends the command, address and data from the start.
            sendNum = 0;
            while (!flag && sendNum < 2)
            {
                //发送命令
                if (SendRequest(0x31))
                {
                    //发送固件write存储器的初始地址
                    if (SendAddress(add))
                    {
                        // byteNum is the byte count minus one, so byteNum + 1 bytes from data
                        // starting at offset are sent; e.g. byteNum 0xFF writes 256 bytes.
                        flag = SendUserData(byteNum, data, offset);                        
                    }
                }
                sendNum++;
            }
            return flag;
        }       
        #endregion

        #region 读单片机内容（内容包括寄存器 ROM RAM和全局变量）
        /// <summary>
        /// 读命令，读操作对于flash只在没有读保护时进行，而对于RAM和寄存器没有影响。
        /// </summary>
        /// <param name="add">读的起始地址。地址范围：0～0xFFFF,不能包括EEPROM和选项字节</param>
        /// <param name="byteNum">需要读取的字节数-1，只能为0～0xFF</param>
        /// <returns></returns>
        public bool Read(byte[] add, byte[] data, byte byteNum, int offset)
        {
            bool flag = false;
            sendNum = 0;
            while (!flag && sendNum < 2)
            {
                //发送命令
                if (SendRequest(0x11))
                {
                    //发送读存储器的初始地址
                    if (SendAddress(add))
                    {
                        if (SendUserData(byteNum))
                        {
                            // The count goes out as a complemented byte rather than a checksummed
                            // frame, then byteNum + 1 raw bytes are read into data at offset with
                            // no trailing ACK.
                            flag = portCom.ReadData(data, offset, byteNum + 1);
                        }
                    }
                }
                sendNum++;
            }
            return flag;
         }      
        #endregion

        #region 读单片机保护状态
        /// <summary>
        /// 读单片机保护状态，无读保护时，读寄存器，有读保护时，不能读寄存器
        /// </summary>
        /// <returns></returns>
        public bool ReadProtectStatus()
        {
            byte tempByte = 0;
            bool flag = false;
            // The command is sent by hand instead of through SendRequest so the reply byte itself
            // can be told apart as NACK or ACK.
            byte[] order = new byte[2] { 0x11, 0xEE };
            // The probe reads from address 08 00 00 00.
            byte[] add = new byte[4] { 0x08, 0x00, 0x00, 0x00 };
            sendNum = 0;
            // Cleared first, so a failed query leaves it false.
            readProtect = false;
            while (sendNum < 2)
            {
                if (portCom.SendData("Order", order, 0, order.Length))
                {
                    if (portCom.ReadData(ref tempByte))
                    {
                        // Two NACKs in a row are taken as read protection; a true return means the
                        // query completed, with readProtect holding the answer.
                        if (tempByte == 0x1F)
                        {
                            sendNum++;//如果为0x1F，再请求一次，
                            if (sendNum == 2)//两次都失败，说明有读保护
                            {
                                flag = true;
                                readProtect = true;//readProtect==true 有读保护
                            }
                        }                                
                        else
                        {
                            // A reply other than ACK or NACK, or any later step failing, breaks
                            // out with flag false.
                            if (tempByte == 0x79)
                            {
                                if (SendAddress(add))
                                {
                                    // 0x03 is the count minus one, asking for the four bytes
                                    // readbs receives.
                                    if (SendUserData(0x03))
                                    {
                                        byte[] readbs = new byte[4];
                                        // The four bytes are discarded; success only confirms the
                                        // read is allowed, leaving readProtect false.
                                        flag = portCom.ReadData(readbs, 0, 4);
                                    }
                                }
                            }
                            break;
                        }
                    }
                    else
                        break;
                    
                }
                else
                    break;
            }
            return flag;
        }
        #endregion

        #region 擦除单片机内容（除NVR以外所有区域的所有数据）
        /// <summary>
        /// 擦除命令。所有区域包含的选项字节，不包括NVR  全擦除命令
        /// </summary>
        /// <returns></returns>
        public bool Erase()
        {
            // Sends the erase command, then 0xFF as a complemented single byte (0xFF 0x00) as the
            // full-erase code.
            bool flag = false;
            sendNum = 0;
            while (!flag && sendNum < 2)
            {
                //发送命令
                if (SendRequest(0x43))
                {
                    //发送全擦除码
                    flag = SendUserData(0xFF);
                }
                sendNum++;
            }
            return flag;
        }
        #endregion

        #region 扩展擦除，类似页擦除
        /// <summary>
        /// 扩展的页擦除，可以删除任意个页的数据 能删除全部页数据
        /// </summary>
        /// <param name="eraseCode">其中numPage+1表示需要擦除的页数，比如eraseCode[0]=0x0,eraseCode[1]=0x00,表示清除第一个扇区内的数据</param>
        /// <returns></returns>
        public bool ExtendedErase(byte[] eraseCode)
        {
            // eraseCode is sent unchanged, so the caller must build the whole frame, count bytes,
            // page codes and checksum included, whereas ExtendedPageErase builds it.
            bool flag = false;
            sendNum = 0;
            while (!flag && sendNum < 2)
            {
                //发送命令
                if (SendRequest(0x44))
                {
                    //发送擦除的页数及页码
                    if (portCom.SendData("Data", eraseCode, 0, eraseCode.Length))
                    {
                        flag = GetAckResult();
                    }
                }
                sendNum++;
            }
            return flag;
        }
        #endregion

        #region 清除指定的一页或页内的一些sector数据，和扩展清除有点类似
        /// <summary>
        /// 擦除1页或多个扇区的数据。页编号为：1～0xFF，扇区编号0～0x7F，命令设置不包括NVR
        /// </summary>
        /// <param name="numPage">页数-1</param>
        /// <param name="codePage">页或该页内扇区编号</param>
        /// <returns></returns>
        public bool PageErase(byte numPage, byte[] codePage)
        {
            // codePage must hold numPage + 1 page or sector codes; SendUserData prefixes numPage
            // and appends numPage XORed with the codes.
            bool flag = false;
            sendNum = 0;
            while (!flag && sendNum < 2)
            {
                //发送命令
                if (SendRequest(0x43))
                {
                    //发送擦除的页数及页码
                    flag = SendUserData(numPage, codePage, 0);
                }
                sendNum++;
            }
            return flag;
        }
        #endregion

        #region 扩展命令，擦除1页或多个扇区的数据
        /// <summary>
        /// 页擦除
        /// </summary>
        /// <param name="numPage">页数</param>
        /// <param name="codePage">页编号</param>
        /// <returns></returns>
        public bool ExtendedPageErase(byte numPage, byte[] codePage)
        {
            bool flag = false;
            sendNum = 0;
            while (!flag && sendNum < 2)
            {
                //发送命令
                if (SendRequest(0x44))
                {
                    // SendExtendedEraseCode runs only after the command is ACKed; if it fails, the
                    // command is resent too.
                    flag = SendExtendedEraseCode(numPage, codePage);
                }
                sendNum++;
            }
            return flag;
        }
        /// <summary>
        /// 根据命令格式发送页码
        /// </summary>
        /// <param name="numPage">页数</param>
        /// <param name="codePage">页码</param>
        /// <returns></returns>
        bool SendExtendedEraseCode(byte numPage, byte[] codePage)
        {
            bool flag = false;
            // The frame is two count bytes, each code byte, then a checksum; its length follows
            // codePage.Length, independent of numPage.
            byte[] eraseCode = new byte[codePage.Length + 3];
            //页数，包含两个字节。NumPages（MSB）+NumPages（LSB）
            eraseCode[0] = (byte)(numPage >> 8);
            // With a byte numPage the high byte is 0 and the low byte is numPage.
            eraseCode[1] = (byte)numPage;
            for (int i = 0; i < codePage.Length; i++)
            {
                // Codes go after the two count bytes; the final checksum XORs both count bytes and
                // every code, e.g. numPage 1 with codes 00 01 gives 00^01^00^01 = 00. An empty
                // codePage throws in GetCheckSum.
                eraseCode[i + 2] = codePage[i];
            }
            //计算校验和
            eraseCode[eraseCode.Length - 1] = (byte)(eraseCode[0] ^ eraseCode[1] ^ GetCheckSum(codePage, (byte)(codePage.Length - 1), 0));
            if (portCom.SendData("Data", eraseCode, 0, eraseCode.Length))
            {
                flag = GetAckResult();
            }
            return flag;
        }
        #endregion

        #region 跳转单片机到指定地址执行命令
        /// <summary>
        /// 跳转到指定的地址，执行命令
        /// </summary>
        /// <param name="address">地址</param>
        /// <returns></returns>
        public bool JumpToAdd(byte[] address)
        {
            // Success means both the command and the address frame were ACKed; no further reply is
            // read.
            bool flag = false;
            sendNum = 0;
            while (!flag && sendNum < 2)
            {
                //发送命令
                if (SendRequest(0x21))
                {
                    //发送地址
                    flag = SendAddress(address);
                }
                sendNum++;
            }
            return flag;
        }
        #endregion

        /// <summary>
        /// 发送握手码
        /// </summary>
        /// <returns></returns>
        public bool SendHandShakeCode()
        {
            bool flag = false;
            int num = 0;
            // Uses its own counter for up to three tries and stops at the first ACK.
            while (num < 3)
            {
                try
                {
                    byte[] handShakeCode = new byte[] { 0x7F };
                    // Each try discards buffered input before sending 0x7F; any exception is
                    // swallowed so that try simply counts as failed.
                    if (portCom.SendData("Order", handShakeCode, 0, handShakeCode.Length))
                    {
                        flag = GetAckResult();
                        if (flag)
                        {
                            break;
                        }
                    }
                }
                catch
                { }
                num++;
            }
            return flag;
        }  
        #region 读单片机的版本或芯片型号
        /// <summary>
        /// 获取单片机支持的命令集
        /// </summary>
        /// <returns>返回获取情况</returns>
        public bool GetSupportCmd()
        {
            bool flag = false;
            sendNum = 0;
            while (!flag && sendNum < 2)
            {
                if (SendRequest(0x00))
                {
                    // The reply is ACK, count, count+1 bytes into InfoSet, then a second ACK that
                    // closes the exchange.
                    if (GetInformationOfChip())
                    {
                        flag = GetAckResult();
                    }
                }
                sendNum++;
            }
            return flag;
        }
        /// <summary>
        /// 获取版本信息
        /// </summary>
        /// <param name="version">返回版本</param>
        /// <returns>获取情况</returns>
        public bool GetVersion(ref byte version)
        {
            bool flag = false;
            byte[] b = new byte[2];
            sendNum = 0;
            while (!flag && sendNum < 2)
            {
                if (SendRequest(0x01))
                {
                    // version receives the first reply byte; the next two bytes go into b and are
                    // dropped before the closing ACK.
                    if (portCom.ReadData(ref version))
                    {
                        if (portCom.ReadData(b, 0, 2))
                        {
                            flag = GetAckResult();
                        }
                    }
                }
                sendNum++;
            }
            return flag;
        }
        /// <summary>
        /// 获取PID信息，即单片机型号
        /// </summary>
        /// <returns>获取情况</returns>
        public bool GetPID()
        {
            bool flag = false;
            sendNum = 0;
            while (!flag && sendNum < 2)
            {
                if (SendRequest(0x02))
                {
                    // Same reply shape as GetSupportCmd, so InfoSet is overwritten with these
                    // bytes.
                    if (GetInformationOfChip())
                    {
                        flag = GetAckResult();
                    }
                }
                sendNum++;
            }
            return flag;
        }
        #endregion

        #region 读/写/禁用写保护
        /// <summary>
        /// 写保护
        /// </summary>
        /// <param name="numSector">写保护扇区数目-1</param>
        /// <param name="codeSector">写保护的扇区号</param>
        /// <returns>执行判定</returns>
        public bool WriteProtect(byte numSector, byte[] codeSector)
        {
            bool flag = false;
            sendNum = 0;
            while (!flag && sendNum < 2)
            {
                if (SendRequest(0x63))
                {
                    // numSector is the count minus one, so codeSector needs numSector + 1 sector
                    // codes.
                    flag = SendUserData(numSector, codeSector, 0);
                }
                sendNum++;
            }
            return flag;
        }
        /// <summary>
        /// 读/写使能
        /// </summary>
        /// <returns>执行判定</returns>
        public bool WriteUnprotect()
        {
            bool flag = false;
            sendNum = 0;
            while (!flag && sendNum < 2)
            {
                if (SendRequest(0x73))
                {
                    // Success needs a second ACK read after the one SendRequest already consumed.
                    flag = GetAckResult();
                }
                sendNum++;
            }
            return flag;
        }
        #endregion

        #region 读保护/禁用读保护
        /// <summary>
        /// 读保护
        /// </summary>
        /// <returns>执行判定</returns>
        public bool ReadoutProtect()
        {
            bool flag = false;
            sendNum = 0;
            while (!flag && sendNum < 2)
            {
                if (SendRequest(0x82))
                {
                    // As in WriteUnprotect, a second ACK must follow the command's ACK.
                    flag = GetAckResult();
                }
                sendNum++;
            }
            return flag;
        }
        /// <summary>
        /// 读保护禁用
        /// </summary>
        /// <returns>执行判定</returns>
        public bool ReadoutUnprotect()
        {
            bool flag = false;
            sendNum = 0;
            while (!flag && sendNum < 2)
            {
                if (SendRequest(0x92))
                {
                    // Likewise needs a second ACK after the command's ACK.
                    flag = GetAckResult();
                }
                sendNum++;
            }
            return flag;
        }
        #endregion
    }
}
