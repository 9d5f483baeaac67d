using System;
using System.Windows;
using System.Windows.Controls;
using FenleRa.Data;
using FenleRa.Views.OM;
using Primary.ViewModels;
using Primary.ViewModels.CF;
using Primary.ViewModels.SystemSetting;
using Primary.Views;
using Primary.Views.CF;
using Primary.Views.SystemSetting;

namespace FenleRa.Views
{
    /// <summary>
    /// The main window: a button per screen on the left, the open screen on the right and the
    /// loading progress of the data lists in the status line.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The scan screen is kept, so its grid and totals survive a visit to another screen.
        /// </summary>
        private ScanView scanView;

        /// <summary>
        /// The failed loads' messages, which stay in the status line once shown.
        /// </summary>
        private string failed;

        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows a DataCache loading event; it arrives on a pool thread. A failure is kept shown,
        /// though its load's Finish follows.
        /// </summary>
        public void ShowLoading(LoadingEvent e)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (e.Type == LoadingEvent.LoadingEventType.Failed)
                {
                    this.failed += $"{e.Id} 加载失败：{e.Message}  ";
                }
                this.StatusText.Text = this.failed ?? (e.Type == LoadingEvent.LoadingEventType.Finish ? $"{e.Id} 加载完成（{e.Duration} ms）" : $"正在加载 {e.Id}…");
            }));
        }

        private void Open_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                switch ((sender as Button).Tag as string)
                {
                    case "Scan": this.PageHost.Content = this.scanView ?? (this.scanView = new ScanView()); break;
                    case "ExchangeRate": this.PageHost.Content = new ExchangeRateSettingPage(); break;
                    case "Deduction": this.PageHost.Content = new RuleTextSettingView { DataContext = new DeductionSettingViewModel() }; break;
                    case "TraceRoute": this.PageHost.Content = new RuleTextSettingView { DataContext = new TraceRouteSettingViewModel() }; break;
                    case "TransferNumRule": this.PageHost.Content = new RuleTextSettingView { DataContext = new TransferNumRuleViewModel() }; break;
                    case "Weighing": this.PageHost.Content = new WeighingSettingView(); break;
                    case "ElectronicBalance": this.PageHost.Content = new ElectronicBalanceView(); break;
                    case "TextToSpeech": this.PageHost.Content = new TextToSpeechView(); break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Picks a role, then edits the permissions of the first one picked.
        /// </summary>
        private void Role_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SelectRoleWindow select = new SelectRoleWindow { Owner = this };
                if (select.ShowDialog() == true && !string.IsNullOrEmpty((select.DataContext as SelectRoleViewModel).RoleId))
                {
                    PerWindow win = new PerWindow { Owner = this };
                    PerViewmodel viewModel = win.DataContext as PerViewmodel;
                    viewModel.Id = long.Parse((select.DataContext as SelectRoleViewModel).RoleId.Split(',')[0]);
                    viewModel.QueryCommand.Execute();
                    win.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void RoleAdd_Click(object sender, RoutedEventArgs e)
        {
            new RolePermissionsAddWindow { Owner = this }.ShowDialog();
        }
    }
}
