/*
 * Wraps one SerialPort for the bootloader exchange: OpenPort configures and opens it, SendData
 * writes frames, and the two ReadData overloads block for replies until the read timeout. SendData
 * and ReadData report failure as false rather than throwing, with SendData also showing the error
 * in a message box; OpenPort lets parse and open errors propagate.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace ISP
{
    public class RS232
    {
        /// <summary>
        /// 定义串口
        /// </summary>
        public SerialPort serialPort = new SerialPort();

        /// <summary>
        /// 打开并设置串口属性
        /// </summary>
        /// <param name="portName">串口名</param>
        /// <param name="baudRate">波特率</param>
        /// <param name="timeout">通讯延时</param>
        public void OpenPort(string portName, string baudRate, string timeout)
        {
            // Does nothing if already open, so new settings do not apply until ClosePort.
            if (!serialPort.IsOpen)
            {
                serialPort.PortName = portName;
                serialPort.BaudRate = int.Parse(baudRate);
                serialPort.DataBits = 8;
                serialPort.StopBits = StopBits.One;
                // Frames use 8 data bits, even parity and one stop bit.
                serialPort.Parity = Parity.Even;
                // timeout is given in seconds and converted to milliseconds; non-numeric text
                // throws FormatException.
                serialPort.WriteTimeout = int.Parse(timeout) * 1000;
                serialPort.ReadTimeout = int.Parse(timeout) * 1000;
                serialPort.Open();
            }
        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        public void ClosePort()
        {
            if (serialPort.IsOpen)
            {
                serialPort.Close();
                serialPort.Dispose();
            }

        }
        /// <summary>
        /// 串口发送数据（命令 和 数据）
        /// </summary>
        /// <param name="orderType">命令类型</param>
        /// <param name="data">字节数据</param>
        /// <param name="offset">字节索引</param>
        /// <param name="count">字节个数</param>
        /// <returns></returns>
        public bool SendData(string orderType, byte[] data, int offset, int count)
        {
            bool flag = true;
            try
            {
                // Only "Order" sends discard pending input, dropping stale bytes before a new
                // command's ACK; "Data" frames are written without clearing.
                if (orderType.Equals("Order"))
                {
                    //清空缓冲区
                    serialPort.DiscardInBuffer();
                }
                serialPort.Write(data, offset, count);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// 读串口数据（多字节读取）
        /// </summary>
        /// <param name="data">数组</param>
        /// <param name="offset">索引</param>
        /// <param name="needCount">个数</param>
        /// <returns></returns>
        public bool ReadData(byte[] data, int offset, int needCount)
        {
            bool flag = true;
            try
            {
                int readCount;
                int readSum = 0;
                int needAgain = needCount;
                // Read may return fewer bytes than asked, so this loops until needCount have
                // arrived; a timeout throws and returns false, possibly with part of data already
                // filled. needCount 0 returns true without reading.
                while (readSum < needCount)
                {
                    readCount = serialPort.Read(data, offset, needAgain);
                    readSum += readCount;
                    offset += readCount;
                    needAgain -= readCount;
                }
            }
            catch
            {
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// 读串口数据（单字节读取）
        /// </summary>
        /// <param name="data">数据</param>
        /// <returns></returns>
        public bool ReadData(ref byte data)
        {
            bool flag = true;
            try
            {
                // Blocks up to ReadTimeout; a timeout returns false and leaves data unchanged.
                data = (byte)serialPort.ReadByte();
            }
            catch
            {
                flag = false;
            }
            return flag;
        }
    }
}
