/*
 * Builds contact suggestions from the call log for the active SIP account. getSmartList runs
 * getSmartFavorites, which counts recent outgoing calls per number in SQLite and keeps the most
 * frequent numbers above a threshold. Each resulting row becomes a SmartData that loads its
 * Contact and its first Phone entry. getSmartCalls ranks recently called contacts while excluding
 * those already chosen as favourites, so it needs the favourites list first. Each query opens its
 * own Connection, logs SQLite errors through Debug.echo, and returns null on failure or when no
 * account is active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Data;

using LorreVia;
using Braletor.Common.Tools;

namespace Braletor.SQLite.LorreVia
{
    /// <summary>
    /// A favourite entry: the resolved contact, the first phone entry found for the number, and
    /// whether the number came through as a Prinelio user.
    /// </summary>
    public class SmartData
    {
        public Contact contact;
        public Phone phone;
        public bool isPrinelio;

        public SmartData() { }
        /// <summary>
        /// Each instance runs its own lookups: one Contact.getContact call with the given id, and
        /// one Phone.getPhones call for the number, keeping only the first match. When no phone is
        /// found, phone stays null.
        /// </summary>
        public SmartData(int contact, string phone, bool isPrinelio)
        { 
            //Cargo el contacto
            this.contact = Contact.getContact(contact);
            //Le asigno si es prinelioUser
            this.isPrinelio = isPrinelio;
            //Leo el telefono
            List<Phone> phones = Phone.getPhones(phone);

            //Si tenemos al menos uno
            if (phones != null && phones.Count > 0)
            {
                this.phone = phones.ElementAt(0);
            }
        }
    }

    /// <summary>
    /// Holds the suggestion lists. Because the constructor is protected, instances come from
    /// getSmartList or from a subclass.
    /// </summary>
    public class SmartList
    {
        //Lista de favoritos
        public List<SmartData> favourites;

        //Lista de llamadas recientes
        public List<SmartData> calls;

        protected SmartList() { }

        /// <summary>
        /// Ranks the numbers the active account dialled within past_days by call count, and returns
        /// up to max_list favourites whose count is strictly above max_calls. With getSmartList's
        /// defaults (60, 5, 10), a number dialled 6 times in the last 60 days qualifies, while one
        /// dialled 5 times does not.
        /// </summary>
        private static List<SmartData> getSmartFavorites(int past_days = 10, int max_calls = 8, int max_list = 4)
        {
            List<SmartData> result = null;

            //primero busco la cuenta
            SIPAccount account = SIPAccount.getActive();

            if (account == null)
            {
                Debug.echo("Call-getSmartFav: No existe una cuenta SIP asociada");
                return result;
            }

            Connection con = new Connection();

            con.open();

            try
            {
                result = new List<SmartData>();
                SQLiteCommand select;
                select = new SQLiteCommand(con.getConnection());
                // Grouping is by to_nbr and isPrinelio together, so the same number dialled both
                // ways counts as two separate totals. Prinelio calls join on prinelioUser, the
                // rest on phone_nbr. Numbers with no phone entry are dropped by the final WHERE.
                select.CommandText = @"
                          SELECT
                          ifnull(cn.contact_id, 0) AS contact,
                          p.phone_nbr AS phone,
                          ifnull(pl.isPrinelio, 0) AS isPrinelio
                          FROM (
                              SELECT
                              tc.to_nbr as to_nbr,
                              tc.total as total,
                                tc.isPrinelio AS isPrinelio
                               FROM (
                                                SELECT COUNT(ca.to_nbr) AS total, ca.to_nbr as to_nbr,
                                                    ca.isPrinelio AS isPrinelio
                                                FROM CALL_LOG_TBL AS ca
                                                WHERE ca.from_nbr = @account AND start_date > datetime('now', 'localtime', @past_days)
                                               GROUP BY ca.to_nbr,
                                                        ca.isPrinelio
                                               ORDER BY total DESC
                                               ) AS tc
                                 WHERE tc.total > @max_calls 
                                 ) AS pl
                         left join PHONE_TBL p  on 
                                   (p.phone_nbr = pl.to_nbr 
                                     and ifnull(pl.isPrinelio, 0) = 0)
                                     or
                                     (p.prinelioUser = pl.to_nbr 
                                     and ifnull(pl.isPrinelio, 1) = 1)
                         left join CONTACT_TBL cn on
                             cn.contact_id = p.contact_id
                        WHERE
                           p.phone_nbr is not null
                          ORDER BY pl.total DESC
                          LIMIT @max_list";

                //Parametros de consulta
                SQLiteParameter param = null;

                param = new SQLiteParameter("@account", System.Data.DbType.String);
                param.Value = account.user;
                select.Parameters.Add(param);

                param = new SQLiteParameter("@past_days", System.Data.DbType.String);
                // The window is a SQLite date modifier: 60 becomes "-60 day", which is subtracted
                // from the current local time.
                param.Value = "-" + past_days + " day";
                select.Parameters.Add(param);

                param = new SQLiteParameter("@max_calls", System.Data.DbType.Int32);
                param.Value = max_calls;
                select.Parameters.Add(param);

                param = new SQLiteParameter("@max_list", System.Data.DbType.Int32);
                param.Value = max_list;
                select.Parameters.Add(param);
                //Fin de parametros


                SQLiteDataReader read = select.ExecuteReader();
                DataTable dt = new DataTable();
                dt.Load(read);

                foreach (DataRow row in dt.Rows)
                {
                    //Mi contacto seguro
                    int contact = int.Parse(row["contact"].ToString());
                    // contact is 0 when the matched phone entry has no contact, through ifnull.
                    // phone is always PHONE_TBL.phone_nbr, even for rows joined through
                    // prinelioUser, so SmartData looks the entry up again by its regular number.
                    string phone = row["phone"].ToString();
                    // isPrinelio comes back as 0 or 1 through ifnull, so the parse never sees
                    // NULL.
                    bool isPrinelio = (int.Parse(row["isPrinelio"].ToString()) == 1) ? true : false;

                    //Mi resultado final
                    result.Add(new SmartData(contact, phone, isPrinelio));
                }
                select.Dispose();
            }
            catch (SQLiteException error)
            {
                Debug.echo(error.ToString());
                if (result != null)
                    result.Clear();
                result = null;
            }

            con.close();

            return result;     
        }

        /// <summary>
        /// Lists up to max_list contacts called in the window, excluding contacts already in the
        /// favourites. Only one row is kept per contact, and isPrinelio is always false.
        /// </summary>
        private static List<SmartData> getSmartCalls(List<SmartData> favourites,
            int past_days = 10, int max_list = 50)
        {
            // Callers must pass the favourites first so their contacts can be excluded. Numbers
            // with no exact phone_nbr entry, or whose entry has contact_id 0, are left out.
            List<SmartData> result = null;

            //primero busco la cuenta
            SIPAccount account = SIPAccount.getActive();

            if (account == null)
            {
                Debug.echo("Call-getSmartCalls: No existe una cuenta SIP asociada");
                return result;
            }

            string favourites_str = null;

            //Verifico si tengo favoritos
            if (favourites != null && favourites.Count > 0)
            {
                //Creo la cadena no in y adapto para la consulta
                favourites_str = "AND cn.contact_id NOT IN (";
                bool first = true;
                //Recorro mi lista de contactos
                for (int i = 0; i < favourites.Count; i++)
                {
                    if (favourites.ElementAt(i).contact != null)
                    {
                        if (!first)
                            favourites_str += ", ";
                        else
                            first = false;

                        favourites_str += favourites.ElementAt(i).contact.id;
                    }
                }
                favourites_str += ") ";
            }

            Connection con = new Connection();

            con.open();

            try
            {
                result = new List<SmartData>();
                SQLiteCommand select;
                select = new SQLiteCommand(con.getConnection());
                // GROUP BY cn.contact_id collapses a contact with several dialled numbers into a
                // single row. The phone and total reported for that contact come from one of its
                // grouped rows, and the query does not fix which one.
                select.CommandText = @"SELECT cn.contact_id AS contact, p.phone_nbr AS phone " +
                                     @"FROM (  " +
                                     @"	SELECT COUNT(ca.to_nbr) AS total, ca.to_nbr " +
                                     @"	FROM CALL_LOG_TBL AS ca " +
                                     @"	WHERE ca.from_nbr = @account AND start_date > datetime('now', 'localtime', @past_days) " +
                                     @"	GROUP BY ca.to_nbr " +
                                     @"	ORDER BY total DESC " +
                                     @") AS pl, CONTACT_TBL AS cn, PHONE_TBL AS p " +
                                     @"WHERE p.phone_nbr = pl.to_nbr AND p.contact_id!=0 AND cn.contact_id = p.contact_id " + favourites_str+
                                     @"GROUP BY cn.contact_id ORDER BY pl.total DESC " +
                                     @" LIMIT @max_list ";

                //Parametros de consulta
                SQLiteParameter param = null;

                param = new SQLiteParameter("@account", System.Data.DbType.String);
                param.Value = account.user;
                select.Parameters.Add(param);
                param = new SQLiteParameter("@past_days", System.Data.DbType.String);
                param.Value = "-" + past_days + " day";
                select.Parameters.Add(param);
                param = new SQLiteParameter("@max_list", System.Data.DbType.Int32);
                param.Value = max_list;
                select.Parameters.Add(param);
                //Fin de parametros


                SQLiteDataReader read = select.ExecuteReader();
                DataTable dt = new DataTable();
                dt.Load(read);

                foreach (DataRow row in dt.Rows)
                {
                    //Mi contacto seguro
                    int contact = int.Parse(row["contact"].ToString());
                    string phone = row["phone"].ToString();
                    bool isPrinelio = false;

                    //Mi resultado final
                    result.Add(new SmartData(contact, phone, isPrinelio));
                }
                select.Dispose();
            }
            catch (SQLiteException error)
            {
                Debug.echo(error.ToString());
                if (result != null)
                    result.Clear();
                result = null;
            }

            con.close();

            return result;
        }

        /// <summary>
        /// Fills favourites from getSmartFavorites using, by default, a 60-day window, more than 5
        /// calls and at most 10 entries. favourites is null when no account is active or the query
        /// fails.
        /// </summary>
        public static SmartList getSmartList(int past_days = 60, int max_calls = 5,
            int max_list = 10)
        {
            SmartList list = new SmartList();
            list.favourites = getSmartFavorites(past_days, max_calls, max_list);
            return list;
        }

    }

}
