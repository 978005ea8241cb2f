/*
 * Builds the fixed 64-byte command frames sent to the device, and turns hex text into bytes for
 * BCD dictionary values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WifiC4Config.Command
{
    /// <summary>
    /// 命令帧扩展方法
    /// </summary>
    public static class CommandExtensions
    {
        /// <summary>
        /// 帧起始字节
        /// </summary>
        public const byte FrameStart = 0xAA;

        /// <summary>
        /// 生成 64 字节命令帧：起始字节，其后字节数，命令码与数据，补零
        /// </summary>
        public static List<byte> CreateCommandMessage(this List<byte> data)
        {
            // Byte 1 counts the command code plus data, so three data bytes give AA 03 and then 59
            // zero bytes; more than 62 data bytes makes the padding size negative, which throws.
            var frame = new List<byte> { FrameStart, (byte)data.Count };
            frame.AddRange(data);
            frame.AddRange(new byte[64 - frame.Count]);
            return frame;
        }

        /// <summary>
        /// 十六进制字符串转字节，如 "2026" 为 0x20, 0x26
        /// </summary>
        public static byte[] ToHexBytes(this string hex)
        {
            // Reads two characters per byte; odd-length text such as "123" leaves a last pair of
            // one character, which Substring rejects.
            return Enumerable.Range(0, (hex.Length + 1) / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }
    }
}
