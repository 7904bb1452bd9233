using System;

namespace PRIRONOR.Common.Serialization
{
    /// <summary>
    /// 自动获取过程中，设定的一些自动过程中使用的参数
    /// </summary>
    public sealed class AssemblySettings
    {
        /// <summary>
        /// 当前所有的程序集。存在Type类型的定义的程序集
        /// 用于程序集的Type的自动读取
        /// </summary>
        public AssemblySettings()
        {
        }
        /// <summary>
        /// Type类型所在的物理文件路径
        /// </summary>
        public string AssemblyFile { get; set; }
        /// <summary>
        /// Type所在的命名空间
        /// </summary>
        public String NameSpace { get; set; }
    }
}
