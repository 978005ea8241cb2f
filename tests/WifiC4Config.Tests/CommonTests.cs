/*
 * xUnit tests for the Common helpers: AppLog file output, the binary and XML serializers,
 * DelayTask timing and cancellation, and IntervalTask repetition. They use real files and threads.
 * Each wait has a timeout, so a broken helper fails the test instead of hanging.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using WifiC4Config.Common;
using Xunit;

namespace WifiC4Config.Tests
{
    public class CommonTests
    {
        /// <summary>
        /// Marked Serializable so both serializers under test can handle it.
        /// </summary>
        [Serializable]
        public class Sample
        {
            public string Name { get; set; }
            public int Count { get; set; }
        }

        [Fact]
        public void AppLog_AppendsToTheDaysFileInLog()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
            string day = DateTime.Now.ToString("yyyyMMdd") + ".log";
            // A fresh GUID makes the lines unique, so content left in the same day's file by
            // earlier runs cannot satisfy the assertions.
            string tag = Guid.NewGuid().ToString();
            AppLog.Write("内容 " + tag);
            AppLog.Write("usb", new[] { "first " + tag, "second" });
            AppLog.Write("usb", new[] { "third " + tag });
            Assert.Contains("\t内容 " + tag, File.ReadAllText(Path.Combine(dir, day)));
            // The array overload writes one line per element and then a line of dashes, into a
            // file named with the tag before the day.
            Assert.Contains("first " + tag + Environment.NewLine + "second" + Environment.NewLine + "-----", File.ReadAllText(Path.Combine(dir, "usb" + day)));
            Assert.Contains("third " + tag, File.ReadAllText(Path.Combine(dir, "usb" + day)));
        }

        [Fact]
        public void Serializers_SaveAndReadBack_AndAMissingFileGivesDefault()
        {
            var sample = new Sample { Name = "设备", Count = 3 };
            string file = Path.GetTempFileName();
            var binary = new BinarySerializeOpt<Sample>();
            Assert.True(binary.Serialize(sample, file));
            Assert.Equal("设备", binary.Deserialize(file).Name);
            // Serialize without a file returns data that Deserialize accepts back.
            Assert.Equal(3, binary.Deserialize(binary.Serialize(sample)).Count);
            var xml = new XMLSerializeOpt<Sample>();
            Assert.True(xml.Serialize(sample, file));
            Assert.Equal("设备", xml.Deserialize(file).Name);
            File.Delete(file);
            // With the file deleted, both deserializers return null instead of throwing.
            Assert.Null(binary.Deserialize(file));
            Assert.Null(xml.Deserialize(file));
        }

        [Fact]
        public void DelayTask_RunsLaterOnAnotherThread_UnlessAborted()
        {
            var ran = new BlockingCollection<int>();
            int caller = Thread.CurrentThread.ManagedThreadId;
            var task = new DelayTask();
            task.Delay(1, () => ran.Add(1));
            // The 100 ms task must run first, and on another thread; a run on the calling thread
            // would add -2 instead.
            task.DelayMilli(100, () => ran.Add(Thread.CurrentThread.ManagedThreadId == caller ? -2 : 2));
            int first;
            Assert.True(ran.TryTake(out first, 3000));
            Assert.Equal(2, first);
            Assert.True(ran.TryTake(out first, 3000));
            Assert.Equal(1, first);
            // Aborting after 200 ms must cancel this Delay of 1 before it fires, and 1.5 s with
            // nothing added confirms it.
            task.Delay(1, () => ran.Add(3));
            Thread.Sleep(200);
            task.Abort();
            Assert.False(ran.TryTake(out first, 1500));
        }

        [Fact]
        public void IntervalTask_RunsCountTimesThenExit()
        {
            var calls = new BlockingCollection<int>();
            // Expects the tick with 1, 2 and 3, and then the exit action, which adds 0.
            IntervalTask.Interval(10, 3, i => calls.Add(i), () => calls.Add(0));
            foreach (int expected in new[] { 1, 2, 3, 0 })
            {
                int call;
                Assert.True(calls.TryTake(out call, 2000));
                Assert.Equal(expected, call);
            }
        }
    }
}
