/*
 * Saves and restores an object of type T with BinaryFormatter, either to a file or to a byte
 * array. On any failure, such as a missing file, bad data or a failed cast, the Deserialize
 * overloads return default(T), so a failure looks the same as a stored default. The Serialize
 * overloads throw only for a null argument. Other failures give false for the file version and
 * null for the byte version. Each path closes its stream on both success and failure.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace WifiC4Config.Common
{

    /// <summary>
    /// 二进制序列化类
    /// </summary>
    public class BinarySerializeOpt<T>
    {
        #region 反序列化

        //反序列化
        public T Deserialize(string fileName)
        {
            T myclass = default(T);
            FileStream fileStream = null;
            try
            {
                // FileShare.Read lets other readers open the file while it is being read.
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                BinaryFormatter bFormatter = new BinaryFormatter();
                // A stored object of another type fails this cast, and the failure is caught,
                // giving default(T).
                myclass = (T)bFormatter.Deserialize(fileStream);
                fileStream.Close();
            }
            catch
            {
                if (fileStream != null)
                    fileStream.Close();
            }
            return myclass; //返回序列化类
        }

        #endregion

        #region 序列化

        //序列化
        public bool Serialize(T cls, string fileName)
        {
            bool result = false;
            // The null check sits before the try block, so this exception reaches the caller
            // instead of becoming false.
            if (cls == null)
                throw new Exception("参数错误");
            FileStream fileStream = null;
            try
            {
                //open and create file
                fileStream = new FileStream(fileName, FileMode.Create);

                BinaryFormatter bFormatter = new BinaryFormatter();

                bFormatter.Serialize(fileStream, cls);

                fileStream.Close();

                result = true;
            }
            catch
            {
                if (fileStream != null)
                    fileStream.Close();
            }
            return result;
        }

        public T Deserialize(byte[] data)
        {
            T myclass = default(T);
            MemoryStream memoryStream = null;
            try
            {
                memoryStream = new MemoryStream(data);
                BinaryFormatter bFormatter = new BinaryFormatter();
                memoryStream.Seek(0, SeekOrigin.Begin);
                myclass = (T)bFormatter.Deserialize(memoryStream);
                memoryStream.Close();
            }
            catch
            {
                if (memoryStream != null)
                    memoryStream.Close();
            }
            return myclass; //返回序列化类
        }

        //序列化
        public byte[] Serialize(T cls)
        {
            byte[] buffer = null;
            if (cls == null)
                throw new Exception("参数错误");
            MemoryStream memoryStream = null;
            try
            {
                memoryStream = new MemoryStream();

                BinaryFormatter bFormatter = new BinaryFormatter();

                bFormatter.Serialize(memoryStream, cls);

                // ToArray returns only the written bytes, not the stream's whole buffer.
                buffer = memoryStream.ToArray();

                memoryStream.Close();


            }
            catch
            {
                if (memoryStream != null)
                    memoryStream.Close();
            }
            return buffer;
        }

        #endregion
    }
}
