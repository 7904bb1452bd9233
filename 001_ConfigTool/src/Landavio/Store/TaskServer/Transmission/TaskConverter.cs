/*
 * Creates the task objects sent to the native scale-key component. Each factory method returns a
 * new MTTask with a freshly generated GUID string as its TaskID, so every request carries a
 * distinct ID. Its TaskType is set from one of the constants below, and the caller fills in
 * Settings.
 */
using System;
using System.Runtime.InteropServices;
using PRIRONOR.Common.Data;
using PRIRONOR.Common.Serialization.XmlSerialize;

namespace Landavio.Store.TaskServer.Transmission
{
    public class TaskConverter
    {
        /// <summary>
        /// These codes are written as-is into TaskType, so they travel to the native side inside
        /// the serialized task.
        /// </summary>
        private const int MTTASK_TYPE_DOWNLOAD = 0;
        private const int MTTASK_TYPE_RETRIEVE_TRANSACTION = 1;
        private const int MTTASK_TYPE_SCALE = 3;
        private const int MTTASK_TYPE_AUTO_SEARCH_SCALE = 4;
        private const int MTTASK_TYPE_GET_SCALE_INFO = 5;
        private const int MTTASK_TYPE_FETCH_SCLAE_LIST = 95;
        private const int MTTASK_TYPE_SCALEKEY_STATUS = 96;
        private const int MTTASK_TYPE_QUERY_TASK_RESULT = 97;
        private const int MTTASK_TYPE_SET_PARAM = 99;
        private const int MTTASK_TYPE_STOP_PROCESS = 100;

        /// <summary>
        /// Used by ScaleKeyStatusChecker.QueryParams.
        /// </summary>
        public MTTask CreateScaleKeyStatus()
        {
            MTTask task = new MTTask();
            task.TaskID = Guid.NewGuid().ToString();
            task.TaskType = MTTASK_TYPE_SCALEKEY_STATUS;
            return task;
        }

        /// <summary>
        /// Used by SetParams and by both the delete-all and update steps of SnycScale.
        /// </summary>
        public MTTask CreateSetParamTask()
        {
            MTTask task = new MTTask();
            task.TaskID = Guid.NewGuid().ToString();
            task.TaskType = MTTASK_TYPE_SET_PARAM;
            return task;
        }

        /// <summary>
        /// Used by ReadAllScales.
        /// </summary>
        public MTTask CreateFetchScaleListTask()
        {
            MTTask task = new MTTask();
            task.TaskID = Guid.NewGuid().ToString();
            task.TaskType = MTTASK_TYPE_FETCH_SCLAE_LIST;
            return task;
        }

        public MTTask CreateStopScaleKeyTask()
        {
            MTTask task = new MTTask();
            task.TaskID = Guid.NewGuid().ToString();
            task.TaskType = MTTASK_TYPE_STOP_PROCESS;
            return task;
        }
    }
}
