// Stand-in for the UsbHid library and the data-collecting device behind it (VID 0483, PID 0003).
// The device's memory is the text file named by USBHID_DEVICE: one "id=hex bytes" line per
// dictionary entry and one "store=hex bytes" line for the stored data.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace UsbHid
{
    /// <summary>
    /// HID 设备（替身）
    /// </summary>
    public class UsbHidDevice
    {
        private const int FrameLength = 64;
        private const int MaxPayload = FrameLength - 3;

        private static UsbHidDevice _instance;
        private readonly BlockingCollection<byte[]> requests = new BlockingCollection<byte[]>();

        /// <summary>
        /// 获取本类实例
        /// </summary>
        public static UsbHidDevice Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new UsbHidDevice();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 收到设备报告：报告 ID 0 加 64 字节帧
        /// </summary>
        public event Action<byte[]> onDataReceived;

        public bool IsDeviceConnected { get; private set; }

        private UsbHidDevice()
        {
            new Thread(() =>
            {
                foreach (var report in requests.GetConsumingEnumerable())
                {
                    Answer(report);
                }
            }) { IsBackground = true }.Start();
        }

        private static string DeviceFile
        {
            get { return Environment.GetEnvironmentVariable("USBHID_DEVICE"); }
        }

        private static bool DeviceExists
        {
            get { return !string.IsNullOrEmpty(DeviceFile) && File.Exists(DeviceFile); }
        }

        public static void GetHidDeviceList(ref List<string> paths)
        {
            if (DeviceExists)
            {
                paths.Add(@"\\?\hid#vid_0483&pid_0003#stand-in");
            }
        }

        public bool OpenDevice(int vid, int pid)
        {
            IsDeviceConnected = vid == 0x0483 && pid == 0x0003 && DeviceExists;
            return IsDeviceConnected;
        }

        public bool SendMessage(IMesage message)
        {
            if (!IsDeviceConnected)
            {
                return false;
            }
            byte[] frame = message.MessageData;
            if (frame[2] == 34)
            {
                // 重启：设备断开，直到再次 OpenDevice
                IsDeviceConnected = false;
                return true;
            }
            var report = new byte[FrameLength + 1];
            Array.Copy(frame, 0, report, 1, FrameLength);
            requests.Add(report);
            return true;
        }

        private void Answer(byte[] report)
        {
            int code = report[3];
            byte[] payload = report.Skip(4).Take(report[2] - 1).ToArray();
            var memory = Load();
            switch (code)
            {
                case 32:
                    var entries = new List<byte[]>();
                    for (int i = 0; i < payload[0]; i++)
                    {
                        string id = ((short)(payload[1 + i * 2] << 8 | payload[2 + i * 2])).ToString();
                        if (memory.ContainsKey(id))
                        {
                            entries.Add(payload.Skip(1 + i * 2).Take(2).Concat(new[] { (byte)memory[id].Length }).Concat(memory[id]).ToArray());
                        }
                    }
                    while (entries.Count > 0)
                    {
                        var part = new List<byte[]>();
                        while (entries.Count > 0 && 1 + part.Sum(e => e.Length) + entries[0].Length <= MaxPayload)
                        {
                            part.Add(entries[0]);
                            entries.RemoveAt(0);
                        }
                        Send(32, new[] { (byte)part.Count }.Concat(part.SelectMany(e => e)));
                    }
                    break;
                case 33:
                    var ids = new List<byte>();
                    for (int i = 0, pos = 1; i < payload[0]; i++)
                    {
                        string id = ((short)(payload[pos] << 8 | payload[pos + 1])).ToString();
                        byte[] value = payload.Skip(pos + 3).Take(payload[pos + 2]).ToArray();
                        memory[id] = value;
                        if (id == "5016" && value.All(b => b == 0))
                        {
                            memory["store"] = new byte[0];
                        }
                        ids.AddRange(payload.Skip(pos).Take(2));
                        pos += 3 + value.Length;
                    }
                    Save(memory);
                    Send(33, new[] { payload[0] }.Concat(ids));
                    break;
                case 35:
                    byte[] store = memory.ContainsKey("store") ? memory["store"] : new byte[0];
                    int offset = 0;
                    do
                    {
                        Send(36, store.Skip(offset).Take(MaxPayload));
                        offset += MaxPayload;
                    } while (offset < store.Length);
                    break;
            }
        }

        private void Send(byte code, IEnumerable<byte> payload)
        {
            var data = new List<byte> { code };
            data.AddRange(payload);
            var report = new byte[FrameLength + 1];
            report[1] = 0xAA;
            report[2] = (byte)data.Count;
            data.CopyTo(report, 3);
            var handler = onDataReceived;
            if (handler != null)
            {
                handler(report);
            }
        }

        private static Dictionary<string, byte[]> Load()
        {
            var memory = new Dictionary<string, byte[]>();
            foreach (var line in File.ReadAllLines(DeviceFile))
            {
                int eq = line.IndexOf('=');
                if (eq > 0)
                {
                    string hex = new string(line.Substring(eq + 1).Where(c => !char.IsWhiteSpace(c)).ToArray());
                    memory[line.Substring(0, eq).Trim()] = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
                }
            }
            return memory;
        }

        private static void Save(Dictionary<string, byte[]> memory)
        {
            File.WriteAllLines(DeviceFile, memory.Select(m => m.Key + "=" + BitConverter.ToString(m.Value).Replace('-', ' ')));
        }
    }
}
