// Stand-in for the UsbHid library: the message the program hands to UsbHidDevice.SendMessage.
namespace UsbHid
{
    /// <summary>
    /// 发送给设备的消息
    /// </summary>
    public interface IMesage
    {
        /// <summary>
        /// 64 字节的命令帧
        /// </summary>
        byte[] MessageData { get; }
    }
}
