/*
 * Builds the framed one-byte command 35, with no payload, that DeviceManager.ReadStoreData sends.
 */
using System.Collections.Generic;
using System.Linq;
using UsbHid;

namespace WifiC4Config.Command
{
    public class ReadStoreData:IMesage
    {
        public byte[] MessageData
        {
            get;
            private set;
        }

        public ReadStoreData()
        {
            MessageData =new List<byte>{35}.CreateCommandMessage().ToArray();
        }
    }
}
