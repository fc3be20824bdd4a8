/*
 * Stores and looks up phone numbers in the PHONE_TBL table of an SQLite database, with each row
 * linked to a contact id and a 0/1 type taken from PhoneSerie. Instance methods such as add,
 * destroy and delete use the connection inherited from Connection, while the static lookups each
 * open their own Connection and close it again before returning. Lookups match on number suffixes
 * with LIKE '%' || number, after getPhones and compareNumbers strip the area code of numbers whose
 * series is known, so one number can match rows written in different formats. add runs that lookup
 * before it inserts, and the static add(phone, contact, sipUser) then marks the stored rows as a
 * Prinelio user through updateIsPrinelio.
 */
using Braletor.Common.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace Braletor.SQLite.LorreVia
{
    /// <summary>
    /// Extends Connection so that instance writes can call open, getConnection and close on
    /// themselves and record a failure in the inherited error field.
    /// </summary>
    public class Phone : Connection
    {
        /// <summary>
        /// Never filled from the database, because getPhone does not read any id column: it stays
        /// -1 from the numbered constructor and 0 from the empty one.
        /// </summary>
        public int id;
        public int contact;
        /// <summary>
        /// Holds -1 from the numbered constructor until add sets it to 1 or 0 from the number's
        /// series; rows read back hold phone_type_id.
        /// </summary>
        public int type;
        public string phone;

        // Añadido para soporte a Prinelio 
        public int isPrinelio;
        public string prinelioUser;

        /// <summary>
        /// Used by getPhone, which fills the fields straight from a data row.
        /// </summary>
        public Phone() { }

        /// <summary>
        /// Sets -1 for id and type to show they are not yet known; contact 0 means no contact, the
        /// same value restore writes for orphaned rows.
        /// </summary>
        public Phone(string phone, int contact = 0)
        {
            this.id = -1;
            this.type = -1;
            this.contact = contact;
            this.phone = phone;

            // Registros añadidos para cuando se presenten
            this.isPrinelio = 0;
            this.prinelioUser = "";
        }

        public void add()
        {
            // Duplicate check: of the rows the suffix search of getPhones finds, only one that
            // compareNumbers holds for the same number keeps this one from being inserted; then it
            // gets no id or type.
            List<Phone> existing = getPhones(this.phone);
            if (null != existing && existing.Any(p => compareNumbers(p.phone, this.phone)))
            {
                Debug.echo("Phone-add: El telefono ya existe en la base de datos|" + this.phone);
                return;
            }

            // Type 1 only when PhoneSerie finds a series whose own type is 1; an unknown series or
            // any other type stores 0.
            PhoneSerie serie = PhoneSerie.getPhoneSerie(this.phone);
            this.type = (null != serie && 1 == serie.type) ? 1 : 0;

            // Uses the connection inherited from Connection, so the failure is kept in this
            // object's error field as well as logged.
            open();
            try
            {
                SQLiteParameter parameter = null;
                SQLiteCommand command = new SQLiteCommand(getConnection());
                // Only these three columns are written; isPrinelio and prinelioUser are set later
                // by updateIsPrinelio if a SIP user is given.
                command.CommandText = "INSERT INTO PHONE_TBL (phone_nbr,contact_id,phone_type_id) VALUES (@phone,@contact,@type);";

                /* type */
                parameter = new SQLiteParameter("@type", DbType.Int32);
                parameter.Value = this.type;
                command.Parameters.Add(parameter);

                /* contact */
                parameter = new SQLiteParameter("@contact", DbType.Int32);
                parameter.Value = this.contact;
                command.Parameters.Add(parameter);

                /* phone */
                parameter = new SQLiteParameter("@phone", DbType.String);
                parameter.Value = this.phone;
                command.Parameters.Add(parameter);


                command.ExecuteNonQuery();

                command.Dispose();
            }
            catch (SQLiteException e)
            {
                Debug.echo(e.ToString());
                error = e;
            }
            // The log line below runs even when the insert failed, with the type already computed.
            close();

            Debug.echo("Phone-add: " + this.phone + "|" + this.contact + "|" + this.type + "|" + ((null != serie) ? serie.type.ToString() : ""));
        }

        /// <summary>
        /// Passes an empty SIP user, so the number is never marked as Prinelio.
        /// </summary>
        public static Phone add(string phone, int contact = 0)
        {
            return Phone.add(phone, contact, "");
        }

        public static Phone add(string phone, int contact, string sipUser)
        {
            Phone newPhone = new Phone(phone, contact);
            newPhone.add();

            // sipUser must not be null. The marking runs even when add skipped the insert as a
            // duplicate, so it then updates the rows already stored that end with this number.
            if (sipUser.Length > 0 && sipUser != newPhone.phone)
            {
                newPhone.isPrinelio = 1; // Es un sipUser
                newPhone.prinelioUser = sipUser;
                newPhone.updateIsPrinelio();
            }
            return newPhone;
        }

        /// <summary>
        /// Each item runs its own duplicate check against the table, so a number repeated in the
        /// list is inserted once; a later copy finds the row written by the first.
        /// </summary>
        public static void add(List<Phone> list)
        {
            foreach (var item in list)
            {
                item.add();
            }
        }

        /// <summary>
        /// Deletes every row with exactly this phone_nbr whatever its contact, unlike
        /// delete(contactId), and keeps a failure in error.
        /// </summary>
        public void destroy()
        {
            open();
            try
            {
                SQLiteCommand command = new SQLiteCommand(getConnection());
                command.CommandText = "DELETE FROM PHONE_TBL WHERE phone_nbr=@phone";

                /* phone */
                SQLiteParameter parameter = new SQLiteParameter("@phone", DbType.String);
                parameter.Value = this.phone;
                command.Parameters.Add(parameter);

                command.ExecuteNonQuery();

                command.Dispose();
            }
            catch (SQLiteException e)
            {
                Debug.echo(e.ToString());
                error = e;
            }
            close();
        }

        /// <summary>
        /// Eliminar el contacto para los telefonos cuyo contacto ya a sido eliminado
        /// </summary>
        public static void restore()
        {
            // Opens a separate Connection because the method is static and has no inherited
            // connection of its own.
            Connection db = new Connection();
            db.open();

            try
            {
                SQLiteCommand command = new SQLiteCommand(db.getConnection());
                // A contact_id above 0 with no matching CONTACT_TBL row is reset to 0; rows
                // already at 0 are left alone by the p.contact_id > 0 test.
                command.CommandText = @"UPDATE PHONE_TBL
                                           SET contact_id = 0
                                         WHERE rowid IN ( 
                                                   SELECT p.rowid
                                                     FROM PHONE_TBL p
                                                          LEFT JOIN CONTACT_TBL c
                                                                 ON p.contact_id = c.contact_id
                                                    WHERE c.contact_id IS NULL 
                                                          AND
                                                          p.contact_id > 0 
                                               );
                                        ";
                command.ExecuteNonQuery();
                command.Dispose();
            }
            catch (SQLiteException e)
            {
                Debug.echo(e.ToString());
            }
            db.close();
        }

        /// <summary>
        /// Removes only the rows of this exact number that belong to contactId; other contacts keep
        /// the same number. A failure is logged but not kept in error.
        /// </summary>
        public void delete(int contactId)
        {
            open();
            try
            {
                SQLiteCommand command = new SQLiteCommand(getConnection());
                command.CommandText = "DELETE FROM PHONE_TBL WHERE phone_nbr=@phone and contact_id = @contact_id";

                /* phone */
                SQLiteParameter parameter = new SQLiteParameter("@phone", DbType.String);
                parameter.Value = this.phone;
                command.Parameters.Add(parameter);

                parameter = new SQLiteParameter("@contact_id", DbType.Int32);
                parameter.Value = contactId;
                command.Parameters.Add(parameter);

                command.ExecuteNonQuery();

                command.Dispose();
            }
            catch (SQLiteException e)
            {
                Debug.echo(e.ToString());
            }
            close();
        }


        /// <summary>
        /// Writes the current isPrinelio and prinelioUser fields, using this.phone exactly as it
        /// is, with no area-code stripping.
        /// </summary>
        public void updateIsPrinelio()
        {
            Connection db = new Connection();
            db.open();

            try
            {


                SQLiteCommand command = new SQLiteCommand(db.getConnection());
                string buffer = "UPDATE PHONE_TBL SET ";
                buffer += "isPrinelio=@isPrinelio, prinelioUser = @prinelioUser ";

                SQLiteParameter parameter = new SQLiteParameter("@isPrinelio", DbType.Int32);
                parameter.Value = this.isPrinelio;
                command.Parameters.Add(parameter);

                // parámetros añadidos
                parameter = new SQLiteParameter("@prinelioUser", DbType.String);
                parameter.Value = this.prinelioUser;
                command.Parameters.Add(parameter);

                // Suffix match on phone_nbr: every row ending with this number gets the same
                // isPrinelio and prinelioUser, not just one exact row.
                buffer += " WHERE phone_nbr LIKE '%' || @phone;";


                /* phone */
                parameter = new SQLiteParameter("@phone", DbType.String);
                parameter.Value = this.phone;
                command.Parameters.Add(parameter);

                command.CommandText = buffer;
                command.ExecuteNonQuery();

                command.Dispose();
            }
            catch (SQLiteException e)
            {
                Debug.echo(e.ToString());
            }
            db.close();
        }

        public void update()
        {
            // Finds the stored row through the same area-code-stripped suffix search as getPhones
            // and compares against the first match only.
            List<Phone> result = getPhones(this.phone);
            Phone resPhone = null;

            if (null == result || result.Count == 0)
            {
                Debug.echo("Phone-update: El telefono no existe en la base de datos|" + phone);
                return;
            }

            resPhone = result.ElementAt(0);

            bool hasChanges = false;
            // Only a change of contact counts; a different type or isPrinelio alone leaves the row
            // as it is.
            if (resPhone.contact != this.contact) { hasChanges = true; }

            if (!hasChanges)
            {
                Debug.echo("Phone-update: No hay cambios que realizar");
                return;
            }

            // Cuts this field itself to the last 8 characters, and the object keeps the short form
            // after the method returns. Example: "4492517123" becomes "92517123", and the update
            // then reaches every row ending in those digits, whatever contact each row had.
            if (this.phone.Length > 8)
            {
                this.phone = this.phone.Substring(this.phone.Length - 8, 8);
            }
            Connection db = new Connection();
            db.open();
            try
            {
                SQLiteCommand command = new SQLiteCommand(db.getConnection());
                string buffer = "UPDATE PHONE_TBL SET ";
                SQLiteParameter parameter;
                if (hasChanges)
                {
                    buffer += "contact_id=@contact";

                    parameter = new SQLiteParameter("@contact", DbType.Int32);
                    parameter.Value = this.contact;
                    command.Parameters.Add(parameter);
                }

                buffer += " WHERE phone_nbr LIKE '%' || @phone;";

                /* phone */
                parameter = new SQLiteParameter("@phone", DbType.String);
                parameter.Value = this.phone;
                command.Parameters.Add(parameter);

                command.CommandText = buffer;
                command.ExecuteNonQuery();

                command.Dispose();
            }
            catch (SQLiteException e)
            {
                Debug.echo(e.ToString());
            }
            db.close();
        }

        /// <summary>
        /// Numbers of 7 or 8 characters are those stored without an area code. A database error
        /// gives an empty list, not null as from getPhones.
        /// </summary>
        public static List<Phone> getPhonesWithoutRegionCode()
        {
            List<Phone> resultPhones = new List<Phone>();
            Connection db = new Connection();
            db.open();
            try
            {
                SQLiteCommand command = new SQLiteCommand(db.getConnection());
                command.CommandText = @"SELECT *
                                          FROM phone_tbl
                                         WHERE length( phone_nbr ) IN ( 7, 8 )";

                SQLiteDataReader reader = command.ExecuteReader();
                DataTable dt = new DataTable();
                dt.Load(reader);

                Phone row;
                foreach (DataRow dataRow in dt.Rows)
                {
                    row = getPhone(dataRow);
                    resultPhones.Add(row);
                }
                command.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
                resultPhones.Clear();
            }
            db.close();

            return resultPhones;
        }

        // Permitido el zero ignify a la izquierda
        public static List<Phone> getPhones(string phone)
        {
            List<Phone> result = null;
            Connection db = new Connection();

            // Evaluando SERIES
            PhoneSerie serie = PhoneSerie.getPhoneSerie(phone);
            // With a known series, a number of 10 or more digits is cut to its last 10 and then
            // loses the area-code digits. Example: "524492517123" with area code 449 becomes
            // "4492517123" and then "2517123", so rows stored with or without the prefix both
            // match.
            if (null != serie && phone.Length >= 10)
            {
                if (phone.Length > 10)
                {
                    phone = phone.Substring(phone.Length - 10);
                }
                phone = phone.Substring(serie.nir.ToString().Length);
            }

            db.open();
            try
            {
                result = new List<Phone>();
                SQLiteCommand command = new SQLiteCommand(db.getConnection());
                // A suffix match: an empty number leaves the pattern '%' alone, which matches
                // every row, and % or _ in the number act as LIKE wildcards.
                command.CommandText = "SELECT * FROM PHONE_TBL WHERE phone_nbr LIKE '%' || @phone";

                /* phone */
                SQLiteParameter parameter = new SQLiteParameter("@phone", DbType.String);
                parameter.Value = phone;
                command.Parameters.Add(parameter);

                SQLiteDataReader reader = command.ExecuteReader();
                DataTable dt = new DataTable();
                dt.Load(reader);

                Phone row;
                foreach (DataRow dataRow in dt.Rows)
                {
                    row = getPhone(dataRow);
                    result.Add(row);
                }
                command.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
                if (null != result) result.Clear();
                result = null;
            }
            db.close();

            return result;
        }


        /// <summary>
        /// Returns the first row whose prinelioUser equals sipUser, or null when none matches or
        /// the query fails; no ORDER BY decides which row comes first.
        /// </summary>
        public static Phone PhoneBySipUser(String sipUser)
        {
          

            Phone result = null;
            Connection db = new Connection();

            db.open();
            try
            {
                SQLiteCommand command = new SQLiteCommand(db.getConnection());
                command.CommandText = @"SELECT * FROM PHONE_TBL 
                             WHERE 
                        prinelioUser = @sipUser";

                SQLiteParameter parameter = new SQLiteParameter("@sipUser", DbType.String);
                parameter.Value = sipUser;
                command.Parameters.Add(parameter);

                SQLiteDataReader reader = command.ExecuteReader();
                DataTable dt = new DataTable();
                dt.Load(reader);

                if (dt.Rows.Count > 0) {
                    result = getPhone(dt.Rows[0]);
                }
                command.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
              
            }
            db.close();

            return result;
        }


        /// <summary>
        /// Pending numbers have at least 7 characters, type 0 and no Prinelio mark. A NULL
        /// isPrinelio counts as 0, so rows added before the column existed are included.
        /// </summary>
        public static List<Phone> PhonesCheckACPending() 
        
        {
            // Stays null if the query fails, so callers must test for null as well as for an empty
            // list.
            List<Phone> result = null;
            Connection db = new Connection();

            db.open();
            try
            {
                result = new List<Phone>();
                SQLiteCommand command = new SQLiteCommand(db.getConnection());

                // ACPending significa:
                // solicitar al PBX si se trata de un sipUser.
                command.CommandText = @"SELECT * FROM PHONE_TBL 
                            WHERE
                            LENGTH(phone_nbr) >= 7
                            and
                            phone_type_id = 0
                            and
                            ifnull(isPrinelio,0) = 0;";

                SQLiteDataReader reader = command.ExecuteReader();
                DataTable dt = new DataTable();
                dt.Load(reader);

                Phone row;
                foreach (DataRow dataRow in dt.Rows)
                {
                    row = getPhone(dataRow);
                    result.Add(row);
                }
                command.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
                if (null != result) result.Clear();
                result = null;
            }
            db.close();

            return result;
        }

        /// <summary>
        /// Row to Phone mapping. id is not read and stays 0. A NULL or empty isPrinelio becomes 0,
        /// but a NULL contact_id or phone_type_id makes int.Parse throw.
        /// </summary>
        private static Phone getPhone(DataRow row)
        {
            Phone resultRow = new Phone();
            resultRow.phone = row["phone_nbr"].ToString();
            resultRow.contact = int.Parse(row["contact_id"].ToString());
            resultRow.type = int.Parse(row["phone_type_id"].ToString());

            if (row["isPrinelio"].ToString().Length > 0)
            {
                resultRow.isPrinelio = int.Parse(row["isPrinelio"].ToString());
            }
            else
            {
                resultRow.isPrinelio = 0;
            }

            resultRow.prinelioUser = row["prinelioUser"].ToString();

            return resultRow;
        }

        /// <summary>
        /// Returns the contact's numbers, the one with the most call-log entries first. Each call
        /// where the number is the caller or the callee counts once, and a number with no calls
        /// counts 0 because COUNT skips the NULL start_date of an unmatched join.
        /// </summary>
        public static List<Phone> getPhones(int contact)
        {
            List<Phone> result = null;
            Connection db = new Connection();
            db.open();
            try
            {
                result = new List<Phone>();
                SQLiteCommand command = new SQLiteCommand(db.getConnection());
                // The calls column is only used for ordering; getPhone does not map it. GROUP BY
                // phone_nbr puts a number stored twice for the contact into one row.
                command.CommandText = "SELECT contact_id,phone_type_id,phone_nbr, P.isPrinelio, prinelioUser, COUNT(start_date) calls FROM PHONE_TBL P LEFT JOIN CALL_LOG_TBL CL ON from_nbr=phone_nbr OR to_nbr=phone_nbr WHERE contact_id=@contact GROUP BY phone_nbr ORDER BY calls DESC; ";

                /* contact */
                SQLiteParameter parameter = new SQLiteParameter("@contact", DbType.String);
                parameter.Value = contact;
                command.Parameters.Add(parameter);

                SQLiteDataReader reader = command.ExecuteReader();
                DataTable dt = new DataTable();
                dt.Load(reader);

                Phone row;
                foreach (DataRow dataRow in dt.Rows)
                {
                    row = getPhone(dataRow);
                    result.Add(row);
                }
                command.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
                if (null != result) result.Clear();
                result = null;
            }
            db.close();

            return result;
        }

        /// <summary>
        /// Two numbers are equal when they match after each is cut to its last 10 digits and, if
        /// its series is known, a 10-digit number loses its area code; numbers in two different
        /// known areas are never equal. Example: "525512345678" and "5512345678" both become
        /// "5512345678" before the area-code step, so they compare equal, and with the active line
        /// in area 449, "2517123" equals "4492517123". Null input throws.
        /// </summary>
        public static bool compareNumbers(string number1, string number2)
        {            
            // Keeps the last 10 characters so that country prefixes are dropped before the series
            // lookup. Example: "525512345678" becomes "5512345678".
            if (number1.Length > 10)
            {
                number1 = number1.Substring(number1.Length - 10);
            }

            if (number2.Length > 10)
            {
                number2 = number2.Substring(number2.Length - 10);
            }

            PhoneSerie serie1 = PhoneSerie.getPhoneSerie(number1);
            if (null != serie1 && number1.Length == 10)
            {                
                // Each number is matched against its own series; a local number (under 10
                // digits) carries no area code to remove.
                number1 = number1.Substring(serie1.nir.ToString().Length);
            }

            PhoneSerie serie2 = PhoneSerie.getPhoneSerie(number2);
            if (null != serie2 && number2.Length == 10)
            {
                number2 = number2.Substring(serie2.nir.ToString().Length);                
            }

            // If either series is unknown, equal strings are enough; if both are known, their area
            // codes must also match, so the same local digits in two areas stay different.
            if (number1 == number2 && (null == serie1 || null == serie2 || serie1.nir == serie2.nir)) { return true; }

            return false;
        }
    }
}
