/*
 * Parses the device's save acknowledgement into the dictionary IDs it reports.
 */
using System.Collections.Generic;

namespace WifiC4Config.Command.Data
{
    /// <summary>
    /// 设备确认信息：已保存的字典ID
    /// </summary>
    public class AckData : IData
    {
        /// <summary>
        /// 设备已确认的字典ID
        /// </summary>
        public List<short> DictIds { get; private set; }

        public AckData(byte[] cmdData)
        {
            // 字典数量 1B，字典Id 每个2B
            DictIds = new List<short>();
            for (int i = 0; i < cmdData[3]; i++)
            {
                // Byte 3 is the count, and each ID is two bytes, high byte first, from byte 4, so
                // 13 88 gives 5000.
                DictIds.Add((short)(cmdData[4 + i * 2] << 8 | cmdData[5 + i * 2]));
            }
        }
    }
}
