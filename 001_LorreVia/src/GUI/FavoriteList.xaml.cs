/*
 * Fills a list of RecentItem controls from the favourites of a SmartList and dials the clicked
 * entry. LoadContacts shows a loading message, empties listContacts and rebuilds it, wiring each
 * item to item_MouseLeftButtonDown. With no favourites, the message switches to an empty-list text
 * instead. A click clears the selection on every RecentItem, selects the sender and places a call
 * to a number picked from that item's stored call data.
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
    /// Lógica de interacción para FavoriteList.xaml
    /// </summary>
    public partial class FavoriteList : UserControl
    {
        public delegate void ItemClickHandler(Braletor.SQLite.LorreVia.Call o);
        public event ItemClickHandler ItemClick;
        public FavoriteList()
        {
            InitializeComponent();
        }
        public void LoadContacts()
        {
            lblMessage.Content = "Cargando lista...";
            grMessage.Visibility = Visibility.Visible;
            SmartList smartList = SmartList.getSmartList(60, 2, 50);
            // Clearing first means repeated calls to LoadContacts replace the list rather than
            // append to it.
            listContacts.Clear();

            List<SmartData> favourites = smartList.favourites;
            if (favourites.Count > 0)
            {
                grMessage.Visibility = Visibility.Hidden;
                foreach (Braletor.SQLite.LorreVia.SmartData o in favourites)
                {
                    RecentItem item = new RecentItem(o);

                    item.MouseLeftButtonDown += new MouseButtonEventHandler(item_MouseLeftButtonDown);

                    listContacts.Add(item);
                }
            }
            else
            {
                lblMessage.Content = "Sin lista de favoritos";
                grMessage.Visibility = Visibility.Visible;
            }
        }
        void item_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Controls.UIElementCollection elements = listContacts.GetAll();
            foreach (UIElement element in elements)
            {
                // Matching the exact type name skips any other kind of element in the list, and
                // also skips subclasses of RecentItem.
                if (element.GetType().Name == "RecentItem")
                {
                    (element as RecentItem).Selected = false;
                }
            }
            RecentItem item = sender as RecentItem;
            item.Selected = true;
            // Same direction rule as in RecentList: out_ entries dial from, other entries marked
            // as a registered user dial PrinelioUser, and all remaining entries dial to.
            if (item.call.dir == (int)Enums.DirectionCall.out_)
            {
                Library.DoCall(item.call.from, false);
            }
            else if (item.call.isPrinelioUser)
            {
                Library.DoCall(item.PrinelioUser, true);
            }
            else
            {
                Library.DoCall(item.call.to, false);
            }
        }

    }
}
