/*
 * Keeps the softphone's address book in SQLite. Each Contact maps to one CONTACT_TBL row, and its
 * phone numbers are Phone objects tied to it through their contact field. The instance methods
 * add() and update() use the connection inherited from Connection. Every static lookup creates,
 * opens and closes its own Connection, which is why add() and update() can call them part-way
 * through their work. Every row read passes through the private getContact(DataRow), which also
 * rebuilds the name parts with splitName. SQLiteException is logged through Debug.echo instead of
 * being thrown, and the lookups then return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using Braletor.Common.Tools; //Conexion-SQLite-DB

using System.Collections.ObjectModel; //ObservableCollection

namespace Braletor.SQLite.LorreVia
{    
    /// <summary>
    /// Inherits open(), close(), getConnection() and error from Connection. An object built with
    /// the parameterless constructor holds only what the caller or getContact(DataRow) assigns.
    /// </summary>
    public class Contact: Connection
    {
        //ID
        public int id; //ID en la bdd interna del softphone
        //datos de contacto
        public string name; //Nombre del contacto
        /// <summary>
        /// splitName fills shortname, lastname, fullname and compareToken from name. This class
        /// writes none of the four to CONTACT_TBL, so they are rebuilt from name on every read.
        /// </summary>
        public string shortname; //Primer de contacto
        public string lastname; //Apellido de contacto
        public string fullname; //Nombre completo de contacto
        public string compareToken; //Usado para realizar comparaciones
        public string email; //Correo electronico
        //telefonos del contacto                
        public List<Phone> phones;
        /// <summary>
        /// Only getContacts supplies a real value here, so a Contact obtained through getContact or
        /// getContactByUserName can't be used to tell whether the contact is flagged.
        /// </summary>
        public int isPrinelio;

        /// <summary>
        /// Used by getContact(DataRow), which then assigns the fields one by one.
        /// </summary>
        public Contact()
        {            
        }

        /// <summary>
        /// Keeps the phones list by reference. update() later removes entries from that list, so
        /// the caller sees those changes. A null name makes splitName throw NullReferenceException.
        /// </summary>
        public Contact(string name, string email, List<Phone> phones = null)
        {
            this.name = name;            
            this.email = email;                        
            this.phones = phones;
            Contact.splitName(this);
        }
        
        /// <summary>
        /// Derives the name parts from name split on CR and LF, with empty pieces dropped. For
        /// "Ana\r\nPérez", shortname is "Ana", lastname is "Pérez", fullname is "Ana Pérez" and
        /// compareToken is "Pérez". A third piece and any later ones are ignored. If name has no
        /// non-empty piece, all four fields keep their previous values.
        /// </summary>
        private static void splitName(Contact contactItem)
        {
            char[] splitter = { '\r', '\n' };
            // "\r\n" yields an empty piece between the two separators, and RemoveEmptyEntries
            // drops it, so nombres[1] is the second line and not an empty string.
            string[] nombres = contactItem.name.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
            if (nombres.Length > 0)
            {
                contactItem.shortname = nombres[0];
                contactItem.fullname = contactItem.shortname;
                contactItem.compareToken = contactItem.shortname;

                if (nombres.Length > 1)
                {                    

                    contactItem.lastname = nombres[1];

                    if (contactItem.fullname.Length > 0)
                        contactItem.fullname += " ";
                    contactItem.fullname += contactItem.lastname;

                    if (contactItem.lastname.Length > 0)
                    {
                        contactItem.compareToken = contactItem.lastname;
                    }

                }
            }
        }

        /// <summary>
        /// Inserts this contact only when no stored name matches, and then reads the row back by
        /// name to learn its contact_id, because the INSERT does not set this.id. On a duplicate
        /// the method returns early, this.id stays 0, and the phones are not stored.
        /// </summary>
        public void add()
        {
            //existe el contacto
            Contact existContact = Contact.getContact(this.name);
            // getContact(string) compares with LIKE, so a stored name that differs only in ASCII
            // letter case also counts as existing.
            if (existContact != null)
            {
                Debug.echo("Contact-add: El contacto ya existe|" + this.name);
                return;
            }
            //
            this.open();
            try
            {
                SQLiteParameter param = null;                

                SQLiteCommand agregarContacto = new SQLiteCommand(this.getConnection());
                agregarContacto.CommandText = "INSERT INTO CONTACT_TBL (name,email) VALUES (@name,@email);";

                param = new SQLiteParameter("@name", System.Data.DbType.String);
                param.Value = this.name;
                agregarContacto.Parameters.Add(param); 

                param = new SQLiteParameter("@email", System.Data.DbType.String);
                param.Value = this.email;
                agregarContacto.Parameters.Add(param); 

                // estado holds the number of rows the INSERT affected. Phones are linked only when
                // it is positive.
                int estado = agregarContacto.ExecuteNonQuery();                
                agregarContacto.Dispose();
                if (estado > 0)
                {                    
                    // The id comes from a second lookup by name. If several rows match, the last
                    // one read supplies the id.
                    existContact = Contact.getContact(this.name);
                    if (existContact != null)
                    {
                        this.id = existContact.id;
                        if (this.phones != null)
                        {
                            // The phones are stored first through Phone.add. Each one is then
                            // linked by setting contact to the new id and calling its own
                            // update().
                            Phone.add(this.phones);
                            foreach (Phone phoneItem in this.phones)
                            {
                                phoneItem.contact = this.id;
                                phoneItem.update();
                            }
                        }

                    }
                }
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
            }
            // Runs after the catch as well, so the connection is closed after a logged SQLite
            // error too.
            this.close();
        }

        /// <summary>
        /// Agregar contacto a la bdd local
        /// </summary>
        /// <param name="name"></param>
        /// <param name="email"></param>
        /// <param name="phones"></param>
        public static Contact add(string name, string email, List<Phone> phones = null)
        {
            // Returns the object whether or not a row was inserted. A caller can tell that the
            // insert was skipped or failed because id is still 0.
            Contact contact = new Contact(name,email,phones);
            contact.add();
            return contact;            
        }

        /// <summary>
        /// Actualizar un contacto local
        /// </summary>
        public void update()
        {
            //
            Contact contactItem = Contact.getContact(this.id);
            if (contactItem == null)
            {
                Debug.echo("Contact-update: El contacto no existe|" + this.id);
                return;
            }

            bool isUpdateName = false;
            bool isUpdateEmail = false;
            bool isUpdatePhones = false;
            bool hadPreviousParam = false;

            // A change counts only when CompareTo says the strings differ. If this.name or
            // this.email is null, CompareTo returns a nonzero result, so the field is treated as
            // changed.
            if (contactItem.name.CompareTo(this.name) != 0)
            {
                isUpdateName = true;
            }
            if (contactItem.email.CompareTo(this.email) != 0)
            {
                isUpdateEmail = true;
            }

            // Any non-null phones list, even one equal to what is stored, starts the phone
            // reconciliation below.
            if(this.phones!=null)
            {
                isUpdatePhones = true;
            }            

            if (!isUpdateName && !isUpdateEmail && !isUpdatePhones)
            {
                Debug.echo("Contact-update: No hay cambios que realizar|" + this.id);
                return;
            }
            
            this.open();
            try
            {

                // The SET clause lists only the changed columns, with hadPreviousParam adding the
                // comma. With both changed, the query is "UPDATE CONTACT_TBL SET name=@name,
                // email=@email WHERE contact_id=@id;".
                if (isUpdateName || isUpdateEmail)
                {

                    SQLiteParameter parametro = null;
                    

                    SQLiteCommand actualizarContacto = new SQLiteCommand(this.getConnection());

                    string query = "UPDATE CONTACT_TBL SET ";

                    if (isUpdateName)
                    {
                        query += "name=@name";
                        parametro = new SQLiteParameter("@name", System.Data.DbType.String);
                        parametro.Value = this.name;
                        actualizarContacto.Parameters.Add(parametro); 
                        hadPreviousParam = true;
                    }

                    if (isUpdateEmail)
                    {
                        if (hadPreviousParam)
                        {
                            query += ", ";
                        }
                        query += "email=@email";
                        parametro = new SQLiteParameter("@email", System.Data.DbType.String);
                        parametro.Value = this.email;
                        actualizarContacto.Parameters.Add(parametro);
                        hadPreviousParam = true;
                    }

                    query += " WHERE contact_id=@id;";
                    parametro = new SQLiteParameter("@id", System.Data.DbType.Int32);
                    parametro.Value = this.id;
                    actualizarContacto.Parameters.Add(parametro);
                    actualizarContacto.CommandText = query;
                    actualizarContacto.ExecuteNonQuery();
                    actualizarContacto.Dispose();
                }
                if(this.phones!=null)
                {
                    // Reconciles the stored phones with this.phones. Pairs that match are left as
                    // they are, stored phones with no match are detached, and new phones with no
                    // match are added and linked.
                    List<Phone> localPhones = Phone.getPhones(this.id);
                    if (localPhones != null && localPhones.Count > 0)
                    {
                        List<Phone> removePhone = new List<Phone>();
                        List<Phone> removeNewPhone = new List<Phone>();
                        foreach (Phone localPhoneItem in localPhones)
                        {
                            foreach (Phone newPhoneItem in this.phones)
                            {
                                // An exact string match marks both phones as already present.
                                if (localPhoneItem.phone.CompareTo(newPhoneItem.phone) == 0)
                                {
                                    removeNewPhone.Add(newPhoneItem);
                                    removePhone.Add(localPhoneItem);
                                }
                                else
                                {
                                    String localNumber = localPhoneItem.phone;
                                    String newNumber = newPhoneItem.phone;
                                    // When PhoneSerie finds a series for both numbers and both
                                    // share the same nir, a 10-digit number loses its leading nir
                                    // digits before comparing. With nir 55, "5512345678" becomes
                                    // "12345678" and so equals a new phone "12345678".
                                    PhoneSerie pSerieA = PhoneSerie.getPhoneSerie(localNumber);
                                    PhoneSerie pSerieB = PhoneSerie.getPhoneSerie(newNumber);
                                    if (pSerieA != null && pSerieB != null && pSerieA.nir == pSerieB.nir)
                                    {
                                        if (localNumber.Length == 10)
                                            localNumber = localNumber.Substring(pSerieA.nir.ToString().Length);
                                        if (newNumber.Length == 10)
                                            newNumber = newPhoneItem.phone.Substring(pSerieB.nir.ToString().Length);                                        
                                    }
                                    if (localNumber.CompareTo(newNumber) == 0)
                                    {
                                        removeNewPhone.Add(newPhoneItem);
                                        removePhone.Add(localPhoneItem);
                                    }
                                }
                            }
                        }
                        // Entries are removed only after both loops, because removing from a list
                        // during a foreach over it throws InvalidOperationException.
                        foreach (Phone phoneItem in removePhone)
                        {
                            localPhones.Remove(phoneItem);
                        }
                        foreach (Phone phoneItem in removeNewPhone)
                        {
                            this.phones.Remove(phoneItem);
                        }
                        // Unmatched stored phones are not deleted. They get contact 0, which
                        // detaches them from this contact.
                        foreach (Phone phoneItem in localPhones)
                        {
                            phoneItem.contact = 0;
                            phoneItem.update();
                        }
                        // The phones left in this.phones are the ones with no stored match. They
                        // are added and then linked to this.id.
                        Phone.add(this.phones);
                        foreach (Phone phoneItem in this.phones)
                        {
                            phoneItem.contact = this.id;
                            phoneItem.update();
                        }
                    }
                    else
                    {
                        // With no stored phones, every phone in this.phones is added and linked
                        // without any comparison.
                        Phone.add(this.phones);
                        foreach (Phone phoneItem in this.phones)
                        {
                            phoneItem.contact = this.id;
                            phoneItem.update();
                        }
                    }
                }

            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
            }
            this.close();
        }

        /// <summary>
        /// Retorna la informacion del contacto
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private static Contact getContact(DataRow row)
        {
            Contact contacto = new Contact();
            // contact_id must hold an integer. Int32.Parse throws FormatException otherwise, and
            // the callers' SQLiteException handlers do not catch it.
            contacto.id = System.Int32.Parse(row["contact_id"].ToString());
            contacto.name = row["name"].ToString();
            contacto.email = row["email"].ToString();
            // The isPrinelio column only exists in the getContacts query, so rows from other
            // selects default it to 0.
            if (row.Table.Columns.Contains("isPrinelio"))
            {
                contacto.isPrinelio = System.Int32.Parse(row["isPrinelio"].ToString());
            }
            else
            {
                contacto.isPrinelio = 0;
            }
            // The name parts are derived from name on every read, because the table does not store
            // them.
            Contact.splitName(contacto);
            return contacto;
        }

            /// <summary>
            /// Obtener un registro por medio del id
            /// </summary>
            /// <param name="id"></param>
            /// <returns></returns>
        public static Contact getContact(int id)
        {
            // Returns null when no row has this id or when a SQLiteException occurs. If several
            // rows were returned, the last one read would win.
            Contact contacto = null;
            Connection connection = new Connection();
            connection.open();
            try
            {
                SQLiteCommand obtenerContacto = new SQLiteCommand(connection.getConnection());
                obtenerContacto.CommandText = "SELECT * FROM CONTACT_TBL WHERE contact_id=@id";
                SQLiteParameter parametro = new SQLiteParameter("@id", System.Data.DbType.Int32);
                parametro.Value = id;
                obtenerContacto.Parameters.Add(parametro);
                SQLiteDataReader resultado = obtenerContacto.ExecuteReader();
                DataTable tablaResultado = new DataTable();
                tablaResultado.Load(resultado);
                foreach (DataRow row in tablaResultado.Rows)
                {
                    contacto = Contact.getContact(row);
                }
                obtenerContacto.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
                contacto = null;
            }
            connection.close();
            return contacto;
        }

        /// <summary>
        /// obtener un contacto por medio de su nombre
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static Contact getContact(string name)
        {
            Contact contacto = null;
            Connection connection = new Connection();
            connection.open();
            try
            {
                SQLiteCommand obtenerContacto = new SQLiteCommand(connection.getConnection());
                // The pattern has no wildcards, so LIKE works as an equality test that ignores
                // ASCII case. A % or _ inside name still acts as a wildcard.
                obtenerContacto.CommandText = "SELECT * FROM CONTACT_TBL WHERE name LIKE @name";
                SQLiteParameter parametro = new SQLiteParameter("@name", System.Data.DbType.String);
                parametro.Value = name;
                obtenerContacto.Parameters.Add(parametro);
                SQLiteDataReader resultado = obtenerContacto.ExecuteReader();
                DataTable tablaResultado = new DataTable();
                tablaResultado.Load(resultado);
                foreach (DataRow row in tablaResultado.Rows)
                {
                    contacto = Contact.getContact(row);
                }
                obtenerContacto.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
                contacto = null;
            }
            connection.close();
            return contacto;
        }

        public static Contact getContactByUserName(string userName)
        {
            Contact contacto = null;
            Connection connection = new Connection();
            connection.open();
            try
            {
                SQLiteCommand obtenerContacto = new SQLiteCommand(connection.getConnection());
                // Filtering on P.prinelioUser drops the rows the LEFT JOIN adds with no phone, so
                // the join behaves like an inner join. Only the first matching row is used.
                obtenerContacto.CommandText = @"
                        SELECT C.* 
                        FROM CONTACT_TBL C 
                        LEFT JOIN PHONE_TBL P ON
                            P.contact_id = C.contact_id
                        WHERE 
                        P.prinelioUser = @userName";
                SQLiteParameter parametro = new SQLiteParameter("@userName", System.Data.DbType.String);
                parametro.Value = userName;
                obtenerContacto.Parameters.Add(parametro);
                SQLiteDataReader resultado = obtenerContacto.ExecuteReader();
                DataTable tablaResultado = new DataTable();
                tablaResultado.Load(resultado);
                // Only the first matching row is turned into a Contact. With no match, the result
                // stays null.
                if (tablaResultado.Rows.Count > 0)
                {
                    contacto = Contact.getContact(tablaResultado.Rows[0]);
                }                
                obtenerContacto.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
                contacto = null;
            }
            connection.close();
            return contacto;
        }
        
        /// <summary>
        /// obtener los contactos por medio de su nombre
        /// Nota: solo se busca similitud parcial con nombre
        /// </summary>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public static List<Contact> getContacts(string pattern)
        {
            List<Contact> lista = null;
            Connection connection = new Connection();
            // A space in the pattern becomes CR LF, the separator that splitName uses between
            // first and last name. "Ana Perez" turns into "ana\r\nperez", which matches a stored
            // "Ana\r\nPérez" once both sides are normalized.
            pattern = pattern.ToLower();
            pattern = pattern.Replace(" ", "\r\n");
            // The pattern is lowercased and has its accents removed in the same way the SQL
            // expression does to name, so both sides are compared in the same normalized form.
            // SQLite's LOWER folds only ASCII, so the SQL also replaces the accented capitals.
            pattern = pattern.Replace("á", "a").Replace("é", "e").Replace("í", "i").Replace("ó", "o").Replace("ú", "u").Replace("ñ", "n");
            connection.open();
            try
            {
                lista = new List<Contact>();
                SQLiteCommand obtenerContacto = new SQLiteCommand(connection.getConnection());
                // The LEFT JOIN yields one row per phone, and GROUP BY contact_id folds them back
                // into one row per contact. Max(ifnull(isPrinelio, 0)) therefore gives 1 if any
                // phone of the contact has 1, and 0 for a contact without phones.
                obtenerContacto.CommandText = @"SELECT 
                                ct.contact_id,
                                ct.name,
                                ct.addressbook_id,
                                ct.email
                                ,Max(ifnull(isPrinelio, 0)) as isPrinelio
                                  FROM CONTACT_TBL ct
                                 LEFT JOIN Phone_Tbl pt on
                                     pt.contact_id = ct.contact_id
                                WHERE 
                                REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(LOWER(name),'á','a'), 'é','e'),'í','i'),'ó','o'),'ú','u'),'ñ','n'),'Á','a'),'É','e'),'Í','i'),'Ó','o'),'Ú','u'),'Ñ','n') LIKE '%' || @pattern || '%' " + @"
                                    Group by
                                    ct.contact_id";
                SQLiteParameter parametro = new SQLiteParameter("@pattern", System.Data.DbType.String);
                parametro.Value = pattern;
                obtenerContacto.Parameters.Add(parametro);
                SQLiteDataReader resultado = obtenerContacto.ExecuteReader();
                DataTable tablaResultado = new DataTable();
                tablaResultado.Load(resultado);                
                foreach (DataRow row in tablaResultado.Rows)
                {
                    Contact contacto = Contact.getContact(row);
                    lista.Add(contacto);
                }
                obtenerContacto.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
                // Returns null on a SQLiteException and an empty list when nothing matches. A null
                // pattern throws at ToLower before the try.
                if (lista != null)
                    lista.Clear();
                lista = null;
            }
            connection.close();
            return lista;
        }

        /// <summary>
        /// Destruir el contacto
        /// </summary>
        /// <param name="id"></param>
        public static void destroy(int id)
        {
            Connection connection = new Connection();
            connection.open();
            try
            {
                SQLiteCommand eliminarContaco = new SQLiteCommand(connection.getConnection());
                // Only the CONTACT_TBL row is deleted here. The statement does not touch PHONE_TBL
                // rows that still carry this contact_id.
                eliminarContaco.CommandText = "DELETE FROM CONTACT_TBL WHERE contact_id = @id";
                SQLiteParameter parametro = null;
                
                parametro = new SQLiteParameter("@id", System.Data.DbType.Int32);
                parametro.Value = id;
                eliminarContaco.Parameters.Add(parametro);

                eliminarContaco.ExecuteNonQuery();
                eliminarContaco.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
            }
           
            connection.close();
        }

    }    
}
