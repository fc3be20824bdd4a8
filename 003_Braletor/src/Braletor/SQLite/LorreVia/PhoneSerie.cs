/*
 * Finds which numbering series a ten-digit phone number belongs to, using SERIES_TBL, and refills
 * that table from a comma-separated file. A shorter number is first prefixed with the area of the
 * active SIPAccount. The number is then split into area code (NIR), series and a four-digit
 * pattern. That pattern must fall between BEGIN and FINAL of a stored row. When no row matches, a
 * PhoneSerie covering 0 to 9999 with type 0 is built, provided the number is all numeric. Database
 * errors are logged and give null.
 */
using System;
using System.Data;
using System.IO;
using  Braletor.Common.Tools;
using System.Data.SQLite;


namespace Braletor.SQLite.LorreVia
{
    public class PhoneSerie
    {

        public int nir;
        public int serie;
        public double begin;
        public double end;
        public int type;

        public PhoneSerie()
        {
            
        }

        public static PhoneSerie getPhoneSerie(Phone p)
        {
            // Checks both the Phone object and its phone text, so the string overload gets a
            // non-null number.
            if (p == null || p.phone == null) {
                Debug.echo("PhoneSerie: No hay datos de telefono");
                return null;
            }
            return getPhoneSerie(p.phone);
        }

        public static PhoneSerie getPhoneSerie(string phone)
        {
            PhoneSerie result = null;
            SIPAccount account;
            //Verificar si es un 10 digitos
            if (phone.Length < 10) {
                // A number shorter than ten digits needs the active account's area prefix; without
                // an active account there is nothing to build on, and the method returns null.
                account = SIPAccount.getActive();
                if (account == null)
                {
                    Debug.echo("PhoneSerie: No existe una cuenta default");
                    return result;
                }
                // For example, area "55" and "12345678" give "5512345678". Any other resulting
                // length, such as an area of "664" with the same eight digits (11 characters),
                // makes the method return null.
                phone = account.area + phone;
                if (phone.Length != 10) {
                    Debug.echo("PhoneSerie: No se puede determinar la info|" + phone);
                    return result;
                }
            }
            else
            {
                // Keeps the last ten characters, so "+525512345678" becomes "5512345678".
                phone = phone.Substring(phone.Length - 10);
            }
            //Realizar el query
            Connection conn = new Connection();
            conn.open();
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(conn.getConnection());
                cmd.CommandText = 
                    "SELECT * "+
                    "FROM " +
                    " SERIES_TBL " +
                    " WHERE " +
                    "NIR=@nir AND SERIE=@serie AND BEGIN<=@patron AND FINAL>=@patron ";
                SQLiteParameter nir = new SQLiteParameter("@nir", DbType.String);
                SQLiteParameter serie = new SQLiteParameter("@serie", DbType.String);
                SQLiteParameter patron = new SQLiteParameter("@patron", DbType.String);
                // The codes 81, 33 and 55 are two digits long, followed by a four-digit series.
                // For example, "5512345678" gives nir "55", serie "1234" and patron "5678".
                if (
                    phone.Substring(0, 2).Equals("81") ||
                    phone.Substring(0, 2).Equals("33") ||
                    phone.Substring(0, 2).Equals("55")
                ) {
                    nir.Value = phone.Substring(0, 2);
                    serie.Value = phone.Substring(2, 4);
                    patron.Value = phone.Substring(6, 4);
                }
                else {
                    // Every other number uses a three-digit code and a three-digit series. For
                    // example, "6641234567" gives nir "664", serie "123" and patron "4567". Both
                    // splits leave the last four digits as the pattern.
                    nir.Value = phone.Substring(0, 3);
                    serie.Value = phone.Substring(3, 3);
                    patron.Value = phone.Substring(6, 4);
                }
                cmd.Parameters.Add(nir);
                cmd.Parameters.Add(serie);
                cmd.Parameters.Add(patron);

                SQLiteDataReader dr = cmd.ExecuteReader();
                DataTable dt = new DataTable();
                dt.Load(dr);
                if (dt.Rows.Count > 0)
                {
                    // If several rows match, each one overwrites result, so the last row read is
                    // returned.
                    foreach (DataRow dtrow in dt.Rows)
                    {
                        result = new PhoneSerie();
                        result.nir = Int32.Parse(dtrow["nir"].ToString());
                        result.serie = Int32.Parse(dtrow["serie"].ToString());
                        result.begin = double.Parse(dtrow["begin"].ToString());
                        result.end = double.Parse(dtrow["final"].ToString());
                        result.type = Int32.Parse(dtrow["net_type"].ToString());

                    }
                }
                else {
                    // Verificar que este sea de 10 digitos
                    double temp;
                    // The fallback is used only when the whole number parses as numeric. nir.Value
                    // and serie.Value hold the split strings, so "664" becomes 664.
                    bool valid = double.TryParse(phone, out temp);
                    if (valid && phone.Length == 10) {
                        result = new PhoneSerie();
                        result.nir = Convert.ToInt32(nir.Value);
                        result.serie = Convert.ToInt32(serie.Value);
                        result.begin = 0;
                        result.end = 9999;
                        result.type = 0;
                    }
                }
                cmd.Dispose();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
                result = null;
            }
            conn.close();
            // Logs the number actually looked up, after the prefix or trimming, and the type found
            // or "sin serie".
            Debug.echo("PhoneSerie: " + phone + "|" + (result!=null? result.type.ToString():"sin serie"));
            return result;
        }

        /// <summary>
        /// Runs on the caller's open connection and does not close it. Each field is parsed to an
        /// integer before binding.
        /// </summary>
        private static void add(SQLiteConnection connection, string nir, string serie, string begin, string end, string type)
        {
            SQLiteCommand cmd = new SQLiteCommand(connection);
            cmd.CommandText = "INSERT INTO SERIES_TBL(NIR, SERIE, BEGIN, FINAL, NET_TYPE) VALUES(@nir, @serie, @begin, @end, @type)";
            SQLiteParameter param = null;

            param = new SQLiteParameter("@nir", DbType.Int32);
            param.Value = Int32.Parse(nir);
            cmd.Parameters.Add(param);

            param = new SQLiteParameter("@serie", DbType.Int32);
            param.Value = Int32.Parse(serie);
            cmd.Parameters.Add(param);

            param = new SQLiteParameter("@begin", DbType.Int32);
            param.Value = Int32.Parse(begin);
            cmd.Parameters.Add(param);

            param = new SQLiteParameter("@end", DbType.Int32);
            param.Value = Int32.Parse(end);
            cmd.Parameters.Add(param);

            param = new SQLiteParameter("@type", DbType.Int32);
            param.Value = Int32.Parse(type);
            cmd.Parameters.Add(param);

            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }

        /// <summary>
        /// Empties SERIES_TBL before reading the file, so an unreadable or malformed file leaves
        /// the table empty or holding only the lines before the bad one.
        /// </summary>
        public static void update(string file)
        {
            Connection conn = new Connection();
            conn.open();
            try
            {
                // Crear comando para borrar contenido
                SQLiteCommand cmd = new SQLiteCommand(conn.getConnection());
                cmd.CommandText = "DELETE FROM SERIES_TBL";
                cmd.ExecuteNonQuery();
                cmd.Dispose();

                //Leer archivo y guardarlo
                TextReader textReader = new StreamReader(file);
                //Leer cada linea
                String info;
                // Each line must hold the five fields in the order NIR, SERIE, BEGIN, FINAL,
                // NET_TYPE, such as "664,123,0,4999,1". Any fields after the fifth are ignored.
                while ((info = textReader.ReadLine()) != null)
                {
                    String[] lista = info.Split(',');
                    // The same open connection is reused for every line, so the file is loaded
                    // without reopening.
                    add(conn.getConnection(), lista[0], lista[1], lista[2], lista[3], lista[4]);
                }

                textReader.Close();
            }
            catch (SQLiteException ex)
            {
                Debug.echo(ex.ToString());
            }
            conn.close();
        }

    }
}
