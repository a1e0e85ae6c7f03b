using System.ComponentModel;
using System.Windows.Forms;

namespace MailMigrationWizard
{
    /// <summary>
    /// The main window's base: what this build of the wizard can do, set in the designer.
    /// </summary>
    public class UserDefineProperties : Form
    {
        [DefaultValue(false)]
        public bool AccessToFileSystem { get; set; }
        [DefaultValue(false)]
        public bool Outlook { get; set; }
        [DefaultValue(false)]
        public bool Redemption { get; set; }
        [DefaultValue(false)]
        public bool GoogleApps { get; set; }
        [DefaultValue(false)]
        public bool ExchangeServerConnectionUIVisibility { get; set; }
        public ScanTypeFilter Scan_Type_Filter { get; set; }
        /// <summary>The wizard moves PST files to G Suite, the export whose writers exist.</summary>
        [DefaultValue(ExchangeImportExport.GSuite)]
        public ExchangeImportExport Export_Type { get; set; } = ExchangeImportExport.GSuite;
    }
}
