/*
 * Editing panel for creating or changing a contact. One InitializeData overload fills the form for
 * a new contact, optionally with a prefilled number; another loads an existing contact and its
 * stored phones; a third adds one extra number to an existing contact. Phone rows are
 * EditContactPhone controls in ctrlPhoneList, wired to Add_PhoneItem and Remove_PhoneItem so rows
 * can be inserted or removed. Saving gathers the non-empty numbers and rejects duplicates, a
 * missing name, a name already in use, or a number held by another contact. It then writes through
 * Contact and Phone and raises Hide(true), while cancel raises Hide(false).
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Braletor.SQLite.LorreVia;

namespace LorreVia.GUI
{
    /// <summary>
    /// Interaction logic for EditContact.xaml
    /// </summary>
    public partial class EditContact : UserControl
    {
        /// <summary>
        /// Contact being edited, assigned only by InitializeData(Contact); the delete button is
        /// hidden in NEW mode, so the delete handler reads it only after an EDIT load.
        /// </summary>
        public Contact contactUpdated;
        /// <summary>
        /// Chooses the save branch: InitializeData(string, int) sets NEW, InitializeData(Contact)
        /// sets EDIT.
        /// </summary>
        public Operation operation;
        public delegate void HideHandler(bool reload);
        /// <summary>
        /// Raised with true after a successful save or delete so the owner can reload, and with
        /// false on cancel; it is invoked directly, so a handler must be attached before these
        /// buttons are used.
        /// </summary>
        public event HideHandler Hide;
        public enum Operation
        {
            NEW, EDIT
        }
        public EditContact()
        {
            InitializeComponent();
            txtName.SetDefaultText();
            txtLastName.SetDefaultText();
        }

        /// <summary>
        /// Selects all text in the box; the focus handler calls it with a null event argument, so
        /// it must not read e.
        /// </summary>
        private void SelectedTextClick(object sender, MouseButtonEventArgs e)
        {
            TextBox textbox = sender as TextBox;
            if (textbox != null)
            {
                textbox.SelectAll();
            }
        }

        private void SelectedText(object sender, KeyboardFocusChangedEventArgs e)
        {
            SelectedTextClick(sender, null);
        }

        /// <summary>
        /// A click into an unfocused box is swallowed and focus is given instead, so the select-all
        /// from the focus handler is not undone by the click placing the caret.
        /// </summary>
        private void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            TextBox textbox = sender as TextBox;
            if (textbox != null && !textbox.IsKeyboardFocusWithin)
            {
                e.Handled = true;
                textbox.Focus();
            }
        }

        /// <summary>
        /// Checks run in this order, each failure showing a warning and leaving the form open: no
        /// first or last name, a number repeated within the contact, no phone at all, a name
        /// already used, a number held by another contact.
        /// </summary>
        private void imgSave_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            //Obtenemos los numeros de telefonos
            bool existPhone = false;
            // Numbers are collected with type 0; the type chosen in each row is not read here.
            List<Phone> listPhone = new List<Phone>();

            UIElementCollection childrens = ctrlPhoneList.GetAll();
            foreach (UIElement item in childrens)
            {
                // Rows are recognized by their type name, so any other children of the list are
                // skipped.
                if (item.GetType().Name == "EditContactPhone")
                {
                    if ((item as EditContactPhone).PhoneNumber.Length > 0)
                    {
                        listPhone.Add(new Phone((item as EditContactPhone).PhoneNumber, 0));
                        existPhone = true;
                    }
                }
            }


            //Nos aseguramos que no existan repetidos dentro del mismo contacto
            bool repeat = false;
            if (listPhone.Count > 0)
            {
                // Pairwise search comparing only the last 10 characters of each number: a
                // 13-character +521234567890 is cut to 1234567890 before Phone.compareNumbers sees
                // it; both loops stop at the first match.
                for (int i = 0; i < listPhone.Count; i++)
                {
                    string str1 = listPhone[i].phone;
                    if (str1.Length > 10) str1 = str1.Substring(str1.Length - 10);

                    for (int j = i + 1; j < listPhone.Count; j++)
                    {
                        string str2 = listPhone[j].phone;
                        if (str2.Length > 10) str2 = str2.Substring(str2.Length - 10);

                        if (Phone.compareNumbers(str1, str2))
                        {
                            repeat = true;
                            break;
                        }
                    }

                    if (repeat) break;
                }
            }

            string name = txtName.Value;

            // Name parts are joined with CRLF: first X and last Y give "X\r\nY", a last name alone
            // gives Y, a first name alone gives X.
            if (txtName.Value.Length > 0 || txtLastName.Value.Length > 0)
            {
                if (txtLastName.Value.Length > 0)
                {
                    if (name.Length > 0)
                    {
                        name = name + "\r\n" + txtLastName.Value;
                    }
                    else
                    {
                        name = txtLastName.Value;
                    }
                }

                if (!repeat)
                {
                    if (existPhone)
                    {
                        // The lookup uses the combined name, so uniqueness covers first and last
                        // name together.
                        Contact contact = Contact.getContact(name);

                        if (operation == Operation.NEW)
                        {
                            //Un contacto nuevo valida que no tengan el mismo nombre
                            if (contact != null)
                            {
                                System.Windows.MessageBox.Show("El contacto ya existe en la agenda", "Advertencia", MessageBoxButton.OK, MessageBoxImage.Warning);
                                return;
                            }

                            //Ahora verificamos que los numeros no existan en la base de datos
                            bool existsPhones = false;
                            foreach (Phone item in listPhone)
                            {
                                string number = item.phone;
                                // Only numbers of exactly 13 characters drop their first 3 before
                                // lookup, so +521234567890 is searched as 1234567890; other
                                // lengths are searched as entered.
                                if (number.Length == 13) number = number.Substring(3);
                                List<Phone> phones = Phone.getPhones(number);
                                foreach (Phone phone in phones)
                                {
                                    // A stored number whose contact is 0 belongs to no contact and
                                    // does not block the save.
                                    if (phone.contact != 0)
                                    {
                                        existsPhones = true;
                                    }
                                }
                            }

                            if (existsPhones)
                            {
                                System.Windows.MessageBox.Show("Uno o mas télefonos ya existen en la agenda", "Advertencia", MessageBoxButton.OK, MessageBoxImage.Warning);
                                return;
                            }

                            Contact.add(name, "", listPhone);

                            {
                                // Numbers that Phone reports as pending a check are sent to the
                                // web service; a null or empty list skips the call.
                                List<Phone> phones = Phone.PhonesCheckACPending();
                                if (phones != null && phones.Count > 0)
                                {
                                    WebServices.WebServicesHandler.CheckPhoneNumberStatus(phones);
                                }
                            }

                            Hide(true);
                        }
                        else
                        {
                            //Un contacto editado valida que no tengan el mismo nombre
                            if (contact != null && contact.id != contactUpdated.id)
                            {
                                System.Windows.MessageBox.Show("El contacto ya existe en la agenda", "Advertencia", MessageBoxButton.OK, MessageBoxImage.Warning);
                                return;
                            }


                            //Ahora verificamos que los numeros no existan en la base de datos
                            bool existsPhones = false;
                            foreach (Phone item in listPhone)
                            {
                                string number = item.phone;
                                if (number.Length == 13) number = number.Substring(3);
                                List<Phone> phones = Phone.getPhones(number);
                                foreach (Phone phone in phones)
                                {
                                    // Matches owned by this contact or by no contact are accepted,
                                    // and the entered number is replaced by the stored form, so
                                    // the contact keeps the database's spelling of that number.
                                    if (phone.contact != contactUpdated.id && phone.contact != 0)
                                    {
                                        existsPhones = true;
                                    }
                                    else
                                    {
                                        item.phone = phone.phone;
                                    }
                                }
                            }

                            if (existsPhones)
                            {
                                System.Windows.MessageBox.Show("Uno o mas télefonos ya existen en la agenda", "Advertencia", MessageBoxButton.OK, MessageBoxImage.Warning);
                                return;
                            }

                            // The row list replaces the contact's phones as a whole before update
                            // writes them; Phone.restore runs afterwards, as it also does after a
                            // delete.
                            contactUpdated.name = name;
                            contactUpdated.phones = listPhone;
                            contactUpdated.update();

                            Phone.restore();

                            {
                                List<Phone> phones = Phone.PhonesCheckACPending();
                                if (phones != null && phones.Count > 0)
                                {
                                    WebServices.WebServicesHandler.CheckPhoneNumberStatus(phones);
                                }
                            }

                            Hide(true);
                        }
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Debe agregar al menos un teléfono", "Advertencia", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
                else
                {
                    System.Windows.MessageBox.Show("Existen números repetidos en el mismo contacto", "Advertencia", MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
            else
            { 
                System.Windows.MessageBox.Show("Debe agregar información del nombre o apellido del contacto", "Advertencia", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            
        }
        

        private void imgCancel_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Hide(false);
        }

        /// <summary>
        /// Prepares a new contact with a single phone row; phoneType is applied only when
        /// phoneNumber is not empty.
        /// </summary>
        internal void InitializeData(string phoneNumber = "", int phoneType = 0)
        {
            operation = Operation.NEW;
            imgDeleteContact.Visibility = Visibility.Hidden;
            txtName.SetDefaultText();
            txtLastName.SetDefaultText();
            ctrlPhoneList.Clear();
            EditContactPhone phone = new EditContactPhone(true);
            if (phoneNumber != "")
            {
                phone.txtMobileNumber.Text = phoneNumber;
                phone.Type = phoneType;
            }

            phone.AddPhoneItem += new EditContactPhone.AddPhoneHandler(Add_PhoneItem);
            phone.RemovePhoneItem += new EditContactPhone.RemovePhoneHandler(Remove_PhoneItem);
            ctrlPhoneList.Add(phone);

            txtName.Focus();
        }

        /// <summary>
        /// Handlers are detached with new delegate instances, which still match the attached ones
        /// because delegates compare by target and method; when one row is left it is marked not
        /// erasable so the list cannot become empty.
        /// </summary>
        private void Remove_PhoneItem(EditContactPhone sender)
        {
            sender.AddPhoneItem -= new EditContactPhone.AddPhoneHandler(Add_PhoneItem);
            sender.RemovePhoneItem -= new EditContactPhone.RemovePhoneHandler(Remove_PhoneItem);

            ctrlPhoneList.Remove(sender);

            UIElementCollection childrens = ctrlPhoneList.GetAll();
            if (childrens.Count == 1)
            {
                foreach (UIElement item in childrens)
                {
                    if (item.GetType().Name == "EditContactPhone")
                    {
                        (item as EditContactPhone).CanErase = false;
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a blank row directly after the row whose add button was pressed; with two or
        /// more rows every row is made erasable again.
        /// </summary>
        private void Add_PhoneItem(EditContactPhone sender)
        {
            EditContactPhone phone = new EditContactPhone(false);
            phone.AddPhoneItem += new EditContactPhone.AddPhoneHandler(Add_PhoneItem);
            phone.RemovePhoneItem += new EditContactPhone.RemovePhoneHandler(Remove_PhoneItem);
            ctrlPhoneList.Insert(ctrlPhoneList.GetIndex(sender) + 1, phone);

            UIElementCollection childrens = ctrlPhoneList.GetAll();
            foreach (UIElement item in childrens)
            {
                if (item.GetType().Name == "EditContactPhone")
                {
                    (item as EditContactPhone).CanErase = true;
                }
            }
        }

        /// <summary>
        /// When the contact has exactly one stored phone, that row is marked not erasable; the
        /// erase flag makes this happen at most once. A contact with no stored phones leaves the
        /// list empty.
        /// </summary>
        internal void InitializeData(Contact contact)
        {
            contactUpdated = contact;
            operation = Operation.EDIT;
            imgDeleteContact.Visibility = Visibility.Visible;
            txtName.Value = contact.shortname;
            txtLastName.Value = contact.lastname;
            ctrlPhoneList.Clear();
            List<Phone> phones = Phone.getPhones(contact.id);
            int countphone = phones.Count;
            bool erase = true;
            foreach (Phone item in phones)
            {
                EditContactPhone phone = new EditContactPhone(false);
                if (erase && countphone == 1)
                {
                    erase = false;
                    phone.CanErase = false;
                }
                phone.txtMobileNumber.Text = item.phone;
                phone.Type = item.type;

                phone.AddPhoneItem += new EditContactPhone.AddPhoneHandler(Add_PhoneItem);
                phone.RemovePhoneItem += new EditContactPhone.RemovePhoneHandler(Remove_PhoneItem);
                ctrlPhoneList.Add(phone);
            }
        }

        /// <summary>
        /// Loads the contact as for an edit, hides the delete button that load showed, and appends
        /// one row prefilled with the given number and type.
        /// </summary>
        internal void InitializeData(Contact contact, string phonenumber, int type)
        {
            InitializeData(contact);
            imgDeleteContact.Visibility = Visibility.Hidden;
            EditContactPhone phone = new EditContactPhone(false);
            phone.txtMobileNumber.Text = phonenumber;
            phone.Type = type;
            phone.AddPhoneItem += new EditContactPhone.AddPhoneHandler(Add_PhoneItem);
            phone.RemovePhoneItem += new EditContactPhone.RemovePhoneHandler(Remove_PhoneItem);
            ctrlPhoneList.Add(phone);
        }

        /// <summary>
        /// Leaving and pressing switch the delete button between off and on artwork; release below
        /// also resets it to off.
        /// </summary>
        private void imgDeleteContact_MouseLeave(object sender, MouseEventArgs e)
        {
            Tools.Library.switchImage(imgDeleteContact, "delete_contact_off.png");
        }

        private void imgDeleteContact_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Tools.Library.switchImage(imgDeleteContact, "delete_contact_on.png");
        }

        /// <summary>
        /// On Yes the contact is destroyed by id, Phone.restore runs and Hide(true) is raised; on
        /// No the form stays open unchanged.
        /// </summary>
        private void imgDeleteContact_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Tools.Library.switchImage(imgDeleteContact, "delete_contact_off.png");
            MessageBoxResult result = System.Windows.MessageBox.Show("¿Desea borrar permanentemente el contacto?", "Eliminar Contacto", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
            {
                Contact.destroy(contactUpdated.id);
                Phone.restore();
                Hide(true);
            }
        }
    }
}
