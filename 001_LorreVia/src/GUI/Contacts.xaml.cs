using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using LorreVia.Tools;
using Braletor.SQLite.LorreVia;

namespace LorreVia.GUI
{
    /// <summary>
    /// The contact list with its search box. Contacts are sorted by their compare token (last name,
    /// else first name) under a divider for each first letter. While a number waits to be added
    /// to a contact, a click on a contact raises AddToContactClick instead of ContactClick.
    /// </summary>
    public partial class Contacts : UserControl
    {
        public delegate void AddContactClickHandler();
        public event AddContactClickHandler AddContact_Click;

        public delegate void ContactClickHandler(Contact contact);
        public event ContactClickHandler ContactClick;

        public delegate void AddToContactClickHandler(Contact contact, String phonenumber, int type);
        public event AddToContactClickHandler AddToContactClick;

        public delegate void ReturnOptionHandler(LeftBar.Option option);
        public event ReturnOptionHandler ReturnOption;

        // The number waiting to be added to a contact; null when none is.
        private string addPhone = null;
        private int addPhoneType;
        private LeftBar.Option addPhoneBack;

        public Contacts()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the contacts whose name holds pattern; the search box shows that pattern.
        /// </summary>
        public void LoadContacts(string pattern)
        {
            // Changing the box lists again through txtSearch_TextChanged.
            if (txtSearch.Text != pattern)
            {
                txtSearch.Text = pattern;
                return;
            }
            listContacts.Clear();
            List<Contact> contacts = Contact.getContacts(pattern);
            if (contacts != null)
            {
                contacts.Sort((a, b) => String.Compare(a.compareToken, b.compareToken, StringComparison.CurrentCultureIgnoreCase));
                char divider = '\0';
                foreach (Contact contact in contacts)
                {
                    char letter = Char.ToUpper(contact.compareToken[0]);
                    if (letter < 'A') letter = '#';
                    if (letter != divider)
                    {
                        divider = letter;
                        listContacts.Add(new ContactsDivider(letter));
                    }
                    TextBlock item = new TextBlock();
                    item.Text = contact.fullname;
                    item.Tag = contact;
                    item.Margin = new Thickness(10, 4, 5, 4);
                    item.Cursor = Cursors.Hand;
                    item.MouseLeftButtonUp += new MouseButtonEventHandler(item_MouseLeftButtonUp);
                    listContacts.Add(item);
                }
            }
            listContacts.ResetScroll();
        }

        /// <summary>
        /// Asks the user for the contact to add phonenumber to; back is the option the back button
        /// returns to.
        /// </summary>
        public void AddToContact(string phonenumber, int type, LeftBar.Option back)
        {
            addPhone = phonenumber;
            addPhoneType = type;
            addPhoneBack = back;
            txtAddPhone.Text = "Seleccione el contacto al que desea agregar el número " + phonenumber;
            grAddPhone.Visibility = Visibility.Visible;
            imgAddContact.Visibility = Visibility.Hidden;
        }

        public void CancelAddPhone()
        {
            addPhone = null;
            grAddPhone.Visibility = Visibility.Collapsed;
            imgAddContact.Visibility = Visibility.Visible;
        }

        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            LoadContacts(txtSearch.Text);
        }

        private void item_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Contact contact = (sender as TextBlock).Tag as Contact;
            if (addPhone != null)
                AddToContactClick(contact, addPhone, addPhoneType);
            else
                ContactClick(contact);
        }

        private void imgAddContact_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgAddContact, "b_save_on.png");
        }

        private void imgAddContact_MouseLeave(object sender, MouseEventArgs e)
        {
            Library.switchImage(imgAddContact, "b_save_off.png");
        }

        private void imgAddContact_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgAddContact, "b_save_off.png");
            AddContact_Click();
        }

        private void imgBack_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgBack, "b_back_on.png");
        }

        private void imgBack_MouseLeave(object sender, MouseEventArgs e)
        {
            Library.switchImage(imgBack, "b_back_off.png");
        }

        private void imgBack_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgBack, "b_back_off.png");
            LeftBar.Option back = addPhoneBack;
            CancelAddPhone();
            ReturnOption(back);
        }
    }
}
