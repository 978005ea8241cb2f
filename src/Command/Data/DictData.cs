/*
 * Turns a device reply into DictItem copies whose DictValue holds each value as text. Each entry
 * is an ID, a length and a big-endian value. The constructor walks the entries with a running
 * offset and asks DictItemManager for each ID's definition. That definition's DataType then
 * decides how ToValue formats the bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WifiC4Config.Command.Model;

namespace WifiC4Config.Command.Data
{
    /// <summary>
    /// 设备返回的字典数据
    /// </summary>
    public class DictData : IData
    {
        /// <summary>
        /// 字典条目，DictValue 为设备中的值
        /// </summary>
        public List<DictItem> DictItems { get; private set; }

        public DictData(byte[] cmdData)
        {
            DictItems = new List<DictItem>();
            // 字典数量 1B，每条：字典Id 2B，长度 1B，值
            int pos = 4;
            for (int i = 0; i < cmdData[3]; i++)
            {
                short id = (short)(cmdData[pos] << 8 | cmdData[pos + 1]);
                byte[] value = new byte[cmdData[pos + 2]];
                Array.Copy(cmdData, pos + 3, value, 0, value.Length);
                // Skipping the 3 header bytes and the value moves pos to the next entry; a 4-byte
                // value at pos 4 moves pos to 11.
                pos += 3 + value.Length;
                // The definition supplies type and description from DictItems.xml, and the value
                // set below replaces the null.
                DictItem item = DictItemManager.Instance.CreateDict(id, null);
                item.DictValue = ToValue(item.DataType, value);
                DictItems.Add(item);
            }
        }

        /// <summary>
        /// Formats value bytes by type; INT8S, CHAR and the default case read only the first byte,
        /// and a value shorter than a type's width makes BitConverter throw. For example, INT16S
        /// bytes FF FE reverse to FE FF and read as -2.
        /// </summary>
        private static string ToValue(DataTypes dataType, byte[] value)
        {
            // 设备按大端发送，BitConverter 按本机小端读取
            byte[] littleEndian = value.Reverse().ToArray();
            switch (dataType)
            {
                case DataTypes.INT8S:
                    return ((sbyte)value[0]).ToString();
                case DataTypes.INT16U:
                    return BitConverter.ToUInt16(littleEndian, 0).ToString();
                case DataTypes.INT16S:
                    return BitConverter.ToInt16(littleEndian, 0).ToString();
                case DataTypes.INT32U:
                    return BitConverter.ToUInt32(littleEndian, 0).ToString();
                case DataTypes.INT32S:
                    return BitConverter.ToInt32(littleEndian, 0).ToString();
                case DataTypes.FLOAT:
                    // The text uses the current culture's decimal separator, as does the parse in
                    // DictItemManager.ToBytes.
                    return BitConverter.ToSingle(littleEndian, 0).ToString();
                case DataTypes.CHAR:
                    return ((char)value[0]).ToString();
                case DataTypes.STRING:
                    return Encoding.UTF8.GetString(value);
                case DataTypes.IP:
                    // Each byte is printed in decimal, so C0 A8 01 02 gives 192.168.1.2.
                    return string.Join(".", value);
                case DataTypes.BCD:
                    // Keeps the hex digits, so 20 26 gives "2026", which ToHexBytes turns back
                    // into the same bytes.
                    return BitConverter.ToString(value).Replace("-", "");
                default:
                    return value[0].ToString();
            }
        }
    }
}
