using System;
using System.Collections.Concurrent;
using System.IO;
using WifiC4Config.Command;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WifiC4Config.Tests
{
    /// <summary>
    /// Writes the stand-in device's file as a user would and collects what DeviceManager raises.
    /// </summary>
    static class TestDevice
    {
        static readonly BlockingCollection<object> answers = new BlockingCollection<object>();

        static TestDevice()
        {
            DeviceManager.Instance.OnReceiveDictData += d => answers.Add(d);
            DeviceManager.Instance.OnReceiveAckData += d => answers.Add(d);
            DeviceManager.Instance.OnReceiveStoreData += d => answers.Add(d);
        }

        /// <summary>Writes a new device file, points USBHID_DEVICE at it and forgets earlier answers.</summary>
        public static string Write(params string[] lines)
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, lines);
            Environment.SetEnvironmentVariable("USBHID_DEVICE", file);
            object stale;
            while (answers.TryTake(out stale)) { }
            return file;
        }

        public static T Next<T>()
        {
            object answer;
            Assert.True(answers.TryTake(out answer, 5000), "no answer from the device");
            return Assert.IsType<T>(answer);
        }
    }
}
