/*
 * Edits the t_config setting stored under the key 'track.setting' as free text in an AvalonEdit
 * TextDocument. Query copies the stored VALUE into the document. Save trims the text, refuses an
 * empty value, and sends {key, value} as JSON to "/config/update" when the row exists or to
 * "/config/add" when it does not, then reloads on success. QueryCommand is executed in the
 * constructor, so the editor opens with the stored value.
 */
using Core.Proxy;
using ICSharpCode.AvalonEdit.Document;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using Primary.Utils;
using System;
using System.Data;

namespace Primary.ViewModels.SystemSetting
{
    public class TraceRouteSettingViewModel: NotificationObject
    {
        /// <summary>
        /// The same document instance stays bound to the editor for the screen's life. Only its
        /// Text is reassigned.
        /// </summary>
        private TextDocument _remoteCostDocument = new TextDocument();
        public TextDocument RemoteCostDocument {
            get => _remoteCostDocument;
            set {
                _remoteCostDocument = value;
                RaisePropertyChanged("RemoteCostDocument");
            }
        }

        public DelegateCommand SaveCommand { get; set; }
        public DelegateCommand QueryCommand { get; set; }


        public TraceRouteSettingViewModel()
        {
            SaveCommand = new DelegateCommand(Save);
            QueryCommand = new DelegateCommand(Query);
            QueryCommand.Execute();
        }

        private void Query()
        {
            DataTable dt = DataRequest.Query("SELECT * FROM t_config where key = 'track.setting'", DataColumnUtils.IsSelectedDefaultFalse);
            // A missing row leaves the editor's current text untouched, which is empty when the
            // screen first opens.
            if(dt == null || dt.Rows.Count == 0)
            {
                return;
            }
            string value = Converter.Convert<string>(dt.Rows[0]["VALUE"]);
            // A null VALUE becomes an empty string, so the editor never receives null.
            RemoteCostDocument.Text = value ?? "";
            
        }

        private void Save()
        {
            // Trim makes a value of only spaces or newlines count as empty, so it is refused.
            if (string.IsNullOrEmpty(RemoteCostDocument.Text.Trim()))
            {
                System.Windows.MessageBox.Show(Language.TryGet("Lang.CheckBeforeConfirm"));
                return;
            }
            string dataJson = JsonConvert.SerializeObject(new
            {
                key = "track.setting",
                value = RemoteCostDocument.Text.Trim()
            });
            // The table is queried again here, not taken from Query. If another client added the
            // key in the meantime, this becomes an update rather than a second add.
            if (DataRequest.Query(@"SELECT * FROM t_config where key = 'track.setting'", DataColumnUtils.IsSelectedDefaultFalse).Rows.Count > 0)
            {
                Result<int?> rs = DataRequest.Post<int?>("/config/update", dataJson);
                if (rs.Status == "success")
                {
                    Toast.Show(Language.Get("Lang.UpdateSuccess"));
                    // Reloading after success shows the value as the server stored it.
                    Query();
                }
                else
                {
                    System.Windows.MessageBox.Show(Language.Get("Lang.UpdateFailed") + rs.Message);
                }
            }
            else
            {
                Result<int?> rs = DataRequest.Post<int?>("/config/add", dataJson);
                if (rs.Status == "success")
                {
                    Toast.Show(Language.Get("Lang.AddSuccess"));
                    Query();
                }
                else
                {
                    System.Windows.MessageBox.Show(Language.Get("Lang.AddFailed") + rs.Message);
                }
            }
        }
    }
}
