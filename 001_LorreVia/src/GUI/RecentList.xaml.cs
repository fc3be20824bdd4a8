/*
 * Shows the grouped call history as RecentItem controls and turns clicks into selection or
 * dialling. LoadContacts clears listContacts and fetches the grouped calls. It then either adds
 * one item per call, each wired to single-click and double-click handlers, or shows a no-history
 * message when the result is null or empty. Both handlers first clear the selection on every
 * RecentItem, so at most one item stays selected. A single click raises ItemClick with the item's
 * call, and a double-click dials its remote number.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using LorreVia;
using LorreVia.ASPWebService;
using System.Windows.Threading;
using Braletor.SQLite.LorreVia;
using LorreVia.Tools;

namespace LorreVia.GUI
{
    /// <summary>
    /// Lógica de interacción para RecentList.xaml
    /// </summary>
    public partial class RecentList : UserControl
    {
        public delegate void ItemClickHandler(Braletor.SQLite.LorreVia.Call o);
        public event ItemClickHandler ItemClick;
        public RecentList()
        {
            InitializeComponent();
        }
        public void LoadContacts()
        {
            lblMessage.Content = "Cargando lista...";
            grMessage.Visibility = Visibility.Visible;
            listContacts.Clear();

            List<Braletor.SQLite.LorreVia.Call> calls = Call.getCallsGrouped();
            if(calls != null && calls.Count>0)
            {
                grMessage.Visibility = Visibility.Hidden;
                foreach (Braletor.SQLite.LorreVia.Call o in calls)
                {
                    RecentItem item = new RecentItem(o);

                    item.MouseLeftButtonDown += new MouseButtonEventHandler(item_MouseLeftButtonDown);
                    item.MouseDoubleClick += new MouseButtonEventHandler(item_MouseDoubleClick);

                    listContacts.Add(item);
                }
            }
            else
            {
                lblMessage.Content = "Sin historial de llamadas";
                grMessage.Visibility = Visibility.Visible;
            }

            // Runs after either branch, so a reload or an empty history starts at the top.
            listContacts.ResetScroll();
        }

        void item_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Controls.UIElementCollection elements = listContacts.GetAll();
            foreach (UIElement element in elements)
            {
                if (element.GetType().Name == "RecentItem")
                {
                    (element as RecentItem).Selected = false;
                }
            }
            RecentItem item = sender as RecentItem;
            item.Selected = true;
            // out_ is the stored direction of an incoming call (see Enums), whose remote number is
            // in from; an outgoing call's remote number is in to.
            if (item.call.dir == (int)Enums.DirectionCall.out_)
            {
                Library.DoCall(item.call.from, false);
            }
            else
            {
                Library.DoCall(item.call.to, false);
            }
        }
        void item_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Controls.UIElementCollection elements = listContacts.GetAll();
            foreach (UIElement element in elements)
            {
                if (element.GetType().Name == "RecentItem")
                {
                    (element as RecentItem).Selected = false;
                }
            }
            RecentItem item = sender as RecentItem;
            item.Selected = true;
            // ItemClick is invoked without a null check, so a handler must be subscribed before
            // items can be clicked; in WPF the clicks of a double-click also arrive here before
            // item_MouseDoubleClick.
            ItemClick(item.call);
        }

    }
}
