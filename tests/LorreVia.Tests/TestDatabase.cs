using System;
using System.IO;
using Braletor.SQLite.LorreVia;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorreVia.Tests
{
    /// <summary>
    /// Starts every test on a fresh copy of the template database, the way the program's start does:
    /// the template is copied into the user folder (App.InitialPathValidation), then the version is
    /// checked and the database upgraded (App.DBVersionOK). The data layer joins its paths with a
    /// backslash, so on Linux the copy is placed under the name that join produces.
    /// </summary>
    public static class TestDatabase
    {
        public const double AppVersion = 3.0;

        public static string Fresh()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "user", "Softphone");
            Directory.CreateDirectory(folder);
            global::LorreVia.Global.UserFilePath = folder;
            string template = Path.Combine(AppContext.BaseDirectory, "Database", "prinelio_conmigo.s3db");
            File.Copy(template, folder + "\\Database\\prinelio_conmigo.s3db", true);

            double version = VersionControl.getVersion();
            if (version < AppVersion)
                VersionControl.updateDB(version);
            return folder;
        }

        public const string LineUser = "4492517000";

        /// <summary>
        /// Saves a first line the way the sign-in does (WebServicesHandler.GetLineConfig): the line's
        /// number is in series 449-251, so the line's area is 449.
        /// </summary>
        public static SIPAccount AddLine()
        {
            SIPAccount line = new SIPAccount(LineUser, "secret", "sip.lorrevia.test", "key", LineUser, "Casa");
            line.active = 1;
            line.add();
            return SIPAccount.getActive();
        }
    }
}
