/*
 * Represents one SIP account: it builds a native proxy configuration and credentials from user
 * name, domain and password, matches a database row by user name and domain, and registers or
 * unregisters the configuration with the shared PrinelioCore. The flag m_isAutoUpdatable decides
 * where values come from: while false, setters store values and getters return the stored fields;
 * while true, setters ignore writes and UserName, Domain, SipAccount and State are read back from
 * the native configuration. A new account starts editable, and an Ok or Failed registration event
 * from the core turns the flag on; edit turns it off, and done writes the fields to the row and
 * turns it on again. A first successful registration creates the row, and a first failed one takes
 * the configuration out of the core.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Braletor.SQLite.LorreVia;

namespace ZenveVel
{
    public partial class PrinelioSipAccount : IDisposable
    {
        /// <summary>
        /// Built in the constructor, then replaced by the pointer the core passes with each
        /// registration event.
        /// </summary>
        private unsafe _LinphoneProxyConfig* m_cfg;
        /// <summary>
        /// True when the last updateFromDB found no row with a non-zero id; registration events
        /// then create a row on success or drop the configuration on failure.
        /// </summary>
        private bool m_isFirstTime;
        /// <summary>
        /// False during construction and between edit and done, which is when the setters take
        /// effect.
        /// </summary>
        private bool m_isAutoUpdatable;
        /// <summary>
        /// Database row id used by remove; it stays zero until a row is found.
        /// </summary>
        private int m_id;
        private string m_userName;
        private string m_password;
        private string m_domain;
        private string m_proxy;
        private bool m_isDefault;
        private string m_sipUri;
        private int m_state;
        private string m_sipPhoneNumber;
        private string m_areaCode;
        private string m_prinelioKey;
        private string m_pbxCode;
        private string m_label;

        private PrinelioCore m_prinelioCore;

        /// <summary>
        /// Raised by throwSipRegisterEvent for every registration state, with this account and the
        /// core's message.
        /// </summary>
        public event RegisterState.SipRegisterEventHandler OnSipRegister;

        public unsafe PrinelioSipAccount(string username, string password, string domain, bool isDefault)
        {
            m_prinelioCore = PrinelioCore.getInstance();
            // Starting editable makes the getters return the values given to the constructor.
            m_isAutoUpdatable = false;

            m_userName = username;
            m_domain = domain;

            m_password = password;
            m_isDefault = isDefault;

            // createProxyConfig reads the user name, domain and password set above, so those
            // assignments must come first.
            m_cfg = createProxyConfig();

            // Defaults that updateFromDB may overwrite from a stored row; m_areaCode has no
            // default and stays null unless a row supplies it.
            m_sipPhoneNumber = "";
            m_prinelioKey = "";
            m_pbxCode = "";
            m_proxy = "";
            m_label = "";

            // This runs after the native credentials are made, so a password loaded from the row
            // replaces m_password but not the password already given to the core.
            updateFromDB();
            m_prinelioCore.addAccountsEventHandlers(this);
        }

        public unsafe string UserName
        {
            get 
            {
                if (m_isAutoUpdatable)
                {
                    _LinphoneProxyConfig* cfg = m_cfg;
                    if (cfg != null)
                    {
                        // Parses the identity held by the native configuration, keeps its user
                        // part in m_userName and frees the temporary address.
                        SalAddress* address = NativeMethods.linphone_address_new(NativeMethods.linphone_proxy_config_get_identity(cfg));
                        m_userName = new string(NativeMethods.linphone_address_get_username(address));
                        NativeMethods.linphone_address_destroy(address);
                    }
                }
                return m_userName; 
            }
            set 
            { 
                if (!m_isAutoUpdatable) 
                    m_userName = value; 
            }
        }

        public string Password
        {
            get { return m_password; }
            set { if (!m_isAutoUpdatable) m_password = value; }
        }

        public unsafe string Domain
        {
            get 
            {
                if (m_isAutoUpdatable)
                {
                    _LinphoneProxyConfig* cfg = m_cfg;
                    if (cfg != null)
                    {
                        SalAddress* address = NativeMethods.linphone_address_new(NativeMethods.linphone_proxy_config_get_identity(cfg));
                        // As in UserName, but the domain part of the identity is kept.
                        m_domain = new string(NativeMethods.linphone_address_get_domain(address));
                        NativeMethods.linphone_address_destroy(address);
                    }
                }
                return m_domain; 
            }
            set 
            { 
                if (!m_isAutoUpdatable) 
                    m_domain = value; 
            }
        }

        public bool IsDefault
        {
            get { return m_isDefault; }
            set { if (!m_isAutoUpdatable) m_isDefault = value; }
        }

        /// <summary>
        /// Stored only: the server address given to the core is built from Domain, not from this
        /// value.
        /// </summary>
        public string Proxy
        {
            get 
            {
                return m_proxy; 
            }
            set 
            { 
                if (!m_isAutoUpdatable) 
                    m_proxy = value; 
            }
        }

        public unsafe string SipAccount
        {
            get
            {
                if (m_isAutoUpdatable)
                {
                    var cfg = m_cfg;
                    if (cfg != null)
                    {
                        var address = NativeMethods.linphone_address_new(NativeMethods.linphone_proxy_config_get_identity(cfg));
                        // While auto-updatable the URI is rebuilt from the native identity;
                        // otherwise it is the value createProxyConfig stored.
                        m_sipUri = new string(NativeMethods.linphone_address_as_string_uri_only(address));
                        NativeMethods.linphone_address_destroy(address);
                    }
                }
                return m_sipUri;
            }
        }

        public unsafe int State
        {
            get 
            {
                if (m_isAutoUpdatable)
                {
                    var cfg = m_cfg;
                    if (cfg != null)
                    {
                        // The native registration state is kept as an int; the setter changes it
                        // only while the account is editable.
                        m_state = (int)NativeMethods.linphone_proxy_config_get_state(cfg);
                    }
                }
                return m_state; 
            }
            set { if (!m_isAutoUpdatable) m_state = value; }
        }

        public string SipPhoneNumber
        {
            get { return m_sipPhoneNumber; }
            set { if (!m_isAutoUpdatable) m_sipPhoneNumber = value; }
        }

        /// <summary>
        /// Read-only; only updateFromDB assigns it, from the row's area.
        /// </summary>
        public string AreaCode
        {
            get { return m_areaCode; }
        }

        public string PrinelioKey
        {
            get { return m_prinelioKey; }
            set { if (!m_isAutoUpdatable) m_prinelioKey = value; }
        }

        public string PbxCode
        {
            get { return m_pbxCode; }
            set { if (!m_isAutoUpdatable) m_pbxCode = value; }
        }

        public string Description
        {
            get { return m_label; }
            set { if (!m_isAutoUpdatable) m_label = value; }
        }

        /********** Hidden functions ************/

        private unsafe _LinphoneProxyConfig* createProxyConfig()
        {
            sbyte* password = NativeMethods.toNativeString(m_password);
            // Identity and server address both come from the domain, e.g. user 100 and domain d
            // give identity sip:100@d and server sip:d.
            sbyte* identity = NativeMethods.toNativeString(String.Format("sip:{0}@{1}", this.UserName, this.Domain));
            sbyte* proxy = NativeMethods.toNativeString(String.Format("sip:{0}", this.Domain));
            
            _LinphoneProxyConfig* cfg = NativeMethods.linphone_proxy_config_new();

            _LinphoneAuthInfo* credentials = null;
            SalAddress* address = NativeMethods.linphone_address_new(identity);
            // Credentials are added to the core, and the URI is kept, only when the identity
            // parses as an address; otherwise m_sipUri stays unset.
            if (address != null)
            {
                // The credentials carry the user name and domain parsed from the identity plus the
                // password; the other fields are passed as null.
                credentials = NativeMethods.linphone_auth_info_new(NativeMethods.linphone_address_get_username(address), 
                    null, password, null, null, NativeMethods.linphone_address_get_domain(address));

                NativeMethods.linphone_core_add_auth_info(m_prinelioCore.getLinphoneCore(), credentials);
                m_sipUri = new string(NativeMethods.linphone_address_as_string_uri_only(address));
            }

            NativeMethods.linphone_address_destroy(address);
            NativeMethods.linphone_auth_info_destroy(credentials);

            NativeMethods.linphone_proxy_config_set_identity(cfg, identity);
            NativeMethods.linphone_proxy_config_set_server_addr(cfg, proxy);
            // Registration expiry of 900 seconds, i.e. 15 minutes.
            NativeMethods.linphone_proxy_config_set_expires(cfg, 900);

            return cfg;
        }

        /***** db functions *****/
        private void updateFromDB()
        {
            SIPAccount account = SIPAccount.getAccount(UserName, Domain);
            // A row with id 0 counts as no row, the same as null.
            m_isFirstTime = account == null || account.id == 0;

            if (account != null)
            {
                var id = account.id;
                if (id != 0)
                {
                    // A matching row replaces the constructor's password and default flag and
                    // fills the other fields; any non-zero active value means default.
                    m_id = id;
                    m_areaCode = account.area;
                    m_prinelioKey = account.key;
                    m_password = account.password;
                    m_pbxCode = account.pbx;
                    m_proxy = account.proxy;
                    m_sipPhoneNumber = account.phone;
                    m_label = account.label;
                    m_isDefault = account.active != 0;
                }
            }
            
        }

        /******** setter functions *********/
        public void edit()
        {
            // Reopens the setters; getters now return the stored fields instead of reading the
            // native configuration.
            m_isAutoUpdatable = false;
        }

        public void done()
        {
            // Edits are written back only when a row already exists; otherwise they stay in memory
            // until a registration event with m_isFirstTime set creates the row.
            SIPAccount stored = SIPAccount.getAccount(UserName, Domain);
            if (stored != null && stored.id != 0)
            {
                stored.active = m_isDefault ? 1 : 0;
                stored.password = m_password;
                stored.key = m_prinelioKey;
                stored.pbx = m_pbxCode;
                stored.proxy = m_proxy;
                stored.area = m_areaCode;
                stored.phone = m_sipPhoneNumber;
                stored.label = m_label;
                stored.update();
            }
            // Reloading after the write and then setting the flag makes the user name, domain, URI
            // and state come from the native configuration again.
            updateFromDB();
            m_isAutoUpdatable = true;
        }

        /********** Functionalities *************/

        /// <summary>
        /// Set the active account to the default sip account, past
        /// to the linphone core.
        /// </summary>
        public unsafe void setDefaultProxy()
        {
            // The core change, the accounts' flags and the database flag are made under one lock.
            // The change event is raised only after the lock is released.
            m_prinelioCore.@lock();
            NativeMethods.linphone_core_set_default_proxy(m_prinelioCore.getLinphoneCore(), m_cfg);
            // The in-memory flag is cleared on every account the core returns, this one included,
            // before this one is set.
            foreach (PrinelioSipAccount other in m_prinelioCore.getAccounts())
                other.m_isDefault = false;
            m_isDefault = true;

            // A line with no row yet is stored as default at its first successful registration.
            SIPAccount account = SIPAccount.getAccount(UserName, Domain);
            if (account != null)
            {
                account.active = 1;
                account.update();
            }
            m_prinelioCore.unlock();

            m_prinelioCore.throwDefaultProxyChanged();
        }

        /// <summary>
        /// Register this account with the sip proxy. If IsDefault flag is on, set this account
        /// as the default account to be used in the SIP calls.
        /// </summary>
        public unsafe void doRegister()
        {
            m_prinelioCore.@lock();
            // The account is handed to the core on every call, even when its configuration is
            // already registered.
            m_prinelioCore.addSipAccount(this);
            if (NativeMethods.linphone_proxy_config_is_registered(m_cfg) == 0)
            {
                // Edit and done bracket the changes so the core applies registration, publishing
                // and the dial-plus escape together; the configuration is added to the core, and
                // made default, only on this path.
                NativeMethods.linphone_proxy_config_edit(m_cfg);
                NativeMethods.linphone_proxy_config_enable_register(m_cfg, 1);
                NativeMethods.linphone_proxy_config_enable_publish(m_cfg, 1);
                NativeMethods.linphone_proxy_config_set_dial_escape_plus(m_cfg, 1);
                NativeMethods.linphone_core_add_proxy_config(m_prinelioCore.getLinphoneCore(), m_cfg);
                if (IsDefault)
                {
                    NativeMethods.linphone_core_set_default_proxy(m_prinelioCore.getLinphoneCore(), m_cfg);
                }
                NativeMethods.linphone_proxy_config_done(m_cfg);
            }
            m_prinelioCore.unlock();
        }

        /// <summary>
        /// Unregister this account with the sip proxy.
        /// </summary>
        public unsafe void doUnregister()
        {
            m_prinelioCore.@lock();
            // Only a registered configuration is changed; registration is switched off inside an
            // edit/done pair, and the configuration stays in the core.
            if (NativeMethods.linphone_proxy_config_is_registered(m_cfg) != 0)
            {
                NativeMethods.linphone_proxy_config_edit(m_cfg);
                NativeMethods.linphone_proxy_config_enable_register(m_cfg, 0);
                NativeMethods.linphone_proxy_config_done(m_cfg);
            }
            m_prinelioCore.unlock();
        }

        /// <summary>
        /// Removes this account from the applet's database.
        /// </summary>
        public void remove()
        {
            // Removes only the database row found by m_id. The core's proxy config is left
            // untouched. A line rejected at its first registration has no row yet.
            SIPAccount removable = SIPAccount.getAccount(m_id);
            if (removable != null)
                removable.destroy();
        }

        /// <summary>
        /// This function intercepts the registration state change that is being thrown 
        /// from the PrinelioCore module.
        /// </summary>
        internal unsafe void throwSipRegisterEvent(_LinphoneProxyConfig* proxyCfg, string message)
        {
            // The core's pointer replaces m_cfg, so later native reads use the configuration the
            // event came from.
            m_cfg = proxyCfg;
            var state = NativeMethods.linphone_proxy_config_get_state(proxyCfg);
            Console.WriteLine("Register State: " + (int)state);
            switch (state)
            {
                case _LinphoneRegistrationState.LinphoneRegistrationOk:
                    // The row is looked up again and created only if it is still missing;
                    // updateFromDB then loads it, setting m_id and, when the new row has a
                    // non-zero id, clearing m_isFirstTime.
                    if (m_isFirstTime)
                    {
                        SIPAccount account = SIPAccount.getAccount(UserName, Domain);
                        if (account == null || account.id == 0)
                        {
                            SIPAccount newOne = SIPAccount.add(m_userName, m_password, m_domain, 
                                m_prinelioKey, m_sipPhoneNumber, m_label);
                            if (newOne != null)
                            {
                                // SIPAccount.add takes only some fields, so the default flag, PBX
                                // code and proxy are set on the new row and saved with update.
                                newOne.active = m_isDefault ? 1 : 0;
                                newOne.pbx = m_pbxCode;
                                newOne.proxy = m_proxy;
                                newOne.update();
                            }
                            updateFromDB();
                        }
                    }
                    m_isAutoUpdatable = true;
                    break;
                case _LinphoneRegistrationState.LinphoneRegistrationFailed:
                    if (m_isFirstTime)
                    {
                        // The configuration leaves the core and the account leaves the core's
                        // list, keyed by its SIP URI; SipAccount is read before the flag below is
                        // set, so it returns the stored URI.
                        NativeMethods.linphone_core_remove_proxy_config(m_prinelioCore.getLinphoneCore(), m_cfg);
                        m_prinelioCore.removeSipAccount(SipAccount);
                    }
                    // Ok and Failed both make the account auto-updatable; other states leave the
                    // flag unchanged but still raise OnSipRegister.
                    m_isAutoUpdatable = true;
                    break;
            }

            if (OnSipRegister != null)
                OnSipRegister(this, message);
        }

        #region IDisposable Members

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// These forward to the core's lock so callers can hold it through an account; each lock
        /// needs a matching unlock.
        /// </summary>
        internal void @lock()
        {
            m_prinelioCore.@lock();
        }

        internal void unlock()
        {
            m_prinelioCore.unlock();
        }
    }
}
