/*
 * Builds one list row that shows either a call-history entry or a favourite contact. The Call
 * constructor finds a contact name, fills in the number and direction icon, and writes a relative
 * date label. The SmartData constructor hides the date, time and direction, then shows the
 * favourite's phone. Selected swaps the background image only when its value changes. Direction is
 * write-only and reads call.status, so call must be assigned before Direction is set.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Braletor.SQLite.LorreVia;
using System.Threading;

namespace LorreVia.GUI
{
    /// <summary>
    /// Lógica de interacción para RecentItem.xaml
    /// </summary>
    public partial class RecentItem : UserControl
    {
        /// <summary>
        /// Both constructors assign this field, so Direction and any code reading it see a non-null
        /// call.
        /// </summary>
        public Call call;
        SmartData dataFav = null;

        bool _selected = false;
        /// <summary>
        /// The image is reloaded only on a real change, so assigning the same value again does
        /// nothing.
        /// </summary>
        public bool Selected { get { return _selected; } set
            {
                if (_selected != value)
                {
                    _selected = value;

                    if (value)
                    {
                        Tools.Library.switchImage(imgBack, "contact_selected.png");
                    }
                    else
                    {
                        Tools.Library.switchImage(imgBack, "contact_bg.png");
                    }

                }
            
            } 
        }

        public string PrinelioUser = null;
        /// <summary>
        /// An incoming call whose status is not Success counts as missed and gets the lost-call
        /// icon and a red name. Any other incoming call gets the income arrow, and every
        /// non-incoming call gets the outgoing arrow.
        /// </summary>
        public int Direction
        {
            set
            {
                if (value == (int)Call.Direction.Incoming)
                {
                    if (call.status != (int)Call.Status.Success)
                    {
                        Tools.Library.switchImage(imgOutIn, "lost_call.png");

                        txtContact.Foreground = System.Windows.Media.Brushes.Red;
                    }
                    else
                    {
                        Tools.Library.switchImage(imgOutIn, "income_call_arrow.png");
                    }

                }
                else
                {
                    Tools.Library.switchImage(imgOutIn, "outgoing_call_arrow.png");
                }

            }
        }

        public RecentItem()
        {
            this.InitializeComponent();
        }

        public RecentItem(Call call):this()
        {
            this.call = call;

            Contact contact = null;

            // The text and colour are reset before Direction is set, because that setter may turn
            // the name red.
            txtContact.Text = "Contacto Desconocido";
            txtContact.Foreground = System.Windows.Media.Brushes.Black;

            // For Prinelio users the contact is looked up by user name, using 'from' for incoming
            // calls and 'to' for outgoing ones.
            if(call.isPrinelioUser)
            {
                imgIsPrinelio.Visibility = System.Windows.Visibility.Visible;

                if (call.dir == (int)Call.Direction.Incoming)
                    contact = Contact.getContactByUserName(call.from);
                else
                    contact = Contact.getContactByUserName(call.to);
            }
            else
            {
                imgIsPrinelio.Visibility = System.Windows.Visibility.Hidden;

                contact = call.contact;
            }
                    
            if(call.dir == (int)Call.Direction.Incoming)
            {
                // Only incoming numbers are shortened to their last 14 characters. A 16-character
                // number loses its first two characters.
                if (call.from.Length > 14)
                    txtType.Text = call.from.Substring(call.from.Length-14,14);
                else
                    txtType.Text = call.from;
            }
            else
                txtType.Text = call.to;

            if (contact != null)
            {
                txtContact.Text = contact.fullname;
            }

            // A 35-character name is cut to its first 27 characters followed by "...".
            if (txtContact.Text.Length > 28)
            {
                txtContact.Text = txtContact.Text.Substring(0,27) + "...";
            }

            Direction = call.dir;

            // "Hoy" marks today and "Ayer" marks yesterday. Dates from two to six days back show
            // the title-cased weekday name in the current culture. A call seven days back shows
            // dd/MM/yy.
            if (call.date.Date == DateTime.Today)
            {
                txtFecha.Text = "Hoy";
            }
            else if (DateTime.Today.AddDays(-1) == call.date.Date)
            {
                txtFecha.Text = "Ayer";
            }
            else if (DateTime.Today.AddDays(-6) <= call.date.Date)
            {
                txtFecha.Text = (Thread.CurrentThread.CurrentCulture).TextInfo.ToTitleCase(call.date.ToString("dddd").ToLower());
            }
            else
                txtFecha.Text = call.date.ToString("dd/MM/yy");

            // The 12-hour format uses the current culture's AM/PM designator.
            txtTime.Text = call.date.ToString("h:mm tt");
            

        }

        public RecentItem(SmartData dataFav):this()
        {
            this.dataFav = dataFav;

            txtFecha.Visibility = System.Windows.Visibility.Hidden;
            imgOutIn.Visibility = System.Windows.Visibility.Hidden;
            txtTime.Visibility = System.Windows.Visibility.Hidden;

            // The badge starts hidden, and PrinelioUser stays null unless the favourite is a
            // Prinelio user.
            imgIsPrinelio.Visibility = System.Windows.Visibility.Hidden;
            if (dataFav.isPrinelio)
            {
                imgIsPrinelio.Visibility = System.Windows.Visibility.Visible;
                PrinelioUser = dataFav.phone.prinelioUser;
            }

            Contact contact = dataFav.contact;

            if (contact == null)
            {
                txtContact.Text = "Contacto Desconocido";
            }
            else
            {
                txtContact.Text = contact.fullname;
            }

            
            // Unlike incoming call numbers, the favourite's phone is shown untruncated.
            txtType.Text = dataFav.phone.phone;

            // Builds a placeholder outgoing call to the favourite's number, so code that reads
            // the call field (FavoriteList dials to, or the Prinelio user) also works for favourites.
            call = new Call((int)Call.Direction.Outgoing, "", txtType.Text, DateTime.Now, 0, (int)Call.Status.Success, dataFav.isPrinelio);

        }
    }
}
