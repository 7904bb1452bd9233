/*
 * Pushes configuration and scale lists to the native scale-key component and reads the scale list
 * back. Each call makes the same round trip: build a task with a fresh ID, attach settings,
 * serialize it to XML and hand the string to the proxy. The ANSI reply is then copied into a
 * managed string, the native buffer is freed, and the text is deserialized as a task result.
 * Exceptions are caught and turned into false or a possibly empty list, so callers see only the
 * return value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Landavio.Store.TaskServer.Transmission;
using PRIRONOR.Common.Data;
using PRIRONOR.Common.Serialization.XmlSerialize;

namespace Landavio.Store.TaskServer.Executable
{
    public class SetScaleKeyConfig
    {

        private TaskConverter TaskConverter = new TaskConverter();

        public bool SetParams(IList<Setting> settings)
        {
            // Null or empty input counts as success, and the native component is never called.
            if (settings == null || settings.Count == 0)
            {
                return true;
            }
            try
            {
                MTTask task = TaskConverter.CreateSetParamTask();
                task.Settings = settings.ToArray();
                string strTaskInString = MTXmlSerializer.SerializeToString(task);
                IntPtr returnedValue = MTScaleKeyProxy.SetParamsInString(strTaskInString);
                string strReturnedValue = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(returnedValue);
                MTScaleKeyProxy.Free(returnedValue);
                MTTaskResult result = MTXmlSerializer.DeserializeFromString<MTTaskResult>(strReturnedValue);
                // Returns true only for a completed task. When the return code asks for a restart,
                // the scale-key process is closed and the result is whether that close succeeded;
                // for example, Complete with NeedRestart and CloseProcess returning false ends at
                // false.
                if (result.TaskStatus == TaskStatusEnmus.Complete)
                {
                    if (result.ReturnCode == ReturnCodeEnums.NeedRestart)
                    {
                        bool stopped = StopScaleKey();
                        if (stopped)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            { 
            }
            return false;
        }

        /// <summary>
        /// Asks the native component to end its process. Any exception from the native call, such
        /// as a missing library, is reported as false.
        /// </summary>
        public bool StopScaleKey()
        {
            try
            {
                bool result = MTScaleKeyProxy.CloseProcess();
                return result;
            }
            catch (Exception)
            {
                return false;
            }

        }


        public bool SnycScale(List<Scale> scales)
        {
            // A null list is sent as an empty array, so the delete-all step still runs and the
            // update step then sends no scales.
            Scale[] ss = null;
            if (scales == null)
            {
                ss = new Scale[0];
            }
            else
            {
                ss = scales.ToArray();
            }
            try
            {
                MTTask task = TaskConverter.CreateSetParamTask();
                // The sync is two tasks run in order: DeleteAll first, then Update with the same
                // array. If the first task reports a status other than Complete or a non-zero
                // return code, the method stops with false.
                Setting setting = new Setting { Scales = ss, Name = "MTScaleKey.ScaleSettings.DeleteAll" };
                task.Settings = new Setting[] { setting };

                string strTaskInString = MTXmlSerializer.SerializeToString(task);
                IntPtr returnedValue = MTScaleKeyProxy.ExecuteTaskInString(task.TaskID, strTaskInString, true);
                string strReturnedValue = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(returnedValue);
                MTScaleKeyProxy.Free(returnedValue);
                MTTaskResult result = MTXmlSerializer.DeserializeFromString<MTTaskResult>(strReturnedValue);
                if (result.TaskStatus != TaskStatusEnmus.Complete || result.ReturnCode != 0)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
            }
            // If the DeleteAll step throws instead of reporting a result, execution falls through
            // to this Update step anyway.
            try
            {
                MTTask task = TaskConverter.CreateSetParamTask();
                Setting setting = new Setting { Scales = ss, Name = "MTScaleKey.ScaleSettings.Update" };
                task.Settings = new Setting[] { setting };

                string strTaskInString = MTXmlSerializer.SerializeToString(task);
                IntPtr returnedValue = MTScaleKeyProxy.ExecuteTaskInString(task.TaskID, strTaskInString, true);
                string strReturnedValue = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(returnedValue);
                MTScaleKeyProxy.Free(returnedValue);
                MTTaskResult result = MTXmlSerializer.DeserializeFromString<MTTaskResult>(strReturnedValue);
                if (result.TaskStatus == TaskStatusEnmus.Complete && result.ReturnCode == 0)
                {
                    return true;
                }
                else
                    return false;

            }
            catch (Exception ex)
            {
            }
            return false;
        }


        /// <summary>
        /// Reads every scale with a fetch-list task that carries a single ReadAll setting, and
        /// joins the scales of all result entries into one list.
        /// </summary>
        public List<Scale> ReadAllScales()
        {
            List<Scale> scales = new List<Scale>();
            try
            {
                MTTask task = TaskConverter.CreateFetchScaleListTask();
                Setting setting = new Setting { Name = "MTScaleKey.ScaleSettings.ReadAll" };
                task.Settings = new Setting[] { setting };

                string strTaskInString = MTXmlSerializer.SerializeToString(task);
                IntPtr returnedValue = MTScaleKeyProxy.ExecuteTaskInString(task.TaskID, strTaskInString, true);
                string strReturnedValue = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(returnedValue);
                MTScaleKeyProxy.Free(returnedValue);
                MTTaskResult result = MTXmlSerializer.DeserializeFromString<MTTaskResult>(strReturnedValue);
                if (result.TaskStatus == TaskStatusEnmus.Complete && result.ReturnCode == 0)
                {
                    if (result.SettingResults != null)
                    {
                        foreach (SettingResult res in result.SettingResults)
                        {
                            // AddRange throws if an entry has no Scales array. That exception is
                            // caught below, and the scales gathered up to that point are returned.
                            scales.AddRange(res.Scales);
                        }
                    }

                }
            }
            catch (Exception ex)
            {
            }
            return scales;
        }
    }
}
