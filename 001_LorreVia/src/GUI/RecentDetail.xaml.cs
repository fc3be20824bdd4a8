/*
 * A row control for one recent call. The Call constructor formats the call's date as a relative
 * day label, its duration, and its time of day. It then assigns Direction to pick the arrow or
 * lost-call icon. Direction's setter reads this.call, so it only works once call has been set, as
 * the constructor does before using it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Braletor.SQLite.LorreVia;
using LorreVia.Tools;

namespace LorreVia.GUI
{
    /// <summary>
    /// Interaction logic for RecentDetail.xaml
    /// </summary>
    public partial class RecentDetail : UserControl
    {
        
       
        public Call call;

        public int Direction
        {
            set
            {
                // An incoming call whose status is not Success counts as lost. It gets the
                // lost-call icon, and its length text is forced to "0 seg." whatever duration was
                // stored.
                if (value == (int)Call.Direction.Incoming)
                {
                    if (this.call.status != (int)Call.Status.Success)
                    {
                        Library.switchImage(this.imgOutIn, "lost_call.png");
                        this.txtCallLenght.Text = "0 seg.";
                        
                    }
                    else
                    {
                        Library.switchImage(this.imgOutIn, "income_call_arrow.png");
                    }

                }
                else
                {
                    if (this.call.status != (int)Call.Status.Success)
                    {
                        this.txtCallLenght.Text = "0 seg.";
                    }
                    Library.switchImage(this.imgOutIn, "outgoing_call_arrow.png");
                }
            }
        }

        public RecentDetail()
        {
            InitializeComponent();
        }

        public RecentDetail(Call call):this()
        {
            this.call = call;
            
            // Day labels are chosen in order: today, yesterday, within six days back (the
            // culture's weekday name in title case), otherwise dd/MM/yy. For example, a call six
            // days ago shows a weekday name, while one seven days ago shows its date.
            if (call.date.Date == System.DateTime.Today)
            {
                this.txtFecha.Text = "Hoy";
            }
            else if (System.DateTime.Today.AddDays(-1) == call.date.Date)
            {
                this.txtFecha.Text = "Ayer";
            }
            else if (System.DateTime.Today.AddDays(-6) <= call.date.Date)
            {
                 this.txtFecha.Text = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(call.date.ToString("dddd").ToLower());
            }
            else
            {
                this.txtFecha.Text = call.date.ToString("dd/MM/yy");
            }

            TimeSpan ts = TimeSpan.FromSeconds(call.duration);

            // For 125 seconds, TotalMinutes is about 2.08 and floors to 2, giving "2:05 min.". For
            // 45 seconds the result is "45 seg.". Hours are folded into minutes, so 3725 seconds
            // gives "62:05 min.".
            if (Math.Floor(ts.TotalMinutes) > 0)
            {
                this.txtCallLenght.Text = string.Format("{0}:{1:D2} min.", Convert.ToInt32(Math.Floor(ts.TotalMinutes)), ts.Seconds); 
            }
            else
            {
                this.txtCallLenght.Text = string.Format("{0} seg.", ts.Seconds);
            }

            this.txtTime.Text = call.date.ToString("h:mm tt");
            // This runs after the duration text is set so that the unsuccessful-call override to
            // "0 seg." replaces it.
            this.Direction = call.dir;
            
        }
    }
}
