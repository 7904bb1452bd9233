/*
 * Calls into a native scale library and reports failures to a native logger. Each public Task
 * method loads MTCommonScaleAPI.dll from m_CurrentPath, gets one export as a typed delegate
 * through GetAddress, calls it and frees the library in a finally block, so no handle is kept
 * between calls. The string methods return the native string or upper-case error text, and the
 * file methods return the native flag or false. Any exception is passed to WriteLog, which loads
 * its own logging library, configures it, writes one entry and unloads it.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace ScaleWebService
{
    /// <summary>
    /// Task executor
    /// </summary>
    public class ExecuteTask
    {
        /// <summary>
        /// Folder prefix joined to DLL names by plain concatenation, so it must end with a
        /// separator: "C:\app\bin\Native\" + "MTLogger.dll" works, while a prefix without the final
        /// backslash would fuse the folder and file names.
        /// </summary>
        private string m_CurrentPath;

        /// <summary>
        ///  write log into file
        /// </summary>
        /// <param name="className"></param>
        /// <param name="logMesssage"></param>
        /// <param name="logLevel"></param>
        private void WriteLog(string className, string logMesssage, int logLevel)
        {
            // The logger is loaded again for every entry and released before returning, so no
            // logging state is held between calls.
            IntPtr ptrDll = LoadLibrary(m_CurrentPath + "MTLogger.dll");
            if (ptrDll == IntPtr.Zero)
                return;
            // If SetConfig is missing, nothing is written and the library is released at once.
            SetConfigDelegate setConfig = (SetConfigDelegate)(GetAddress(ptrDll, "SetConfig", typeof(SetConfigDelegate)));
            if (setConfig == null)
            {
                FreeLibrary(ptrDll);
                return;
            }

            // The settings are sent on every call, before WriteLog is resolved. Their returned
            // flags are stored but not acted on.
            bool bResult = setConfig("HostName", "ScaleWebService");
            string logDir = Path.Combine(m_CurrentPath, "Log");
            bResult = setConfig("LogDir", logDir);
            bResult = setConfig("LogLevel", "INFO");

            WriteLogDelegate writeLog = (WriteLogDelegate)(GetAddress(ptrDll, "WriteLog", typeof(WriteLogDelegate)));
            LogFreeDelegate logFree = (LogFreeDelegate)(GetAddress(ptrDll, "LogFree", typeof(LogFreeDelegate)));
            // Both exports are required. If either is missing, the library is freed without
            // writing the entry.
            if ((writeLog == null) || (logFree == null))
            {
                FreeLibrary(ptrDll);
                return;
            }
            writeLog(className, logMesssage, logLevel);
            // LogFree runs after the write and before the library is unloaded.
            logFree();
            FreeLibrary(ptrDll);
        }


        /// <summary>
        /// Delegate shapes for the native exports. GetAddress binds each one by export name, and
        /// nothing here checks that it matches the native signature.
        /// </summary>
        private delegate string ExecuteInStringDelegate(string szInput);
        private delegate string SetParamsInStringDelegate(string szInput);
        private delegate bool ExecuteInFileDelegate(string szInput, string szOutput, bool bSynch);
        private delegate bool SetParamsInFileDelegate(string szInput, string szOutput, bool bSynch);

        private delegate bool WriteLogDelegate(string className, string logMesssage, int logLevel);

        private delegate bool SetConfigDelegate(string configName, string configValue);

        private delegate void LogFreeDelegate();

        /// <summary>
        /// Win32 loader calls. LoadLibrary returns IntPtr.Zero when the DLL cannot be found or
        /// loaded.
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool FreeLibrary(IntPtr hModule);

        public ExecuteTask(string strPath)
        {
            m_CurrentPath = strPath;
        }


        /// <summary>
        /// Get Api address by function name
        /// </summary>
        /// <param name="hModule"></param>
        /// <param name="strFuncName">function name</param>
        /// <param name="tDelegateType">Type of delegate</param>
        /// <returns></returns>
        private Delegate GetAddress(IntPtr hModule, string strFuncName, Type tDelegateType)
        {
            // Returns null for a zero module handle, a missing export or any marshaling exception,
            // so every caller must allow for null.
            try
            {
                if (hModule == IntPtr.Zero)
                    return null;
                IntPtr pFuncAddress = GetProcAddress(hModule, strFuncName);
                if (pFuncAddress == IntPtr.Zero)
                    return null;
                return Marshal.GetDelegateForFunctionPointer(pFuncAddress, tDelegateType);
            }
            catch(Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Execute Input String and get  returned result
        /// </summary>
        /// <param name="strInput"></param>
        /// <returns></returns>
        public string TaskExecuteInString(string strInput)
        {
            // The default result, "SERVICE ERROR", is returned when the library fails to load or
            // the call throws.
            string strRet = "Service Error".ToUpper();
            IntPtr hProDll = IntPtr.Zero;
            try
            {
                hProDll = LoadLibrary(m_CurrentPath + "MTCommonScaleAPI.dll");
                if (hProDll == IntPtr.Zero)
                {
                    return strRet;
                }

                ExecuteInStringDelegate funcExecute = (ExecuteInStringDelegate)(GetAddress(hProDll, "ExecuteInString", typeof(ExecuteInStringDelegate)));
                // If the export is missing, GetAddress returns null, and calling funcExecute
                // throws a NullReferenceException. The catch logs it at level 5 and returns the
                // default text.
                strRet = funcExecute(strInput);
                return strRet;
            }
            catch (Exception err)
            {
                WriteLog("ScaleWebService.ExecuteTask", "ExecuteInString Error = " + err.Message, 5);
                return strRet;
            }
            finally
            {
                // This runs after returns from both try and catch, so the handle is always
                // released. It is skipped only when loading failed.
                if (hProDll != IntPtr.Zero)
                    FreeLibrary(hProDll);
            }
        }
        public string TaskSetParamsInString(string strInput)
        {
            // Same load, call, log and free sequence as TaskExecuteInString, bound to the
            // SetParamsInString export.
            string strRet = "Service Error".ToUpper();
            IntPtr hProDll = IntPtr.Zero;
            try
            {
                hProDll = LoadLibrary(m_CurrentPath + "MTCommonScaleAPI.dll");
                if (hProDll == IntPtr.Zero)
                {
                    return strRet;
                }

                SetParamsInStringDelegate funcSetParams = (SetParamsInStringDelegate)(GetAddress(hProDll, "SetParamsInString", typeof(SetParamsInStringDelegate)));
                strRet = funcSetParams(strInput);
                return strRet;
            }
            catch (Exception err)
            {
                WriteLog("ScaleWebService.ExecuteTask", "SetParamsInString Error = " + err.Message, 5);
                return strRet;
            }
            finally
            {
                if (hProDll != IntPtr.Zero)
                    FreeLibrary(hProDll);
            }
         }

        /// <summary>
        /// Execute input file and save result into output file
        /// </summary>
        /// <param name="strInputFile">input file</param>
        /// <param name="strOutputFile">output fiile</param>
        /// <param name="Synch">Synchronization or not: true for Synchronization</param>
        /// <returns></returns>
        public bool TaskExecuteInFile(string strInputFile, string strOutputFile, bool Synch)
        {
            IntPtr hProDll = IntPtr.Zero;
            try
            {
                // The file variants report a load failure as false instead of error text.
                hProDll = LoadLibrary(m_CurrentPath + "MTCommonScaleAPI.dll");
                if (hProDll == IntPtr.Zero)
                {
                    return false;
                }

                ExecuteInFileDelegate ExecuteInFile = (ExecuteInFileDelegate)(GetAddress(hProDll, "ExecuteInFile", typeof(ExecuteInFileDelegate)));
                // The file paths and Synch are passed to the native call unchanged. A missing
                // export ends in the catch below, which returns false.
                bool bRet = ExecuteInFile(strInputFile, strOutputFile, Synch);
                return bRet;
            }
            catch (Exception err)
            {
                WriteLog("ScaleWebService.ExecuteTask", "ExecuteInFile Error = " + err.Message, 5);
                return false;
            }
            finally
            {
                if (hProDll != IntPtr.Zero)
                    FreeLibrary(hProDll);
            }
        }

        /// <summary>
        /// Mirrors TaskExecuteInFile but binds the SetParamsInFile export and logs under that name.
        /// </summary>
        public bool TaskSetParamsInFile(string strInputFile, string strOutputFile, bool Synch)
        {
            IntPtr hProDll = IntPtr.Zero;
            try
            {
                hProDll = LoadLibrary(m_CurrentPath + "MTCommonScaleAPI.dll");
                if (hProDll == IntPtr.Zero)
                {
                    return false;
                }

                SetParamsInFileDelegate SetParamsInFile = (SetParamsInFileDelegate)(GetAddress(hProDll, "SetParamsInFile", typeof(SetParamsInFileDelegate)));
                bool bRet = SetParamsInFile(strInputFile, strOutputFile, Synch);
                return bRet;
            }
            catch (Exception err)
            {
                WriteLog("ScaleWebService.ExecuteTask", "SetParamsInFile Error = " + err.Message, 5);
                return false;
            }
            finally
            {
                if (hProDll != IntPtr.Zero)
                    FreeLibrary(hProDll);
            }
        }
    }
}
