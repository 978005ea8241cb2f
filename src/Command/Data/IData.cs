namespace WifiC4Config.Command.Data
{
    /// <summary>
    /// 设备返回的数据
    /// </summary>
    public interface IData
    {
    }
}
