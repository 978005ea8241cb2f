/*
 * Builds a write command: byte 33, then DictItemManager's byte encoding of the given items, all
 * framed by CreateCommandMessage. DeviceManager puts one item in each instance.
 */
using System.Collections.Generic;
using System.Linq;
using UsbHid;
using WifiC4Config.Command.Model;

namespace WifiC4Config.Command
{
    public class WriteDict:IMesage
    {
        public byte[] MessageData
        {
            get;
            private set;
        }

        public WriteDict(params DictItem[] dictItems)
        {
            var data = new List<byte>();
            data.Add(33);
            data.AddRange(Model.DictItemManager.Instance.ConvertToBytes(dictItems));
            MessageData = data.CreateCommandMessage().ToArray();

           
        }



      
    }
}
