using System;
using System.Collections.Generic;

namespace landanix.Database {
    /// <summary>
    /// Tools to determine the type of database server and support classes
    /// </summary>
    public static class TDatabaseType {
        /// <summary>
        /// List of Database Types
        /// </summary>
        public enum DatabaseType {
            dbt_none,
            dbt_Access,
            dbt_MSSQL,
            dbt_Pervasive,
            dbt_Query,
            /// <summary>
            /// Access shares dbt_Access's value, so the two compare equal and ToString on that
            /// value may yield either name.
            /// </summary>
            Access = dbt_Access };
        /// <summary>
        /// Converts a string to the correct Database Type
        /// </summary>
        public static DatabaseType StringToDatabaseType(string ADatabaseTypeStr) {
            // Matching ignores case, e.g. "mssql" gives dbt_MSSQL. "MSACCESS" is the Access
            // spelling, anything unrecognised gives dbt_none, and a null string throws.
            switch (ADatabaseTypeStr.ToUpper()) {
                case "MSSQL":
                    return DatabaseType.dbt_MSSQL;
                case "MSACCESS":
                    return DatabaseType.dbt_Access;
                case "PERVASIVE":
                    return DatabaseType.dbt_Pervasive;
                case "QUERY":
                    return DatabaseType.dbt_Query;
                default: return DatabaseType.dbt_none;
            };
        }
        /// <summary>
        /// Creates a database connection according to the specified type
        /// </summary>
        public static TDBDatabaseConnection CreateDBDatabaseConnection(DatabaseType ADatabaseType) {
            // Access and Pervasive both use the OLE DB connection, told apart by the type passed
            // in. dbt_Query and dbt_none return null, so callers must check.
            switch (ADatabaseType) {
                case TDatabaseType.DatabaseType.dbt_Access:
                    return new TOLEDBDatabaseConnection(DatabaseType.dbt_Access);
                case TDatabaseType.DatabaseType.dbt_MSSQL:
                    return new SqlDbDatabaseConnection(DatabaseType.dbt_MSSQL);
                case TDatabaseType.DatabaseType.dbt_Pervasive:
                    return new TOLEDBDatabaseConnection(DatabaseType.dbt_Pervasive);
                default: return null;
            };
        }
        /// <summary>
        /// Returns the any specific pervasive provider required for the connection string.
        /// </summary>
        public static string PervasiveOLEDBProvider() {
            string ret = Tools.RegEdit.TRegEdit.StringValue(
                                            Microsoft.Win32.Registry.LocalMachine,
                                                            @"Software\Classes\PervasiveOLEDB\CurVersion",
                                                            "");
            // An empty machine-wide result falls back to the current user's key. If both are
            // empty, the empty string is returned.
            if (ret.Length == 0) {
                ret = Tools.RegEdit.TRegEdit.StringValue(
                                                Microsoft.Win32.Registry.CurrentUser,
                                                                @"Software\Classes\PervasiveOLEDB\CurVersion",
                                                                "");
            };
            return ret;
        }
    }
}
