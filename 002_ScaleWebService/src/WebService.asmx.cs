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
        public WebService()
        {
            string pathCurrent = Path.Combine(Server.MapPath("."), "bin","Native") +"\\";
            System.Environment.SetEnvironmentVariable("PATH", System.Environment.GetEnvironmentVariable("PATH") + ";" + pathCurrent);
            m_Execute = new ExecuteTask(pathCurrent);

        }

        /// <summary>
        /// Execute input file and save result in output file
        /// </summary>
        /// <param name="strInputFile">input file</param>
        /// <param name="strOutputFile">output fiile</param>
        /// <param name="Synch">Synchronization or not: true for Synchronization</param>
        /// <returns></returns>
        [WebMethod]
        public bool ExecuteInFile(string strInputFile, string strOutputFile, bool Synch)
        {
            return m_Execute.TaskExecuteInFile(strInputFile, strOutputFile, Synch);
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
        /// <param name="strInputFile">input file</param>
        /// <param name="strOutputFile">output fiile</param>
        /// <param name="Synch">Synchronization or not: true for Synchronization</param>
        /// <returns></returns>
        [WebMethod]
        public bool SetParamsInFile(string strInputFile, string strOutputFile, bool Synch)
        {
            return m_Execute.TaskSetParamsInFile(strInputFile, strOutputFile, Synch);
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
