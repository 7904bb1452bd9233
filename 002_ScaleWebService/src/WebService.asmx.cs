using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.IO;

namespace ScaleWebService
{
    /// <summary>
    /// Web service exposing the scale API
    /// </summary>
    [WebService(Namespace = "http://localhost/ScaleWebService")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class WebService : System.Web.Services.WebService
    {
        private ExecuteTask m_Execute;
        private string m_FileFolder;
        public WebService()
        {
            // The trailing backslash is needed because ExecuteTask appends DLL names straight onto
            // this path. Adding the folder to the process PATH lets the Windows loader find other
            // DLLs there that are loaded by name.
            string pathCurrent = Path.Combine(Server.MapPath("."), "bin","Native") +"\\";
            // Each request builds a new instance, so the folder is added to PATH only once.
            if (!("" + System.Environment.GetEnvironmentVariable("PATH")).Split(';').Contains(pathCurrent))
                System.Environment.SetEnvironmentVariable("PATH", System.Environment.GetEnvironmentVariable("PATH") + ";" + pathCurrent);
            m_Execute = new ExecuteTask(pathCurrent);
            // GetFullPath returns the folder without a trailing separator, and InFileFolder relies
            // on that when it appends one.
            m_FileFolder = Path.GetFullPath(Path.Combine(Server.MapPath("."), "App_Data"));

        }

        /// <summary>
        /// Full path of a file named by a caller, taken relative to the App_Data folder; null when
        /// the name leads outside that folder.
        /// </summary>
        private string InFileFolder(string strFile)
        {
            // A rooted name replaces the folder in Path.Combine, and GetFullPath collapses ".."
            // segments, so the check runs on the final path.
            string strPath = Path.GetFullPath(Path.Combine(m_FileFolder, strFile));
            // The appended separator rejects the folder itself and siblings such as App_Data2. For
            // example, with the folder at C:\site\App_Data, "in\a.xml" gives
            // C:\site\App_Data\in\a.xml, while "..\web.config" and "" give null. The comparison is
            // case-sensitive.
            return strPath.StartsWith(m_FileFolder + Path.DirectorySeparatorChar) ? strPath : null;
        }

        /// <summary>
        /// Execute input file and save result in output file
        /// </summary>
        /// <param name="strInputFile">input file, in the App_Data folder</param>
        /// <param name="strOutputFile">output fiile, in the App_Data folder</param>
        /// <param name="Synch">Synchronization or not: true for Synchronization</param>
        /// <returns></returns>
        [WebMethod]
        public bool ExecuteInFile(string strInputFile, string strOutputFile, bool Synch)
        {
            // Both names are checked before any native library is loaded. A null name makes
            // Path.Combine throw instead of returning false.
            string strInput = InFileFolder(strInputFile), strOutput = InFileFolder(strOutputFile);
            if (strInput == null || strOutput == null)
                return false;
            return m_Execute.TaskExecuteInFile(strInput, strOutput, Synch);
        }
        /// <summary>
        /// Execute Input String and get result string
        /// </summary>
        /// <param name="strInput">input string</param>
        /// <returns></returns>
        [WebMethod]
        public string ExecuteInString(string strInput)
        {
            return m_Execute.TaskExecuteInString(strInput);
        }

        /// <summary>
        /// Set data from input file and save result in output file
        /// </summary>
        /// <param name="strInputFile">input file, in the App_Data folder</param>
        /// <param name="strOutputFile">output fiile, in the App_Data folder</param>
        /// <param name="Synch">Synchronization or not: true for Synchronization</param>
        /// <returns></returns>
        [WebMethod]
        public bool SetParamsInFile(string strInputFile, string strOutputFile, bool Synch)
        {
            // Same check as ExecuteInFile. Both paths must resolve inside App_Data before the
            // native call is made.
            string strInput = InFileFolder(strInputFile), strOutput = InFileFolder(strOutputFile);
            if (strInput == null || strOutput == null)
                return false;
            return m_Execute.TaskSetParamsInFile(strInput, strOutput, Synch);
        }

        /// <summary>
        /// Set data from  Input String and get result string
        /// </summary>
        /// <param name="strInput">input string</param>
        /// <returns></returns>
        [WebMethod]
        public string SetParamsInString(string strInput)
        {
            return m_Execute.TaskSetParamsInString(strInput);
        }
    }
}
