using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UsbHid;

namespace WifiC4Config.Command
{
    public class ReadDict:IMesage
    {
        public byte[] MessageData
        {
            get;
            private set;
        }

        /// <summary>
        /// Static and overwritten by every new ReadDict, so it holds only the latest message built.
        /// </summary>
        public static byte[] lastMessageData=new byte[256];
        /// <summary>
        /// 主机请求设备字典，设备收到此命令后，根据提供的字典ID进行响应
        /// </summary>
        /// <param name="dictId">多个ID</param>
        public ReadDict(params short[] dictId)
        {
            var data = new List<byte>();

            // Code 32, then a one-byte count and two bytes per id; more than 255 ids would wrap
            // the count.
            data.Add(32);
            //字典数量 1B
            data.Add((byte)dictId.Length);
            //字典Id 每个2B
            foreach (var id in dictId)
            {
                var idBytes=BitConverter.GetBytes(id);
                // BitConverter gives little-endian bytes on Windows. Reversing sends big-endian,
                // so id 5006 (0x138E) goes out as 0x13, 0x8E.
                Array.Reverse(idBytes);
                data.AddRange(idBytes);
            }
           lastMessageData= data.CreateCommandMessage().ToArray();
            // Each call builds its own array, so lastMessageData and MessageData do not share one.
            MessageData = data.CreateCommandMessage().ToArray();
        }

       
    }
}
