// Part of the stand-in for the scale-key service (see Program.cs): the monitor port. A client
// that sends a MonitorMessage with requests is registered and gets a MonitorMessage with a Notify
// after every call the service answers.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using PRIRONOR.Common.Data;
using PRIRONOR.Common.Serialization.XmlSerialize;

namespace MTScaleKey
{
    public class MonitorServer
    {
        private const string END_FLAG = "</MonitorMessage>";
        private readonly TcpListener m_Listener;
        private readonly List<Socket> m_Clients = new List<Socket>();

        public MonitorServer(int port)
        {
            m_Listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            m_Listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    Socket client = m_Listener.AcceptSocket();
                    new Thread(() => Listen(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Reads the client's messages until it closes; the first one with requests registers it.
        /// </summary>
        private void Listen(Socket client)
        {
            string pending = "";
            byte[] buffer = new byte[8192];
            try
            {
                int read;
                while ((read = client.Receive(buffer)) > 0)
                {
                    pending += Encoding.UTF8.GetString(buffer, 0, read);
                    int end;
                    while ((end = pending.IndexOf(END_FLAG, StringComparison.Ordinal)) >= 0)
                    {
                        string message = pending.Substring(0, end + END_FLAG.Length);
                        pending = pending.Substring(end + END_FLAG.Length);
                        MonitorMessage mm = MTXmlSerializer.DeserializeFromString<MonitorMessage>(message);
                        if (mm.Requests != null && mm.Requests.Length > 0)
                        {
                            lock (m_Clients)
                            {
                                if (!m_Clients.Contains(client)) m_Clients.Add(client);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            lock (m_Clients)
            {
                m_Clients.Remove(client);
            }
            client.Close();
        }

        public void Notify(Notify notify)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(MTXmlSerializer.SerializeToString(new MonitorMessage { Notify = notify }));
            lock (m_Clients)
            {
                foreach (Socket client in m_Clients.ToArray())
                {
                    try
                    {
                        client.Send(bytes);
                    }
                    catch (SocketException)
                    {
                        m_Clients.Remove(client);
                    }
                }
            }
        }
    }
}
