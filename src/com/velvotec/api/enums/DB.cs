/*
 * Defines a fixed set of 29 SQL dialect choices as Java-style enum instances. Each instance
 * carries a constant name, a zero-based ordinal and a display text. The instances are built in
 * field order, which fixes their ordinals, and the static constructor then collects them into a
 * list in that same order. Every static lookup scans that list through values() to convert between
 * name, display text and ordinal, so a stored number can be turned back into the text shown to the
 * user. Unknown input falls back to ANYSQL or its ordinal 0; valueOf instead throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace com.velvotec.api.enums {
    public sealed class DB {
        /// <summary>
        /// Field order decides each ordinal: ANYSQL gets 0, AZURE 1, and so on up to ATHENA at 28.
        /// Inserting or reordering fields therefore changes the meaning of any ordinal already
        /// stored.
        /// </summary>
        public static readonly DB ANYSQL
            = new DB("ANYSQL", InnerEnum.ANYSQL, "ANSI SQL");
        public static readonly DB AZURE
            = new DB("AZURE", InnerEnum.AZURE, "Azure");
        public static readonly DB BIGQUERY
            = new DB("BIGQUERY", InnerEnum.BIGQUERY, "BigQuery");
        public static readonly DB CLICKHOUSE
            = new DB("CLICKHOUSE", InnerEnum.CLICKHOUSE, "ClickHouse");
        public static readonly DB DB2
            = new DB("DB2", InnerEnum.DB2, "DB2 zOS/UDB");
        public static readonly DB ORACLE
            = new DB("ORACLE", InnerEnum.ORACLE, "Oracle");
        public static readonly DB MSACCESS
            = new DB("MSACCESS", InnerEnum.MSACCESS, "MSAccess");
        public static readonly DB HSQLDB
            = new DB("HSQLDB", InnerEnum.HSQLDB, "HyperSQL");
        public static readonly DB MYSQL
            = new DB("MYSQL", InnerEnum.MYSQL, "MySQL");
        public static readonly DB INFORMIX
            = new DB("INFORMIX", InnerEnum.INFORMIX, "Informix");
        public static readonly DB NETEZZASQL
            = new DB("NETEZZASQL", InnerEnum.NETEZZASQL, "Netezza SQL");
        public static readonly DB POSTGRESQL
            = new DB("POSTGRESQL", InnerEnum.POSTGRESQL, "PostgreSQL");
        public static readonly DB SNOWFLAKE
            = new DB("SNOWFLAKE", InnerEnum.SNOWFLAKE, "Snowflake");
        public static readonly DB SQLSERVER
            = new DB("SQLSERVER", InnerEnum.SQLSERVER, "SQL Server");
        public static readonly DB REDSHIFT
            = new DB("REDSHIFT", InnerEnum.REDSHIFT, "Redshift SQL");
        public static readonly DB SYBASE
            = new DB("SYBASE", InnerEnum.SYBASE, "Sybase");
        public static readonly DB TERADATA
            = new DB("TERADATA", InnerEnum.TERADATA, "Teradata");
        public static readonly DB VERTICA
            = new DB("VERTICA", InnerEnum.VERTICA, "Vertica");
        public static readonly DB YELLOWBRICK
            = new DB("YELLOWBRICK", InnerEnum.YELLOWBRICK, "Yellowbrick");
        public static readonly DB SAPHANA
            = new DB("SAPHANA", InnerEnum.SAPHANA, "SAP HANA");
        public static readonly DB MARIADB
            = new DB("MARIADB", InnerEnum.MARIADB, "MariaDB");
        public static readonly DB AURORA
            = new DB("AURORA", InnerEnum.AURORA, "Aurora");
        public static readonly DB GREENPLUM
            = new DB("GREENPLUM", InnerEnum.GREENPLUM, "Greenplum");
        public static readonly DB SQLITE
            = new DB("SQLITE", InnerEnum.SQLITE, "SQLite");
        public static readonly DB DATABRICKSSQL
            = new DB("DATABRICKSSQL", InnerEnum.DATABRICKSSQL, "Databricks SQL");
        public static readonly DB DUCKDB
            = new DB("DUCKDB", InnerEnum.DUCKDB, "DuckDB");
        public static readonly DB TRINO
            = new DB("TRINO", InnerEnum.TRINO, "Trino");
        public static readonly DB PRESTO
            = new DB("PRESTO", InnerEnum.PRESTO, "Presto");
        public static readonly DB ATHENA
            = new DB("ATHENA", InnerEnum.ATHENA, "Athena");

        /// <summary>
        /// Holds every instance in field order; values() copies it and all lookups scan that copy.
        /// Its initializer runs after the instance fields and before the static constructor body,
        /// so the list exists when the Add calls run.
        /// </summary>
        private static readonly List<DB> valueList = new List<DB>();

        /// <summary>
        /// Adds the instances in exactly the field order, so values()[i].ordinal() equals i at
        /// every index.
        /// </summary>
        static DB() {
            valueList.Add(ANYSQL);
            valueList.Add(AZURE);
            valueList.Add(BIGQUERY);
            valueList.Add(CLICKHOUSE);
            valueList.Add(DB2);
            valueList.Add(ORACLE);
            valueList.Add(MSACCESS);
            valueList.Add(HSQLDB);
            valueList.Add(MYSQL);
            valueList.Add(INFORMIX);
            valueList.Add(NETEZZASQL);
            valueList.Add(POSTGRESQL);
            valueList.Add(SNOWFLAKE);
            valueList.Add(SQLSERVER);
            valueList.Add(REDSHIFT);
            valueList.Add(SYBASE);
            valueList.Add(TERADATA);
            valueList.Add(VERTICA);
            valueList.Add(YELLOWBRICK);
            valueList.Add(SAPHANA);
            valueList.Add(MARIADB);
            valueList.Add(AURORA);
            valueList.Add(GREENPLUM);
            valueList.Add(SQLITE);
            valueList.Add(DATABRICKSSQL);
            valueList.Add(DUCKDB);
            valueList.Add(TRINO);
            valueList.Add(PRESTO);
            valueList.Add(ATHENA);
        }

        /// <summary>
        /// The members match the fields, but TRINO and ATHENA are in swapped positions. Casting
        /// innerEnumValue to int gives ordinal() for every member except those two: TRINO gives 28
        /// against ordinal 26, and ATHENA gives 26 against 28.
        /// </summary>
        public enum InnerEnum {
            ANYSQL,
            AZURE,
            BIGQUERY,
            CLICKHOUSE,
            DB2,
            ORACLE,
            MSACCESS,
            HSQLDB,
            MYSQL,
            INFORMIX,
            NETEZZASQL,
            POSTGRESQL,
            SNOWFLAKE,
            SQLSERVER,
            REDSHIFT,
            SYBASE,
            TERADATA,
            VERTICA,
            YELLOWBRICK,
            SAPHANA,
            MARIADB,
            AURORA,
            GREENPLUM,
            SQLITE,
            DATABRICKSSQL,
            DUCKDB,
            ATHENA,
            PRESTO,
            TRINO,
        }

        public readonly InnerEnum innerEnumValue;
        private readonly string nameValue;
        private readonly int ordinalValue;
        /// <summary>
        /// Shared by all constructor calls; each new instance takes its current value and then
        /// increments it.
        /// </summary>
        private static int nextOrdinal = 0;

        private readonly string guiText;

        /// <summary>
        /// Returns the same value as getGuiText().
        /// </summary>
        public string GuiText {
            get { return guiText; }
        }

        /// <summary>
        /// The ordinal is not passed in but drawn from nextOrdinal, so it depends only on the order
        /// in which the static fields are constructed.
        /// </summary>
        private DB(string name, InnerEnum innerEnum, string s) {
            guiText = s;

            nameValue = name;
            ordinalValue = nextOrdinal++;
            innerEnumValue = innerEnum;
        }

        /// <summary>
        /// s used for building the gui elements (in Notepad++ window)
        /// </summary>
        /// <returns></returns>
        public string getGuiText() {
            return guiText;
        }

        /// <summary>
        /// to use as storage value in settings file
        /// </summary>
        /// <returns></returns>
        public int getOrdinal() {
            // Delegates to ordinal(). A stored number keeps its meaning only while the field order
            // stays unchanged.
            return ordinal();
        }

        /// <summary>
        /// Matches the constant name ignoring case, so "mysql" yields MYSQL. A null or unknown
        /// string matches nothing and yields ANYSQL instead of an error.
        /// </summary>
        public static DB getFromString(string s) {
            foreach (var c in values())
                if (c.ToString().Equals(s, StringComparison.OrdinalIgnoreCase))
                    return c;
            return DB.ANYSQL;
        }

        /// <summary>
        /// Matches the display text ignoring case; for example "sql server" yields SQLSERVER.
        /// Unmatched text also yields ANYSQL, so only checkGuiTextExists tells a miss apart from a
        /// real ANYSQL choice.
        /// </summary>
        public static DB getFromGuiText(string s) {
            foreach (var c in values())
                if (c.guiText.Equals(s, StringComparison.OrdinalIgnoreCase))
                    return c;
            return DB.ANYSQL;
        }

        /// <summary>
        /// Uses the same case-insensitive display-text match as getFromGuiText, so a true result
        /// means that method finds a real entry rather than its fallback.
        /// </summary>
        public static bool checkGuiTextExists(string s) {
            // simple check if <s> exists (is valid)
            foreach (var c in values())
                if (c.guiText.Equals(s, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }

        /// <summary>
        /// to get the entry from config file store number
        /// (encapsulates code encoding/decoding)
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public static DB getFromOrdinal(int i) {
            // Scans all 29 instances. Any number outside 0 to 28, including a negative one, yields
            // ANYSQL.
            foreach (var c in values())
                if (c.ordinal() == i)
                    return c;
            return DB.ANYSQL;
        }


        /// <summary>
        /// For example "Oracle" gives 5. Unknown text gives 0, which is ANYSQL's ordinal, so this
        /// agrees with the fallback of getFromGuiText.
        /// </summary>
        public static int getOrdinalFromGuiText(string text) {
            foreach (var c in values())
                if (c.guiText.Equals(text, StringComparison.OrdinalIgnoreCase))
                    return c.ordinal();
            return 0;
        }

        /// <summary>
        /// to get GUI text from config file store number
        /// (encapsulates code encoding/decoding)
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public static string getGuiTextFromOrdinal(int i) {
            // For example 13 gives "SQL Server"; a number with no match gives ANYSQL's display
            // text.
            foreach (var c in values())
                if (c.ordinal() == i)
                    return c.guiText;
            return ANYSQL.guiText;
        }

        /// <summary>
        /// Builds a new list on each call in ordinal order, so position i in the result holds the
        /// display text of the member whose ordinal is i.
        /// </summary>
        public static IList<string> getAllEntriesText() {
            IList<string> all = new List<string>();
            foreach (var m in values())
                all.Add(m.guiText);
            return all;
        }


        // anlehnung an java enum

        public static DB[] values() {
            // Returns a fresh copy on every call, so changing the returned array does not affect
            // the shared list; each lookup pays for that allocation.
            return valueList.ToArray();
        }

        public int ordinal() {
            return ordinalValue;
        }

        public override string ToString() {
            return nameValue;
        }

        /// <summary>
        /// Unlike getFromString, compares the constant name exactly and case-sensitively. When
        /// nothing matches it throws ArgumentException with the name as its message.
        /// </summary>
        public static DB valueOf(string name) {
            foreach (var enumInstance in DB.valueList)
                if (enumInstance.nameValue == name)
                    return enumInstance;
            throw new ArgumentException(name);
        }

    } // end of class
}
