/*
 * User control for one settings row that holds a SIPAccount in account. It shows an icon chosen by
 * CanRecieve and a background that marks whether the row is selected.
 */
using System.Windows.Controls;
using LorreVia.Tools;

using Braletor.SQLite.LorreVia;

namespace LorreVia.GUI
{
    public partial class SettingsLineItem : UserControl
    {
        public SIPAccount account;

        private bool _selected = false;
        /// <summary>
        /// Write-only: it swaps the icon image and stores no value.
        /// </summary>
        public bool CanRecieve
        {
            set
            {
                if (value){
                    Library.switchImage(imgCanRecieve, "can_recive.png");
                }else{
                    Library.switchImage(imgCanRecieve, "only_make.png");
                }
            }
        }

        public bool Selected
        {
            get { return _selected; }
            set
            {
                // The brush is replaced only on a real change; selected rows get light grey
                // (240,240,240) and others get white.
                if (_selected != value)
                {
                    _selected = value;
                    if (value)
                    {
                        this.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(240, 240, 240));
                    }
                    else {
                        this.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(255,255,255));
                    }
                }
            }
        }

        public SettingsLineItem()
        {
            InitializeComponent();
        }
    }
}
