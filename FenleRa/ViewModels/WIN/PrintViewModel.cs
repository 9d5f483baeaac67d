using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows;

namespace FenleRa.ViewModels.WIN
{
    /// <summary>
    /// View model of the print dialog: the caller shows or hides the paper size, order source and
    /// label template rows by their *Visi texts ("Visible"/"Collapsed") and reads the choices
    /// after OK.
    /// </summary>
    public class PrintViewModel : NotificationObject
    {
        private string _paperSizeVisi = "Collapsed";
        private string _orderVisi = "Collapsed";
        private string _printTemplateVisi = "Collapsed";
        private string _type;
        private string _paperSize = "100x100";
        private string _orderSource = "SYSTEM";
        private string _labelName;

        public DelegateCommand<Window> OKCommand { get; private set; }

        public string PaperSizeVisi { get => _paperSizeVisi; set { _paperSizeVisi = value; this.RaisePropertyChanged("PaperSizeVisi"); } }

        public string OrderVisi { get => _orderVisi; set { _orderVisi = value; this.RaisePropertyChanged("OrderVisi"); } }

        public string PrintTemplateVisi { get => _printTemplateVisi; set { _printTemplateVisi = value; this.RaisePropertyChanged("PrintTemplateVisi"); } }

        /// <summary>
        /// 面单类型，如 ORDER
        /// </summary>
        public string Type { get => _type; set { _type = value; this.RaisePropertyChanged("Type"); } }

        public string PaperSize { get => _paperSize; set { _paperSize = value; this.RaisePropertyChanged("PaperSize"); } }

        /// <summary>
        /// 订单来源，EnumProvider.Source 的值
        /// </summary>
        public string OrderSource { get => _orderSource; set { _orderSource = value; this.RaisePropertyChanged("OrderSource"); } }

        /// <summary>
        /// 面单模板名称
        /// </summary>
        public string LabelName { get => _labelName; set { _labelName = value; this.RaisePropertyChanged("LabelName"); } }

        public PrintViewModel()
        {
            this.OKCommand = new DelegateCommand<Window>(this.OK);
        }

        public void OK(Window win)
        {
            win.DialogResult = true;
        }
    }
}
