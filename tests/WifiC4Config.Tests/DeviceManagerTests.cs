/*
 * Exercises the DeviceManager singleton against a simulated device whose registers come from a
 * file written by TestDevice.Write, with one entry per line given as an id and its hex bytes. Each
 * test writes that file, calls CheckDevice to connect, then sends a command and takes the reply
 * the device raised with TestDevice.Next. The manager is shared by every test, so each test sets
 * up its own file and connection and none depends on another's state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UsbHid;
using WifiC4Config.Command;
using WifiC4Config.Command.Data;
using WifiC4Config.Command.Model;
using Xunit;

namespace WifiC4Config.Tests
{
    public class DeviceManagerTests
    {
        const string Clock = "5006=32 30 32 36 2D 30 31 2D 30 32 20 30 33 3A 30 34 3A 30 35";
        static DeviceManager Device { get { return DeviceManager.Instance; } }

        /// <summary>
        /// Asserts the read was sent, then turns the next DictData reply into an id-to-value map,
        /// so a test can look values up by id.
        /// </summary>
        static Dictionary<short, string> Read(params short[] ids)
        {
            Assert.True(Device.ReadDeviceDict(ids));
            return TestDevice.Next<DictData>().DictItems.ToDictionary(d => d.DictId, d => d.DictValue);
        }

        [Fact]
        public void CheckDevice_FollowsTheDeviceFile_AndSendsFailWithoutIt()
        {
            string file = TestDevice.Write(Clock);
            Assert.True(Device.CheckDevice());
            // Without the file the device counts as absent, so CheckDevice and every command after
            // it must return false instead of throwing.
            File.Delete(file);
            Assert.False(Device.CheckDevice());
            Assert.False(Device.ReadDeviceDict(5006));
            Assert.False(Device.WriteDeviceDict(new List<DictItem> { DictItemManager.Instance.CreateDict(5016, "1") }));
            Assert.False(Device.ReadStoreData());
            Assert.False(Device.Timing());
            Assert.False(Device.ClearStoreData());
            Assert.False(Device.Restart());
        }

        [Fact]
        public void ReadDeviceDict_RaisesTheDecodedValues()
        {
            TestDevice.Write(Clock, "5016=01");
            Assert.True(Device.CheckDevice());
            var values = Read(5006, 5016);
            Assert.Equal("2026-01-02 03:04:05", values[5006]);
            Assert.Equal("1", values[5016]);
        }

        [Fact]
        public void WriteDeviceDict_IsAcknowledged_AndReadBack()
        {
            TestDevice.Write(Clock, "5016=01");
            Device.CheckDevice();
            // The text goes to 5006 although the file stored clock bytes there, so reading it back
            // shows the write replaced the stored bytes.
            var items = new List<DictItem> { DictItemManager.Instance.CreateDict(5006, "中文"), DictItemManager.Instance.CreateDict(5016, "200") };
            Assert.True(Device.WriteDeviceDict(items));
            // Each item gets its own acknowledgement, in list order, so two items give two AckData
            // replies carrying one id each.
            Assert.Equal(new short[] { 5006 }, TestDevice.Next<AckData>().DictIds);
            Assert.Equal(new short[] { 5016 }, TestDevice.Next<AckData>().DictIds);
            var values = Read(5006, 5016);
            Assert.Equal("中文", values[5006]);
            Assert.Equal("200", values[5016]);
        }

        [Fact]
        public void ReadStoreData_GivesTheStoredBytes_UntilClearStoreData()
        {
            TestDevice.Write("5016=01", "store=01 02 FE");
            Device.CheckDevice();
            Assert.True(Device.ReadStoreData());
            Assert.Equal(new byte[] { 1, 2, 0xFE }, TestDevice.Next<StoreData>().Data);
            // Clearing is acknowledged with id 5016, and the next read returns an empty store.
            Assert.True(Device.ClearStoreData());
            Assert.Equal(new short[] { 5016 }, TestDevice.Next<AckData>().DictIds);
            Assert.True(Device.ReadStoreData());
            Assert.Empty(TestDevice.Next<StoreData>().Data);
        }

        [Fact]
        public void Timing_SetsTheClockToLocalTime()
        {
            TestDevice.Write(Clock);
            Device.CheckDevice();
            Assert.True(Device.Timing());
            Assert.Equal(new short[] { 5006 }, TestDevice.Next<AckData>().DictIds);
            var clock = DateTime.ParseExact(Read(5006)[5006], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            // The clock is read back and must trail the current local time by 0 to 10 seconds.
            Assert.InRange((DateTime.Now - clock).TotalSeconds, 0, 10);
        }

        [Fact]
        public void Restart_DropsTheConnection_AndTheNextCallReopens()
        {
            TestDevice.Write(Clock);
            Device.CheckDevice();
            Assert.True(Device.Restart());
            // Restart leaves the HID link closed; the read after it still succeeds, so a command
            // reconnects by itself.
            Assert.False(UsbHidDevice.Instance.IsDeviceConnected);
            Assert.Equal("2026-01-02 03:04:05", Read(5006)[5006]);
        }
    }
}
