/*
 * Describes one dictionary entry: its ID, data type, current value as text, display details, and
 * the limits used to check new input. Verify parses the entered text according to DataType and
 * then, for numeric types, applies an inclusive MinValue–MaxValue range. For STRING it applies a
 * UTF-8 byte limit, and for IP and BCD it checks the format. Clone copies every property into a
 * new item. ValueDescription is left out of XML serialization by XmlIgnore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace WifiC4Config.Command.Model
{
    /// <summary>
    /// 字典条目
    /// </summary>
    public class DictItem
    {
        /// <summary>
        /// 字典ID
        /// </summary>
        public short DictId { get; set; }
        /// <summary>
        /// 字典描述
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// 数据类型
        /// </summary>
        public DataTypes DataType { get; set; }
        /// <summary>
        /// 字典实际值
        /// </summary>
        public string DictValue { get; set; }
        /// <summary>
        /// In the shown code, Sort is only read by Clone.
        /// </summary>
        public int Sort { get; set; }
        /// <summary>
        /// 数据长度 Byte
        /// </summary>
        public int Length { get; set; }
        /// <summary>
        /// 最小值
        /// </summary>
        public int MinValue { get; set; }
        /// <summary>
        /// 最大值
        /// </summary>
        public int MaxValue { get; set; }
        /// <summary>
        /// 系数
        /// </summary>
        public float Multiple { get; set; } = 1;
        /// <summary>
        /// 值的含义
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, string> ValueDescription { get; set; }
        /// <summary>
        /// 是否只读
        /// </summary>
        public bool ReadOnly { get; set; }
        /// <summary>
        /// 是否只有工厂模式下生效
        /// </summary>
        public bool ProductOnly { get; set; }
        /// <summary>
        /// 验证键入数据是否正常
        /// </summary>
        public bool Verify(string strValue, out string msg)
        {
            // msg stays empty on every successful path and is set only when the method returns
            // false.
            msg = "";
            // A DataType without a case reaches default and accepts any text.
            switch (DataType)
            {
                // INT8U and INT8S share one body; only the conversion differs.
                case DataTypes.INT8U://无符号整数8位
                case DataTypes.INT8S:
                    try
                    {
                        // Base-10 text only: INT8U from 0 to 255, INT8S from -128 to 127; a null
                        // string converts to 0 rather than failing.
                        int btValue = DataType == DataTypes.INT8S ? (int)Convert.ToSByte(strValue, 10) : Convert.ToByte(strValue, 10);

                        // MinValue and MaxValue both 0 means no range is set; every numeric type
                        // below uses the same rule.
                        if (MinValue == 0 && MaxValue == 0)
                        {
                            return true;
                        }

                        // Both ends of the range are inclusive: with MinValue 1 and MaxValue 100,
                        // "100" passes and "0" fails.
                        if (btValue >= MinValue && btValue <= MaxValue)
                        {
                            return true;
                        }
                        else
                        {
                            msg = string.Format("取值范围在{0}和{1}之间", MinValue, MaxValue);
                            return false;
                        }
                    }
                    catch
                    {
                        // Overflow is caught here too, so "300" for INT8U gives the format
                        // message, not the range message.
                        msg = "输入格式错误";
                        return false;
                    }
                case DataTypes.INT16U:
                    try
                    {
                        // Convert.ToUInt16 uses the current culture, and "65536" overflows into
                        // the catch.
                        ushort value = Convert.ToUInt16(strValue);

                        if (MinValue == 0 && MaxValue == 0)
                        {
                            return true;
                        }

                        // The ushort is widened to int before the comparison, so the int bounds
                        // compare directly.
                        if (value >= MinValue && value <= MaxValue)
                        {
                            return true;
                        }
                        else
                        {
                            msg = string.Format("取值范围在{0}和{1}之间", MinValue, MaxValue);
                            return false;
                        }
                    }
                    catch
                    {
                        msg = "输入格式错误";
                        return false;
                    }
                case DataTypes.INT16S:
                    try
                    {
                        // Accepts -32768 to 32767 before the range test.
                        short value = Convert.ToInt16(strValue);

                        if (MinValue == 0 && MaxValue == 0)
                        {
                            return true;
                        }

                        if (value >= MinValue && value <= MaxValue)
                        {
                            return true;
                        }
                        else
                        {
                            msg = string.Format("取值范围在{0}和{1}之间", MinValue, MaxValue);
                            return false;
                        }
                    }
                    catch
                    {
                        msg = "输入格式错误";
                        return false;
                    }
                case DataTypes.INT32U:
                    try
                    {
                        // Comparing uint with int widens both to long, so a negative MinValue
                        // still compares correctly.
                        uint value = Convert.ToUInt32(strValue);

                        if (MinValue == 0 && MaxValue == 0)
                        {
                            return true;
                        }

                        if (value >= MinValue && value <= MaxValue)
                        {
                            return true;
                        }
                        else
                        {
                            msg = string.Format("取值范围在{0}和{1}之间", MinValue, MaxValue);
                            return false;
                        }
                    }
                    catch
                    {
                        msg = "输入格式错误";
                        return false;
                    }
                case DataTypes.INT32S:
                    try
                    {
                        // Text outside the int range throws OverflowException, which the catch
                        // turns into the format message.
                        int value = Convert.ToInt32(strValue);

                        if (MinValue == 0 && MaxValue == 0)
                        {
                            return true;
                        }

                        if (value >= MinValue && value <= MaxValue)
                        {
                            return true;
                        }
                        else
                        {
                            msg = string.Format("取值范围在{0}和{1}之间", MinValue, MaxValue);
                            return false;
                        }
                    }
                    catch
                    {
                        msg = "输入格式错误";
                        return false;
                    }
                case DataTypes.FLOAT:
                    try
                    {
                        // Parsing follows the current culture's decimal separator, so "1.5" may
                        // fail where the separator is a comma.
                        float value = Convert.ToSingle(strValue);    

                        if (MinValue == 0 && MaxValue == 0)
                        {
                            return true;
                        }

                        // The float is compared against integer bounds: 100.5 with MaxValue 100
                        // fails.
                        if (value >= MinValue && value <= MaxValue)
                        {
                            return true;
                        }
                        else
                        {
                            msg = string.Format("取值范围在{0}和{1}之间", MinValue, MaxValue);
                            return false;
                        }
                    }
                    catch
                    {
                        msg = "输入格式错误";
                        return false;
                    }
                case DataTypes.CHAR:
                    try
                    {
                        // Convert.ToChar needs text of exactly one character. "" and "ab" both
                        // throw and give the format message.
                        char value = Convert.ToChar(strValue);

                        if (MinValue == 0 && MaxValue == 0)
                        {
                            return true;
                        }

                        // The comparison uses the character code, so "A" is checked as 65.
                        if (value >= MinValue && value <= MaxValue)
                        {
                            return true;
                        }
                        else
                        {
                            msg = string.Format("取值范围在{0}和{1}之间", MinValue, MaxValue);
                            return false;
                        }
                    }
                    catch
                    {
                        msg = "输入格式错误";
                        return false;
                    }
                case DataTypes.STRING:
                    try
                    {
                        // Length counts UTF-8 bytes, so "中" uses 3. A null strValue throws and
                        // gives the format message.
                        var bytes = Encoding.UTF8.GetBytes(strValue);

                        // With Length 0, only the empty string passes.
                        if (bytes.Length <= Length)
                        {
                            return true;
                        }
                        else
                        {
                            msg = "长度溢出";
                            return false;
                        }
                    }
                    catch
                    {
                        msg = "输入格式错误";
                        return false;
                    }
                case DataTypes.IP:
                    try
                    {
                        // Four dot-separated parts, each from 0 to 255.
                        string[] items = strValue.Split('.');
                        if (items.Length != 4)
                        {
                            throw new FormatException();
                        }
                        foreach (var item in items)
                        {
                            // The parsed value is discarded; only whether the parse succeeds
                            // matters.
                            byte.Parse(item);
                        }
                        return true;
                    }
                    catch
                    {
                        msg = "输入格式错误";
                        return false;
                    }
                case DataTypes.BCD:
                    try
                    {
                        // Only whether ToHexBytes throws decides the result; its output is
                        // discarded.
                        strValue.ToHexBytes();
                        return true;
                    }
                    catch
                    {
                        msg = "输入格式错误";
                        return false;
                    }
                default:
                    msg = "";
                    return true;
            }

        }
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public DictItem Clone()
        {
            // Every property is copied, but ValueDescription is assigned by reference, so the
            // clone and the original share one dictionary.
            return new DictItem()
            {
                DataType = DataType,
                 Description=Description,
                 DictValue=DictValue,
                 DictId=DictId,
                 ReadOnly=ReadOnly,
                 Sort=Sort,
                 ProductOnly=ProductOnly,
                 Length=Length,
                 MinValue=MinValue,
                 MaxValue=MaxValue,
                 Multiple=Multiple,
                 ValueDescription=ValueDescription
            };
        }
     
    }
}
