// Part of the stand-in for the scale-key service (see Program.cs): carries out each call on the
// stored settings and scale list.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using PRIRONOR.Common.Data;
using PRIRONOR.Common.Serialization.XmlSerialize;

namespace MTScaleKey
{
    public class ScaleKeyService
    {
        private const string SCALE_SETTINGS = "MTScaleKey.ScaleSettings";
        private const int TASK_TYPE_SCALEKEY_STATUS = 96;

        private readonly object m_Lock = new object();
        private readonly string m_StoreFile;
        private readonly MonitorServer m_Monitor;
        /// <summary>Stored settings by name, in the order they were first stored.</summary>
        private readonly List<Setting> m_Settings = new List<Setting>();
        private readonly List<Scale> m_Scales = new List<Scale>();

        public ScaleKeyService(string storeFile, MonitorServer monitor)
        {
            m_StoreFile = storeFile;
            m_Monitor = monitor;
            MTTask stored = File.Exists(storeFile) ? MTXmlSerializer.DeserializeFromFile<MTTask>(storeFile) : null;
            foreach (Setting setting in (stored == null ? null : stored.Settings) ?? new Setting[0])
            {
                if (setting.Name == SCALE_SETTINGS)
                    m_Scales.AddRange(setting.Scales ?? new Scale[0]);
                else
                    m_Settings.Add(setting);
            }
        }

        /// <summary>
        /// Answers one call with its result XML, and tells the monitor clients about it.
        /// </summary>
        public string Handle(string call, string xml, out bool exit)
        {
            exit = call == "CloseProcess";
            if (exit)
            {
                m_Monitor.Notify(new Notify { Sender = "MTScaleKey.Service", TaskStatus = TaskStatusEnmus.Complete.ToString(), Messages = new[] { "CloseProcess" } });
                return "true";
            }
            MTTask task = null;
            MTTaskResult result;
            try
            {
                task = MTXmlSerializer.DeserializeFromString<MTTask>(xml);
            }
            catch (InvalidOperationException)
            {
            }
            lock (m_Lock)
            {
                if (task == null)
                    result = Failure(null, "unreadable task XML");
                else if (call == "QueryStatus" || (call == "ExecuteTask" && task.TaskType == TASK_TYPE_SCALEKEY_STATUS))
                    result = QueryStatus(task);
                else if (call == "SetParams")
                    result = SetParams(task);
                else if (call == "ExecuteTask")
                    result = ExecuteTask(task);
                else
                    result = Failure(task, "unknown call " + call);
            }
            int total = task == null || task.Settings == null ? 0 : task.Settings.Length;
            bool ok = result.TaskStatus == TaskStatusEnmus.Complete;
            m_Monitor.Notify(new Notify
            {
                Sender = "MTScaleKey.Service",
                TaskID = result.TaskID,
                TaskStatus = result.TaskStatus.ToString(),
                ReturnCode = (int)result.ReturnCode,
                Total = total,
                Succeeded = ok ? total : 0,
                Failed = ok ? 0 : total,
                ProcessPercent = 100,
                Messages = new[] { call }
            });
            return MTXmlSerializer.SerializeToString(result);
        }

        private MTTaskResult QueryStatus(MTTask task)
        {
            Assembly service = Assembly.GetExecutingAssembly();
            // The serializer and the data classes come from one assembly.
            string strCommonVersion = typeof(MTXmlSerializer).Assembly.GetName().Version.ToString();
            List<SettingResult> results = m_Settings.Select(o => new SettingResult { Name = o.Name, Value = o.Value }).ToList();
            results.Add(new SettingResult { Name = SCALE_SETTINGS, Scales = m_Scales.ToArray() });
            results.Add(new SettingResult { Name = "MTScaleKey.Path", Value = service.Location });
            results.Add(new SettingResult { Name = "MTScaleKey.Version", Value = service.GetName().Version.ToString() });
            results.Add(new SettingResult { Name = "CommonLib.Version", Value = strCommonVersion });
            results.Add(new SettingResult { Name = "CommonData.Version", Value = strCommonVersion });
            return Complete(task, results.ToArray());
        }

        /// <summary>
        /// "X.DeleteAll" removes every stored setting under "X."; any other name stores its value.
        /// </summary>
        private MTTaskResult SetParams(MTTask task)
        {
            foreach (Setting setting in task.Settings ?? new Setting[0])
            {
                if (setting.Name.EndsWith(".DeleteAll"))
                {
                    string prefix = setting.Name.Substring(0, setting.Name.Length - "DeleteAll".Length);
                    m_Settings.RemoveAll(o => o.Name.StartsWith(prefix));
                    continue;
                }
                Setting stored = m_Settings.FirstOrDefault(o => o.Name == setting.Name);
                if (stored == null)
                    m_Settings.Add(new Setting { Name = setting.Name, Value = setting.Value });
                else
                    stored.Value = setting.Value;
            }
            Save();
            return Complete(task, null);
        }

        /// <summary>
        /// Only the scale list tasks can be carried out here: the stand-in drives no scale.
        /// </summary>
        private MTTaskResult ExecuteTask(MTTask task)
        {
            Setting[] settings = task.Settings ?? new Setting[0];
            if (settings.Length == 0)
                return Failure(task, "no task to carry out");
            foreach (Setting setting in settings)
            {
                if (setting.Name == SCALE_SETTINGS + ".DeleteAll")
                {
                    m_Scales.Clear();
                }
                else if (setting.Name == SCALE_SETTINGS + ".Update")
                {
                    foreach (Scale scale in setting.Scales ?? new Scale[0])
                    {
                        m_Scales.RemoveAll(o => o.DeviceID == scale.DeviceID);
                        m_Scales.Add(scale);
                    }
                }
                else if (setting.Name == SCALE_SETTINGS + ".ReadAll")
                {
                    return Complete(task, new[] { new SettingResult { Name = SCALE_SETTINGS, Scales = m_Scales.ToArray() } });
                }
                else
                {
                    return Failure(task, "cannot carry out " + setting.Name);
                }
            }
            Save();
            return Complete(task, null);
        }

        private void Save()
        {
            List<Setting> all = new List<Setting>(m_Settings);
            all.Add(new Setting { Name = SCALE_SETTINGS, Scales = m_Scales.ToArray() });
            MTXmlSerializer.SerializeToFile(m_StoreFile, new MTTask { TaskID = "Store", Settings = all.ToArray() });
        }

        private static MTTaskResult Complete(MTTask task, SettingResult[] results)
        {
            return new MTTaskResult { TaskID = task.TaskID, TaskStatus = TaskStatusEnmus.Complete, ReturnCode = ReturnCodeEnums.Success, SettingResults = results };
        }

        private static MTTaskResult Failure(MTTask task, string message)
        {
            Console.WriteLine("MTScaleKey stand-in: " + message);
            return new MTTaskResult { TaskID = task == null ? null : task.TaskID, TaskStatus = TaskStatusEnmus.Failed, ReturnCode = ReturnCodeEnums.Error };
        }
    }
}
