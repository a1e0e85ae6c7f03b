using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;

namespace PrinoVex.Archiving.Engine
{
    /// <summary>
    /// The archive's database: a SQLite file reached through its connection string.
    /// </summary>
    public class DataAccessLayer
    {
        public enum StoreType
        {
            SQLITE
        }

        private string m_strConnectionString;

        /// <summary>An ADO.NET SQLite connection string; a '\' in the file path is taken as a folder separator.</summary>
        public string ConnectionString
        {
            get { return m_strConnectionString; }
            set { m_strConnectionString = value.Replace('\\', Path.DirectorySeparatorChar); }
        }

        /// <summary>Creates the database file and connects to it.</summary>
        public bool createDatabase(string p_strPath, string p_strPassword, StoreType p_objStoreType)
        {
            SqliteConnection.CreateFile(p_strPath.Replace('\\', Path.DirectorySeparatorChar));
            ConnectionString = "Data Source=" + p_strPath + ";Version=3;New=false;" + (string.IsNullOrEmpty(p_strPassword) ? "" : "Password=" + p_strPassword + ";");
            return true;
        }

        public bool ExecuteScalar(StringBuilder p_objSql, out object p_objResult)
        {
            using (SqliteConnection l_objConnection = Open())
            using (SqliteCommand l_objCommand = new SqliteCommand(p_objSql.ToString(), l_objConnection))
            {
                p_objResult = l_objCommand.ExecuteScalar();
                return true;
            }
        }

        /// <summary>The given fields of the table's rows that meet the condition, as the DataSet's first table.</summary>
        public DataSet ReadRecords(string p_strTable, string[] p_strFields, string p_strWhereCondition)
        {
            string l_strSql = "SELECT " + string.Join(",", p_strFields) + " FROM " + p_strTable
                              + (string.IsNullOrEmpty(p_strWhereCondition) ? "" : " WHERE " + p_strWhereCondition);
            DataSet l_objDataSet = new DataSet();
            using (SqliteConnection l_objConnection = Open())
            using (SqliteDataAdapter l_objAdapter = new SqliteDataAdapter(l_strSql, l_objConnection))
            {
                l_objAdapter.Fill(l_objDataSet);
            }
            return l_objDataSet;
        }

        /// <summary>Creates the table from its column definitions, such as "ITEMID TEXT PRIMARY KEY".</summary>
        public bool CreateTable(string p_strTable, ArrayList p_objColumns)
        {
            object l_objResult;
            return ExecuteScalar(new StringBuilder("CREATE TABLE " + p_strTable + " (" + string.Join(", ", p_objColumns.ToArray()) + ")"), out l_objResult);
        }

        /// <summary>Inserts one row; the values go in as parameters. p_iResult is the number of rows added.</summary>
        public bool CreateRecord(string p_strTable, string[] p_strColumns, string[] p_strValues, out int p_iResult)
        {
            StringBuilder l_objNames = new StringBuilder();
            using (SqliteConnection l_objConnection = Open())
            using (SqliteCommand l_objCommand = new SqliteCommand(l_objConnection))
            {
                for (int i = 0; i < p_strColumns.Length; i++)
                {
                    l_objNames.Append(i == 0 ? "@p0" : ",@p" + i);
                    l_objCommand.Parameters.AddWithValue("@p" + i, p_strValues[i]);
                }
                l_objCommand.CommandText = "INSERT INTO " + p_strTable + " (" + string.Join(",", p_strColumns) + ") VALUES (" + l_objNames + ")";
                p_iResult = l_objCommand.ExecuteNonQuery();
                return p_iResult > 0;
            }
        }

        private SqliteConnection Open()
        {
            SqliteConnection l_objConnection = new SqliteConnection(m_strConnectionString);
            l_objConnection.Open();
            return l_objConnection;
        }
    }
}
