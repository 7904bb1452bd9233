namespace PRIRONOR.Common.Data
{
    /// <summary>
    /// A task for the scale-key service: its ID, its type code and the settings it carries.
    /// </summary>
    public class MTTask
    {
        public string TaskID { get; set; }
        public int TaskType { get; set; }
        public Setting[] Settings { get; set; }
    }

    /// <summary>
    /// The scale-key service's answer to a task.
    /// </summary>
    public class MTTaskResult
    {
        public string TaskID { get; set; }
        public TaskStatusEnmus TaskStatus { get; set; }
        public ReturnCodeEnums ReturnCode { get; set; }
        public SettingResult[] SettingResults { get; set; }
    }

    public enum TaskStatusEnmus
    {
        Complete,
        Failed
    }

    public enum ReturnCodeEnums
    {
        Success = 0,
        NeedRestart,
        Error
    }
}
