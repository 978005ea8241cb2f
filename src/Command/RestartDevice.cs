/*
 * Builds the framed one-byte command 34 that DeviceManager.Restart sends. The message carries no
 * payload.
 */
using System.Collections.Generic;
using System.Linq;
using UsbHid;

namespace WifiC4Config.Command
{
    public class RestartDevice:IMesage
    {
        public byte[] MessageData
        {
            get;
            private set;
        }
        public RestartDevice(params short[] dicId)
        {
            MessageData =new List<byte>{34}.CreateCommandMessage().ToArray();
        }
    }
}
