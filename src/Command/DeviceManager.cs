/*
 * Manages one USB HID device, chosen by a fixed vendor and product ID, through the shared
 * UsbHidDevice.Instance. CheckDevice scans the HID path list and sets IsDeviceInserted. Each
 * command method returns false without sending unless that flag is true; otherwise it opens the
 * device if it is not connected and passes a command object to SendMessage. A true result only
 * means the message was handed on, not that the device answered. Replies come back through
 * Instance_onDataReceived, are parsed by DataResolver and raised as one of three events. Call
 * CheckDevice first, since IsDeviceInserted starts false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UsbHid;
using WifiC4Config.Command.Data;
using WifiC4Config.Command.Model;

namespace WifiC4Config.Command
{/// <summary>
 /// 设备数据管理类
 /// </summary>
    public class DeviceManager
    {
        /// <summary>
        /// 接受新字典数据事件委托
        /// </summary>
        /// <param name="data"></param>
        public delegate void OnReceiveDictDataHandler(DictData data);
        /// <summary>
        /// 接受设备数据委托
        /// </summary>
        /// <param name="data"></param>
        public delegate void OnReceiveStoreDataHandler(StoreData data);
        /// <summary>
        /// 接受确认信息
        /// </summary>
        /// <param name="data"></param>
        public delegate void OnReceiveAckDataHandler(AckData data);
        /// <summary>
        /// 事件 定时接收字典事件
        /// </summary>
        public event OnReceiveDictDataHandler OnReceiveDictData;
        /// <summary>
        /// 事件，接收存储设备数据事件
        /// </summary>
        public event OnReceiveStoreDataHandler OnReceiveStoreData;
        /// <summary>
        /// Raised for replies that DataResolver turns into AckData.
        /// </summary>
        public event OnReceiveAckDataHandler OnReceiveAckData;
        /// <summary>
        /// 获取本类实例
        /// </summary>
        public static DeviceManager Instance
        {
            get
            {
                // The instance is built on first access, and that is the only place the private
                // constructor runs.
                if (_instance == null)
                {
                    _instance = new DeviceManager();
                }
                return DeviceManager._instance;
            }
        }

        private static DeviceManager _instance;
        /// <summary>
        /// 私有构造方法
        /// </summary>
        private DeviceManager()
        {
            // The constructor is only reached through Instance, so the HID receive handler is
            // attached once for the created instance.
            UsbHidDevice.Instance.onDataReceived += Instance_onDataReceived;
        }

        /// <summary>
        /// Vendor and product IDs are kept as hex text and used in two ways: inside the path
        /// pattern, and parsed as hex for OpenDevice ("0483" becomes 1155 and "0003" becomes 3).
        /// </summary>
        string vid = "0483";
        string pid = "0003";

        /// <summary>
        /// 是否插入设备
        /// </summary>
        public bool IsDeviceInserted { get; set; }
        /// <summary>
        /// 检查设备
        /// </summary>
        /// <returns></returns>
        public bool CheckDevice()
        {
            List<string> paths = new List<string>();
            UsbHidDevice.GetHidDeviceList(ref paths);
            // This is a case-sensitive substring test, so the device path must contain
            // "vid_0483&pid_0003" in exactly this lowercase form.
            bool result = paths.Find(p => p.Contains("vid_" + vid + "&pid_" + pid)) != null;
            // Stored so the command methods can gate on it. This method only lists paths and does
            // not open the device.
            IsDeviceInserted = result;
            return result;

        }
        /// <summary>
        /// 读取设备字典
        /// </summary>
        /// <returns></returns>
        public bool ReadDeviceDict(params short[] dictIds)
        {
            if (this.IsDeviceInserted)
            {
                if (!UsbHidDevice.Instance.IsDeviceConnected)
                {
                    // The device is opened lazily, only when it is not already connected. Every
                    // command method repeats this step.
                    UsbHidDevice.Instance.OpenDevice(int.Parse(vid, System.Globalization.NumberStyles.HexNumber), int.Parse(pid, System.Globalization.NumberStyles.HexNumber));
                }
                // All requested IDs go out in a single ReadDict message.
                UsbHidDevice.Instance.SendMessage(new ReadDict(dictIds));
                return true;
            }
            return false;
        }
        /// <summary>
        /// 写入设备数据
        /// </summary>
        /// <returns></returns>
        public bool WriteDeviceDict(List<DictItem> dictList)
        {
            if (this.IsDeviceInserted)
            {
                if (!UsbHidDevice.Instance.IsDeviceConnected)
                {
                    UsbHidDevice.Instance.OpenDevice(int.Parse(vid, System.Globalization.NumberStyles.HexNumber), int.Parse(pid, System.Globalization.NumberStyles.HexNumber));
                }
                // Each item is sent as its own WriteDict message. An empty list sends nothing and
                // still returns true.
                foreach (var dict in dictList)
                {
                    UsbHidDevice.Instance.SendMessage(new WriteDict(dict));
                    // The 500 ms pause blocks the calling thread, so writing 10 items takes about
                    // 5 seconds.
                    System.Threading.Thread.Sleep(500);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// 直接从设备读取设备数据
        /// </summary>
        /// <returns></returns>   
        public bool ReadStoreData()
        {
            if (this.IsDeviceInserted)
            {
                if (!UsbHidDevice.Instance.IsDeviceConnected)
                {
                    UsbHidDevice.Instance.OpenDevice(int.Parse(vid, System.Globalization.NumberStyles.HexNumber), int.Parse(pid, System.Globalization.NumberStyles.HexNumber));
                }
                UsbHidDevice.Instance.SendMessage(new ReadStoreData());
                return true;
            }
            return false;
        }

     
        /// <summary>
        /// 重启设备
        /// </summary>
        /// <returns></returns>
        public bool Restart()
        {
            if (this.IsDeviceInserted)
            {
                if (!UsbHidDevice.Instance.IsDeviceConnected)
                {
                    UsbHidDevice.Instance.OpenDevice(int.Parse(vid, System.Globalization.NumberStyles.HexNumber), int.Parse(pid, System.Globalization.NumberStyles.HexNumber));
                }
                UsbHidDevice.Instance.SendMessage(new RestartDevice());
                return true;
            }
            return false;
        }
        /// <summary>
        /// 校准设备时间
        /// </summary>
        /// <returns></returns>
        public bool Timing()
        {
            if (this.IsDeviceInserted)
            {
                if (!UsbHidDevice.Instance.IsDeviceConnected)
                {
                    UsbHidDevice.Instance.OpenDevice(int.Parse(vid, System.Globalization.NumberStyles.HexNumber), int.Parse(pid, System.Globalization.NumberStyles.HexNumber));
                }

                // Writes dictionary ID 5006 with the local time as "yyyy-MM-dd HH:mm:ss" text, in
                // one message with no pause afterwards.
                DictItem item = DictItemManager.Instance.CreateDict(5006, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                UsbHidDevice.Instance.SendMessage(new WriteDict(item));
                return true;
            }
            return false;
        }
        /// <summary>
        /// 清除采集系统保存的设备历史数据
        /// </summary>
        /// <returns></returns>
        public bool ClearStoreData()
        {
            if (this.IsDeviceInserted)
            {
                if (!UsbHidDevice.Instance.IsDeviceConnected)
                {
                    UsbHidDevice.Instance.OpenDevice(int.Parse(vid, System.Globalization.NumberStyles.HexNumber), int.Parse(pid, System.Globalization.NumberStyles.HexNumber));
                }

                // Writes dictionary ID 5016 with the value "0" through the same WriteDict path.
                DictItem item = DictItemManager.Instance.CreateDict(5016,"0");
                UsbHidDevice.Instance.SendMessage(new WriteDict(item));
                return true;
            }
            return false;
        }
        private void Instance_onDataReceived(byte[] data)
        {
            // A null result (an unknown reply code) is dropped without raising any event.
            IData readedData = DataResolver.Resolver(data);
            if (readedData == null)
                return;
            var name = readedData.GetType().Name;
            // Dispatch compares the runtime class name as a string, so a renamed data class would
            // fall silently into default.
            switch (name)
            {
                case "DictData":
                    // Each event is checked for null so that replies with no subscribers are
                    // skipped.
                    if( OnReceiveDictData!=null)
                    OnReceiveDictData(readedData as DictData);
                    break;
                case "StoreData":
                    if(OnReceiveStoreData!=null)
                    OnReceiveStoreData(readedData as StoreData);
                    break;
                case "AckData":
                     if (OnReceiveAckData != null)
                    OnReceiveAckData(readedData as AckData);
                    break;
                default:
                    break;
            }
        }
    }
}
