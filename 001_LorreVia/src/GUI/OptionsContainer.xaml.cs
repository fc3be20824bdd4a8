/*
 * Hosts the dialer, contacts, recent-call and favorite panels and switches between them by running
 * storyboards looked up in grMain's resources. optionShowed records the last panel opened through
 * a Show method, and each Show call returns early when its panel is already the recorded one.
 * Close methods only run their animation and leave optionShowed unchanged. Clicks and requests
 * from the child controls are forwarded out through this control's events. The contacts list and
 * the dialer hand control back and forth through ReturnOption and AddContact.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using LorreVia.Tools;
using Braletor.SQLite.LorreVia;

namespace LorreVia.GUI
{
    /// <summary>
    /// Interaction logic for OptionsContainer.xaml
    /// </summary>
    public partial class OptionsContainer : UserControl
    {
        public delegate void ShowContactDetailHandler(Contact contact);
        public event ShowContactDetailHandler ShowContactDetail;

        public delegate void ShowContactEditHandler(Contact contact, String phonenumber, int type);
        public event ShowContactEditHandler ShowContactEdit;

        public delegate void RecentClickHandler(Call o);
        public event RecentClickHandler RecentClik;

        public delegate void HideRightPanelHandler();
        public event HideRightPanelHandler HideRightPanel;

        public delegate void AddContactClickHandler();
        public event AddContactClickHandler AddContact_Click;

        /// <summary>
        /// Changed only by the Show methods and the default branch of ctrlContacts_ReturnOption. A
        /// Close call alone does not reset it, so calling the same Show again right after its Close
        /// does nothing.
        /// </summary>
        private LeftBar.Option optionShowed;

        public OptionsContainer()
        {
            InitializeComponent();

        }

        public void ShowDialer()
        {
            if (this.optionShowed == LeftBar.Option.KEYPAD) return;
            this.optionShowed = LeftBar.Option.KEYPAD;
            Storyboard sb = this.grMain.FindResource("sbdShowDialer") as Storyboard;
            // The number box is emptied on every opening, before the slide-in starts.
            ctrlDialer.txtNumber.Text = "";
            ctrlDialer.Focus();
            sb.Begin(this);
        }

        public void CloseDialer()
        {
            Storyboard sb = this.grMain.FindResource("sbdCloseDialer") as Storyboard;
            Library.DoEvents();
            sb.Begin(this);
        }

        public void ShowContacts()
        {
            if (this.optionShowed == LeftBar.Option.CONTACTS) return;
            this.optionShowed = LeftBar.Option.CONTACTS;
            // Recent and favorite are closed here but the dialer is not, and ctrlDialer_AddContact
            // calls CloseDialer before calling this.
            this.CloseRecent();
            this.CloseFavorite();
            Storyboard sb = this.grMain.FindResource("sbdShowContacts") as Storyboard;
            ctrlContacts.LoadContacts("");
            sb.Begin(this);
        }

        public void CloseContacts()
        {
            Storyboard sb = this.grMain.FindResource("sbdCloseContacts") as Storyboard;
            sb.Begin(this);
        }

        public void ShowRecent()
        {
            if (this.optionShowed == LeftBar.Option.RECENT) return;
            this.optionShowed = LeftBar.Option.RECENT;
            Storyboard sb = this.grMain.FindResource("sbdShowRecent") as Storyboard;
            sb.Begin(this);
            ctrlRecent.LoadContacts();
        }

        public void CloseRecent()
        {
            Storyboard sb = this.grMain.FindResource("sbdCloseRecent") as Storyboard;
            sb.Begin(this);
        }

        /// <summary>
        /// Both recent and favorite item clicks raise the same RecentClik event with the selected
        /// Call.
        /// </summary>
        private void ctrlRecent_ItemClick(Braletor.SQLite.LorreVia.Call o)
        {
            RecentClik(o);
        }

        private void ctrlContacts_AddContact_Click()
        {
            AddContact_Click();
        }

        public void ShowFavorite()
        {
            if (this.optionShowed == LeftBar.Option.FAVORITE) return;
            this.optionShowed = LeftBar.Option.FAVORITE;
            Storyboard sb = this.grMain.FindResource("sbdShowFavorite") as Storyboard;
            sb.Begin(this);
            ctrlFavorite.LoadContacts();
        }

        public void CloseFavorite()
        {
            Storyboard sb = this.grMain.FindResource("sbdCloseFavorite") as Storyboard;
            sb.Begin(this);
        }

        private void ctrlFavorite_ItemClick(Braletor.SQLite.LorreVia.Call o)
        {
            RecentClik(o);
        }

        
        private void ctrlContacts_ContactClick(Contact contact)
        {
            ShowContactDetail(contact);
        }

        private void ctrlContacts_AddToContactClick(Contact contact, String phonenumber, int type)
        {
            ShowContactEdit(contact, phonenumber, type);
        }

        /// <summary>
        /// Both the dialer and the contacts list route their ReturnOption here. Contacts always
        /// close, only RECENT and KEYPAD are reopened, and HideRightPanel is raised in every case.
        /// With any other option nothing is left shown, so a later Show call opens its panel.
        /// </summary>
        private void ctrlContacts_ReturnOption(LeftBar.Option option)
        {
            this.CloseContacts();
            switch (option)
            {
                case LeftBar.Option.RECENT:
                    this.ShowRecent();
                    break;
                case LeftBar.Option.KEYPAD:
                    this.ShowDialer();
                    break;
                default:
                    this.optionShowed = 0;
                    break;
            }
            HideRightPanel();
        }

        /// <summary>
        /// When toActualContact is false, a new contact is requested by raising ShowContactEdit
        /// with a null contact, and the dialer stays open. Otherwise the dialer closes and contacts
        /// open with KEYPAD as the return option, so ctrlContacts_ReturnOption later reopens the
        /// dialer. ShowDialer proceeds at that point because ShowContacts has set optionShowed to
        /// CONTACTS.
        /// </summary>
        private void ctrlDialer_AddContact(string phonenumber, int type, bool toActualContact)
        {
            if (!toActualContact)
            {
                ShowContactEdit(null, phonenumber, type);
                return;
            }
            CloseDialer();
            ShowContacts();
            ctrlContacts.AddToContact(phonenumber, type, LeftBar.Option.KEYPAD);
        }
    }
}
