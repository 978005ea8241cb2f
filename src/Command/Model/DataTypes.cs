/*
 * The value encodings that DictData and DictItemManager convert between text and bytes.
 */
namespace WifiC4Config.Command.Model
{
    /// <summary>
    /// 字典数据类型
    /// </summary>
    public enum DataTypes
    {
        INT8U,
        INT8S,
        INT16U,
        INT16S,
        INT32U,
        INT32S,
        FLOAT,
        CHAR,
        STRING,
        IP,
        BCD
    }
}
