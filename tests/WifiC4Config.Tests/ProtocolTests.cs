/*
 * Checks the wire format: commands become 64-byte frames, DataResolver maps reply codes to data
 * types, and DictItemManager encodes each entry as id, length and value bytes. Replies are built
 * with the same framing as commands, preceded by the HID report ID.
 */
using System;
using System.Linq;
using WifiC4Config.Command;
using WifiC4Config.Command.Data;
using WifiC4Config.Command.Model;
using Xunit;

namespace WifiC4Config.Tests
{
    public class ProtocolTests
    {
        /// <summary>A report as the device sends it: report ID 0, then the 64-byte frame.</summary>
        static byte[] Report(params byte[] codeAndPayload)
        {
            return new byte[] { 0 }.Concat(codeAndPayload.ToList().CreateCommandMessage()).ToArray();
        }

        [Fact]
        public void Commands_AreFramedWithCountAndBigEndianIds()
        {
            byte[] frame = new ReadDict(5006, 5016).MessageData;
            Assert.Equal(64, frame.Length);
            // After the start byte come the length 6 (code, count and two 2-byte ids), code 32,
            // count 2, then 5006 as 0x13 0x8E and 5016 as 0x13 0x98.
            Assert.Equal(new byte[] { CommandExtensions.FrameStart, 6, 32, 2, 0x13, 0x8E, 0x13, 0x98, 0 }, frame.Take(9));
            Assert.Equal(new byte[] { 1, 35 }, new ReadStoreData().MessageData.Skip(1).Take(2));
            Assert.Equal(new byte[] { 1, 34 }, new RestartDevice().MessageData.Skip(1).Take(2));
            byte[] write = new WriteDict(DictItemManager.Instance.CreateDict(5016, "0")).MessageData;
            // The length 6 covers code 33, count 1, id 0x13 0x98, the value length 1 and the value
            // byte 0.
            Assert.Equal(new byte[] { 6, 33, 1, 0x13, 0x98, 1, 0 }, write.Skip(1).Take(7));
        }

        [Fact]
        public void Resolver_GivesTheDataOfEachCode()
        {
            byte[] entries = DictItemManager.Instance.ConvertToBytes(new[] { DictItemManager.Instance.CreateDict(5006, "ab"), DictItemManager.Instance.CreateDict(5016, "9") });
            var dict = Assert.IsType<DictData>(DataResolver.Resolver(Report(new byte[] { 32 }.Concat(entries).ToArray())));
            Assert.Equal(new[] { "ab", "9" }, dict.DictItems.Select(d => d.DictValue));
            Assert.Equal(new short[] { 5006, 5016 }, dict.DictItems.Select(d => d.DictId));
            Assert.Equal(DataTypes.STRING, dict.DictItems[0].DataType);
            Assert.IsType<DictData>(DataResolver.Resolver(Report(new byte[] { 34 }.Concat(entries).ToArray())));
            // The second id 0xFF 0xFE reads as signed, giving -2.
            Assert.Equal(new short[] { 5006, -2 }, Assert.IsType<AckData>(DataResolver.Resolver(Report(33, 2, 0x13, 0x8E, 0xFF, 0xFE))).DictIds);
            Assert.Equal(new byte[] { 0, 7 }, Assert.IsType<StoreData>(DataResolver.Resolver(Report(36, 0, 7))).Data);
            // Code 35 yields no data, so Resolver returns null.
            Assert.Null(DataResolver.Resolver(Report(35)));
        }

        [Theory]
        [InlineData(DataTypes.INT8U, "200", "C8")]
        [InlineData(DataTypes.INT8S, "-1", "FF")]
        [InlineData(DataTypes.INT16U, "4660", "1234")]
        [InlineData(DataTypes.INT16S, "-2", "FFFE")]
        [InlineData(DataTypes.INT32U, "305419896", "12345678")]
        [InlineData(DataTypes.INT32S, "-16909061", "FEFDFCFB")]
        [InlineData(DataTypes.FLOAT, "-2", "C0000000")]
        [InlineData(DataTypes.CHAR, "A", "41")]
        [InlineData(DataTypes.STRING, "中", "E4B8AD")]
        [InlineData(DataTypes.IP, "192.168.1.44", "C0A8012C")]
        [InlineData(DataTypes.BCD, "20261215", "20261215")]
        public void Entries_AreEncodedPerDataType(DataTypes dataType, string value, string hex)
        {
            var item = new DictItem { DictId = 0x1234, DataType = dataType, DictValue = value };
            byte[] bytes = DictItemManager.Instance.ConvertToBytes(new[] { item });
            // Every entry is a count of 1, the id 0x1234 big-endian, a byte length, then the
            // value: for example, FLOAT -2 becomes the IEEE bytes C0 00 00 00, and each IP octet
            // becomes one byte.
            Assert.Equal(new byte[] { 1, 0x12, 0x34, (byte)(hex.Length / 2) }.Concat(hex.ToHexBytes()), bytes);
        }
    }
}
