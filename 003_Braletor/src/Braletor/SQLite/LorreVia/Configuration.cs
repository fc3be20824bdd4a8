/*
 * Keeps six integer application settings in the CFG_APP_TBL table of an SQLite database, using the
 * open, getConnection and close members inherited from Connection. add inserts a row only when
 * getConfiguration finds none, and otherwise copies the stored values into the instance. update
 * reads the stored row, compares it field by field, and writes only the columns that differ.
 * getConfiguration opens its own Connection, loads every row and returns the last one read. SQLite
 * errors are logged through Debug.echo, and add and update also keep them in the inherited error
 * field.
 */
using System;
using System.Data;
using Braletor.Common.Tools;
using System.Data.SQLite;

namespace Braletor.SQLite.LorreVia {
	
	public class Configuration : Braletor.SQLite.LorreVia.Connection {

		/// <summary>
		/// Each field holds one column: dialing is use_smart_dialing, pbx is use_pbx_code, sproxy
		/// is use_sip_proxy, iproxy is use_inet_proxy, tunnel is use_tunnel and audio is use_audio.
		/// </summary>
		public int dialing;
		public int pbx;
		public int sproxy;
		public int iproxy;
		public int tunnel;
		public int audio;
		
		public Configuration(){}
		/// <summary>
		/// The parameter order is dialing, pbx, tunnel, audio, then sproxy and iproxy, which
		/// default to 0. This differs from the field order, so positional callers must follow this
		/// signature.
		/// </summary>
		public Configuration(
			int dialing,
			int pbx,
			int tunnel,
			int audio,
			int sproxy = 0,
			int iproxy = 0
		){
			this.dialing = dialing;
			this.pbx = pbx;
			this.tunnel = tunnel;
			this.audio = audio;
			this.sproxy = sproxy;
			this.iproxy = iproxy;
		}
		
		public void add(){
			
			// When a row already exists, the caller's values are replaced by the stored ones and
			// nothing is inserted. After add, the instance always reflects what the table holds.
			Configuration c = Configuration.getConfiguration();
			if( c != null ){
				dialing = c.dialing;
				pbx = c.pbx;
				sproxy = c.sproxy;
				iproxy = c.iproxy;
				tunnel = c.tunnel;
				audio = c.audio;
				Debug.echo("Configuration-add: Ya existe una configuracion previa");
				return;
			}
			
			// The connection must be open before getConnection is used. close sits after the
			// try/catch, so it runs whether the insert succeeds or raises an SQLiteException.
			this.open();
			try{
			
				SQLiteCommand cmd = new SQLiteCommand(this.getConnection());
				
				cmd.CommandText = 
					"INSERT INTO CFG_APP_TBL "+
					"("+
					"use_smart_dialing,"+
					"use_pbx_code,"+
					"use_sip_proxy,"+
					"use_inet_proxy,"+
					"use_tunnel,"+
					"use_audio"+
					") VALUES "+
					"("+
					"@dialing,"+
					"@pbx,"+
					"@sproxy,"+
					"@iproxy,"+
					"@tunnel,"+
					"@audio"+
					");";
				
				SQLiteParameter p = null;
				
				p = new SQLiteParameter("@dialing", DbType.Int32);
				p.Value = this.dialing;
				cmd.Parameters.Add(p);
				
				p = new SQLiteParameter("@pbx", DbType.Int32);
				p.Value = this.pbx;
				cmd.Parameters.Add(p);
				
				p = new SQLiteParameter("@sproxy", DbType.Int32);
				p.Value = this.sproxy;
				cmd.Parameters.Add(p);
				
				p = new SQLiteParameter("@iproxy", DbType.Int32);
				p.Value = this.iproxy;
				cmd.Parameters.Add(p);
				
				p = new SQLiteParameter("@tunnel", DbType.Int32);
				p.Value = this.tunnel;
				cmd.Parameters.Add(p);
				
				p = new SQLiteParameter("@audio", DbType.Int32);
				p.Value = this.audio;
				cmd.Parameters.Add(p);
				
				
				cmd.ExecuteNonQuery();
				cmd.Dispose();
			
			}catch(SQLiteException e){
				Debug.echo(e.ToString());
				error = e;
			}
			this.close();
			
		}
		
		/// <summary>
		/// The returned object may hold the stored values rather than the arguments, because the
		/// instance add overwrites its fields when a row exists.
		/// </summary>
		public static Braletor.SQLite.LorreVia.Configuration add(
			int dialing,
			int pbx,
			int tunnel,
			int audio,
			int sproxy = 0,
			int iproxy = 0
		){
		
			Configuration c = new Configuration(
				dialing,
				pbx,
				tunnel,
				audio,
				sproxy,
				iproxy
			);
			
			c.add();
			return c;
			
		}
		
		public void update(){
		
			// The stored row is the baseline for the comparison. With no row there is nothing to
			// update, so an insert must go through add first.
			Configuration c = Configuration.getConfiguration();
			if( c == null ){
				Debug.echo("Configuration-update: No se puede actualizar porque no existe registro en la base de datos");
				return;
			}
			
			bool use_dialing = false;
			bool use_pbx = false;
			bool use_tunnel = false;
			bool use_audio = false;
			bool use_sproxy = false;
			bool use_iproxy = false;
			
			bool hadPreviousParam = false;
			
			// For example, a stored pbx of 0 and this.pbx of 1 set use_pbx, while equal values
			// leave that column out of the statement.
			if( c.dialing != this.dialing ){
				use_dialing = true;
			} if( c.pbx != this.pbx ){
				use_pbx = true;
			} if( c.tunnel != this.tunnel ){
				use_tunnel = true;
			} if( c.audio != this.audio ){
				use_audio = true;
			} if( c.sproxy != this.sproxy ){
				use_sproxy = true;
			} if( c.iproxy != this.iproxy ){
				use_iproxy = true;
			}
			
			// Returning here avoids running "UPDATE CFG_APP_TBL SET " with no assignments after
			// it.
			if(
				!use_dialing &&
				!use_pbx &&
				!use_tunnel &&
				!use_audio &&
				!use_sproxy &&
				!use_iproxy
			){
				Debug.echo("Configuration-update: No hay nada que actualizar");
				return;
			}
			
			this.open();
			try{
			
				SQLiteParameter p = null;
				SQLiteCommand cmd = new SQLiteCommand(this.getConnection());
				// The statement has no WHERE clause, so every row in the table receives the new
				// values.
				string q = "UPDATE CFG_APP_TBL SET ";
				
				if( use_dialing ){
					q += "use_smart_dialing=@dialing";
					p = new SQLiteParameter("@dialing", DbType.Int32);
					p.Value = this.dialing;
					cmd.Parameters.Add(p);
					hadPreviousParam = true;
				} if( use_pbx ){
					// hadPreviousParam is set once any column is written, so a comma goes only between
					// assignments. With only pbx and audio changed, q becomes "UPDATE CFG_APP_TBL
					// SET use_pbx_code=@pbx, use_audio=@audio".
					if( hadPreviousParam ){
						q += ", ";
					}
					q += "use_pbx_code=@pbx";
					p = new SQLiteParameter("@pbx", DbType.Int32);
					p.Value = this.pbx;
					cmd.Parameters.Add(p);
					hadPreviousParam = true;
				} if( use_sproxy ){
					if( hadPreviousParam ){
						q += ", ";
					}
					q += "use_sip_proxy=@sproxy";
					p = new SQLiteParameter("@sproxy", DbType.Int32);
					p.Value = this.sproxy;
					cmd.Parameters.Add(p);
					hadPreviousParam = true;
				} if( use_iproxy ){
					if( hadPreviousParam ){
						q += ", ";
					}
					q += "use_inet_proxy=@iproxy";
					p = new SQLiteParameter("@iproxy", DbType.Int32);
					p.Value = this.iproxy;
					cmd.Parameters.Add(p);
					hadPreviousParam = true;
				} if( use_tunnel ){
					if( hadPreviousParam ){
						q += ", ";
					}
					q += "use_tunnel=@tunnel";
					p = new SQLiteParameter("@tunnel", DbType.Int32);
					p.Value = this.tunnel;
					cmd.Parameters.Add(p);
					hadPreviousParam = true;
				} if( use_audio ){
					if( hadPreviousParam ){
						q += ", ";
					}
					q += "use_audio=@audio";
					p = new SQLiteParameter("@audio", DbType.Int32);
					p.Value = this.audio;
					cmd.Parameters.Add(p);
					hadPreviousParam = true;
				}
				
				cmd.CommandText = q;
				cmd.ExecuteNonQuery();
				cmd.Dispose();
			
			}catch(SQLiteException e){
				Debug.echo(e.ToString());
				error = e;
			}
			this.close();
			
		}
		
		public static Configuration getConfiguration(){
		
			Configuration c = null;
			// Being static, this method cannot use an instance connection, so it opens and closes
			// a separate Connection of its own.
			Connection con = new Connection();
			con.open();
			try{
				SQLiteCommand cmd = new SQLiteCommand(con.getConnection());
				cmd.CommandText = "SELECT * FROM CFG_APP_TBL";
				
				SQLiteDataReader sdr = cmd.ExecuteReader();
				DataTable dt = new DataTable();
				dt.Load(sdr);
				
				// Each row overwrites c, so the last row in reader order wins. An empty table
				// leaves c null.
				foreach (DataRow row in dt.Rows){
					c = Configuration.getConfiguration(row);
				}
				cmd.Dispose();
			
			}catch(SQLiteException e){
				Debug.echo(e.ToString());
				// An SQLite failure returns null, the same result as an empty table, and add and
				// update treat both as no stored row.
				c = null;
			}
			con.close();
			return c;
		
		}
		
		private static Configuration getConfiguration(DataRow row){
		
			Configuration c = new Configuration();
			
			// Each column is read as text and parsed, so the stored values must be integer text
			// for int.Parse to succeed.
			c.dialing = int.Parse(row["use_smart_dialing"].ToString());
			c.pbx = int.Parse(row["use_pbx_code"].ToString());
			c.sproxy = int.Parse(row["use_sip_proxy"].ToString());
			c.iproxy = int.Parse(row["use_inet_proxy"].ToString());
			c.tunnel = int.Parse(row["use_tunnel"].ToString());
			c.audio = int.Parse(row["use_audio"].ToString());
			
			return c;
			
		}
	
	}

}
