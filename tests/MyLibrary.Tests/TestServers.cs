/*
 * Gives the tests their server settings, each read from an environment variable on every access,
 * with a local fallback. It also builds the MySQL connection string, the Firebird password and
 * temporary file names.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace MyLibrary.Tests
{
    /// <summary>The local test servers, from environment variables whose defaults point at this machine.</summary>
    static class TestServers
    {
        static string Env(string name, string fallback)
        {
            // Only an unset variable falls back; a variable set to an empty string is used as it
            // is.
            return Environment.GetEnvironmentVariable(name) ?? fallback;
        }

        public static string MySqlHost => Env("MYSQL_HOST", "127.0.0.1");
        public static string MySqlPort => Env("MYSQL_PORT", "3306");
        public static string MySqlDatabase => Env("MYSQL_DATABASE", "mylib_test");
        public static string MySqlUser => Env("MYSQL_USER", "mylib");
        public static string MySqlPassword => Env("MYSQL_PASSWORD", "mylib");
        public static string MySqlConnectionString =>
            $"Server={MySqlHost};Port={MySqlPort};Database={MySqlDatabase};User={MySqlUser};Password={MySqlPassword}";

        public static string OdbcDsn => Env("ODBC_DSN", "mylib_mariadb");

        public static string FbHost => Env("FB_HOST", "127.0.0.1");
        public static string FbUser => Env("FB_USER", "SYSDBA");
        public static string FbPassword => Env("FB_PASSWORD", DebianSysdbaPassword());

        static string DebianSysdbaPassword()
        {
            const string file = "/etc/firebird/3.0/SYSDBA.password";
            if (!File.Exists(file)) return "masterkey";
            // Captures what follows ISC_PASSWORD=, past an optional quote, up to the next quote or
            // newline, so ISC_PASSWORD="abc" gives abc. If no such line exists, the result is
            // empty.
            return Regex.Match(File.ReadAllText(file), "ISC_PASSWORD=\"?([^\"\\n]*)").Groups[1].Value;
        }

        public static string TempFile(string extension)
        {
            // Only the name is made; no file is created.
            string file = Path.Combine(Path.GetTempPath(), "mylib_" + Guid.NewGuid().ToString("N") + extension);
            return file;
        }
    }
}
