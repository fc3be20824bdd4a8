/*
 * Talks to the remote services behind phone-line activation and contact lookup, and stores what
 * they return. GetUserPhone and CheckPhoneNumberStatus post JSON to REST endpoints under the
 * RestBaseAddress app setting and read the reply through jsonParse, which turns the first JSON
 * array of "value|key" strings into a dictionary. The activation methods use a
 * SimpleLogIn.ActivationClient, and outside the testing branch each call adds X-OS-Name and
 * X-App-Version headers. SendLogData and SendActivationPin take the phone number as a parameter,
 * while CheckActivationStatus and GetLineConfig read GlobalProperties.newPhoneLine, so it must be
 * set before they run. GetLineConfig saves the returned SIP account to the local database,
 * registers it, or both.
 */
using ZenveVel;
using LorreVia.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Net;
using System.Security.Cryptography;
using System.Net.Security;
using Braletor.SQLite.LorreVia;
using System.IO;

namespace LorreVia.WebServices
{
    public class WebServicesHandler
    {
        /// <summary>
        /// Selects the testing branch, which sends no X-OS-Name/X-App-Version headers. Nothing in
        /// this class sets it, so the production branch is the one that runs.
        /// </summary>
        private static bool isTesting = false;
        /// <summary>
        /// Returns the last key that jsonParse yields for the response. A reply with no entries, or
        /// any exception, gives back sipUser unchanged.
        /// </summary>
        public static string GetUserPhone(string sipUser)
        {
            string rtrn = sipUser;
            try
            {
                // The path is appended directly to the RestBaseAddress setting, with no separator
                // added between them.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(System.Configuration.ConfigurationManager.AppSettings["RestBaseAddress"] + "rest/sipuser");
                request.ContentType = "application/json";
                request.Method = "POST";
                using (StreamWriter streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    // The body is a one-element array; for example, sipUser "abc" gives
                    // {"sipUsers":["abc"]}.
                    string json = "{\"sipUsers\":[\""+ sipUser +"\"]}";

                    streamWriter.Write(json);
                }
                string jsondata = "";
                HttpWebResponse res = (HttpWebResponse)request.GetResponse();
                using (StreamReader streamReader = new StreamReader(res.GetResponseStream()))
                {
                    jsondata = streamReader.ReadToEnd();
                }
                Dictionary<string, string> phonesDictionary = jsonParse(jsondata);
                foreach (var item in phonesDictionary)
                {
                    rtrn = item.Key;
                }
            }
            catch (Exception ex)
            {
                rtrn = sipUser;
            }
            return rtrn;
        }
        /// <summary>
        /// Sets isPrinelio on every phone and saves each one. On any exception it shows a message
        /// box and returns false, and phones handled before the failure stay saved.
        /// </summary>
        public static bool CheckPhoneNumberStatus(List<Braletor.SQLite.LorreVia.Phone> phones)
        {
            bool rtrn = false;
            try
            {
                // area comes from the last account in the list whose active equals 1. If no
                // account is active, area stays "" and short numbers are sent without a prefix.
                List<SIPAccount> accounts = SIPAccount.getAccounts();
                string area = "";
                foreach (SIPAccount auxAccount in accounts)
                {
                    if (auxAccount.active == 1)
                        area = auxAccount.area;
                }
                double number = 0F;
                string tmpPhone = "";
                bool isNumeric;
                string phonenbrs = "";
                foreach (Phone item in phones)
                {
                    tmpPhone = item.phone;
                    isNumeric = double.TryParse(tmpPhone, out number);
                    if (isNumeric)
                    {
                        if (tmpPhone.Length < 10)
                            tmpPhone = area + tmpPhone;
                        if (tmpPhone.Length > 10)
                            tmpPhone = tmpPhone.Substring(tmpPhone.Length - 10);
                        if (phonenbrs.Length != 0)
                            phonenbrs += ",";
                        // Entries are joined as quoted, comma-separated strings for the lines
                        // array.
                        phonenbrs += "\"" + tmpPhone + "\"";
                    }
                }
                
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(System.Configuration.ConfigurationManager.AppSettings["RestBaseAddress"] + "rest/contact");
                request.ContentType = "application/json";
                request.Method = "POST";
                using (StreamWriter streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    // With no numeric phones, the body is {"lines":[]} and the request is still
                    // sent.
                    string json = "{\"lines\":["+ phonenbrs +"]}";

                    streamWriter.Write(json);
                }
                string jsondata = "";
                HttpWebResponse res = (HttpWebResponse)request.GetResponse();
                using (StreamReader streamReader = new StreamReader(res.GetResponseStream()))
                {
                    jsondata = streamReader.ReadToEnd();
                }

                // The reply is matched on values: jsonParse puts the part before '|' in the value
                // and the part after it in the key.
                Dictionary<string, string> phonesDictionary = jsonParse(jsondata);
                string phone;
                foreach (Phone item in phones)
                {
                    // The same normalisation is repeated so that each phone is compared in the
                    // same form that was sent.
                    phone = item.phone;
                    isNumeric = double.TryParse(phone, out number);
                    if (isNumeric)
                    {
                        if (phone.Length < 10)
                            phone = area + phone;
                        if (phone.Length > 10)
                            phone = phone.Substring(phone.Length - 10);
                        // isPrinelio is reset before matching, so a numeric phone missing from the
                        // reply ends at 0. The first value equal to the normalised phone sets it
                        // to 1 and copies that entry's key into prinelioUser.
                        item.isPrinelio = 0;
                        foreach (var contact in phonesDictionary)
                        {
                            if (phone == contact.Value)
                            {
                                item.isPrinelio = 1;
                                item.prinelioUser = contact.Key;
                                break;
                            }
                        }
                    }
                    // updateIsPrinelio runs for every phone, including non-numeric ones, whose
                    // isPrinelio is saved unchanged.
                    item.updateIsPrinelio();
                }

                rtrn = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("No se logro consultar los contactos Prinelio Conmigo: " + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            return rtrn;
        }
        /// <summary>
        /// Requests PIN activation for phoneNumber and, on success, copies the returned mail into
        /// email. A failed reply with an empty statusDescription, such as status 2 with "" or
        /// status 0 with "", triggers one retry with doubleCheck false, and that retry's result is
        /// returned as is. A failed reply with a description, such as status 2 with "x", copies "x"
        /// into statusDescription. Exceptions give false, with the exception message in
        /// statusDescription.
        /// </summary>
        public static bool SendLogData(string phoneNumber, ref string email, ref string statusDescription, bool doubleCheck = true)
        {
            bool rtrn = false;
            try
            {
                if (isTesting) {
                    SimpleLogIn.ActivationClient activationServicesSL = new SimpleLogIn.ActivationClient();
                    SimpleLogIn.getPinActivationResp resSL = activationServicesSL.WSGetPinActivation(phoneNumber, GlobalProperties.ProcessorID);
                 
                        // && binds tighter than ||, so this reads as status 1, or status 0
                        // together with a non-empty description.
                        if (resSL.status == 1 || resSL.status == 0 && resSL.statusDescription.Length > 0)
                        {
                            email = resSL.mail;
                            rtrn = true;
                        }
                        else
                        {
                            if (resSL.status == 0 || resSL.statusDescription.Length == 0)
                                if (doubleCheck)
                                    return SendLogData(phoneNumber, ref email, ref statusDescription, false);
                            statusDescription = resSL.statusDescription;
                            rtrn = false;
                        }
                } else { 
                    SimpleLogIn.ActivationClient activationServices = new SimpleLogIn.ActivationClient();
                Dictionary<string, string> headers = new Dictionary<string, string>();
                // Library.getOSName() and AppVersionString are sent as HTTP headers through an
                // HttpHeadersEndpointBehavior added to the endpoint before the call.
                headers.Add("X-OS-Name", Library.getOSName());
                headers.Add("X-App-Version", GlobalProperties.AppVersionString);
                activationServices.Endpoint.Behaviors.Add(new HttpHeadersEndpointBehavior(headers));
                SimpleLogIn.getPinActivationResp res = activationServices.WSGetPinActivation(phoneNumber, GlobalProperties.ProcessorID);
                // The client is closed before the reply is inspected; only the returned object is
                // used afterwards.
                activationServices.Close();
                    if (res.status == 1 || res.status == 0 && res.statusDescription.Length > 0)
                        {
                            email = res.mail;
                            rtrn = true;
                        }
                        else
                        {
                            if (res.status == 0 || res.statusDescription.Length == 0)
                                if(doubleCheck)
                                    return SendLogData(phoneNumber, ref email, ref statusDescription, false);
                            statusDescription = res.statusDescription;
                            rtrn = false;
                        }
                    }
            }
            catch(Exception ex)
            {
                rtrn = false;
                statusDescription = ex.Message;
            }

            return rtrn;
        }
        /// <summary>
        /// Sends the PIN for phoneNumber. Here status 0 means success, unlike SendLogData, and any
        /// other status copies the reply's description into statusDescription. No exception is
        /// caught, so service failures reach the caller.
        /// </summary>
        public static bool SendActivationPin(string phoneNumber, string pin, ref string statusDescription)
        {
            bool rtrn = false;
            if (isTesting) {
                SimpleLogIn.ActivationClient activationServicesSL = new SimpleLogIn.ActivationClient();
                SimpleLogIn.startActivationResp resSL = activationServicesSL.WSStartActivation(phoneNumber, pin, GlobalProperties.ProcessorID);
                if (resSL.status == 0)
                {
                    rtrn = true;
                }
                else
                {
                    statusDescription = resSL.statusDescription;
                    rtrn = false;
                }
            } else {
                SimpleLogIn.ActivationClient activationServices = new SimpleLogIn.ActivationClient();
                Dictionary<string, string> headers = new Dictionary<string, string>();
                headers.Add("X-OS-Name", Library.getOSName());
                headers.Add("X-App-Version", GlobalProperties.AppVersionString);
                activationServices.Endpoint.Behaviors.Add(new HttpHeadersEndpointBehavior(headers));
                SimpleLogIn.startActivationResp res = activationServices.WSStartActivation(phoneNumber, pin, GlobalProperties.ProcessorID);
                if (res.status == 0)
                {
                    rtrn = true;
                }
                else
                {
                    statusDescription = res.statusDescription;
                    rtrn = false;
                }
                activationServices.Close();
            }
            return rtrn;
        }
        /// <summary>
        /// Asks for the activation status of GlobalProperties.newPhoneLine and returns true only
        /// for status 1. The reply description is not used, and exceptions reach the caller.
        /// </summary>
        public static bool CheckActivationStatus()
        {
            bool rtrn = false;
            if (isTesting) { 
                SimpleLogIn.ActivationClient activationServicesSL = new SimpleLogIn.ActivationClient();
                SimpleLogIn.getOSSStatusResp resSL = activationServicesSL.WSGetOSSStatus(GlobalProperties.newPhoneLine, GlobalProperties.ProcessorID);

                if (resSL.status == 1)
                {
                    rtrn = true;
                }
                else
                {
                    rtrn = false;
                }
            } else { 
                SimpleLogIn.ActivationClient activationServices = new SimpleLogIn.ActivationClient();
                Dictionary<string, string> headers = new Dictionary<string, string>();
                headers.Add("X-OS-Name", Library.getOSName());
                headers.Add("X-App-Version", GlobalProperties.AppVersionString);
                activationServices.Endpoint.Behaviors.Add(new HttpHeadersEndpointBehavior(headers));
                SimpleLogIn.getOSSStatusResp res = activationServices.WSGetOSSStatus(GlobalProperties.newPhoneLine, GlobalProperties.ProcessorID);
                if (res.status == 1)
                {
                    rtrn = true;
                }
                else
                {
                    rtrn = false;
                }
                activationServices.Close();
            }
            return rtrn;
        }
        /// <summary>
        /// Fetches SIP data for GlobalProperties.newPhoneLine. On status 0 it returns true and
        /// stores the line; otherwise it returns false and stores nothing. The new account is
        /// marked active only when GlobalProperties.NoLinesConnected is true.
        /// </summary>
        public static bool GetLineConfig(bool JustSaveOnBD = false)
        {
            bool rtrn = false;
            if (isTesting)
            {
                SimpleLogIn.ActivationClient activationServicesSL = new SimpleLogIn.ActivationClient();
                SimpleLogIn.getLineSipDataResp resSL = activationServicesSL.WSGetLineSipData(GlobalProperties.newPhoneLine, 1, GlobalProperties.ProcessorID);
                if (resSL.status == 0)
                {
                    rtrn = true;
                    // In this branch, JustSaveOnBD picks one action: save the account to the
                    // database, or register it without saving it.
                    if (JustSaveOnBD) {
                        SIPAccount simpluesipaccount = new SIPAccount(resSL.sipUser, resSL.sipPassword, resSL.sipDomain, resSL.prinelioKey, resSL.phoneNbr, GlobalProperties.LineDescription);
                        simpluesipaccount.phone = resSL.phoneNbr;
                        if (GlobalProperties.NoLinesConnected) //Case new configuration
                            simpluesipaccount.active = 1;
                        simpluesipaccount.add();
                    }
                    else
                    {
                        PrinelioSipAccount sipAccount = new PrinelioSipAccount(resSL.sipUser, resSL.sipPassword, resSL.sipDomain, true);
                        sipAccount.SipPhoneNumber = resSL.phoneNbr;
                        sipAccount.PrinelioKey = resSL.prinelioKey;
                        sipAccount.Description = GlobalProperties.LineDescription;
                        sipAccount.doRegister();
                    }

                    Configuration config = Configuration.getConfiguration();
                    config.tunnel = 0; //BY DEFAULT NEW LINES UNTUN
                    config.update();
                }
            }
            else {
                SimpleLogIn.ActivationClient activationServices = new SimpleLogIn.ActivationClient();
                Dictionary<string, string> headers = new Dictionary<string, string>();
                headers.Add("X-OS-Name", Library.getOSName());
                headers.Add("X-App-Version", GlobalProperties.AppVersionString);
                activationServices.Endpoint.Behaviors.Add(new HttpHeadersEndpointBehavior(headers));
                SimpleLogIn.getLineSipDataResp res = activationServices.WSGetLineSipData(GlobalProperties.newPhoneLine, 1, GlobalProperties.ProcessorID);
                if (res.status == 0)
                {
                    rtrn = true;
                    // In this branch, the account is always saved first, and JustSaveOnBD only
                    // skips registration.
                    Braletor.SQLite.LorreVia.SIPAccount account = new Braletor.SQLite.LorreVia.SIPAccount(res.sipUser, res.sipPassword, res.sipDomain, res.prinelioKey, res.phoneNbr, GlobalProperties.LineDescription);

                    account.phone = res.phoneNbr;
                    if (GlobalProperties.NoLinesConnected) //Case new configuration
                        account.active = 1;
                    account.add();
                    if (!JustSaveOnBD)
                    {
                        PrinelioSipAccount sipAccount = new PrinelioSipAccount(res.sipUser, res.sipPassword, res.sipDomain, true);
                        sipAccount.SipPhoneNumber = res.phoneNbr;
                        sipAccount.PrinelioKey = res.prinelioKey;
                        sipAccount.Description = GlobalProperties.LineDescription;
                        sipAccount.doRegister();
                    }

                    // Reached only on status 0; the configuration row is read, changed, and
                    // written back.
                    Configuration config = Configuration.getConfiguration();
                    config.tunnel = 0; //BY DEFAULT NEW LINES UNTUN
                    config.update();
                }
                activationServices.Close();
            }
            return rtrn;
        }

        /// <summary>
        /// Scans rawjson character by character, ignoring everything before the first '['. Inside
        /// that array, each quoted string is split at its first '|' into a value (before) and a key
        /// (after). A pair is stored only when ',' or ']' comes right after the closing quote, and
        /// reading stops at that ']'. For ["5512345678|u1","5599999999|u2"], the result is {u1:
        /// 5512345678, u2: 5599999999}. When a key repeats, the first pair is kept. Empty input
        /// gives an empty dictionary.
        /// </summary>
        public static Dictionary<string, string> jsonParse(string rawjson)
        {
            Dictionary<string, string> sipUsers = new Dictionary<string, string>();
            StringBuilder strKey = new StringBuilder();
            StringBuilder strValue = new StringBuilder();
            StringReader strReader = new StringReader(rawjson);
            // nextread holds -1 once the reader is exhausted, which ends the loop.
            int nextread = 0;
            bool readjson = false;
            bool readString = false;
            bool readValue = true;
            while (nextread >= 0)
            {
                nextread = strReader.Read();
                if (readjson)
                {
                    if (readString)
                    {
                        if ((char)nextread == '"')
                        {
                            readString = false;
                            // The character after a closing quote is consumed here to decide
                            // whether the entry is complete.
                            nextread = strReader.Read();
                            if ((char)nextread == ',')
                            {
                                // ContainsKey guards Add, which would throw on a duplicate key.
                                if (!sipUsers.ContainsKey(strKey.ToString()))
                                    sipUsers.Add(strKey.ToString(), strValue.ToString());
                                strKey.Clear();
                                strValue.Clear();
                                readValue = true;
                                continue;
                            }
                            else if ((char)nextread == ']')
                            {
                                if (!sipUsers.ContainsKey(strKey.ToString()))
                                    sipUsers.Add(strKey.ToString(), strValue.ToString());
                                strKey.Clear();
                                strValue.Clear();
                                readValue = false;
                                readjson = false;
                                break;
                            }
                            // With any other character after the closing quote, the entry is not
                            // stored yet, and strKey and strValue keep their text.
                            continue;
                        }
                        // While readValue is true, characters go to strValue, and the part after '|'
                        // goes to strKey. A string with no '|' is stored under the key "".
                        if (readValue && (char)nextread == '|')
                        {
                            // The character right after '|' is read here and goes to strKey below.
                            nextread = strReader.Read(); //LEAVE THE CHAR |
                            readValue = false;
                        }
                        if (readValue)
                            strValue.Append((char)nextread);
                        else
                            strKey.Append((char)nextread);
                    }
                    else
                    {
                        if ((char)nextread == '"')
                        {
                            readString = true;
                            continue;
                        }
                    }
                }
                else
                {
                    //read until start with [
                    if ((char)nextread == '['  && !readString && !readjson)
                    {
                        readjson = true; //start readll rows until ]
                        continue;
                    }
                }
            }
            return sipUsers;
        }
    }
}
