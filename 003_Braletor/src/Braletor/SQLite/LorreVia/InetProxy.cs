/*
 * Keeps one proxy setting (host, port, user and password) in INET_PROXY_TBL and reads it back. add
 * empties the table before inserting, so the table is left with one row. update reads the stored
 * row through getProxy, compares it field by field and writes only the changed columns.
 * addOrReplace inserts with REPLACE and does not delete first. SQLite errors are logged through
 * Debug.echo and not rethrown; add and update also keep the exception in error. Each method opens
 * a connection and closes it before returning.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SQLite;
using Braletor.Common.Tools;

namespace Braletor.SQLite.LorreVia
{
    // Esta clase es donde se guarda la info de Inet Proxy
    public class InetProxy : Connection
    {
        public String proxy;
        /// <summary>
        /// The port is written to the proxy_type column by add, addOrReplace and update, and
        /// getProxy reads it back from that column.
        /// </summary>
        public int port;
        public String user;
        public String password;

        /// <summary>
        /// Leaves the strings null and port at 0; getProxy fills them from a row, or with blanks
        /// when the table is empty.
        /// </summary>
        public InetProxy() { }

        public InetProxy(String proxy, int port, String user, String password) {
            this.proxy = proxy;
            this.port = port;
            this.user = user;
            this.password = password;
        }

        //Para poder hacer update el InetProxy DEBE SER UNICO
        public void deleteAll()
        {
            // Uses the connection inherited from Connection, unlike update and getProxy, which
            // each create their own.
            open();
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(getConnection());
                cmd.CommandText = "delete from INET_PROXY_TBL ;";
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
            }
            close();
        }

        // Agrega un nuevo registro INET_PROXY_TBL.
        // Primero borramos todos los registros anteriores
        public void add()
        {
            // deleteAll opens and closes the connection itself, so its delete has already run
            // before open() is called again for the insert.
            deleteAll();
            open();
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(getConnection());
                // Parameters bind by name, so their order does not matter; @port goes into
                // proxy_type.
                cmd.CommandText = "INSERT INTO INET_PROXY_TBL (inet_proxy,proxy_type,username,password) VALUES (@proxy,@port,@user,@password);";
                SQLiteParameter param = null;

                param = new SQLiteParameter("@proxy", DbType.String);
                param.Value = this.proxy;
                cmd.Parameters.Add(param);

                param = new SQLiteParameter("@port", DbType.Int32);
                param.Value = port;
                cmd.Parameters.Add(param);

                param = new SQLiteParameter("@user", DbType.String);
                param.Value = this.user;
                cmd.Parameters.Add(param);

                param = new SQLiteParameter("@password", DbType.String);
                param.Value = this.password;
                cmd.Parameters.Add(param);

                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
                // Unlike deleteAll and addOrReplace, add also keeps the exception in error, so a
                // caller can check whether the insert failed.
                error = ex;
            }
            close();
        }

        // Inserta un registro de InetProxy y si ya existe uno lo remplaza
        public void addOrReplace() {
            open();
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(getConnection());
                // REPLACE INTO removes an existing row only when the new one clashes with it on a
                // unique or primary key. Otherwise it adds one more row, whereas add always
                // empties the table first.
                cmd.CommandText = "REPLACE INTO INET_PROXY_TBL (inet_proxy,proxy_type,username,password) VALUES (@proxy,@port,@user,@password);";
                SQLiteParameter param = null;

                param = new SQLiteParameter("@proxy", DbType.String);
                param.Value = this.proxy;
                cmd.Parameters.Add(param);

                param = new SQLiteParameter("@port", DbType.Int32);
                param.Value = port;
                cmd.Parameters.Add(param);

                param = new SQLiteParameter("@user", DbType.String);
                param.Value = this.user;
                cmd.Parameters.Add(param);

                param = new SQLiteParameter("@password", DbType.String);
                param.Value = this.password;
                cmd.Parameters.Add(param);

                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
            }
            close();
        }

        
        // Agrega un nuevo registro INET_PROXY_TBL.
        // Primero borramos todos los registros anteriores y devuelve su objeto
        public static InetProxy add(String proxy, int port, String user, String password)
        {
            InetProxy inetproxy = new InetProxy(proxy, port, user, password);
            // The object is returned even if the insert failed; the failure is logged and kept in
            // the instance's error.
            inetproxy.add();
            return inetproxy;
        }

        //Actualiza el registro, como solo existen unoo usamos el query sin where
        public void update()
        {
            // getProxy returns null on a database error; then there is nothing to compare and
            // nothing is written.
            InetProxy inetProxyT = getProxy();
            if (inetProxyT == null) {
                return;
            }
            bool diferentProxy = false;
            bool diferentUser = false;
            bool diferentPassword = false;
            bool diferentPort = false;
            bool hadPreviousParam = false;

            //Verificamos si existe algo diferente para hacer el query
            if (inetProxyT.proxy.CompareTo(this.proxy) != 0) {
                diferentProxy = true;
            }
            if (inetProxyT.port != port) {
                diferentPort = true;
            }
            if (inetProxyT.user.CompareTo(this.user) != 0) {
                diferentUser = true;
            }
            if (inetProxyT.password.CompareTo(this.password) != 0) {
                diferentPassword = true;
            }
            // If nothing differs, no connection is opened and no query runs.
            if (!diferentProxy && !diferentPassword && !diferentPort && !diferentUser) {
                Debug.echo("InetProxy-update: No hay cambios que realizar");
                return;
            }
            // Ahora si realizamos el query 
            Connection conn = new Connection();
            conn.open();
            try {
                SQLiteParameter param = null;
                SQLiteCommand cmd = new SQLiteCommand(conn.getConnection());
                // The SET list holds only the changed columns; hadPreviousParam adds a comma
                // before every column except the first.
                String query =  "UPDATE INET_PROXY_TBL SET " ;
               
                
                if (diferentProxy) {
                    query += "inet_proxy=@proxy";
                    param = new SQLiteParameter("@proxy", DbType.String);
                    param.Value = this.proxy;
                    cmd.Parameters.Add(param);
                    hadPreviousParam = true;
                }

                if (diferentPort) {
                    if (hadPreviousParam) {
                        query += ", ";
                    }
                    query += "proxy_type=@port";
                    param = new SQLiteParameter("@port", DbType.Int32);
                    param.Value = this.port;
                    cmd.Parameters.Add(param);
                    hadPreviousParam = true;
                }

                if (diferentUser) {
                    if (hadPreviousParam) {
                        query += ", ";
                    }
                    query += "username=@user";
                    param = new SQLiteParameter("@user", DbType.String);
                    param.Value = this.user;
                    cmd.Parameters.Add(param);
                    hadPreviousParam = true;
                }

                if (diferentPassword) {
                    if (hadPreviousParam)
                    {
                        query += ", ";
                    }
                    query += "password=@password";
                    param = new SQLiteParameter("@password", DbType.String);
                    param.Value = this.password;
                    cmd.Parameters.Add(param);
                    hadPreviousParam = true;
                }

                // For example, if only proxy and password changed, the text is "UPDATE
                // INET_PROXY_TBL SET inet_proxy=@proxy, password=@password". There is no WHERE
                // clause, so every row in the table gets the new values.
                cmd.CommandText = query;

                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (SQLiteException ex) {
                Debug.echo(ex.ToString());
                error = ex;
            }
            conn.close();
        }

        // Busca el proxy y devuelve ese objeto
        public static InetProxy getProxy() {
            InetProxy inetProxy = null;
            Connection conn = new Connection();
            conn.open();
            try
            {
                SQLiteCommand cmdSelect = new SQLiteCommand(conn.getConnection());
                // LIMIT 1 means at most one row is read, so the loop below runs at most once.
                cmdSelect.CommandText = "SELECT * FROM INET_PROXY_TBL LIMIT 1";

                SQLiteDataReader dr = cmdSelect.ExecuteReader();
                DataTable dt = new DataTable();
                dt.Load(dr);
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dtrow in dt.Rows)
                    {
                        inetProxy = new InetProxy();
                        inetProxy.proxy = dtrow["inet_proxy"].ToString();
                        // proxy_type is read as text and parsed as an integer to give the port.
                        inetProxy.port = Int32.Parse(dtrow["proxy_type"].ToString());
                        inetProxy.user = dtrow["username"].ToString();
                        inetProxy.password = dtrow["password"].ToString();
                    }
                }
                else {
                    // No existe entonces mandamos un proxy vacio
                    inetProxy = new InetProxy();
                    // port is left at its default 0. Blank fields here let update's CompareTo
                    // calls run without a null check.
                    inetProxy.proxy = "";
                    inetProxy.user = "";
                    inetProxy.password = "";
                }
                cmdSelect.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
                // null tells update that the row could not be read, and update then returns
                // without writing.
                inetProxy = null;
            }
            conn.close();
            return inetProxy;
        }


    }
}
