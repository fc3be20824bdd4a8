/*
 * Fills a contact's detail from the database and turns each of its phones into a clickable line
 * that dials that number. The contact is kept so the edit button can hand it back through
 * ContactEdited. InitializeData must run before the edit button is used, since it is the only
 * place contact is set.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Braletor.SQLite.LorreVia;
using LorreVia.Tools;

namespace LorreVia.GUI
{
    /// <summary>
    /// Detail of a contact: its phones, each called with a click, the IP and video call buttons
    /// when some of its phones are Prinelio users, and the edit and close buttons.
    /// </summary>
    public partial class ContactDetail : UserControl
    {
        public delegate void HideHandler();
        public event HideHandler Hide;

        public delegate void ContactEditedHandler(Contact contact);
        public event ContactEditedHandler ContactEdited;

        private Contact contact;

        public ContactDetail()
        {
            InitializeComponent();
        }

        internal void InitializeData(Contact contact)
        {
            this.contact = contact;
            txtName.Text = contact.fullname;
            listPhones.Clear();
            List<Phone> prinelioPhones = new List<Phone>();
            foreach (Phone phone in Phone.getPhones(contact.id))
            {
                // A divider goes before every phone but the first: with three phones the list
                // holds phone, divider, phone, divider, phone.
                if (listPhones.GetAll().Count > 0)
                    listPhones.Add(new ContactDetailDivider());
                TextBlock item = new TextBlock();
                // Type 1 is a mobile, anything else a landline, as in EditContactPhone.
                item.Text = (phone.type == 1 ? "Celular: " : "Fijo: ") + phone.phone;
                // The Tag carries the bare number, so the click handler dials it without the type
                // prefix.
                item.Tag = phone.phone;
                item.Margin = new Thickness(10, 4, 5, 4);
                item.Cursor = Cursors.Hand;
                item.MouseLeftButtonUp += new MouseButtonEventHandler(phone_MouseLeftButtonUp);
                listPhones.Add(item);
                if (phone.isPrinelio == 1)
                    prinelioPhones.Add(phone);
            }
            // The IP call control gets only the phones whose isPrinelio is 1, and it is collapsed
            // when there are none.
            ctrlIPCall.PrinelioPhones = prinelioPhones;
            ctrlIPCall.Visibility = prinelioPhones.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            // Scrolls back to the top so that a newly shown contact does not open at the previous
            // scroll offset.
            listPhones.ResetScroll();
        }

        private void phone_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Library.DoCall((sender as TextBlock).Tag as string, false);
        }

        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            ContactEdited(contact);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Hide();
        }
    }
}
