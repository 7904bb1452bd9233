/*
 * Streams status notifications from a server into a ListView through one shared instance. Start
 * opens a TCP connection (host from ConfigToolHelper, port from the config file) and sends a
 * request message. It then starts a listener thread that cuts the incoming UTF-8 text at each
 * closing MonitorMessage tag, deserializes each message and posts a row to MonitorList on the UI
 * thread. A 100 ms timer, acting only while IsRunning is true, reconnects whenever the socket is
 * missing or disconnected, and it resends the request after 150 ticks that got to run. MonitorList
 * must be assigned before Start or Stop, since both write rows to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PRIRONOR.Common.Serialization.XmlSerialize;
using System.Net;
using PRIRONOR.Common.Data;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using System.Timers;
using System.Windows.Forms;

namespace ConfigTool
{
    public class MonitorLogs
    {
        /// <summary>
        /// Current connection; StartMonitor replaces it on each reconnect, while each listener
        /// thread keeps the socket it was started with.
        /// </summary>
        private Socket m_Socket;
        private Thread m_Thread;
        /// <summary>
        /// Trailing text of a message whose closing tag has not arrived yet; it is prepended to the
        /// next read, and it is cleared on shutdown so a fragment from an old connection is not
        /// joined to data from a new one.
        /// </summary>
        private string m_strLastLeave = "";
        /// <summary>
        /// Closing tag that ends each message in the stream; frames are cut right after it.
        /// </summary>
        private string m_strEndFlag = "</MonitorMessage>";
        private System.Timers.Timer m_Timer;
        /// <summary>
        /// Ticks counted since the last request was sent; Start, Stop and each resend reset it.
        /// </summary>
        private int m_TimerCount;
        /// <summary>
        /// Held for the whole of a tick, so two timer callbacks never run the reconnect logic at
        /// the same time.
        /// </summary>
        private readonly object m_TickLock = new object();

        /// <summary>
        /// Private, so Instance is the only object. The timer is enabled here, but its ticks return
        /// at once until IsRunning becomes true.
        /// </summary>
        private MonitorLogs()
        {
            this.IsRunning = false;
            m_Timer = new System.Timers.Timer();
            m_Timer.Interval = 100;
            m_Timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);
            m_Timer.Enabled = true;
            this.MonitorList = null;
            m_TimerCount = 0;
        }
        /// <summary>
        /// 开始监控
        /// </summary>
        public void Start()
        {
            try
            {
                // Resetting the count puts the first periodic resend 150 counted ticks after this
                // connection's own request.
                m_TimerCount = 0;
                m_Timer.Enabled = true;
                StartMonitor();
                ListViewItem lv = new ListViewItem(new string[] { System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "ConfigTool", "", "", "Start Monitor", "" });
                // Caps the list: once it holds more than 1000 rows it is emptied before the new
                // row is added, so it never exceeds 1001 rows.
                if (MonitorList.Items.Count > 1000)
                    MonitorList.Items.Clear();
                MonitorList.Items.Add(lv);
                // Set only after StartMonitor returns, so timer ticks do not start a second
                // connect while the first is running or after it failed.
                this.IsRunning = true;
            }
            catch (Exception exc)
            {
                // Any failure to resolve, connect or start the listener lands here, and IsRunning
                // stays false so the timer stays idle.
                ListViewItem lv = new ListViewItem(new string[] { System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "ConfigTool", "", "", "Start Monitor Error", exc.Message });
                if (MonitorList.Items.Count > 1000)
                    MonitorList.Items.Clear();
                MonitorList.Items.Add(lv);
                this.IsRunning = false;
            }
        }
        /// <summary>
        /// 结束监控
        /// </summary>
        public void Stop()
        {
            // Cleared first so a tick that fires during shutdown returns instead of reconnecting.
            this.IsRunning = false;
            try
            {
                m_TimerCount = 0;
                m_Timer.Enabled = false;
                m_strLastLeave = "";
                // Closing the socket makes the listener's pending Receive throw, which ends that
                // thread.
                m_Socket.Close();
                ListViewItem lv = new ListViewItem(new string[] { System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "ConfigTool", "", "", "Stop Monitor", "" });
                if (MonitorList.Items.Count > 1000)
                    MonitorList.Items.Clear();
                MonitorList.Items.Add(lv);
            }
            catch (Exception exc)
            {
                // Reached, for example, when Stop runs before any connection was made and m_Socket
                // is still null.
                ListViewItem lv = new ListViewItem(new string[] { System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "ConfigTool", "", "", "Stop Monitor Error", exc.Message });
                if (MonitorList.Items.Count > 1000)
                    MonitorList.Items.Clear();
                MonitorList.Items.Add(lv);
            }
        }

        private void StartMonitor()
        {
            try
            {
                // The old socket is closed first so its listener's Receive fails and that thread
                // ends; errors while closing are ignored.
                if (m_Socket != null)
                {
                    m_Socket.Close();
                }
            }
            catch (Exception)
            {
            }
            m_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            string ip = ConfigToolHelper.GetServerIP();
            // An empty host, the helper's local name and its loopback address are all mapped to
            // LOCALHOST before the DNS lookup.
            if (ip.ToLower() == ConfigToolHelper.LOCALHOST || ip.ToLower() == ConfigToolHelper.LOCALIPV4 || string.IsNullOrEmpty(ip))
            {
                ip = ConfigToolHelper.LOCALHOST;
            }
            IPAddress[] _ipList = Dns.GetHostAddresses(ip);//获取指定 Internet 主机的地址信息。
            // Resolved addresses are tried in order until one connects.
            foreach (IPAddress _Address in _ipList)
            {
                try
                {
                    ip = _Address.ToString();  //获取指定 IP 地址格式的文本表示形式。
                    IPAddress ipAddress = IPAddress.Parse(ip);
                    IPEndPoint ipe = new IPEndPoint(ipAddress, GetPort());
                    m_Socket.Connect(ipe);
                    if (m_Socket.Connected)
                    {
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // A failed IPv4 address aborts the whole attempt by rethrowing: Start logs it
                    // and a tick ignores it. A failure on an address of another family is skipped,
                    // and the next address is tried.
                    if (_Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        throw ex;
                    }
                }
            }
            // If no address connected, this send fails and ShutDown closes the socket. The new
            // listener then exits at once because the socket is not connected, and the next tick
            // retries.
            SendMsg();
            if (m_Thread != null)
            {
                // The previous listener is stopped before a new thread reads the new socket.
                m_Thread.Abort();
            }
            m_Thread = new Thread(new ThreadStart(ListenMsg));
            m_Thread.Start();
        }

        /// <summary>
        /// Runs on a thread-pool thread. Errors are swallowed so the next tick can retry the
        /// connection. A tick that comes while the previous one still runs, e.g. one blocked in a
        /// slow connect, is skipped.
        /// </summary>
        void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (this.IsRunning == false)
            {
                return;
            }
            if (!Monitor.TryEnter(m_TickLock))
            {
                return;
            }
            try
            {
                // Only ticks that get past the lock are counted, so skipped ticks do not bring the
                // resend closer.
                m_TimerCount++;

                if (m_Socket == null)
                {
                    StartMonitor();
                }
                else
                {
                    if (!m_Socket.Connected)
                    {
                        StartMonitor();
                    }
                }
                // 150 counted ticks at 100 ms each puts at least 15 seconds between resends.
                if (m_TimerCount > 10 * 15)
                {
                    SendMsg();
                    m_TimerCount = 0;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Monitor.Exit(m_TickLock);
            }
        }

        private void SendMsg()
        {
            try
            {
                // The request holds a single Request entry with an empty Sender and goes out as
                // UTF-8 XML on the current socket.
                MonitorMessage mm = new MonitorMessage();
                List<Request> list = new List<Request>();
                Request request = new Request();
                request.Sender = "";
                list.Add(request);
                mm.Requests = list.ToArray();
                string strMsg = PRIRONOR.Common.Serialization.XmlSerialize.MTXmlSerializer.SerializeToString(mm);
                m_Socket.Send(Encoding.UTF8.GetBytes(strMsg));
            }
            catch (Exception)
            {
                // A failed send closes the socket; the next tick sees it disconnected and
                // reconnects.
                ShutDown();
            }
        }

        private void ShutDown()
        {
            try
            {
                // Dropping the partial fragment keeps it from being joined to the first read of
                // the next connection.
                m_strLastLeave = "";
                m_Socket.Close();
            }
            catch (Exception)
            {
            }
        }

        private void ListenMsg()
        {
            // Reads only the socket it was started for; a reconnect's socket has its own listener.
            // The decoder keeps a character whose bytes are split across two reads.
            Socket socket = m_Socket;
            Decoder decoder = Encoding.UTF8.GetDecoder();
            while (socket.Connected)
            {
                try
                {
                    // Each read takes up to 204800 bytes; one message may span several reads, and
                    // one read may hold several messages.
                    Byte[] bytes = new Byte[1024 * 200];
                    Int32 recv = socket.Receive(bytes);
                    // Zero bytes means the peer closed the connection, which ends the loop.
                    if (recv == 0)
                        break;
                    char[] chars = new char[decoder.GetCharCount(bytes, 0, recv)];
                    string strRecvMsg = new string(chars, 0, decoder.GetChars(bytes, 0, recv, chars, 0));
                    // Line breaks are stripped before splitting, so they are also missing from the
                    // parsed message text.
                    strRecvMsg = strRecvMsg.Replace("\n", "");
                    string strMsg = m_strLastLeave + strRecvMsg;
                    m_strLastLeave = "";
                    if (strMsg.Contains(m_strEndFlag) == true)
                    {
                        List<string> listMsg = new List<string>();
                        // Example: leftover "<MonitorMessage>a" plus read
                        // "</MonitorMessage><MonitorMessage>b" gives the pieces
                        // "<MonitorMessage>a" and "<MonitorMessage>b"; the first is parsed and the
                        // second becomes the new leftover. When the text ends with the tag, the
                        // last piece is empty and skipped.
                        string[] arrMsg = System.Text.RegularExpressions.Regex.Split(strMsg, m_strEndFlag, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                        foreach (string s in arrMsg)
                        {
                            listMsg.Add(s);
                        }
                        for (int i = 0; i < listMsg.Count; i++)
                        {
                            if (string.IsNullOrEmpty(listMsg[i]) == false)
                            {
                                // Split removes the tag, so it is appended again to form a
                                // complete document.
                                string temp = listMsg[i] + m_strEndFlag;
                                if (i == listMsg.Count - 1)
                                {
                                    // The last piece is incomplete unless the received text ended
                                    // with the closing tag, so it is stored for the next read
                                    // instead of parsed.
                                    if (strMsg.EndsWith(m_strEndFlag, StringComparison.OrdinalIgnoreCase) == false)
                                    {
                                        m_strLastLeave = listMsg[i];
                                        continue;
                                    }
                                    else
                                        m_strLastLeave = "";
                                }
                                // A frame that fails to deserialize is dropped, and reading goes
                                // on with the next piece.
                                try
                                {
                                    MonitorMessage mm = MTXmlSerializer.DeserializeFromString<MonitorMessage>(temp);
                                    FillList(mm);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no closing tag yet, the whole text, earlier leftover included,
                        // waits for the next read.
                        m_strLastLeave = strMsg;
                    }
                }
                catch (Exception)
                {
                    // Only the current socket is shut down, so an old listener failing after a
                    // reconnect leaves the new connection and its leftover alone.
                    if (socket == m_Socket)
                        ShutDown();
                    break;
                }
            }
        }

        public ListView MonitorList { get; set; }

        private int GetPort()
        {
            try
            {
                // The port is read from the config file in the application base directory, at
                // MTScaleKey/GeneralSettings/MonitorPort below the document element.
                string strConfigPath = AppDomain.CurrentDomain.BaseDirectory + "\\MTScaleKey.config";
                XmlDocument f_ActionXml = new XmlDocument();
                // No external resources are resolved while the file loads.
                f_ActionXml.XmlResolver = null;
                f_ActionXml.Load(strConfigPath);
                XmlNode xRoot = f_ActionXml.DocumentElement;
                if (xRoot == null)
                {
                    return 9899;
                }
                XmlNode xNodeProject = xRoot.SelectSingleNode("MTScaleKey");
                if (xNodeProject == null)
                {
                    return 9899;
                }
                XmlNode xNodeGeneralSet = xNodeProject.SelectSingleNode("GeneralSettings");
                if (xNodeGeneralSet == null)
                {
                    return 9899;
                }
                XmlNode xNodeMonitorPort = xNodeGeneralSet.SelectSingleNode("MonitorPort");
                if (xNodeMonitorPort == null)
                {
                    return 9899;
                }
                // A missing file, a missing node, non-integer text or any load error all give
                // 9899.
                int port = 9899;
                if (int.TryParse(xNodeMonitorPort.InnerText, out port))
                {
                    return port;
                }
                else
                {
                    return 9899;
                }
            }
            catch
            {
                return 9899;
            }
        }

        private void FillList(MonitorMessage mm)
        {
            if (MonitorList == null || MonitorList.IsDisposed)
                return;
            // A message without a Notify part adds no row.
            if (MonitorList == null || MonitorList.IsDisposed || mm == null || mm.Notify == null)
                return;
            // FillList runs on the listener thread, so the row is built and added on the UI thread
            // through BeginInvoke; the listener does not wait for it.
            MonitorList.BeginInvoke(new ThreadStart(() =>
            {
                // Only non-empty or non-zero fields are written. Example: DeviceID "D1", Succeeded
                // 2 and Messages ["ok"] give "DeviceID = D1,Succeeded = 2,Message = ok,".
                string strMsgContent = "";
                if (string.IsNullOrEmpty(mm.Notify.DeviceID) == false)
                    strMsgContent += "DeviceID = " + mm.Notify.DeviceID + ",";
                if (string.IsNullOrEmpty(mm.Notify.CommandID) == false)
                    strMsgContent += "CommandID = " + mm.Notify.CommandID + ",";
                if (mm.Notify.Succeeded != 0)
                    strMsgContent += "Succeeded = " + mm.Notify.Succeeded.ToString() + ",";
                if (mm.Notify.Failed != 0)
                    strMsgContent += "Failed = " + mm.Notify.Failed.ToString() + ",";
                if (mm.Notify.Total != 0)
                    strMsgContent += "Total = " + mm.Notify.Total.ToString() + ",";
                if (mm.Notify.ProcessPercent != 0)
                    strMsgContent += "ProcessPercent = " + mm.Notify.ProcessPercent.ToString() + ",";
                if (mm.Notify.Messages != null)
                {
                    // The "Message = " label is written only after another field; when messages
                    // stand alone, they appear without it.
                    if (string.IsNullOrEmpty(strMsgContent) == false)
                    {
                        strMsgContent += "Message = ";
                    }
                    foreach (string msg in mm.Notify.Messages)
                    {
                        if (string.IsNullOrEmpty(msg) == false)
                        {
                            strMsgContent += msg + ",";
                        }
                    }
                }
                // The Sender column keeps only the text before the first '.'. Example: "Svc.Host"
                // becomes "Svc", and "Svc" stays as it is.
                ListViewItem lv = new ListViewItem(new string[] { System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), (mm.Notify.Sender == null ? "" : mm.Notify.Sender.Split('.')[0]), mm.Notify.TaskID, mm.Notify.TaskStatus, mm.Notify.ReturnCode.ToString(), strMsgContent });
                // Same 1000-row cap as in Start and Stop.
                if (MonitorList.Items.Count > 1000)
                    MonitorList.Items.Clear();
                MonitorList.Items.Add(lv);
            }));
        }

        /// <summary>
        /// Created when the type initializes; its constructor creates the program's single monitor
        /// timer.
        /// </summary>
        public readonly static MonitorLogs Instance = new MonitorLogs();
        public bool IsRunning { get; set; }
    }
}
