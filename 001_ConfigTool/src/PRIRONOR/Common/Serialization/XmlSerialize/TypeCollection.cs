/*
 * Builds, once at type initialization, the list of types MTXmlSerializer uses to map abstract
 * properties to concrete element types. The executable named in GetAssemblies is loaded from the
 * application base directory, and its types in the configured namespace, or in any namespace
 * containing that name followed by a dot, are kept. A missing file or any load or type-loading
 * error is ignored, leaving the list empty, and then no overrides are produced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Collections.ObjectModel;

namespace PRIRONOR.Common.Serialization.XmlSerialize
{
    /// <summary>
    /// 应用程序中的所有程序数据结构
    /// </summary>
    internal class TypeCollection
    {
        private List<Type> m_TypeList;
        /// <summary>
        /// 获取应用程序所有类型的类型集
        /// </summary>
        public ReadOnlyCollection<Type> TypeList
        {
            // Returns a read-only view over the same list, not a copy.
            get { return m_TypeList.AsReadOnly(); }
        }
        private TypeCollection()
        {
            GetAssemblies();
        }
        static readonly TypeCollection m_Instance = new TypeCollection();
        public static TypeCollection Instance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// 获取程序集
        /// </summary>
        /// <returns></returns>
        private void GetAssemblies()
        {
            if (m_TypeList == null)
            {
                m_TypeList = new List<Type>();
            }
            // Only ConfigTool.exe is scanned, for PRIRONOR.Common.Data and any namespace
            // containing "PRIRONOR.Common.Data.".
            foreach (var item in new List<AssemblySettings>
                    {
                        new AssemblySettings
                        {
                            AssemblyFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "ConfigTool.exe",
                            NameSpace = "PRIRONOR.Common.Data"
                        }
                    }
                )
            {
                // A bare file name is resolved against the application base directory.
                if (Path.GetDirectoryName(item.AssemblyFile) == string.Empty)
                {
                    item.AssemblyFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + item.AssemblyFile;
                }
                if (File.Exists(item.AssemblyFile) == true)
                {
                    try
                    {
                        // Example with configured namespace N: types in N and N.Sub match, but NX
                        // does not. Because Contains is used, Other.N.Sub matches as well.
                        m_TypeList.AddRange(Assembly.LoadFrom(item.AssemblyFile).GetTypes().Where(o => o.Namespace == item.NameSpace || (o.Namespace != null && o.Namespace.Contains(item.NameSpace + "."))).ToList());
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
    }
}
