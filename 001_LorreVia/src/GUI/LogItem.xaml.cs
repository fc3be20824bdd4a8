using System.Windows.Controls;
using Braletor.SQLite.LorreVia;
using LorreVia.Tools;

namespace LorreVia.GUI
{
    /// <summary>
    /// One line in the line menu: its name, number, status light, whether it receives calls and
    /// whether it is the default line.
    /// </summary>
    public partial class LogItem : UserControl
    {
        public SIPAccount account;

        private bool _isDefault;

        public bool CanReceive
        {
            set { Library.switchImage(imgCanReceive, value ? "can_recive.png" : "only_make.png"); }
        }

        public bool IsDefault
        {
            get { return _isDefault; }
            set
            {
                _isDefault = value;
                Library.switchImage(imgDefault, value ? "accept_check.png" : "non_default.png");
            }
        }

        /// <summary>
        /// The registration state of the line, numbered as LogStatus.SignalStatus.
        /// </summary>
        public int LineStatus
        {
            set
            {
                switch ((LogStatus.SignalStatus)value)
                {
                    case LogStatus.SignalStatus.OK:
                        Library.switchImage(imgStatusLight, "status_online_good.png");
                        break;
                    case LogStatus.SignalStatus.PROGRESS:
                        Library.switchImage(imgStatusLight, "status_online_regular.png");
                        break;
                    default:
                        Library.switchImage(imgStatusLight, "status_offline.png");
                        break;
                }
            }
        }

        public LogItem()
        {
            InitializeComponent();
        }
    }
}
