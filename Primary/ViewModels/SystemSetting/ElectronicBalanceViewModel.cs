/*
 * Configures and monitors an electronic scale on a serial port. The user picks a port and a baud
 * rate. Test and Save both pass them to ElectronicBalanceSerialPort.SaveAndInit with 8 as the
 * third argument. Readings arrive through the static DataReceived event into Receive, which
 * updates Weight, shows the active "port|baud" in Config and sets IsWorking. A one-second timer
 * clears IsWorking when no reading has arrived for more than a second. Release must be called when
 * the screen closes, because the static event otherwise keeps this instance subscribed and the
 * timer keeps ticking.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Primary.Utils;
using System;
using System.IO.Ports;
using System.Timers;
using System.Windows;

namespace Primary.ViewModels.SystemSetting
{
    public class ElectronicBalanceViewModel : NotificationObject
    {
        private string _portName;
        private int? _baudRate;
        private decimal _weight;
        private string _config;
        private bool _isWorking;

        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand TestCommand { get; private set; }
        /// <summary>
        /// Holds the time of the last reading. The timer measures silence from this value.
        /// </summary>
        private DateTime _lastTime = DateTime.Now;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, so the IsWorking change
        /// notifications from TimerElapsed come from off the UI thread.
        /// </summary>
        private System.Timers.Timer timer;
        public string[] SerialPortList
        {
            get
            {
                // The list is recomputed on every get, so it reflects the ports present at the
                // moment the binding reads it.
                return SerialPort.GetPortNames();
            }
        }

        public string[] BaudRateList
        {
            get
            {
                return new string[] { "9600","4800","2400","1200"};
            }
        }

        public string[] SpecificationList
        {
            get
            {
                return new string[] { "RS_232" };
            }
        }

        public string PortName
        {
            get => _portName;
            set
            {
                _portName = value;
                RaisePropertyChanged("PortName");
            }
        }
        public int? BaudRate
        {
            get => _baudRate;
            set
            {
                _baudRate = value;
                RaisePropertyChanged("BaudRate");
            }
        }
        public decimal Weight
        {
            get => _weight;
            set
            {
                _weight = value;
                RaisePropertyChanged("Weight");
            }
        }
        public string Config
        {
            get => _config;
            set
            {
                _config = value;
                RaisePropertyChanged("Config");
            }
        }

        public bool IsWorking
        {
            get => _isWorking;
            set
            {
                _isWorking = value;
                RaisePropertyChanged("IsWorking");
            }
        }

        public ElectronicBalanceViewModel()
        {
            SaveCommand = new DelegateCommand(Save);
            TestCommand = new DelegateCommand(Test);
            timer = new System.Timers.Timer();

            timer.Elapsed += new ElapsedEventHandler(TimerElapsed);
            timer.Interval = 1000;
            timer.AutoReset = true;
            // Setting Enabled starts the timer right away. With AutoReset on, it ticks every 1000
            // ms until Release stops it.
            timer.Enabled = true;

            // Receive runs for every weight reported by the shared ElectronicBalanceSerialPort,
            // until Release.
            ElectronicBalanceSerialPort.DataReceived += Receive;
        }

        /// <summary>
        /// Stops the timer and the readings once the screen is gone.
        /// </summary>
        public void Release()
        {
            timer.Stop();
            ElectronicBalanceSerialPort.DataReceived -= Receive;
        }

        public void Receive(decimal weight)
        {
            Weight = weight;
            // Config is built from the port's saved Setting rather than from the PortName and
            // BaudRate fields, so it shows the configuration actually in use, for example
            // "COM3|9600".
            Config = ElectronicBalanceSerialPort.Setting.PortName + "|" + ElectronicBalanceSerialPort.Setting.BaudRate.ToString();
            // The notification is raised only on the change from false to true, not on every
            // reading.
            if (!IsWorking)
            {
                IsWorking = true;
            }
            _lastTime = DateTime.Now;
        }

        private void TimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            TimeSpan dateDiff = DateTime.Now.Subtract(_lastTime);
            // The gap counts only its Seconds and Milliseconds parts. A 1.5 s gap gives 1*1000 +
            // 500 = 1500 > 1000 and clears IsWorking. A 0.8 s gap gives 800 and leaves it set.
            if (((dateDiff.Seconds * 1000) + dateDiff.Milliseconds) > 1000)
            {
                IsWorking = false;
            }
        }

        public void Test()
        {
            // Test does nothing unless both a port and a baud rate are chosen. Save passes them
            // without this check.
            if (PortName != null && BaudRate != null)
            {
                try
                {
                    ElectronicBalanceSerialPort.SaveAndInit(PortName, BaudRate, 8);
                    Config = ElectronicBalanceSerialPort.Setting.PortName + "|" + ElectronicBalanceSerialPort.Setting.BaudRate.ToString();
                }
                catch (Exception e)
                {
                    System.Windows.MessageBox.Show(e.Message);
                }
            }
        }

        /// <summary>
        /// Unlike Test, Save does not refresh Config, so the new configuration appears with the
        /// next reading.
        /// </summary>
        public void Save()
        {
            try
            {
                ElectronicBalanceSerialPort.SaveAndInit(PortName, BaudRate, 8);
            }
            catch (Exception e)
            {
                System.Windows.MessageBox.Show(e.Message);
            }
        }
    }
}
