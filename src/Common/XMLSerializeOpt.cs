/*
 * Reads and writes an object of type T as an XML file through XmlSerializer. Deserialize returns
 * default(T) on any failure. Serialize throws for a null argument and returns false for any other
 * failure. Members marked XmlIgnore, such as DictItem.ValueDescription, are not written or read.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace WifiC4Config.Common
{
    /// <summary>
    /// XML 序列化操作类
    /// </summary>
    public class XMLSerializeOpt<T>
    {
        #region 解析

        /// <summary>
        /// 读取XML文件
        /// </summary>
        public T Deserialize(string xmlFile)
        {
            T myCls = default(T);
            FileStream fileStream = null;
            try
            {
                // Building the serializer can throw for types that XmlSerializer cannot handle.
                // That exception is caught as well, giving default(T).
                XmlSerializer ser = new XmlSerializer(typeof(T));
                fileStream = new FileStream(xmlFile, FileMode.Open, FileAccess.Read);
                myCls = (T)ser.Deserialize(fileStream);
                fileStream.Close();
            }
            catch (Exception)
            {
                if (fileStream != null)
                    fileStream.Close();
            }
            return myCls;
        }
        #endregion


        #region 序列化

        /// <summary>
        /// 序列化
        /// </summary>
        public bool Serialize(T cls, string xmlFile)
        {
            bool result = false;

            if (cls == null)
                throw new Exception("参数错误");

            FileStream fileStream = null;

            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(T));

                // FileMode.Create replaces any existing file of that name.
                fileStream = new FileStream(xmlFile, FileMode.Create, FileAccess.Write);

                ser.Serialize(fileStream, cls);

                fileStream.Close();

                result = true;

            }
            catch (Exception)
            {
                if (fileStream != null)
                    fileStream.Close();
            }
            return result;
        }
        #endregion
    }
}
