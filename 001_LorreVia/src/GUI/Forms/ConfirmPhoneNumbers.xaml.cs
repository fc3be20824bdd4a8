/*
 * Builds a confirmation window with one PhoneNumber2Confirm row for each phone whose text parses
 * as a number. Each row shows the owning contact's name, or "Desconocido" when no contact is
 * found. A row is pre-checked and given the active SIP account's area code when that code plus the
 * number makes ten characters.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Braletor.SQLite.LorreVia;

namespace LorreVia.GUI.Forms
{
    /// <summary>
    /// Interaction logic for ConfirmPhoneNumbers.xaml
    /// </summary>
    public partial class ConfirmPhoneNumbers : Window
    {
        private List<Phone> phones;

        public ConfirmPhoneNumbers()
        {
            InitializeComponent();
        }

        public ConfirmPhoneNumbers(List<Phone> phonesWithoutCode)
            : this()
        {
            bool close = true;
            double tmp;
            foreach (Phone phone in phonesWithoutCode)
            {
                string comp = phone.phone;
                // Entries that fail to parse get no row and leave close unchanged.
                bool res = double.TryParse(comp, out tmp);
                if (res)
                {
                    PhoneNumber2Confirm uc = new PhoneNumber2Confirm();
                    Contact contact = Contact.getContact(phone.contact);

                    if (contact == null)
                        uc.FullName = "Desconocido";
                    else
                        uc.FullName = contact.fullname;
                    uc.PhoneNumber = phone.phone;
                    SIPAccount account = SIPAccount.getActive();
                    // For example, area "11" (2) plus "12345678" (8) gives 10, so the row gets
                    // area code 11 and is checked. A 10-digit number gives 12, so it stays
                    // unchecked with no area code.
                    if ((account.area.Length + uc.PhoneNumber.Length) == 10)
                    {
                        uc.AreaCode = account.area;
                        uc.IsChecked = true;
                    }
                    else
                        uc.IsChecked = false;
                    spPhoneTable.Children.Add(uc);
                    close = false;
                }
            }
            // Stays true when no row was added, which includes an empty list. The window then
            // closes as soon as it is shown, since a window closed before Show cannot be shown.
            if (close)
                this.Loaded += (sender, e) => this.Close();
        }

        private void btnAccept_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
