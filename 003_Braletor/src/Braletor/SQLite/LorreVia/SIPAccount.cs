/*
 * Stores SIP line settings in CFG_SIP_TBL, one SIPAccount per row, and uses the Is_default column
 * to mark the default line. add(), update(), destroy() and setActive() write through the
 * connection inherited from Connection. The static readers each open their own Connection and
 * build objects with the private getAccount(DataRow). add() rejects a phone number for which
 * PhoneSerie finds no series and takes the area code from that series, and update() writes only
 * the columns that differ from the stored row. Both setActive() and an update() that changes
 * active first clear Is_default on every row, and restore() marks the first account when none is
 * marked.
 */
using System;
using System.Collections.Generic;


using System.Data;
using System.Data.SQLite;
using Braletor.Common.Tools;//Conexion-SQLite-DB    
using System.Collections.ObjectModel; //ObservableCollection

namespace Braletor.SQLite.LorreVia
{
    /*
     * Softphone account
     */
    public class SIPAccount: Connection
    {             
        //ID 
        public int id;
        //Datos personales
        public string user;          
        /// <summary>
        /// Several fields are stored under other column names: user as username, key as
        /// prinelio_key, active as Is_default, pbx as pbx_code, proxy as sip_proxy, area as
        /// area_code, phone as sip_phone_number, label as description, status as line_status and
        /// canReceive as can_receive.
        /// </summary>
        public string password;        
        public string domain;        
        /// <summary>
        /// Stored in prinelio_key. update() compares and rewrites it in the same way as password.
        /// </summary>
        public string key;
        /// <summary>
        /// Stored in Is_default. getActive() looks for the value 1, and setActive() leaves at most
        /// one row holding 1.
        /// </summary>
        public int active;
        //datos de la llamada        
        public string pbx; //Codigo del PBX
        public string proxy; //proxy SIP    
        /// <summary>
        /// add() overwrites this with the nir of the phone's series, so any earlier value is not
        /// what gets inserted.
        /// </summary>
        public string area; //codigo del area    
        public string phone; //telefono        
        //datos previamente registrados en bdd
        public string label;
        public int status; //0...100 disponible, en llamada , no disponible
        /// <summary>
        /// The constructor sets 1. getAccount(DataRow) parses it from can_receive with Int32.Parse.
        /// </summary>
        public int canReceive; // recibir llamadas 0= no, 1 = si

        /// <summary>
        /// Used by getAccount(DataRow), which assigns every field from the row.
        /// </summary>
        public SIPAccount() 
        {            
            
        }

        /// <summary>
        /// Starts a new account as not the default line (active 0), with status 0, the ability to
        /// receive calls (canReceive 1) and empty pbx, proxy and area. add() fills area later.
        /// </summary>
        public SIPAccount(string user, string password, string domain, string key, string phone, string label = "")
        {
            this.user = user;
            this.password = password;
            this.domain = domain;
            this.key = key;
            this.active = 0;
            this.pbx = "";
            this.proxy = "";
            this.area = "";
            this.phone = phone;
            this.label = label;
            this.status = 0;
            this.canReceive = 1;
        }
              
        /// <summary>
        /// Agregar un una cuenta SIP
        /// </summary>
        public void add()
        {
            // The phone must belong to a known PhoneSerie. Otherwise nothing is inserted and error
            // stays as it was, so the static add() goes on to look the account up anyway.
            PhoneSerie pSerie = PhoneSerie.getPhoneSerie(this.phone);
            if(pSerie==null)
            {
                Debug.echo("SIPAccount: La serie no existe, no se agrego la cuenta|" + this.phone);
                return;
            }
            // area_code is the series nir written as text. For example, a series with nir 55 gives
            // area "55".
            this.area = pSerie.nir.ToString();
            //
            this.open();
            try
            {
                SQLiteParameter param_user = new SQLiteParameter("@username", System.Data.DbType.String);
                SQLiteParameter param_password = new SQLiteParameter("@password", System.Data.DbType.String);
                SQLiteParameter param_domain = new SQLiteParameter("@domain", System.Data.DbType.String);
                SQLiteParameter param_key = new SQLiteParameter("@key", System.Data.DbType.String);
                SQLiteParameter param_active = new SQLiteParameter("@active", System.Data.DbType.Int32);
                SQLiteParameter param_pbx = new SQLiteParameter("@pbx", System.Data.DbType.String);
                SQLiteParameter param_proxy = new SQLiteParameter("@proxy", System.Data.DbType.String);
                SQLiteParameter param_area = new SQLiteParameter("@area", System.Data.DbType.String);
                SQLiteParameter param_phone = new SQLiteParameter("@phone", System.Data.DbType.String);                
                SQLiteParameter param_label = new SQLiteParameter("@label", System.Data.DbType.String);
                SQLiteParameter param_status = new SQLiteParameter("@status", System.Data.DbType.Int32);
                SQLiteParameter param_canReceive = new SQLiteParameter("@canReceive", System.Data.DbType.Int32);                

                param_user.Value = this.user;
                param_password.Value = this.password;
                param_domain.Value = this.domain;
                param_key.Value = this.key;
                param_active.Value = this.active;
                param_pbx.Value = this.pbx;
                param_proxy.Value = this.proxy;
                param_phone.Value = this.phone;
                param_area.Value = this.area;
                param_label.Value = this.label;
                param_status.Value = this.status;
                param_canReceive.Value = this.canReceive;                

                SQLiteCommand agregarCuenta = new SQLiteCommand(this.getConnection());
                agregarCuenta.CommandText = "INSERT INTO CFG_SIP_TBL (username,password,domain,prinelio_key,Is_default,pbx_code,sip_proxy,area_code,sip_phone_number,description,line_status, can_receive)" +
                                                            "  VALUES (@username,@password,@domain,@key,@active,@pbx,@proxy,@area,@phone,@label,@status, @canReceive);";

                // The parameters are matched to the SQL by name, so adding them in a different
                // order from the column list makes no difference.
                agregarCuenta.Parameters.Add(param_password); 
                agregarCuenta.Parameters.Add(param_user); 
                agregarCuenta.Parameters.Add(param_domain); 
                agregarCuenta.Parameters.Add(param_key); 
                agregarCuenta.Parameters.Add(param_active); 
                agregarCuenta.Parameters.Add(param_pbx); 
                agregarCuenta.Parameters.Add(param_proxy); 
                agregarCuenta.Parameters.Add(param_area); 
                agregarCuenta.Parameters.Add(param_phone); 
                agregarCuenta.Parameters.Add(param_label);
                agregarCuenta.Parameters.Add(param_status);                 
                agregarCuenta.Parameters.Add(param_canReceive);
                agregarCuenta.ExecuteNonQuery();
                agregarCuenta.Dispose();
            }
            catch (SQLiteException ex)
            {
                // Recording the exception in error is how the static add() learns that the insert
                // failed, because the exception is not thrown further.
                this.error = ex;
                Debug.echo("SIPAccount: No se pudo agregar la cuenta sip|" + this.phone);
            }
            this.close();
        }

        /// <summary>
        /// Agregar un una cuenta SIP
        /// </summary>
        /// <param name="user"></param>
        /// <param name="password"></param>
        /// <param name="domain"></param>
        /// <param name="key"></param>
        /// <param name="phone"></param>
        /// <param name="label"></param>
        public static SIPAccount add(string user, string password, string domain, string key, string phone, string label)
        {
            // Runs add() and returns null on an insert error. Otherwise it reads the row back by
            // user and domain, because add() does not set id.
            SIPAccount accountItem = new SIPAccount(user, password, domain, key, phone, label);
            accountItem.add();
            if (accountItem.error != null)
            { 
                return null; 
            }
                            
            // If several rows share this user and domain, getAccount returns the last one read. If
            // add() skipped the insert and no such row exists, the result is null.
            accountItem = getAccount(user,domain);
            return accountItem;
        }

        /// <summary>
        /// Destruir la cuenta
        /// </summary>
        public void destroy()
        {
            // Deletes only by cfg_id. If this row was the default line, no row is marked
            // afterwards until setActive() or restore() runs.
            this.open();
            try
            {
                SQLiteParameter param_id = new SQLiteParameter("@id", System.Data.DbType.Int32);
                param_id.Value = this.id;
                SQLiteCommand eliminarCuenta = new SQLiteCommand(this.getConnection());
                eliminarCuenta.CommandText = "DELETE FROM CFG_SIP_TBL WHERE cfg_id=@id;";
                eliminarCuenta.Parameters.Add(param_id);
                eliminarCuenta.ExecuteNonQuery();
                eliminarCuenta.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
            }
            this.close();
        }

        /// <summary>
        /// Editar la cuenta
        /// </summary>
        public void update()
        {
            // Only the columns whose values differ from the stored row are written. user and
            // domain are never compared, so update() cannot change them. If no row has this id,
            // accountSIP is null and the first comparison throws.
            SIPAccount accountSIP = getAccount(this.id);
            bool editActive = false;
            bool editPbx = false;
            bool editProxy = false;
            bool editArea = false;
            bool editPhone = false;
            bool editLabel = false;
            bool editStatus = false;
            bool editCanReceive = false;
            bool editPassword = false;
            bool editKey = false;
            bool flagParameter = false;            

            // Integer fields are compared with !=. Stored strings come from DataRow.ToString and
            // so are never null, but a null on this side compares as different and is written.
            if (accountSIP.active != this.active)
            {
                editActive = true;
            }
            if (accountSIP.pbx.CompareTo(this.pbx) != 0)
            {
                editPbx = true;
            }
            if (accountSIP.proxy.CompareTo(this.proxy) != 0)
            {
                editProxy = true;
            }
            if (accountSIP.area.CompareTo(this.area) != 0)
            {
                editArea = true;
            }
            if (accountSIP.phone.CompareTo(this.phone) != 0)
            {
                editPhone = true;
            }
            if (accountSIP.label.CompareTo(this.label) != 0)
            {
                editLabel = true;
            }
            if (accountSIP.status != this.status)
            {
                editStatus = true;
            }
            if (accountSIP.canReceive != this.canReceive)
            {
                editCanReceive = true;
            }
            if (accountSIP.password.CompareTo(this.password) != 0)
            {
                editPassword = true;
            }
            if (accountSIP.key.CompareTo(this.key) != 0)
            {
                editKey = true;
            }

            // Returning here means no connection is opened when nothing changed.
            if (!editActive && !editArea && !editPbx && !editPhone && !editProxy && !editLabel && !editStatus && !editCanReceive && !editPassword && !editKey)
            {
                Debug.echo("SIPAccount-update: No hay cambios que realizar");
                return;
            }

            this.open();
            try
            { 
                SQLiteParameter parametro = null;
                SQLiteCommand cambiarCuenta = new SQLiteCommand(this.getConnection());
                // The SET clause collects one assignment per changed field, with flagParameter
                // adding the commas. With pbx and label changed, the query is "UPDATE CFG_SIP_TBL
                // SET pbx_code=@pbx, description=@label WHERE cfg_id=@id".
                string query = "UPDATE CFG_SIP_TBL SET ";

                if (editActive)
                {
                    if (flagParameter)
                    {
                        query += ", ";
                    }
                    query += "Is_default=@active";
                    parametro = new SQLiteParameter("@active", System.Data.DbType.Int32);
                    parametro.Value = this.active;
                    cambiarCuenta.Parameters.Add(parametro);

                    // Puts a statement that clears Is_default on every row ahead of the real
                    // update, and both run in one command, for example "UPDATE CFG_SIP_TBL SET
                    // Is_default=0; UPDATE CFG_SIP_TBL SET Is_default=@active WHERE cfg_id=@id".
                    // Setting active to 0 this way leaves no row marked.
                    query = "UPDATE CFG_SIP_TBL SET Is_default=0; " + query;
                    flagParameter = true;
                }

                if (editPbx)
                {
                    if (flagParameter)
                    {
                        query += ", ";
                    }
                    query += "pbx_code=@pbx";
                    parametro = new SQLiteParameter("@pbx", System.Data.DbType.String);
                    parametro.Value = this.pbx;
                    cambiarCuenta.Parameters.Add(parametro);
                    flagParameter = true;
                }
                if (editProxy)
                {
                    if (flagParameter)
                    {
                        query += ", ";
                    }
                    query += "sip_proxy=@proxy";
                    parametro = new SQLiteParameter("@proxy", System.Data.DbType.String);
                    parametro.Value = this.proxy;
                    cambiarCuenta.Parameters.Add(parametro);
                    flagParameter = true;
                }
                if (editArea)
                {
                    if (flagParameter)
                    {
                        query += ", ";
                    }
                    query += "area_code=@area";
                    parametro = new SQLiteParameter("@area", System.Data.DbType.String);
                    parametro.Value = this.area;
                    cambiarCuenta.Parameters.Add(parametro);
                    flagParameter = true;
                }
                if (editPhone)
                {
                    if (flagParameter)
                    {
                        query += ", ";
                    }
                    query += "sip_phone_number=@phone";
                    parametro = new SQLiteParameter("@phone", System.Data.DbType.String);
                    parametro.Value = this.phone;
                    cambiarCuenta.Parameters.Add(parametro);
                    flagParameter = true;
                }
                if (editLabel)
                {
                    if (flagParameter)
                    {
                        query += ", ";
                    }
                    query += "description=@label";

                    parametro = new SQLiteParameter("@label", System.Data.DbType.String);
                    parametro.Value = this.label;
                    cambiarCuenta.Parameters.Add(parametro);
                    flagParameter = true;
                }
                if (editStatus)
                {
                    if (flagParameter)
                    {
                        query += ", ";
                    }
                    query += "line_status=@status";

                    parametro = new SQLiteParameter("@status", System.Data.DbType.Int32);
                    parametro.Value = this.status;
                    cambiarCuenta.Parameters.Add(parametro);
                    flagParameter = true;
                }
                if (editCanReceive)
                {
                    if (flagParameter)
                    {
                        query += ", ";
                    }
                    query += "can_receive=@canReceive";

                    parametro = new SQLiteParameter("@canReceive", System.Data.DbType.Int32);
                    parametro.Value = this.canReceive;
                    cambiarCuenta.Parameters.Add(parametro);
                    flagParameter = true;
                }
                if (editPassword)
                {
                    if (flagParameter)
                    {
                        query += ", ";
                    }
                    query += "password=@password";
                    parametro = new SQLiteParameter("@password", System.Data.DbType.String);
                    parametro.Value = this.password;
                    cambiarCuenta.Parameters.Add(parametro);
                    flagParameter = true;
                }
                if (editKey)
                {
                    if (flagParameter)
                    {
                        query += ", ";
                    }
                    query += "prinelio_key=@key";
                    parametro = new SQLiteParameter("@key", System.Data.DbType.String);
                    parametro.Value = this.key;
                    cambiarCuenta.Parameters.Add(parametro);
                    flagParameter = true;
                }
                // The WHERE clause always limits the assignments to this account. Only the
                // prepended Is_default reset reaches every row.
                query += " WHERE cfg_id=@id";
                parametro = new SQLiteParameter("@id", System.Data.DbType.Int32);
                parametro.Value = this.id;
                cambiarCuenta.Parameters.Add(parametro);
                cambiarCuenta.CommandText = query;
                cambiarCuenta.ExecuteNonQuery();
                cambiarCuenta.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
            }
            this.close();
        }

        /// <summary>
        /// Obtener todas las cuentas SIP
        /// </summary>
        /// <returns></returns>
        public static List<SIPAccount> getAccounts()
        {
            List<SIPAccount> listaCuentas = null;
            Connection connection = new Connection();
            connection.open();
            try
            {               
                // The list is created before the query runs, so a table without rows gives an
                // empty list, while a SQLiteException gives null.
                listaCuentas = new List<SIPAccount>();
                SQLiteCommand obtenerCuentas = new SQLiteCommand(connection.getConnection());
                obtenerCuentas.CommandText = "SELECT * FROM CFG_SIP_TBL;";
                SQLiteDataReader lectorCuentas = obtenerCuentas.ExecuteReader();
                DataTable tablaDeCuentas = new DataTable();
                tablaDeCuentas.Load(lectorCuentas);
                foreach (DataRow row in tablaDeCuentas.Rows)
                {
                    SIPAccount account = getAccount(row);
                    listaCuentas.Add(account);
                    Debug.echo("Cuenta SIP| " + account.phone);
                }
                obtenerCuentas.Dispose();
                Debug.echo("SIPAccount: Cuentas SIP registradas|" + listaCuentas.Count);
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
                if (listaCuentas != null)
                    listaCuentas.Clear();
                listaCuentas = null;
            }
            connection.close();
            return listaCuentas;
        }

        /// <summary>
        /// Obtener una cuenta en espesifico
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static SIPAccount getAccount(int id)
        {
            // Returns null when no row has this cfg_id or when a SQLiteException occurs.
            SIPAccount accountSIP = null;
            Connection connection = new Connection();
            connection.open();
            try
            {
                SQLiteParameter param_id = new SQLiteParameter("@id",DbType.Int32);
                param_id.Value = id;
                SQLiteCommand getSIPAccount = new SQLiteCommand(connection.getConnection());
                getSIPAccount.CommandText = "SELECT * FROM  CFG_SIP_TBL WHERE cfg_id=@id;";
                getSIPAccount.Parameters.Add(param_id);
                SQLiteDataReader result = getSIPAccount.ExecuteReader();
                DataTable rows = new DataTable();
                rows.Load(result);                
                foreach (DataRow row in rows.Rows)
                {
                    accountSIP = getAccount(row);
                }
                getSIPAccount.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
                accountSIP = null;
            }            
            connection.close();
            return accountSIP;
        }

        /// <summary>
        /// Obtener la cuenta SIP por medio del usuario y la empresa (dominio)
        /// </summary>
        /// <param name="user">Usuario</param> 
        /// <param name="domain">Empresa</param>
        /// <returns></returns>
        public static SIPAccount getAccount(string user, string domain)
        {
            SIPAccount accountSIP = null;
            Connection connection = new Connection();
            connection.open();
            try
            {
                SQLiteParameter param_user = new SQLiteParameter("@user", System.Data.DbType.String);
                SQLiteParameter param_domain = new SQLiteParameter("@domain", System.Data.DbType.String);
                param_user.Value = user;
                param_domain.Value = domain;
                SQLiteCommand getSIPAccount = new SQLiteCommand(connection.getConnection());
                // Both user and domain must match. If several rows match, the last one read is
                // returned.
                getSIPAccount.CommandText = "SELECT * FROM  CFG_SIP_TBL WHERE username=@user AND domain=@domain;";
                getSIPAccount.Parameters.Add(param_user);
                getSIPAccount.Parameters.Add(param_domain);
                SQLiteDataReader result = getSIPAccount.ExecuteReader();
                DataTable rows = new DataTable();
                rows.Load(result);
                foreach (DataRow row in rows.Rows)
                {
                    accountSIP = getAccount(row);
                }
                getSIPAccount.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
                accountSIP = null;
                
            }
            connection.close();    
            return accountSIP;
        }

        /// <summary>
        /// Retorna la informacion de la cuenta
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private static SIPAccount getAccount(DataRow row)
        {
            SIPAccount account = new SIPAccount();
            // cfg_id, line_status and can_receive must hold integers. Int32.Parse throws
            // FormatException otherwise, and the readers' SQLiteException handlers do not catch
            // it.
            account.id = System.Int32.Parse(row["cfg_id"].ToString());
            account.user = row["username"].ToString();
            account.password = row["password"].ToString();
            account.domain = row["domain"].ToString();
            account.key = row["prinelio_key"].ToString();
            // Is_default is parsed into active, with "0" used when the indexer returns null.
            account.active = System.Int32.Parse((row["Is_default"] == null) ? "0" : row["Is_default"].ToString());
            account.pbx = row["pbx_code"].ToString();
            account.proxy = row["sip_proxy"].ToString();
            account.area = row["area_code"].ToString();
            account.phone = row["sip_phone_number"].ToString();
            account.label = row["description"].ToString();
            account.status = System.Int32.Parse(row["line_status"].ToString());
            account.canReceive= System.Int32.Parse(row["can_receive"].ToString());
            return account;
        }

        /// <summary>
        /// Obtener la cuenta Activa
        /// </summary>
        /// <returns></returns>
        public static SIPAccount getActive()
        {
            Connection connection = new Connection();
            SIPAccount accountSIP = null;
            connection.open();
            try
            {
                SQLiteCommand getSIPAccount = new SQLiteCommand(connection.getConnection());
                // If more than one row has Is_default=1, the last one read is returned. If none
                // does, the result is null.
                getSIPAccount.CommandText = "SELECT * FROM  CFG_SIP_TBL WHERE Is_default=1;";
                SQLiteDataReader result = getSIPAccount.ExecuteReader();
                DataTable rows = new DataTable();
                rows.Load(result);
                foreach (DataRow row in rows.Rows)
                {
                    accountSIP = getAccount(row);
                }
                getSIPAccount.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
                accountSIP = null;
            }
            connection.close();
            return accountSIP;
        }

        /// <summary>
        /// Establecer la cuenta como activa
        /// </summary>
        public void setActive()
        {
            this.open();
            try
            {
                SQLiteParameter param_id = new SQLiteParameter("@id", DbType.Int32);
                param_id.Value = this.id;
                SQLiteCommand setAccountActive = new SQLiteCommand(this.getConnection());
                // The first statement clears every row and the second marks this cfg_id, so
                // afterwards at most one row is the default. An id with no row leaves none marked.
                setAccountActive.CommandText = "UPDATE CFG_SIP_TBL SET Is_default=0;UPDATE CFG_SIP_TBL SET Is_default=1 WHERE cfg_id=@id;";
                setAccountActive.Parameters.Add(param_id);
                setAccountActive.ExecuteNonQuery();
                setAccountActive.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
            }
            this.close();
        }

        /// <summary>
        /// Verificar si existe una cuenta con el usuario
        /// </summary>        
        public static bool exist(string user)
        {
            SIPAccount accountSIP = null;
            Connection connection = new Connection();
            connection.open();
            try
            {                
                SQLiteCommand getSIPAccount = new SQLiteCommand(connection.getConnection());
                // Only username is matched, so an account with this user in any domain makes the
                // result true.
                getSIPAccount.CommandText = "SELECT * FROM CFG_SIP_TBL WHERE username=@user";
                SQLiteParameter param_user = new SQLiteParameter("@user", DbType.String);
                param_user.Value = user;
                getSIPAccount.Parameters.Add(param_user);
                SQLiteDataReader result = getSIPAccount.ExecuteReader();
                DataTable rows = new DataTable();
                rows.Load(result);
                foreach (DataRow row in rows.Rows)
                {
                    accountSIP = getAccount(row);
                }
                getSIPAccount.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
                accountSIP = null;
            }
            connection.close();
            // The result depends only on whether any row was read. A SQLiteException also gives
            // false.
            if (accountSIP != null)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Makes the first account returned by getAccounts the default line, but only when none is
        /// currently marked. If getAccounts fails, it returns null and no line is marked.
        /// </summary>
        public static void restore()
        {
            SIPAccount actualAccount = getActive();
            if (actualAccount == null)
            {
                 List<SIPAccount> listaCuentas = getAccounts();
                 if (listaCuentas == null) return;
                 // The loop with break activates only the first account, if there is one. An empty
                 // list leaves nothing marked.
                 foreach (SIPAccount cuentaItem in listaCuentas)
                 {
                     cuentaItem.setActive();
                     break;
                 }                 
            }
        }
    }    
}
