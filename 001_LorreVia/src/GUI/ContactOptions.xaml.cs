using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Braletor.SQLite.LorreVia;
using LorreVia.Tools;

namespace LorreVia.GUI
{
    /// <summary>
    /// Detail of a recent call: the number or its contact, the last calls with that number, and
    /// buttons to call it back, save it as a new contact or add it to an existing one.
    /// </summary>
    public partial class ContactOptions : UserControl
    {
        public delegate void CallClickHandler(Call call);
        public event CallClickHandler CallClick;

        /// <summary>
        /// type is the PhoneSerie type of the number, or 0; toActualContact is true when adding
        /// to an existing contact.
        /// </summary>
        public delegate void AddContactHandler(String phonenumber, int type, bool toActualContact);
        public event AddContactHandler AddContact;

        private Call call;
        private string number;

        public ContactOptions()
        {
            InitializeComponent();
        }

        internal void LoadInfo(Call call)
        {
            this.call = call;
            // An incoming call's remote number is in from, an outgoing call's in to.
            number = call.dir == (int)Call.Direction.Incoming ? call.from : call.to;
            txtNumber.Text = number;
            txtName.Text = call.contact != null ? call.contact.fullname : "Contacto Desconocido";
            // A number that already belongs to a contact is not saved again.
            Visibility save = call.contact != null ? Visibility.Collapsed : Visibility.Visible;
            imgNewContact.Visibility = save;
            imgToContact.Visibility = save;

            listCalls.Clear();
            List<Call> calls = Call.getCallsByNumber(number);
            if (calls != null)
            {
                foreach (Call item in calls)
                {
                    listCalls.Add(new RecentDetail(item));
                }
            }
            listCalls.ResetScroll();
        }

        private int PhoneType()
        {
            PhoneSerie phoneSerie = PhoneSerie.getPhoneSerie(number);
            return phoneSerie != null ? phoneSerie.type : 0;
        }

        private void imgCall_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgCall, "b_call_on.png");
        }

        private void imgCall_MouseLeave(object sender, MouseEventArgs e)
        {
            Library.switchImage(imgCall, "b_call_off.png");
        }

        private void imgCall_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgCall, "b_call_off.png");
            Library.DoCall(number, false);
            CallClick(call);
        }

        private void imgNewContact_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgNewContact, "b_save_on.png");
        }

        private void imgNewContact_MouseLeave(object sender, MouseEventArgs e)
        {
            Library.switchImage(imgNewContact, "b_save_off.png");
        }

        private void imgNewContact_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgNewContact, "b_save_off.png");
            AddContact(number, PhoneType(), false);
        }

        private void imgToContact_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgToContact, "b_saveAs_on.png");
        }

        private void imgToContact_MouseLeave(object sender, MouseEventArgs e)
        {
            Library.switchImage(imgToContact, "b_saveAs_off.png");
        }

        private void imgToContact_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Library.switchImage(imgToContact, "b_saveAs_off.png");
            AddContact(number, PhoneType(), true);
        }
    }
}
