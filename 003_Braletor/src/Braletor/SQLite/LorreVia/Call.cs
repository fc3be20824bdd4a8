/*
 * Stores and reads a softphone call log in a local SQLite file, table CALL_LOG_TBL. Connection
 * resolves the database folder once into Global.UserFilePath and wraps one SQLiteConnection. Call
 * inherits from it, so the instance methods add and destroy open, run one command and close on the
 * object's own connection, while the static queries each build a fresh Connection. Every read
 * first requires an active SIP account, filters rows on account.user as caller or callee, and
 * turns each result row into a Call through getCall. SQLite errors are logged through Debug.echo
 * and swallowed: queries then return null, and writes just return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Data;

using Braletor.Common.Tools;

using LorreVia;

namespace Braletor.SQLite.LorreVia
{
    /// <summary>
    /// Owns one SQLiteConnection per instance. Nothing is opened until open is called, and every
    /// method below pairs open with close around its single command.
    /// </summary>
    public class Connection
    {
        private SQLiteConnection connection ;
        public SQLiteException error;
        
        /// <summary>
        /// The folder fallback runs only while Global.UserFilePath is null, so the first instance
        /// fixes the folder for every later Connection in the process.
        /// </summary>
        public Connection(){
            //Asigna el directorio de usuario si no esta definido
            if (Global.UserFilePath == null)
            {
                string appdata = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                string user_output = System.IO.Path.Combine(appdata, "PRINELIO", "Softphone");
                Global.UserFilePath = user_output;
            }
            // The file is Database\prinelio_conmigo.s3db beneath the resolved folder. Only the
            // SQLiteConnection object is created here; nothing touches the file until open is
            // called.
            connection = new SQLiteConnection("Data Source="+Global.UserFilePath+"\\Database\\prinelio_conmigo.s3db;Version=3;New=False;Compress=True;");
        }

        public void open()
        {
            connection.Open();
        }
        public void close()
        {
            connection.Close();
        }
        /// <summary>
        /// Exposes the wrapped connection so commands can be bound to it. It is only usable between
        /// open and close.
        /// </summary>
        public SQLiteConnection getConnection(){
            return connection;
        }

    }

    /// <summary>
    /// One call-log row plus the data joined to it for display. Because Call derives from
    /// Connection, each Call carries its own unopened SQLiteConnection, including every Call built
    /// by getCall.
    /// </summary>
    public class Call : Connection
    {
        /// <summary>
        /// Holds a Direction value, 0 for outgoing and 1 for incoming. The queries below use these
        /// numbers to decide which of from and to is the other party.
        /// </summary>
        public int dir;
        public string from;
        public string to;
        public DateTime date;
        public int duration;
        public int status;
        /// <summary>
        /// Only the grouped query fills this with a count; every other path leaves it at 0.
        /// </summary>
        public int nCalls;
        public bool isPrinelioUser;
        /// <summary>
        /// Only getCalls() and getCallsGrouped() set this, and only when the other party's number
        /// matches a phone entry that has a contact; otherwise it stays null.
        /// </summary>
        public Contact contact;

        /// <summary>
        /// The values of call_dir.
        /// </summary>
        public enum Direction { Outgoing = 0, Incoming = 1 }

        /// <summary>
        /// The values of status: 0 is a call that connected; any other value did not.
        /// </summary>
        public enum Status { Success = 0 }

        public enum Category { Null = 0 }

        /// <summary>
        /// Builds a call that has not been saved yet. nCalls starts at 0, and contact stays null
        /// until a query fills it.
        /// </summary>
        public Call(int dir, string from, string to,
            DateTime date, int duration, int status, bool isPrinelioUser)
        {

            this.dir = dir;
            this.from = from;
            this.to = to;
            this.date = date;
            this.duration = duration;
            this.status = status;
            this.nCalls = 0;
            this.isPrinelioUser = isPrinelioUser;
        }

        public Call()
        {

        }

        /// <summary>
        /// Inserts this call's fields as a new row through the inherited connection, and nothing
        /// here prevents the same call from being inserted twice. A SQLiteException is logged and
        /// the method still closes and returns normally, so the caller cannot tell whether the row
        /// was written.
        /// </summary>
        public void add(){

            open();
            try
            {
                SQLiteCommand insert;
                insert = new SQLiteCommand(getConnection());
                insert.CommandText = @"INSERT INTO CALL_LOG_TBL (call_dir,from_nbr,to_nbr,start_date,duration,status,isPrinelio)VALUES (@dir,@from,@to,@date,@duration,@status,@isPrinelio);";

                SQLiteParameter param = null;

                param = new SQLiteParameter("@dir", System.Data.DbType.Int32);
                param.Value = dir;
                insert.Parameters.Add(param);

                param = new SQLiteParameter("@from", System.Data.DbType.String);
                param.Value = from;
                insert.Parameters.Add(param);
                
                param = new SQLiteParameter("@to", System.Data.DbType.String);
                param.Value = to;
                insert.Parameters.Add(param);
                
                param = new SQLiteParameter("@date", System.Data.DbType.DateTime);
                param.Value = date;
                insert.Parameters.Add(param);

                param = new SQLiteParameter("@duration", System.Data.DbType.Int32);
                param.Value = duration;
                insert.Parameters.Add(param);

                param = new SQLiteParameter("@status", System.Data.DbType.Int32);
                param.Value = status;
                insert.Parameters.Add(param);

                param = new SQLiteParameter("@isPrinelio", System.Data.DbType.Int32);
                param.Value = isPrinelioUser;
                insert.Parameters.Add(param);

                insert.ExecuteNonQuery();
                insert.Dispose();

            }
            catch (SQLiteException error)
            {
                Debug.echo(error.ToString());
            }

            close();
        }

        /// <summary>
        /// Builds and saves a call and flags it as a Prinelio user from the agent string. The flag
        /// is set only when the agent has at least one '/' and the part before it equals
        /// "prinelioconmigo" in any case. For example, "PrinelioConmigo/2.1" sets it, but
        /// "PrinelioConmigo" alone does not. A null agent throws before anything is written.
        /// </summary>
        public static Call add(int dir, string from, string to,
            DateTime date, int duration, int status, string agent)
        {
            // Split never returns an empty array, so varAgent[0] always exists. The check Length >
            // 1 is what requires at least one '/' to be present.
            string[] varAgent = agent.Split('/');
            bool isPrinelio = false;

            if (varAgent.Length > 1 && varAgent[0].ToLower() == "prinelioconmigo")
            {
                isPrinelio = true;
            }

            Call call = new Call(dir, from, to, date, duration, status, isPrinelio);
            call.add();
            return call;
        }

		/// <summary>
		/// Deletes every row whose from, to and start date all equal this call's, so duplicates
		/// sharing those three values are removed together. Direction, duration and status are not
		/// compared.
		/// </summary>
		public void destroy()
        {
            open();
            try
            {
                SQLiteCommand delete;
                delete = new SQLiteCommand(getConnection());
                delete.CommandText = @"DELETE FROM CALL_LOG_TBL WHERE from_nbr=@from AND to_nbr=@to AND start_date=@date;";
                SQLiteParameter param = null;

                param = new SQLiteParameter("@from", System.Data.DbType.String);
                param.Value = from;
                delete.Parameters.Add(param);

                param = new SQLiteParameter("@to", System.Data.DbType.String);
                param.Value = to;
                delete.Parameters.Add(param);

                param = new SQLiteParameter("@date", System.Data.DbType.DateTime);
                param.Value = date;
                delete.Parameters.Add(param);

                delete.ExecuteNonQuery();
                delete.Dispose();
            }
            catch (SQLiteException error)
            {
                Debug.echo(error.ToString());
            }
            close();
        }

	    //Elimina las llamadas relacionadas a un numero telefonico
		public static void destroy(string phone)
        {
            // The number matches as a substring on either side, so "1234" also removes calls to or
            // from "5512340000". Like the other static overloads, this opens its own Connection
            // instead of using an instance's.
            Connection con = new Connection();

            con.open();

            try
            {
                SQLiteCommand delete;
	            delete = new SQLiteCommand( con.getConnection() );
	            delete.CommandText = @"DELETE FROM CALL_LOG_TBL " +
	                                 @"WHERE from_nbr LIKE @phone OR to_nbr LIKE @phone;";
                SQLiteParameter param = null;
                param = new SQLiteParameter("@phone", System.Data.DbType.String);
                param.Value = "%" + phone + "%";
                delete.Parameters.Add(param);
	            delete.ExecuteNonQuery();
	            delete.Dispose();
            
            }
            catch (SQLiteException error)
            {
                Debug.echo(error.ToString());
            }

            con.close();
        }

	    //Elimina las llamadas anteriores a los dias
		public static void destroy(int past_days)
        {
            // past_days becomes a SQLite date modifier: 30 turns into "-30 day", which removes
            // rows whose start_date is earlier than the local time 30 days ago.
            Connection con = new Connection();

            con.open();

            try
            {
                SQLiteCommand delete;
	            delete = new SQLiteCommand( con.getConnection() );
	            delete.CommandText = @"DELETE FROM CALL_LOG_TBL WHERE start_date < datetime('now', 'localtime', @past_days);";
                SQLiteParameter param = null;
                param = new SQLiteParameter("@past_days", System.Data.DbType.String);
                param.Value = "-" + past_days + " day";
                delete.Parameters.Add(param);
	            delete.ExecuteNonQuery();
	            delete.Dispose();
            
            }
            catch (SQLiteException error)
            {
                Debug.echo(error.ToString());
            }

            con.close();
        }

        /// <summary>
        /// For each phone, strips as many leading characters as the series' nir has digits when
        /// PhoneSerie.getPhoneSerie finds a series, then deletes by the rest through
        /// destroy(string). For example, nir 55 with phone "5512345678" drops two characters and
        /// deletes every call containing "12345678"; with no series the full number is used. Each
        /// phone runs its own open, delete and close.
        /// </summary>
        public static void destroy(List<Phone> list)
        {
            string phone_digits = null;
            PhoneSerie serie;

            foreach (Phone row in list)
            {
                serie = PhoneSerie.getPhoneSerie(row);

                if (serie != null)
                    phone_digits = row.phone.Substring(serie.nir.ToString().Length);
                else
                    phone_digits = row.phone;                
                destroy(phone_digits);
            }
        }

        /// <summary>
        /// Returns every call in which the active account is caller or callee, newest first, with
        /// contact filled from a matching phone entry. A null result means there is no active
        /// account or a SQLite error occurred; an empty list means there are no calls.
        /// </summary>
        public static List<Call> getCalls()
        {
            List<Call> list = null;
            Connection con = new Connection();
            SIPAccount account = SIPAccount.getActive();

            if (account == null)
            {
                Debug.echo("Call-getCalls: No se tiene una cuenta SIP activa");
                return list;
            }

            con.open();

            try
            {
                list = new List<Call>();
                SQLiteCommand select = new SQLiteCommand(con.getConnection());
                // The join is a suffix match on the other party: from_nbr for incoming calls and
                // to_nbr for outgoing calls must end with phone_nbr, so "5512345678" matches a
                // stored "12345678". A call that matches several phone entries comes back once per
                // match.
                select.CommandText = @"
                    SELECT 
                    cl.*,
                    ifnull(contact_id, 0) as contact
                    FROM CALL_LOG_TBL cl
                    LEFT JOIN PHONE_TBL pt on
                    (cl.call_dir = 1 and cl.from_nbr like '%' || pt.phone_nbr) or
                    (cl.call_dir = 0 and cl.to_nbr like '%' || pt.phone_nbr)
                    WHERE 
                    from_nbr=@account OR 
                    to_nbr=@account 
                    order by start_date desc;";

                //Parametros
                SQLiteParameter param = new SQLiteParameter("@account", System.Data.DbType.String);
                param.Value = account.user;
                select.Parameters.Add(param);
                //Fin de parametros

                SQLiteDataReader read = select.ExecuteReader();
                // DataTable.Load drains the reader into memory, so rows are mapped only after the
                // reader has been fully consumed.
                DataTable dt = new DataTable();
                dt.Load(read);

                foreach (DataRow row in dt.Rows)
                {
                    Call call = getCall(row);
                    // A contact value of 0 comes from ifnull and means no phone entry matched, so
                    // no contact lookup is made.
                    if (Convert.ToInt32(row["contact"]) > 0)
                    {
                        call.contact = Contact.getContact(Convert.ToInt32(row["contact"]));
                    }
                    list.Add(call);
                }
                select.Dispose();

            }
            catch (SQLiteException error)
            {
                Debug.echo(error.ToString());
                // The partial list is cleared and dropped so a caller never receives half a
                // result.
                if (list != null)
                    list.Clear();
                list = null;
            }

            con.close();

            return list;
        }

        /// <summary>
        /// Returns one row per other party, carrying the most recent call with that number, newest
        /// first, with nCalls set to the number of calls with that number. A call counts only when
        /// the account is on the matching side: caller for outgoing calls, callee for incoming
        /// ones. For example, three calls with "555" become one Call with nCalls 3 and the latest
        /// date.
        /// </summary>
        public static List<Call> getCallsGrouped()
        {
            List<Call> list = null;
            Connection con = new Connection();
            SIPAccount account = SIPAccount.getActive();

            if (account == null)
            {
                Debug.echo("Call-getCalls: No se tiene una cuenta SIP activa");
                return list;
            }

            con.open();

            try
            {
                list = new List<Call>();
                SQLiteCommand select = new SQLiteCommand(con.getConnection());
                // With max(start_date) as the only max() aggregate, SQLite takes the bare columns
                // from the latest row of each group, which the outer sort by start_date relies on.
                select.CommandText = @"
                          SELECT *,
                               count( * ) AS n_calls, max( start_date ) AS last_date
                          FROM  ( 
                            SELECT cl.*,
                                   CASE
                                        WHEN cl.call_dir = 0 THEN to_nbr 
                                        WHEN cl.call_dir = 1 THEN from_nbr 
                                   END AS number
                              FROM CALL_LOG_TBL cl           
                             WHERE ( cl.call_dir = 0 
                                       AND
                                   from_nbr = @account ) 
                                   OR
                                    ( cl.call_dir = 1 
                                       AND
                                   to_nbr = @account ) 
                             ORDER BY start_date ASC 
                        ) 
                        AS aux
                         GROUP BY number
                         ORDER BY start_date DESC;
                    ";

                //Parametros
                SQLiteParameter param = new SQLiteParameter("@account", System.Data.DbType.String);
                param.Value = account.user;
                select.Parameters.Add(param);
                //Fin de parametros

                SQLiteDataReader read = select.ExecuteReader();
                DataTable dt = new DataTable();
                dt.Load(read);

                foreach (DataRow row in dt.Rows)
                {
                    Call call = getCall(row);
                    // Here the contact comes from the first phone entry that Phone.getPhones
                    // returns for the grouped number, not from a SQL join. If that entry's contact
                    // is 0, call.contact stays null.
                    List<Phone> phones = Phone.getPhones(Convert.ToString(row["number"]));
                    if (phones.Count > 0 && phones[0].contact > 0)
                    {
                        call.contact = Contact.getContact(phones[0].contact);
                    }
                    list.Add(call);
                }
                select.Dispose();

            }
            catch (SQLiteException error)
            {
                Debug.echo(error.ToString());
                if (list != null)
                    list.Clear();
                list = null;
            }

            con.close();

            return list;
        }

        /// <summary>
        /// Returns up to ten calls between the active account and numbers ending with number,
        /// newest first. Because of the suffix match, "5678" also returns calls with "12345678".
        /// These Calls keep contact null and nCalls 0.
        /// </summary>
        public static List<Call> getCallsByNumber(string number)
        {
            List<Call> list = null;
            Connection con = new Connection();
            SIPAccount account = SIPAccount.getActive();

            if (account == null)
            {
                Debug.echo("Call-getCalls: No se tiene una cuenta SIP activa");
                return list;
            }

            con.open();

            try
            {
                list = new List<Call>();
                SQLiteCommand select = new SQLiteCommand(con.getConnection());
                select.CommandText = @"
                  
                        SELECT 
                                cl.*,
                               ifnull( contact_id, 0 ) AS contact                              
                          FROM CALL_LOG_TBL cl
                               LEFT JOIN PHONE_TBL pt
                                      ON ( cl.call_dir = 1 
                            AND
                        cl.from_nbr LIKE '%' || pt.phone_nbr ) 
                        OR
                         ( cl.call_dir = 0 
                            AND
                        cl.to_nbr LIKE '%' || pt.phone_nbr ) 
                         WHERE ( cl.call_dir = 0
                                   AND
                               from_nbr =@account and to_nbr like '%' || @number) 
                               OR
                                ( cl.call_dir = 1
                                   AND
                               to_nbr =@account and from_nbr like '%' || @number ) 
                         ORDER BY start_date Desc
                          LIMIT 10 ;
                    ";

                //Parametros
                SQLiteParameter accountParam = new SQLiteParameter("@account", System.Data.DbType.String);
                SQLiteParameter numberParam = new SQLiteParameter("@number", System.Data.DbType.String);

                accountParam.Value = account.user;
                numberParam.Value = number;
                select.Parameters.Add(accountParam);
                select.Parameters.Add(numberParam);
                //Fin de parametros

                SQLiteDataReader read = select.ExecuteReader();
                DataTable dt = new DataTable();
                dt.Load(read);

                foreach (DataRow row in dt.Rows)
                {
                    Call call = getCall(row);
                    list.Add(call);
                }
                select.Dispose();

            }
            catch (SQLiteException error)
            {
                Debug.echo(error.ToString());
                if (list != null)
                    list.Clear();
                list = null;
            }

            con.close();

            return list;
        }
        

        /// <summary>
        /// Maps a query row onto a new Call. The isPrinelio and n_calls columns are optional,
        /// because some SELECTs above leave them out; when missing they read as false and 0.
        /// </summary>
        private static Call getCall(DataRow row)
        {
            // Every column is read through its text form and then parsed, so a NULL or non-numeric
            // value in call_dir, duration or status throws FormatException.
            Call call = new Call();
            call.dir = int.Parse(row["call_dir"].ToString());
            call.from = row["from_nbr"].ToString();
            call.to = row["to_nbr"].ToString();
            call.date = DateTime.Parse(row["start_date"].ToString());
            call.duration = int.Parse(row["duration"].ToString());
            call.status = int.Parse(row["status"].ToString());
			if(row.Table.Columns.Contains("isPrinelio")) {
				if(row["isPrinelio"]==DBNull.Value)
					call.isPrinelioUser = false;
				else
					call.isPrinelioUser = (int.Parse(row["isPrinelio"].ToString()) == 1) ? true : false;
			}
			else
				call.isPrinelioUser = false;

            if (row.Table.Columns.Contains("n_calls"))
                call.nCalls = int.Parse(row["n_calls"].ToString());
            else
                call.nCalls = 0;
            return call;
        }

        /// <summary>
        /// Returns calls between the active account and any phone number of the given contact. It
        /// returns null for a null contact, an id of 0, no active account or a SQLite error. LIKE
        /// is used without wildcards, so phone_nbr must equal the other party's number, ignoring
        /// ASCII case, unless phone_nbr itself holds % or _. There is no ORDER BY, and the six
        /// selected columns leave isPrinelioUser false and nCalls 0.
        /// </summary>
        public static List<Call> getCalls(Contact contact)
        {
            List<Call> list = null;

            if (contact == null || contact.id == 0)
            {
                Debug.echo("Call-getCalls: No se puede leer la informacion del contacto a buscar");
                return list;
            }

            //primero busco la cuenta
            SIPAccount account = SIPAccount.getActive();

            if (account == null)
            {
                Debug.echo("Call-getCalls: No se tiene una cuenta SIP por defecto");
                return list;
            }

            Connection con = new Connection();

            con.open();

            try
            {
                list = new List<Call>();
                SQLiteCommand select;
                select = new SQLiteCommand(con.getConnection());
                select.CommandText = @"SELECT c.call_dir, c.from_nbr, c.to_nbr, c.start_date, c.duration, c.status FROM call_log_tbl AS c, contact_tbl AS cn, phone_tbl AS p WHERE cn.contact_id = @id AND " + 
                                        @" p.contact_id = cn.contact_id AND " +
                                        @"((c.from_nbr LIKE p.phone_nbr AND c.to_nbr = @account ) OR (c.to_nbr LIKE p.phone_nbr  AND c.from_nbr = @account ))";

                SQLiteParameter param = null;

                param = new SQLiteParameter("@id", System.Data.DbType.Int32);
                param.Value = contact.id;
                select.Parameters.Add(param);

                param = new SQLiteParameter("@account", System.Data.DbType.String);
                param.Value = account.user;
                select.Parameters.Add(param);

                SQLiteDataReader read = select.ExecuteReader();
                DataTable dt = new DataTable();
                dt.Load(read);

                foreach (DataRow row in dt.Rows)
                {
                    Call call = getCall(row);
                    list.Add(call);
                }
                select.Dispose();

            }
            catch (SQLiteException error)
            {
                Debug.echo(error.ToString());
                if (list != null)
                    list.Clear();
                list = null;
            }

            con.close();

            return list;
        }

        /// <summary>
        /// Returns calls in either direction between the active account and any number containing
        /// phone.phone, so "1234" also matches "5512340000". Row order is not fixed, and
        /// isPrinelioUser stays false.
        /// </summary>
        public static List<Call> getCalls(Phone phone)
        {
            List<Call> list = null;

            if (phone == null)
            {
                Debug.echo("Call-getCalls: No se puede leer la informacion del telefono a buscar");
                return list;
            }

            //primero busco la cuenta
            SIPAccount account = SIPAccount.getActive();

            if (account == null)
            {
                Debug.echo("Call-getCalls: No se tiene una cuenta SIP por defecto");
                return list;
            }

            Connection con = new Connection();

            con.open();

            try
            {
                list = new List<Call>();
                SQLiteCommand select;
                select = new SQLiteCommand(con.getConnection());
                select.CommandText = @"SELECT c.call_dir, c.from_nbr, c.to_nbr, c.start_date, c.duration, c.status FROM call_log_tbl AS c WHERE ((c.from_nbr LIKE @phone AND c.to_nbr = @account ) OR (c.to_nbr LIKE @phone  AND c.from_nbr = @account ))";

                SQLiteParameter param = null;

                param = new SQLiteParameter("@phone", System.Data.DbType.String);
                param.Value = "%" + phone.phone + "%";
                select.Parameters.Add(param);

                param = new SQLiteParameter("@account", System.Data.DbType.String);
                param.Value = account.user;
                select.Parameters.Add(param);

                SQLiteDataReader read = select.ExecuteReader();
                DataTable dt = new DataTable();
                dt.Load(read);

                foreach (DataRow row in dt.Rows)
                {
                    Call call = getCall(row);
                    list.Add(call);
                }
                select.Dispose();

            }
            catch (SQLiteException error)
            {
                Debug.echo(error.ToString());
                if (list != null)
                    list.Clear();
                list = null;
            }

            con.close();

            return list;
        }

        //Obtiene la ultima llamada realizada
        public static Call getLastCall()
        {
            // Takes the latest start_date among outgoing calls (call_dir 0) and returns the row
            // that has that exact start_date.
            Call call = null;
            //primero busco la cuenta
            SIPAccount account = SIPAccount.getActive();

            if (account == null)
            {
                Debug.echo("Call-getLastCall: No se tiene una cuenta SIP por defecto");
                return call;
            }

            Connection con = new Connection();

            con.open();

            try
            {
                SQLiteCommand select;
                select = new SQLiteCommand(con.getConnection());
                select.CommandText = @"SELECT * FROM CALL_LOG_TBL AS c, (SELECT MAX(start_date) AS last FROM CALL_LOG_TBL WHERE call_dir=0) AS l WHERE c.start_date = l.last";

                SQLiteDataReader read = select.ExecuteReader();
                DataTable dt = new DataTable();
                dt.Load(read);

                // When several rows share that date, the loop keeps the last one read. With no
                // outgoing calls no row comes back, and call stays null.
                foreach (DataRow row in dt.Rows)
                    call = getCall(row);

                select.Dispose();

            }
            catch (SQLiteException error)
            {
                Debug.echo(error.ToString());
                call = null;
            }

            con.close();

            return call;
        }


    }
}
