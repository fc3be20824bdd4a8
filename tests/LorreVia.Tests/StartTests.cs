/*
 * Checks what the program's start does. A fresh database must be upgraded to version 3.0 with its
 * phone series, configuration and added columns, and the first log message on a new machine must
 * create the user folder.
 */
using System;
using System.Data.SQLite;
using System.IO;
using Braletor.SQLite.LorreVia;
using Xunit;

namespace LorreVia.Tests
{
    public class StartTests
    {
        [Fact]
        public void TemplateIsUpgradedTo3()
        {
            TestDatabase.Fresh();

            // Fresh has already run the upgrade whenever the template's version was below 3.0.
            Assert.Equal(3.0, VersionControl.getVersion());
            Assert.NotNull(PhoneSerie.getPhoneSerie("4492517123"));
            Assert.NotNull(Configuration.getConfiguration());

            // The columns the 3.0 upgrade adds.
            Connection db = new Connection();
            db.open();
            SQLiteCommand select = new SQLiteCommand(
                "SELECT isPrinelio, prinelioUser FROM PHONE_TBL; SELECT isPrinelio FROM CALL_LOG_TBL;", db.getConnection());
            // ExecuteNonQuery throws if any named column is missing, so running the query is the
            // check; its results are discarded.
            select.ExecuteNonQuery();
            db.close();
        }

        [Fact]
        public void FirstLogMessageOnANewMachineMakesItsFolder()
        {
            // A unique folder that does not exist yet, so the logger has to create it.
            string folder = Path.Combine(AppContext.BaseDirectory, "new-user", Guid.NewGuid().ToString("N"), "Softphone");
            string saved = global::LorreVia.Global.UserFilePath;
            global::LorreVia.Global.UserFilePath = folder;
            try
            {
                Braletor.Common.Tools.Debug.echo("first message");
            }
            finally
            {
                // Restored in finally so the tests that follow keep the usual user folder even if
                // logging throws.
                global::LorreVia.Global.UserFilePath = saved;
            }

            // Exactly one file is expected anywhere under the new folder.
            Assert.Single(Directory.GetFiles(folder, "*", SearchOption.AllDirectories));
        }
    }
}
