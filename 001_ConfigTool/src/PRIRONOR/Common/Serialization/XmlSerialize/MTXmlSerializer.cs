/*
 * Serializes objects to and from XML files, strings and readers, without namespace declarations.
 * Every static method gets its XmlSerializer from the single Instance, which keeps one serializer
 * per root type in a dictionary behind an AutoResetEvent gate. Each serializer is built with the
 * same attribute overrides, computed once from TypeCollection. A property whose type, or array
 * element type, is abstract and listed there is told which listed concrete types may appear and
 * under which tag, so derived objects round-trip under their own element names.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Threading;
using System.Reflection;
using System.Linq;

namespace PRIRONOR.Common.Serialization.XmlSerialize
{
    /// <summary>
    /// Xml序列化器。  <br/>
    /// 1.抽象类型的属性按类型集合自动提取派生类型  <br/>
    /// 2.不包含命名空间
    /// </summary>
    public class MTXmlSerializer
    {
        static readonly MTXmlSerializer m_Instance = new MTXmlSerializer();
        private XmlAttributeOverrides m_XmlAttributeOverrides;
        /// <summary>
        /// 静态实例
        /// </summary>
        public static MTXmlSerializer Instance
        {
            get { return m_Instance; }
        }

        private MTXmlSerializer()
        {
            // The event starts signaled, so the first caller of GetXmlSerializer passes the gate
            // without waiting.
            m_AutoResetEvent = new AutoResetEvent(true);
        }
        /// <summary>
        /// 获取Xml序列化属性的覆盖设置
        /// </summary>
        /// <returns></returns>
        private XmlAttributeOverrides GetXmlAttributeOverrides()
        {
            // Built once and then reused; it is computed only inside GetXmlSerializer while the
            // gate is held, so two callers never build it at the same time.
            if (m_XmlAttributeOverrides != null)
            {
                return m_XmlAttributeOverrides;
            }
            m_XmlAttributeOverrides = new XmlAttributeOverrides();
            //根据覆盖类型获取类型下所有的属性
            foreach (var rType in TypeCollection.Instance.TypeList)
            {
                // Every public property of every collected type is examined.
                var arrAttrs = rType.GetProperties();
                foreach (var item in arrAttrs)
                {
                    //如果属性是集合。获取集合中的类型
                    var enumberType = item.PropertyType;
                    // For an array property, the element type decides whether overrides apply.
                    if (item.PropertyType.IsArray)
                    {
                        enumberType = item.PropertyType.GetElementType();
                    }

                    if (enumberType.IsAbstract == true || enumberType.IsGenericParameter == true)
                    {
                        if (enumberType.IsGenericParameter == true)
                        {
                            // For a generic parameter, its base type is checked instead.
                            enumberType = enumberType.BaseType;
                        }
                        // Only abstract types that are in the collection themselves get overrides.
                        if (TypeCollection.Instance.TypeList.Contains(enumberType) == true)
                        {
                            var attribute = new XmlAttributes();
                            // Candidates are the type itself and the listed types that derive from
                            // it directly; a grandchild type is not included, and abstract
                            // candidates are skipped. Example: abstract Shape with Circle marked
                            // XmlRoot("circle") and an unmarked Square gives the tags "circle" and
                            // "Square".
                            foreach (var subType in TypeCollection.Instance.TypeList.Where(o => (o.BaseType == enumberType || o == enumberType)))
                            {
                                if (subType.IsAbstract == true)
                                {
                                    continue;
                                }
                                string tagName = subType.Name;
                                var xmlRootAttribute = subType.GetCustomAttributes(typeof(XmlRootAttribute), true).Cast<XmlRootAttribute>().FirstOrDefault();
                                if (xmlRootAttribute != null)
                                {
                                    tagName = xmlRootAttribute.ElementName;
                                }
                                // A property marked XmlArray gets item mappings inside its array
                                // wrapper; any other property gets element mappings.
                                var xmlArrayAttribute = item.GetCustomAttributes(typeof(XmlArrayAttribute), true).Cast<XmlArrayAttribute>().FirstOrDefault();
                                if (xmlArrayAttribute != null)
                                {
                                    var arrayItem = new XmlArrayItemAttribute(tagName, subType);
                                    attribute.XmlArrayItems.Add(arrayItem);
                                }
                                else
                                {
                                    var element = new XmlElementAttribute(tagName, subType);
                                    attribute.XmlElements.Add(element);
                                }
                            }
                            // The first mapping registered for a type and property is kept, and
                            // later ones are ignored.
                            if (m_XmlAttributeOverrides[rType, item.Name] == null)
                            {
                                m_XmlAttributeOverrides.Add(rType, item.Name, attribute);
                            }
                        }
                    }
                }
            }
            return m_XmlAttributeOverrides;
        }

        /// <summary>
        /// One serializer per requested root type, created on first request and reused afterwards.
        /// </summary>
        private Dictionary<Type, XmlSerializer> m_DictCacheSerializer;
        private AutoResetEvent m_AutoResetEvent;
        /// <summary>
        /// 获取或创建XmlSerializer
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public XmlSerializer GetXmlSerializer(Type type)
        {
            try
            {
                // Blocks until the event is signaled, so only one caller at a time reads or fills
                // the cache.
                m_AutoResetEvent.WaitOne();
                m_AutoResetEvent.Reset();
                if (m_DictCacheSerializer == null)
                {
                    m_DictCacheSerializer = new Dictionary<Type, XmlSerializer>();
                }
                if (m_DictCacheSerializer.ContainsKey(type))
                {
                    return m_DictCacheSerializer[type];
                }
                // All root types share one overrides object, so the mappings hold wherever the
                // abstract types appear.
                var serializer = new XmlSerializer(type, GetXmlAttributeOverrides());
                m_DictCacheSerializer.Add(type, serializer);
                return m_DictCacheSerializer[type];
            }
            finally
            {
                // Released in finally so that a failing serializer constructor does not leave
                // later callers blocked.
                m_AutoResetEvent.Set();
            }
        }

        /// <summary>
        /// 序列化到指定的文件
        /// </summary>
        /// <param name="filename">序列化后的文件名</param>
        /// <param name="data">序列化的数据</param>
        /// <returns>返回序列化的结果。返回0表示序列化成功，-1表示要序列化的数据为null</returns>
        public static int SerializeToFile(string filename, object data)
        {
            // Returns -1 for null data and 0 otherwise; file and serializer errors reach the
            // caller as exceptions.
            if (data == null)
            {
                //序列化的数据为null
                return -1;
            }
            int ret = 0;
            // An existing file is deleted before it is written again.
            if (File.Exists(filename) == true)
            {
                File.Delete(filename);
            }
            string path = Path.GetDirectoryName(filename);
            // A bare file name has no directory part and is placed in the application base
            // directory; for example, "a.xml" becomes ApplicationBase\a.xml.
            if (path == "")
            {
                path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
                filename = Path.Combine(path, filename);
            }
            if (Directory.Exists(path) == false)
            {
                Directory.CreateDirectory(path);
            }

            var serializer = Instance.GetXmlSerializer(data.GetType());
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace suppresses the xmlns declarations
            // the serializer would otherwise write.
            ns.Add("", "");
            using (var writer = new XmlTextWriter(filename, Encoding.UTF8))
            {
                serializer.Serialize(writer, data, ns);
                writer.Close();
            }
            return ret;
        }

        /// <summary>
        /// 序列化为字符串
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string SerializeToString(object data)
        {
            // Null data gives an empty string rather than an exception.
            if (data == null)
            {
                return "";
            }

            string strRet = "";
            var serializer = Instance.GetXmlSerializer(data.GetType());
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.Serialize(stream, data, ns);
                // The written bytes are decoded as UTF-8.
                strRet = Encoding.UTF8.GetString(stream.ToArray());  //这种方法可以正确的将byte[]转换成中文 
                stream.Close();
            }
            return strRet;
        }

        /// <summary>
        /// 从类型为T的文件反序列成对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static T DeserializeFromFile<T>(string fileName)
        {
            T tResult = default(T);
            // A missing file gives default(T), which is null for reference types, instead of an
            // exception.
            if (File.Exists(fileName) == false)
            {
                return tResult;
            }
            var serializer = Instance.GetXmlSerializer(typeof(T));
            XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // External resources are not resolved, either while loading the document or later by
            // the reader.
            xmlDoc.XmlResolver = null;
            xmlDoc.PreserveWhitespace = true;
            xmlDoc.Load(fileName);
            string strXml = xmlDoc.InnerXml;
            //将\n换回系统换行
            strXml = strXml.Replace("\n", System.Environment.NewLine);
            using (var stringReader = new MemoryStream(Encoding.UTF8.GetBytes(strXml)))
            {
                using (var reader = new XmlTextReader(stringReader))
                {
                    reader.XmlResolver = null;
                    reader.Normalization = false;//指示 XmlReader 在读取数据时是否对其进行规范化和是否返回属性值。
                    // Malformed or mismatched XML makes Deserialize throw
                    // InvalidOperationException, which reaches the caller.
                    tResult = (T)serializer.Deserialize(reader);
                    reader.Close();
                    stringReader.Close();
                }
            }
            return tResult;
        }
        /// <summary>
        /// 从类型为T的字符串反序列化成对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="strData"></param>
        /// <returns></returns>
        public static T DeserializeFromString<T>(string strData)
        {
            T tResult = default(T);
            var serializer = Instance.GetXmlSerializer(typeof(T));
            // The string is encoded to UTF-8 bytes before the serializer reads it; parse errors
            // reach the caller as exceptions, and MonitorLogs catches them per frame.
            using (var stringReader = new MemoryStream(Encoding.UTF8.GetBytes(strData)))
            {
                tResult = (T)serializer.Deserialize(stringReader);
            }
            return tResult;
        }

        /// <summary>
        /// 从XmlReader创建对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="reader"></param>
        /// <returns></returns>
        public static T DeserializeFromReader<T>(XmlReader reader)
        {
            T tResult = default(T);
            // Reads from the reader's current position; the caller keeps ownership of the reader
            // and must close it.
            var serializer = Instance.GetXmlSerializer(typeof(T));
            tResult = (T)serializer.Deserialize(reader);
            return tResult;
        }
    }
}
