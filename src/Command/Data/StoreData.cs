/*
 * Copies the raw stored bytes out of a device reply.
 */
using System;

namespace WifiC4Config.Command.Data
{
    /// <summary>
    /// 设备存储的数据
    /// </summary>
    public class StoreData : IData
    {
        /// <summary>
        /// 存储的字节
        /// </summary>
        public byte[] Data { get; private set; }

        public StoreData(byte[] cmdData)
        {
            // Byte 1 counts the code byte plus the data, so the data is one byte shorter and
            // starts at byte 3.
            Data = new byte[cmdData[1] - 1];
            Array.Copy(cmdData, 3, Data, 0, Data.Length);
        }
    }
}
