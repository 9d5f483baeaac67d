using Core.Proxy;
using FenleRa.Models;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace FenleRa.Utils
{
    /// <summary>
    /// Connection to the size-counting machine at the settings key sizecounting.address
    /// (host:port). The machine sends one JSON object per line.
    /// </summary>
    public static class SizeCountingHelper
    {
        private static TcpClient client;

        /// <summary>
        /// Called with each reading, or with null when the machine cannot be reached or the
        /// connection is lost. It runs on the thread that called Start, when that thread has a
        /// synchronization context (the screen's thread).
        /// </summary>
        public static Action<SizeCountingData> DataReceived;

        /// <summary>
        /// Connects on a background thread, dropping the previous connection.
        /// </summary>
        public static void Start()
        {
            var context = SynchronizationContext.Current;
            var tcp = new TcpClient();
            Interlocked.Exchange(ref client, tcp)?.Close();
            new Thread(() => Read(tcp, context)) { IsBackground = true }.Start();
        }

        private static void Read(TcpClient tcp, SynchronizationContext context)
        {
            try
            {
                var address = Language.Get("sizecounting.address").Split(':');
                tcp.Connect(address[0], int.Parse(address[1]));
                using (var reader = new StreamReader(tcp.GetStream(), Encoding.UTF8))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.Trim().Length > 0)
                        {
                            Deliver(JsonConvert.DeserializeObject<SizeCountingData>(line), context);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // A connection replaced by a later Start ends quietly.
            if (client == tcp)
            {
                Deliver(null, context);
            }
        }

        private static void Deliver(SizeCountingData data, SynchronizationContext context)
        {
            if (context == null)
            {
                DataReceived?.Invoke(data);
            }
            else
            {
                context.Post(state => DataReceived?.Invoke(data), null);
            }
        }
    }
}
