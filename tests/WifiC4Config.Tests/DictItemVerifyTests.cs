/*
 * Checks DictItem.Verify for each data type, where the bool result and the message agree: an empty
 * message means valid. Bad or unparsable input gives the Format message, and a value outside a set
 * minimum and maximum gives a range message.
 */
using WifiC4Config.Command.Model;
using Xunit;

namespace WifiC4Config.Tests
{
    public class DictItemVerifyTests
    {
        const string Format = "输入格式错误";

        [Theory]
        [InlineData(DataTypes.INT8U, 0, 0, "255", "")]
        [InlineData(DataTypes.INT8S, -10, -1, "-1", "")]
        [InlineData(DataTypes.INT8U, 1, 10, "10", "")]
        [InlineData(DataTypes.INT8U, 1, 10, "11", "取值范围在1和10之间")]
        [InlineData(DataTypes.INT16U, 0, 0, "70000", Format)]
        [InlineData(DataTypes.INT16S, -10, -1, "0", "取值范围在-10和-1之间")]
        [InlineData(DataTypes.INT32U, 0, 0, "-1", Format)]
        [InlineData(DataTypes.INT32S, -5, 5, "-5", "")]
        [InlineData(DataTypes.FLOAT, 0, 0, "abc", Format)]
        [InlineData(DataTypes.CHAR, 0, 0, "AB", Format)]
        [InlineData(DataTypes.CHAR, 60, 64, "A", "取值范围在60和64之间")]
        [InlineData(DataTypes.IP, 0, 0, "1.2.x.4", Format)]
        [InlineData(DataTypes.IP, 0, 0, "1.2.3.300", Format)]
        [InlineData(DataTypes.IP, 0, 0, "1.2.3", Format)]
        [InlineData(DataTypes.BCD, 0, 0, "2026", "")]
        [InlineData(DataTypes.BCD, 0, 0, "202", Format)]
        [InlineData(DataTypes.BCD, 0, 0, "20G6", Format)]
        public void Verify_AppliesTheRulesOfEachType(DataTypes dataType, int min, int max, string value, string expected)
        {
            var item = new DictItem { DataType = dataType, MinValue = min, MaxValue = max };
            string msg;
            Assert.Equal(expected == "", item.Verify(value, out msg));
            Assert.Equal(expected, msg);
        }

        [Theory]
        [InlineData("中文", "")]
        [InlineData("中文字", "长度溢出")]
        [InlineData(null, Format)]
        public void Verify_ChecksStringLengthInUtf8Bytes(string value, string expected)
        {
            var item = new DictItem { DataType = DataTypes.STRING, Length = 6 };
            string msg;
            Assert.Equal(expected == "", item.Verify(value, out msg));
            Assert.Equal(expected, msg);
        }

        [Fact]
        public void Clone_KeepsTheCoefficient()
        {
            Assert.Equal(0.1f, new DictItem { Multiple = 0.1f }.Clone().Multiple);
        }
    }
}
