using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace MyLibrary.QuerySQL
{
    /// <summary>
    /// An ODBC data source and its driver.
    /// </summary>
    public class ODBCDSN
    {
        private readonly string dsnName;
        private readonly string driverName;

        public ODBCDSN(string name, string driver)
        {
            dsnName = name;
            driverName = driver;
        }

        public string GetDSNName() { return dsnName; }
        public string GetDSNDriverName() { return driverName; }
    }

    /// <summary>
    /// The data sources that the ODBC driver manager knows (odbc32, unixODBC's libodbc elsewhere).
    /// </summary>
    public static class ODBCManager
    {
        private const short SQL_HANDLE_ENV = 1;
        private const int SQL_ATTR_ODBC_VERSION = 200;
        private const short SQL_FETCH_NEXT = 1;
        private const short SQL_FETCH_FIRST_USER = 31;
        private const short SQL_FETCH_FIRST_SYSTEM = 32;

        [DllImport("odbc32.dll")]
        private static extern short SQLAllocHandle(short handleType, IntPtr inputHandle, out IntPtr outputHandle);

        [DllImport("odbc32.dll")]
        private static extern short SQLSetEnvAttr(IntPtr environment, int attribute, IntPtr value, int length);

        [DllImport("odbc32.dll")]
        private static extern short SQLFreeHandle(short handleType, IntPtr handle);

        [DllImport("odbc32.dll", CharSet = CharSet.Ansi)]
        private static extern short SQLDataSources(IntPtr environment, short direction, StringBuilder serverName, short serverNameLength,
            out short serverNameRead, StringBuilder description, short descriptionLength, out short descriptionRead);

        public static ODBCDSN[] GetUserDSNList() { return GetDSNList(SQL_FETCH_FIRST_USER); }

        public static ODBCDSN[] GetSystemDSNList() { return GetDSNList(SQL_FETCH_FIRST_SYSTEM); }

        private static ODBCDSN[] GetDSNList(short first)
        {
            var list = new List<ODBCDSN>();
            if (SQLAllocHandle(SQL_HANDLE_ENV, IntPtr.Zero, out IntPtr env) != 0) return list.ToArray();
            try
            {
                SQLSetEnvAttr(env, SQL_ATTR_ODBC_VERSION, (IntPtr)3, 0);
                var name = new StringBuilder(256);
                var driver = new StringBuilder(256);
                short direction = first;
                // SQL_SUCCESS (0) or SQL_SUCCESS_WITH_INFO (1) while there are sources left.
                while (SQLDataSources(env, direction, name, (short)name.Capacity, out _, driver, (short)driver.Capacity, out _) is 0 or 1)
                {
                    list.Add(new ODBCDSN(name.ToString(), driver.ToString()));
                    direction = SQL_FETCH_NEXT;
                }
            }
            finally
            {
                SQLFreeHandle(SQL_HANDLE_ENV, env);
            }
            return list.ToArray();
        }
    }
}
