/*
 * Reads and writes objects as XML with XmlSerializer, either from a file path or from a stream.
 * XMLAction<T> wraps these calls, casts each result to T and turns a failed write into a returned
 * message. A read from a missing file, or from a null or empty stream, returns null instead of
 * throwing. Stream reads forbid DTDs and resolve no external resources, while file reads use the
 * serializer's defaults.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using DorreNix.Basic;




namespace LorreRix.Launcher.Model
{
    public static class XmlHelper
    {
        public static string FileDirectory = String.Empty;

        /// <summary>
        /// 泛型类 把XML反序列化为你序列化T
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public static class XMLAction<T> where T : class
        {
            /// <summary>
            /// 把XML数据进行反序化解析成对对应的对象
            /// </summary>
            /// <param name="fullPath">XML数据存放的位置</param>
            /// <returns>对应的对象</returns>
            public static T ReadData(string fullPath)
            {
                // The as cast gives null both when the file is missing and when the result is not
                // a T.
                return (LoadXml(fullPath, typeof(T)) as T);
            }

            public static T ReadData(Stream stream)
            {
                return (LoadXml(stream, typeof(T)) as T);
            }
            /// <summary>
            /// 把对象序列化为XML
            /// </summary>
            /// <param name="data">对象</param>
            /// <param name="fullPath">XML存放的位置</param>
            /// <returns>如果异常返回异常信息 否则返回null</returns>
            public static string WriteData(T data, string fullPath)
            {
                try
                {
                    SaveXml(fullPath, data);
                    // A null return means the write succeeded. Callers test for a non-null string
                    // to detect a failure.
                    return null;
                }
                catch (Exception ex)
                {
                    // Any exception, such as an unwritable path or a type XmlSerializer cannot
                    // handle, comes back as its message and does not propagate.
                    return ex.Message;
                }
            }
        }

        /// <summary>
        /// 保存数据对象为XML文件
        /// </summary>
        /// <param name="filePath">要保存的文件路径</param>
        /// <param name="data">要保存的数据对象</param>
        public static void SaveXml(string filePath, object data)
        {
            // Serializes by the runtime type, so a derived object keeps its extra members. A null
            // data throws here.
            SaveXml(filePath, data, data.GetType());
        }

        /// <summary>
        /// 保存数据对象为XML文件
        /// </summary>
        /// <param name="filePath">要保存的文件路径</param>
        /// <param name="data">要保存的数据对象</param>
        /// <param name="type">数据的类型，必须为Type(数据对象类).GetType()</param>
        public static void SaveXml(string filePath, object data, Type type)
        {
            // StreamWriter creates the file or truncates an existing one, so any earlier content
            // is replaced.
            using (StreamWriter writer = new StreamWriter(filePath))
            {
                XmlSerializer serializer = new XmlSerializer(type);
                serializer.Serialize(writer, data);
                writer.Close();
            }
        }

        /// <summary>
        /// 从指定文件中读取数据对象
        /// </summary>
        /// <param name="filePath">指定文件路径</param>
        /// <param name="type">数据的类型，必须为Type(数据对象类).GetType()</param>
        /// <returns>返回type类型的数据对象</returns>
        public static object LoadXml(string filePath, Type type)
        {
            // Only a missing file gives null. A file that exists but is malformed still throws
            // from Deserialize.
            if (!File.Exists(filePath))
            {
                return null;
            }
            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                XmlSerializer serializer = new XmlSerializer(type);
                return serializer.Deserialize(fileStream);
            }
        }

		/// <summary>
		/// 从指定文件中读取数据对象
		/// </summary>
		/// <param name="stream">指定文件流</param>
		/// <param name="type">数据的类型，必须为Type(数据对象类).GetType()</param>
		/// <returns>返回type类型的数据对象</returns>
		public static object LoadXml(Stream stream, Type type)
		{
            // Length is read before parsing, so the stream must support seeking.
            if (null == stream || stream.Length == 0)
            {
                return null;
            }
			XmlSerializer serializer = new XmlSerializer(type);
			// Prohibit turns any DOCTYPE into an error, and the null resolver stops external
			// resources from being fetched.
			XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
			using (XmlReader reader = XmlReader.Create(stream, settings))
			{
				return serializer.Deserialize(reader);
			}
		}
    }
}
