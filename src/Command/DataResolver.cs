/*
 * Turns one raw HID input report into a typed reply. It skips the first byte, copies the next 64,
 * and picks the reply type from the byte at offset 2 of that copy.
 */
using System;
using WifiC4Config.Command.Data;

namespace WifiC4Config.Command
{
  public  class DataResolver
    {
        public static IData Resolver(byte[] data)
        {
            byte[] cmdData = new byte[64];
            // The input must be at least 65 bytes long, or Array.Copy throws.
            Array.Copy(data, 1, cmdData, 0, cmdData.Length);
            switch (cmdData[2])
            {
                case 32:
                    return new DictData(cmdData);
                case 33:
                    return new AckData(cmdData);
                case 34:
                    return new DictData(cmdData);
                case 36:
                    return new StoreData(cmdData);
                default:
                    // Any code other than 32, 33, 34 or 36 gives null, which callers treat as
                    // "ignore".
                    return null;
            }
        }
    }
}
