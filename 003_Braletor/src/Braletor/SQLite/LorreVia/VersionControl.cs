using System;
using System.Linq;
using System.Data.SQLite;
using Braletor.Common.Tools;
using System.Data;

namespace Braletor.SQLite.LorreVia
{
    public class VersionControl
    {
        private double ActualVersion = 3.0F; 
        // Set by a failed upgrade step, so updateDB records only the version it reached.
        private static bool updateFailed;

        // Lee la base de datos CFG_APP_TBL para saber el valor de la version en la db
        // este valor no lo trae en el select * 
        public static double getVersion() {
            double VersionDB = 2.0F ;

            Connection conn = new Connection();
            conn.open();
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(conn.getConnection());
                cmd.CommandText = "SELECT app_version FROM CFG_APP_TBL";//Toda la tabla

                SQLiteDataReader dr = cmd.ExecuteReader();
                DataTable dt = new DataTable();
                dt.Load(dr);
                // With several rows, the last row's value is used.
                foreach (DataRow dtrow in dt.Rows)
                {
                    VersionDB = Convert.ToDouble(dtrow["app_version"]);
                }
                cmd.Dispose();

            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
            }
            conn.close();
            return VersionDB;
        }

        // Funciones encargadas de la actualizacion
        public static void updateDB(double fromVersion) {
            double updatedVersion = fromVersion;
            updateFailed = false;
            //Primera actualizacion
            if (updatedVersion < 2.2)
            {
                updateTo2_2();
                // Nothing is recorded, so the next start runs this step again.
                if (updateFailed) return;
                updatedVersion = 2.2;
            }

            // Actualizacion a la version 3
            if (updatedVersion < 3.0F) {
                updateTo3();
                if (!updateFailed) updatedVersion = 3.0F;
            }
            //Actualizar la DB a la version nueva
            setVersion(updatedVersion);
        }

        // Actualiza la version a la version 2.2
        // Esto requiere correr UpdateSeriestTo2_2.txt
        // Y Actualizar la version del programa
        private static void updateTo2_2() {
            
            // Runs the series script inside one transaction; on failure it is not committed.
            executeQuery(TelviNex.SeriesTable.Update_2_2);

        }

        // Actualiza la DB a la version de Titular Si es empleado Prinelio
        // cambios:
        //  -Agrega columna isPrinelio INTEGER NULL en PHONE_TBL
        //  -Agrega columna isPrinelio INTEGER NULL en CALL_LOG_TBL
        private static void updateTo3()
        {
            addColumnsCallLog3();
            addColumnsPhoneTbl3();
        }

        // Guarda la nueva version en la tabla de la app
        private static void setVersion(double version) {
            Connection conn = new Connection();
            conn.open();
            try {
                SQLiteCommand cmd = new SQLiteCommand(conn.getConnection());
                cmd.CommandText = @"
                    SELECT 
                    *
                    FROM CFG_APP_TBL
                    ;";
                SQLiteDataReader dr = cmd.ExecuteReader();
                DataTable dt = new DataTable();
                dt.Load(dr);
                // Older databases lack app_version, so the column is added before it is written.
                if (!dt.Columns.Contains("app_version")) {
                    cmd.CommandText = @"
                            ALTER TABLE CFG_APP_TBL
                                ADD COLUMN 
                                    app_version REAL NULL
                   ;";
                    cmd.ExecuteNonQuery();
                }
                // No WHERE clause, so every row gets the version. With an empty table, nothing is
                // recorded and the next start reports 2.0 again.
                cmd.CommandText = @"
                           UPDATE CFG_APP_TBL
                                SET
                                    app_version = @version
                   ;";
                SQLiteParameter param =new SQLiteParameter("@version", DbType.Double);
                param.Value =version;
                cmd.Parameters.Add(param);

                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (SQLiteException ex) {
                Debug.echo(ex.ToString());
            }
            conn.close();
        }

        // Agrega las columnas a la tabla de CallLog (Titular)
        private static void addColumnsCallLog3()
        {
            Connection conn = new Connection();
            conn.open();
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(conn.getConnection());
                cmd.CommandText = @"
                    SELECT 
                    *
                    FROM CALL_LOG_TBL
                    ;";
                SQLiteDataReader dr = cmd.ExecuteReader();
                DataTable dt = new DataTable();
                dt.Load(dr);
                // The column check makes this step safe to run again.
                if (!dt.Columns.Contains("isPrinelio"))
                {
                    cmd.CommandText = @"
                            ALTER TABLE CALL_LOG_TBL
                                ADD COLUMN 
                                    isPrinelio INTEGER NULL
                   ;";
                    cmd.ExecuteNonQuery();
                }
                cmd.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
                updateFailed = true;
            }
            conn.close();
        }

        // Agrega columnas a la tabla phone (Titular)
        private static void addColumnsPhoneTbl3()
        {
            Connection conn = new Connection();
            conn.open();
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(conn.getConnection());
                cmd.CommandText = @"
                    SELECT 
                    *
                    FROM PHONE_TBL
                    ;";
                SQLiteDataReader dr = cmd.ExecuteReader();
                DataTable dt = new DataTable();
                dt.Load(dr);
                // Only isPrinelio is checked. If it exists but prinelioUser does not, the second
                // column is never added.
                if (!dt.Columns.Contains("isPrinelio"))
                {
                    cmd.CommandText = @"
                            ALTER TABLE PHONE_TBL
                                ADD COLUMN 
                                    isPrinelio INTEGER NULL;
                            
                            ALTER TABLE PHONE_TBL
                                ADD COLUMN 
                                    prinelioUser TEXT NULL
                   ;";
                    // Both ALTER statements are sent in one command text.
                    cmd.ExecuteNonQuery();
                }
                cmd.Dispose();
            }
            catch (SQLiteException ex) {
                Debug.echo(ex.ToString());
                updateFailed = true;
            }
            conn.close();
        }

        // Funcion que hace el query a la Base de Datos
        private static void executeQuery(String Query) {
            Connection conn = new Connection();
            conn.open();
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(conn.getConnection());
                SQLiteTransaction tr = cmd.Connection.BeginTransaction();
                cmd.CommandText = Query;
                cmd.ExecuteNonQuery();
                tr.Commit();
                cmd.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
                updateFailed = true;
            }
            conn.close();
        }
    }
}
