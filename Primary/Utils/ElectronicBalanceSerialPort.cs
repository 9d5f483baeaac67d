using Primary.Models.Settings;
using System;
using System.Globalization;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Threading;

namespace Primary.Utils
{
    /// <summary>
    /// The serial electronic balance. It sends one reading per line, e.g. "ST,GS,+  1.250kg".
    /// </summary>
    public static class ElectronicBalanceSerialPort
    {
        private static SerialPort port;

        /// <summary>
        /// Raised on a background thread with the weight of each line read.
        /// </summary>
        public static event Action<decimal> DataReceived;

        /// <summary>
        /// The saved port settings.
        /// </summary>
        public static ElectronicBalanceSettingModel Setting
        {
            get { return FenleRa.Utils.SerializeUtils.Get<ElectronicBalanceSettingModel>(); }
        }

        /// <summary>
        /// Makes the given port (a missing port or baud rate changes nothing), closes the old one,
        /// opens the new one and, once it is open, saves the port settings.
        /// </summary>
        public static void SaveAndInit(string portName, int? baudRate, int dataBits)
        {
            var opened = new SerialPort(portName, baudRate.Value, Parity.None, dataBits, StopBits.One);
            opened.ReadTimeout = 500;
            port?.Close();
            opened.Open();
            port = opened;
            Setting.PortName = portName;
            Setting.BaudRate = baudRate;
            FenleRa.Utils.SerializeUtils.Save<ElectronicBalanceSettingModel>();
            new Thread(() => Read(opened)) { IsBackground = true }.Start();
        }

        private static void Read(SerialPort opened)
        {
            while (opened.IsOpen)
            {
                try
                {
                    var number = Regex.Match(opened.ReadLine(), @"[-+]?\s*\d+(\.\d+)?");
                    if (number.Success)
                    {
                        DataReceived?.Invoke(decimal.Parse(number.Value.Replace(" ", ""), CultureInfo.InvariantCulture));
                    }
                }
                catch (TimeoutException)
                {
                }
                catch (Exception)
                {
                    // The port was closed or unplugged.
                    return;
                }
            }
        }
    }
}
