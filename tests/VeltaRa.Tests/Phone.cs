using System;
using System.IO;
using AndroidDevice;
using VeltaRa.Local;
using Xunit;

// The tests share the device and LocalDB.DBPath.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VeltaRa.Tests
{
    /// <summary>
    /// The app started from its launcher on the device stand-in, driven by the shell's commands,
    /// on a fresh database unless one is given.
    /// </summary>
    public sealed class Phone
    {
        readonly Shell shell;

        public Phone(bool gps = true, string database = null)
        {
            Database = database ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db3");
            LocalDB.DBPath = Database;
            shell = new Shell(gps ? (-26.2041, 28.0473) : null);
            Screen = shell.Start();
        }

        public string Database { get; }
        public string Screen { get; private set; }

        /// <summary>
        /// One value from the app's database.
        /// </summary>
        public static T Query<T>(string sql)
        {
            using var db = LocalDB.GetNewDB();
            return db.ExecuteScalar<T>(sql);
        }

        public string Do(params string[] commands)
        {
            foreach (var command in commands)
                Screen = shell.Execute(command);
            return Screen;
        }

        /// <summary>
        /// From Home: saves a session of that type, which opens its Session Readings.
        /// </summary>
        public string NewSession(string client, string site, string type, string date = "2026-11-30") =>
            Do("tap buttonNewSession", "type editText_ClientName " + client, "type editText_SiteName " + site, "tap radioButton_" + type,
                "tap textView_SessionDate", "date " + date, "tap button_Save");
    }
}
