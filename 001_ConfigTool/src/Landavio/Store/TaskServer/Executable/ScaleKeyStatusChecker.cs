/*
 * Asks the native scale-key component for its current status and returns it as a list of settings.
 * QueryParams serializes a status task with an empty settings array to XML and passes it to the
 * proxy. It copies the ANSI reply into a managed string before freeing the native buffer, then
 * maps each result's name, value and scales into a Setting. On any exception it returns the
 * entries gathered so far, often none.
 */
using System;
using System.Collections.Generic;
using Landavio.Store.TaskServer.Transmission;
using PRIRONOR.Common.Data;
using PRIRONOR.Common.Serialization.XmlSerialize;

namespace Landavio.Store.TaskServer.Executable
{
    public class ScaleKeyStatusChecker
    {

        private TaskConverter TaskConverter = new TaskConverter();

        public List<Setting> QueryParams()
        {
            List<Setting> settings = new List<Setting>();
            try
            {
                MTTask task = TaskConverter.CreateScaleKeyStatus();
                task.Settings = settings.ToArray();
                string strTaskInString = MTXmlSerializer.SerializeToString(task);
                IntPtr returnedValue = MTScaleKeyProxy.QueryStatus(strTaskInString);
                string strReturnedValue = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(returnedValue);
                MTScaleKeyProxy.Free(returnedValue);
                MTTaskResult result = MTXmlSerializer.DeserializeFromString<MTTaskResult>(strReturnedValue);
                if (result.SettingResults != null)
                {
                    foreach (SettingResult res in result.SettingResults)
                    {
                        settings.Add(new Setting { Name = res.Name, Value = res.Value, Scales = res.Scales });
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return settings;
        }
    }
}
