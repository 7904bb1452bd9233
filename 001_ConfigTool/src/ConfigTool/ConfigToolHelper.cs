/*
 * Acts as the single shared gateway between the configuration screens and the task server.
 * GetSettings replaces Settings with the server's list and derives ScaleKeyPath from it, and
 * SetSettings passes edited settings back. GetServerIP reads the server address from an XML file
 * beside the executable, falling back to "localhost".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using TaskServer;
using PRIRONOR.Common.Data;

namespace ConfigTool
{
    public class ConfigToolHelper
    {
        /// <summary>
        /// The private constructor makes this the only instance.
        /// </summary>
        public static readonly ConfigToolHelper Instance = new ConfigToolHelper();
        public static string LOCALHOST = "localhost";
        public static string LOCALIPV4 = "127.0.0.1";

        TaskServerModule m_TaskServer;
        public List<PRIRONOR.Common.Data.Setting> Settings { get; set; }
        public string ScaleKeyPath { get; set; }

        private ConfigToolHelper()
        {
            m_TaskServer = new TaskServerModule();
            Settings = new List<Setting>();
            ScaleKeyPath = "";
        }

        public bool GetSettings()
        {
            Settings = m_TaskServer.QuerySettings();
            // Settings is replaced before this check, so an empty answer still clears the previous
            // list and returns false.
            if (Settings.Count <= 0) return false;
            PRIRONOR.Common.Data.Setting setting = Settings.FirstOrDefault(o => (o.Name == "MTScaleKey.Path"));

            if (setting != null)
            {
                // Keeps the directory with forward slashes and a trailing one, so
                // "D:\Scale\key.cfg" gives "D:/Scale/". Without that setting the old path stays.
                this.ScaleKeyPath = Path.GetDirectoryName(setting.Value).Replace("\\", "/") + "/";
            }

            return true;
        }

        public bool SetSettings(List<PRIRONOR.Common.Data.Setting> settings)
        {
            return m_TaskServer.SetSettings(settings);
        }

        public static string GetServerIP()
        {
            try
            {
                String strPath = AppDomain.CurrentDomain.BaseDirectory + "\\MTScaleKey.config";
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(strPath);
                XmlNode root = xmldoc.DocumentElement;
                if (root == null)
                {
                    return LOCALHOST;
                }

                // The lookup runs root element, MTScaleKey, GeneralSettings, ServerIP, and any
                // missing step returns LOCALHOST.
                XmlNode docNode = root.SelectSingleNode("MTScaleKey");
                if (docNode == null) return LOCALHOST;

                XmlNode generalSettings = docNode.SelectSingleNode("GeneralSettings");
                if (generalSettings == null) return LOCALHOST;

                // 服务器IP（计算机名，域名，IP地址）
                XmlNode serverIPNode = generalSettings.SelectSingleNode("ServerIP");
                if (serverIPNode == null) return LOCALHOST;

                return serverIPNode.InnerText;
            }
            catch
            {
                // A missing file or malformed XML also falls back to LOCALHOST.
                return LOCALHOST;
            }
        }

    }
}
