namespace PRIRONOR.Common.Data
{
    /// <summary>
    /// A message on the scale-key service's monitor port: requests from a client, or one notify
    /// from the service.
    /// </summary>
    public class MonitorMessage
    {
        public Request[] Requests { get; set; }
        public Notify Notify { get; set; }
    }

    public class Request
    {
        public string Sender { get; set; }
    }

    public class Notify
    {
        public string Sender { get; set; }
        public string TaskID { get; set; }
        public string TaskStatus { get; set; }
        public int ReturnCode { get; set; }
        public string DeviceID { get; set; }
        public string CommandID { get; set; }
        public int Succeeded { get; set; }
        public int Failed { get; set; }
        public int Total { get; set; }
        public int ProcessPercent { get; set; }
        public string[] Messages { get; set; }
    }
}
