/*
 * Shows an incoming call and works out who is calling before the user answers or rejects it.
 * Setting Call drives everything. It records the caller's phone and name on the call from local
 * phone and contact records, and falls back to a background web lookup for SIP users whose phone
 * record is missing or has no contact. It also flags the call by user agent and subscribes to the
 * call's end so the window closes itself. Call must be set after construction, since the
 * constructor only wires the background worker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;

using ZenveVel;
using LorreVia.Tools;
using LorreVia.WebServices;

using Braletor.SQLite.LorreVia;

namespace LorreVia.GUI.Forms
{
    /// <summary>
    /// Interaction logic for IncomingCall.xaml
    /// </summary>
    public partial class IncomingCall : Window
    {
        public delegate void CallAceptedHandler(PrinelioCall call);
        public event CallAceptedHandler CallAcepted;

        /// <summary>
        /// The field is public, so assigning it directly skips the lookups and the end-of-call
        /// subscription that the Call setter performs.
        /// </summary>
        public PrinelioCall _call;
        public PrinelioCall Call { 
            get { return _call; }
            set {
                _call = value;
                string rcUser = _call.getRemoteAddress();
                string ua = _call.getRemoteAgent     ();
                ua = ua.ToLower();

                // This placeholder is replaced at once by the number in the numeric branch; in the
                // SIP branch it may stay until the background lookup returns.
                txtName.Text = "Buscando";
                
                double n;
                // An address that parses as a number, such as "5512345678", is treated as a phone
                // number; anything else, such as "alice", is treated as a SIP user name.
                if (double.TryParse(rcUser, out n))
                {
                    this.txtName.Text = rcUser;
                    _call.setUserPhone(rcUser);

                    List<Phone> phones;
                    phones = Phone.getPhones(rcUser);
                    if (phones.Count > 0)
                    {
                        // Only the first match is used, and only if it is linked to a contact that
                        // still exists.
                        if (phones[0] != null && phones[0].contact > 0)
                        {
                            Contact contact;
                            contact = Contact.getContact(phones[0].contact);
                            if (contact != null)
                                this.txtName.Text = contact.fullname;
                        }
                    }
                }
                else
                {
                    Phone ph = Phone.PhoneBySipUser(rcUser);

                    // The raw SIP user is recorded first so the call always has a value; a
                    // matching phone record replaces it just below.
                    _call.setUserPhone(rcUser);

                    if (ph != null){
                        _call.setUserPhone(ph.phone);
                        if (ph.contact > 0)
                        {
                            Contact contact = Contact.getContact(ph.contact);
                            if (contact != null)
                            {
                                this.txtName.Text = contact.fullname;
                                _call.setUserName(this.txtName.Text);
                            }
                        }
                        else
                        {
                            // No contact is linked, so the phone is fetched off the UI thread;
                            // sipUser must be set before RunWorkerAsync because DoWork reads it.
                            sipUser = rcUser;
                            findUserPhone.RunWorkerAsync();
                        }
                    }
                    else
                    {
                        sipUser = rcUser;
                        findUserPhone.RunWorkerAsync();
                    }
                }

                // The user agent was lowercased above, so either marker matches regardless of
                // case.
                if (ua.Contains("prinelioconmigo") || ua.Contains("linphone"))
                {
                    _call.setIsPrinelioUser(true);
                }
                else
                {
                    _call.setIsPrinelioUser(false);
                }

                if (_call != null)
                {
                    // The call-ended handler closes this window, so a hung-up call never leaves it
                    // open. It is removed once the window closes, answered or rejected.
                    _call.OnCallEnded += new CallState.EndEventHandler(_call_OnCallEnded);
                    // Removal with a new delegate instance works because delegates compare equal
                    // by target and method.
                    this.Closed += (s, e) => { _call.OnCallEnded -= new CallState.EndEventHandler(_call_OnCallEnded); };

                    if (_call.isVideoCall())
                    {
                        this.txtMessage.Text = "Videollamada Entrante";
                    }
                    else
                    {
                        this.txtMessage.Text = "Llamada Entrante";
                    }
                }
            }
        }

        void _call_OnCallEnded(string message)
        {
            // The end event can arrive on a non-UI thread; Invoke re-enters this method on the
            // dispatcher thread, where Close is allowed.
            if (!this.Dispatcher.CheckAccess())
            {
                this.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() => { _call_OnCallEnded(message); }));
                return;
            }

            this.Close();
        }

        public string CallerName
        {
            set {
                txtName.Text = value;
            }
        }

        private BackgroundWorker findUserPhone = new BackgroundWorker();
        private string sipUser = "";

        public IncomingCall()
        {
            InitializeComponent();

            findUserPhone.DoWork += new DoWorkEventHandler(findUserPhone_DoWork);
        }

        private void findUserPhone_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork runs on a pool thread: the web lookup runs there, and only its result is
            // marshalled back to the UI, so the window stays responsive while the call rings.
            if (!this.Dispatcher.CheckAccess())
            {
                e.Result = WebServicesHandler.GetUserPhone(sipUser);
                this.Dispatcher.Invoke(DispatcherPriority.Normal, (Action)(() => { findUserPhone_DoWork(sender, e); }));
                return;
            }

            // Back on the UI thread, e.Result still holds the value fetched on the pool thread,
            // because the same event args object is passed through.
            txtName.Text = (string)e.Result;

            // Only a result that differs from the SIP user overwrites the phone recorded by the
            // Call setter.
            if (txtName.Text != sipUser)
            {
                _call.setUserPhone(txtName.Text);
            }
        }

        private void imgReject_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Call.reject();
            Close();
        }

        private void imgAnswer_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The window does not answer the call itself: subscribers to CallAcepted receive it,
            // and closing then detaches the call-ended handler.
            CallAcepted(this.Call);
            Close();
        }
    }
}
