/*
 * Loads the dictionary definitions once from DictItems.xml and shares them with the rest of the
 * program. CreateDict builds items for reading and writing from those definitions. ConvertToBytes
 * writes the count, ID, length and value layout that DictData reads back. ToBytes undoes
 * DictData's ToValue for each DataType. Instance is created on first use, so the XML is read at
 * that moment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using WifiC4Config.Common;

namespace WifiC4Config.Command.Model
{
    /// <summary>
    /// 字典定义管理类
    /// </summary>
    public class DictItemManager
    {
        private static DictItemManager _instance;

        /// <summary>
        /// 获取本类实例
        /// </summary>
        public static DictItemManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DictItemManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 字典定义，读自程序目录下的 DictItems.xml
        /// </summary>
        public List<DictItem> DictItems { get; private set; }

        private DictItemManager()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DictItems.xml");
            // A missing file deserializes to null, as the tests check, and DictItems is then null.
            DictItems = new XMLSerializeOpt<List<DictItem>>().Deserialize(file);
        }

        /// <summary>
        /// 按定义创建字典条目
        /// </summary>
        public DictItem CreateDict(short dictId, string value)
        {
            // Finds the definition by ID and sets DictValue on the Clone result, not on the entry
            // in DictItems.
            DictItem item = DictItems.Find(d => d.DictId == dictId).Clone();
            item.DictValue = value;
            return item;
        }

        /// <summary>
        /// 字典条目编码：数量 1B，每条：字典Id 2B，长度 1B，值
        /// </summary>
        public byte[] ConvertToBytes(DictItem[] dictItems)
        {
            var data = new List<byte>();
            // For example, one INT16U item with ID 0x1388 and value 5000 encodes as 01 13 88 02 13
            // 88.
            data.Add((byte)dictItems.Length);
            foreach (var item in dictItems)
            {
                byte[] value = ToBytes(item.DataType, item.DictValue);
                // The ID goes high byte first, matching how DictData and AckData read it.
                data.Add((byte)(item.DictId >> 8));
                data.Add((byte)item.DictId);
                data.Add((byte)value.Length);
                data.AddRange(value);
            }
            return data.ToArray();
        }

        /// <summary>
        /// Parses the text by DataType into big-endian bytes; the multi-byte cases reverse
        /// BitConverter's little-endian host order. Text that does not parse, such as "abc" for
        /// INT16U, throws from Convert or byte.Parse.
        /// </summary>
        private static byte[] ToBytes(DataTypes dataType, string value)
        {
            switch (dataType)
            {
                case DataTypes.INT8S:
                    // Base 10 accepts -128 to 127, and the cast keeps the two's-complement bits,
                    // so -2 becomes FE.
                    return new[] { (byte)Convert.ToSByte(value, 10) };
                case DataTypes.INT16U:
                    return BitConverter.GetBytes(Convert.ToUInt16(value)).Reverse().ToArray();
                case DataTypes.INT16S:
                    return BitConverter.GetBytes(Convert.ToInt16(value)).Reverse().ToArray();
                case DataTypes.INT32U:
                    return BitConverter.GetBytes(Convert.ToUInt32(value)).Reverse().ToArray();
                case DataTypes.INT32S:
                    return BitConverter.GetBytes(Convert.ToInt32(value)).Reverse().ToArray();
                case DataTypes.FLOAT:
                    return BitConverter.GetBytes(Convert.ToSingle(value)).Reverse().ToArray();
                case DataTypes.CHAR:
                    return new[] { (byte)Convert.ToChar(value) };
                case DataTypes.STRING:
                    return Encoding.UTF8.GetBytes(value);
                case DataTypes.IP:
                    return value.Split('.').Select(p => byte.Parse(p)).ToArray();
                case DataTypes.BCD:
                    return value.ToHexBytes();
                default:
                    // INT8U and any unlisted type parse as one decimal byte, 0 to 255.
                    return new[] { Convert.ToByte(value, 10) };
            }
        }
    }
}
