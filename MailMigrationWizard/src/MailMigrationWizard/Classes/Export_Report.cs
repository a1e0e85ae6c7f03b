/*
 * Keeps per-folder export counts in memory and writes them out as a comma-separated report. For
 * incremental runs it also keeps a SQLite table of item keys, so items already exported can be
 * recognised. The five-argument constructor opens or creates that database and picks the table by
 * hashing the source path together with the destination ID; the one-argument constructor sets up
 * only the report. Callers add a row per folder with AddRow, adjust counts with UpdateCount (which
 * also records the item key), load a folder's keys with AddFolderEntry before calling
 * IsItemImported, and finish with SaveFolderReport and then Close. Each method catches and logs
 * its own exceptions and returns a default rather than throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using log4net;
using PrinoVex.Archiving.Engine;

namespace MailMigrationWizard.Classes
{
    class FoldExportReport
    {
        #region Class Variables

        /// <summary>
        /// Prefix used in every log message below, in the form CLASS_NAME-&gt;method: message.
        /// </summary>
        static string       CLASS_NAME = "WizardWriterManager";
        public static ILog  m_objLogFile = log4net.LogManager.GetLogger("WizardWriterManager");

        /// <summary>
        /// One row per folder, holding the counts that SaveFolderReport later writes to the report
        /// file.
        /// </summary>
        DataTable                                                   m_objFolderReportDT = null;
        /// <summary>
        /// Report file writer; it stays null if opening the file failed, and is set back to null by
        /// Close.
        /// </summary>
        StreamWriter                                                m_objFoldReportStream = null;

        /// <summary>
        /// Cache of database rows per folder ID, filled by AddFolderEntry and searched by
        /// IsItemImported.
        /// </summary>
        Dictionary<string, DataTable>                               m_objImportedItemsColl;
        DataAccessLayer                                             m_objDBLayer;
        /// <summary>
        /// Holds the directory passed to CreateDatabase at first, then the full path of
        /// IncrementalDB.db inside it.
        /// </summary>
        string                                                      m_DBPath;
        /// <summary>
        /// Holds "TBL_" followed by 32 hex characters once CreateDatabase succeeds; it stays empty
        /// with the one-argument constructor.
        /// </summary>
        private string m_TableName;
        #endregion

        #region Constructor

        /// <summary>
        /// Builds only the in-memory table and the report file; no database is opened, so the
        /// item-tracking members need the other constructor.
        /// </summary>
        public FoldExportReport(string p_strFilePath)
        {
            m_objFolderReportDT = null;
            m_objFoldReportStream = null;

            m_objImportedItemsColl = new Dictionary<string, DataTable>();
            m_objDBLayer = null;
            m_DBPath = "";
            m_TableName = "";

            initFolderReportDataTable(p_strFilePath, "");
        }

        /// <summary>
        /// Opens the report before the database, so the report file exists even if the database
        /// setup fails and is logged.
        /// </summary>
        public FoldExportReport(string p_strFilePath, string p_strPSTPath, string p_strDestID, string p_strDBPath, bool p_IsIncrementalImport)
        {
            m_objFolderReportDT = null;
            m_objFoldReportStream = null;

            m_objImportedItemsColl = new Dictionary<string, DataTable>();
            m_objDBLayer = null;
            m_DBPath = "";
            m_TableName = "";
            initFolderReportDataTable(p_strFilePath, p_strDestID);
            CreateDatabase(p_strPSTPath, p_strDestID, p_strDBPath, p_IsIncrementalImport);
        }

        #endregion



        #region Private Methods
        /// <summary>
        /// Defines the six columns that AddRow fills by position, then creates or overwrites the
        /// report file and writes its header line.
        /// </summary>
        private void initFolderReportDataTable(string p_strFilePath, string p_strDestID)
        {
            const string METHOD_NAME = "initFolderReportDataTable";
            try
            {
                if (m_objFolderReportDT == null)
                    m_objFolderReportDT = new DataTable();

                m_objFolderReportDT.Columns.Add("FolderId", typeof(string));
                m_objFolderReportDT.Columns.Add("FolderPath", typeof(string));
                m_objFolderReportDT.Columns.Add("GSuiteUserId", typeof(string));
                m_objFolderReportDT.Columns.Add("TotalItemCount", typeof(long));
                m_objFolderReportDT.Columns.Add("ExportCount", typeof(long));
                m_objFolderReportDT.Columns.Add("FailCount", typeof(long));

                m_objFoldReportStream = new StreamWriter(p_strFilePath);
                m_objFoldReportStream.WriteLine("Folder Path,  File Count, Export Count, Fail Count");
                // Flushes the header at once, so it is on disk even if no rows are saved later.
                m_objFoldReportStream.Flush();
            }
            catch(Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->" + METHOD_NAME + ": " + ex.Message);
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adds a folder only the first time its ID is seen; a later call with the same ID is
        /// ignored and the first row's values stay.
        /// </summary>
        public void AddRow(string p_strFolderID, string p_strFolderPath,string p_strDestId,
                            long p_lngTotalCount,  long p_lngExportCount, long p_lngFailCount)
        {
            try
            {
                DataRow[] rs = m_objFolderReportDT.Select("FolderId='" + p_strFolderID + "'");
                if (rs.Length == 0)
                {
                    // Strips trailing backslashes and turns commas into underscores so the path
                    // fits in one CSV field, e.g. "Inbox\Work, Old\" becomes "Inbox\Work_ Old".
                    p_strFolderPath = p_strFolderPath.TrimEnd(new char[] { '\\' });
                    p_strFolderPath = p_strFolderPath.Replace(",", "_");
                    m_objFolderReportDT.Rows.Add(new object[] { p_strFolderID, p_strFolderPath,p_strDestId, p_lngTotalCount, p_lngExportCount, p_lngFailCount });

                }
            }
            catch(Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->AddRow : " + ex.Message);
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns the folder's ExportCount, not its total count, and returns 0 when the folder has
        /// no row.
        /// </summary>
        public long GetItemCount(string p_strFolderID)
        {
            long lngRetValue = 0;
            try
            {
                DataRow[] rs = m_objFolderReportDT.Select("FolderId='" + p_strFolderID + "'");
                if (rs.Length > 0)
                {
                    lngRetValue = (long)rs[0]["ExportCount"];
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->UpdateCount : " + ex.Message);
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }

            return lngRetValue;
        }

        /// <summary>
        /// Total count is overwritten, while export and fail counts are added to what is stored.
        /// For example, ExportCount 5 with p_lngExportCount 3 becomes 8. Zero or negative arguments
        /// leave a column as it is, and an unknown folder ID changes nothing.
        /// </summary>
        public void UpdateCount(string p_strFolderID, long p_lngTotalCount, long p_lngExportCount, long p_lngFailCount, string p_strItemID, ItemType p_strItemType)
        {
            try
            {
                DataRow[] rs = m_objFolderReportDT.Select("FolderId='" + p_strFolderID + "'");
                if (rs.Length > 0)
                {
                    if (p_lngTotalCount > 0)
                        rs[0]["TotalItemCount"] = p_lngTotalCount;

                    if (p_lngExportCount > 0)
                        rs[0]["ExportCount"] = ((long)rs[0]["ExportCount"] + p_lngExportCount);
                    if (p_lngFailCount > 0)
                        rs[0]["FailCount"] = ((long)rs[0]["FailCount"] + p_lngFailCount);

                    if (string.IsNullOrEmpty(p_strItemID) == false)
                    {
                        // The stored key is itemID_folderID, the same form IsItemImported searches
                        // for, so an item ID is tracked separately in each folder.
                        InsertToAccountTable(p_strItemID + "_" + p_strFolderID, p_strFolderID, p_strItemType);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->UpdateCount : " + ex.Message);
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }
        }
        #endregion

        #region Private Methods

        private void addItemEntry(string p_strFoldID, string p_strItemID)
        {
            try
            {
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->addItemEntry : " + ex.Message);
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Closes the report file.
        /// </summary>
        public void Close()
        {
            // Once the writer is null, SaveFolderReport writes nothing, so the report must be
            // saved before this is called.
            if (m_objFoldReportStream != null)
                m_objFoldReportStream.Close();
            m_objFoldReportStream = null;
        }

        /// <summary>
        /// Writes FolderPath, TotalItemCount, ExportCount and FailCount for each row in insertion
        /// order, matching the header; a second call writes every row again.
        /// </summary>
        public void SaveFolderReport()
        {
            try
            {
                foreach (DataRow row in m_objFolderReportDT.Rows)
                {
                    if (m_objFoldReportStream == null)
                        continue;

                    m_objFoldReportStream.WriteLine(row[1] + "," + row[3] + "," + row[4] + "," + row[5]);
                    m_objFoldReportStream.Flush();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->SaveFolderReport : " + ex.Message);
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// This method computes the hash code of the string buffer 
        /// given as parameter and return the code.
        /// </summary>
        /// <param name="keyCode"> Buffer Keywords whose hash code to be calculated</param>
        /// <returns> Hash Code for the given keywords </returns>
        public string CreateMD5HashCode(string p_strKeyCode)
        {
            StringBuilder hashString = null;
            try
            {
                hashString = new StringBuilder();

                // create md5 of the key code
                MD5 md5 = System.Security.Cryptography.MD5.Create();
                // UTF-8 keeps every character, so paths that differ only in non-ASCII characters
                // get tables of their own; an ASCII path hashes as before.
                byte[] inputBuffer = System.Text.Encoding.UTF8.GetBytes(p_strKeyCode);
                // MD5 always gives 16 bytes, so the result is 32 uppercase hex characters, e.g.
                // byte 0x0A becomes "0A".
                byte[] outputBuffer = md5.ComputeHash(inputBuffer);

                for (int i = 0; i < outputBuffer.Length; i++)
                {
                    hashString.Append(outputBuffer[i].ToString("X2"));
                }

                inputBuffer = null;
                outputBuffer = null;
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->CreateMD5HashCode : " + ex.Message);
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }
            // If hashing fails the builder is still empty, so an empty string is returned and
            // CreateDatabase then skips the database setup.
            return hashString.ToString();
        }

        /// <summary>
        /// Both branches read the folder's rows from the database again, so calling this a second
        /// time refreshes the cached rows.
        /// </summary>
        public void AddFolderEntry(string p_strFolderID)
        {
            try
            {
                DataTable objTable;
                if (m_objImportedItemsColl.ContainsKey(p_strFolderID) == false)
                {
                    objTable = ReadTable(p_strFolderID);
                    m_objImportedItemsColl.Add(p_strFolderID, objTable);
                }
                else
                {
                    objTable = ReadTable(p_strFolderID);
                    m_objImportedItemsColl[p_strFolderID] = objTable;
                }
            }
            catch(Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->addFolderEntry : " + ex.Message);
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns false unless AddFolderEntry has loaded this folder first, even if the item is
        /// recorded in the database.
        /// </summary>
        public bool IsItemImported(string p_strFolderID, string p_strItemID)
        {
            bool blnRetValue = false;
            try
            {
                if (m_objImportedItemsColl.ContainsKey(p_strFolderID))
                {
                    string strItemid = p_strItemID + "_" + p_strFolderID;
                    DataRow[] rows = m_objImportedItemsColl[p_strFolderID].Select(TableFields.m_ItemID + "='" + strItemid + "'");
                    if (rows.Length > 0)
                        blnRetValue = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->IsItemImported : " + ex.Message);
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }
            return blnRetValue;
        }

        /// <summary>
        /// The database file is IncrementalDB.db inside p_strDBPath, and each source and
        /// destination pair gets its own table in it. Returns true only when the hash is not empty
        /// and no step throws.
        /// </summary>
        public bool CreateDatabase(string p_strSourceFilePath, string p_strDestinationID, string p_strDBPath, bool p_IsIncrementalImport)
        {
            bool blnRetValue = false;
            string strTableName = null;

            try
            {
                m_objDBLayer = new DataAccessLayer();

                m_DBPath = p_strDBPath;

                strTableName = CreateMD5HashCode(p_strSourceFilePath + "_" + p_strDestinationID);

                if (string.IsNullOrEmpty(strTableName) == false)
                {
                    m_TableName = "TBL_" + strTableName;
                    m_DBPath += "\\IncrementalDB.db";
                    if (System.IO.File.Exists(m_DBPath) == false)
                        m_objDBLayer.createDatabase(m_DBPath, "", DataAccessLayer.StoreType.SQLITE);
                    else
                        m_objDBLayer.ConnectionString = "Data Source=" + m_DBPath + ";Version=3;New=false;";
                    if (!checkIfTableExists(m_TableName))
                        createAccountTable();
                    else
                    {
                        // Outside incremental mode an existing table is emptied, so keys from an
                        // earlier run do not count as imported in this one.
                        if (!p_IsIncrementalImport)
                        {
                            string content = "DELETE FROM " + m_TableName;
                            object res;
                            m_objDBLayer.ExecuteScalar(new StringBuilder(content), out res);
                        }
                    }
                    blnRetValue = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->CreateDatabase : " + ex.Message);
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }
            return blnRetValue;
        }

        /// <summary>
        /// Selects the ITEMID, FOLDERID and ITEMTYPE columns for one folder, and returns null if
        /// the read fails.
        /// </summary>
        public DataTable ReadTable(string p_strFolderID)
        {
            DataTable objTbl = null;

            try
            {
                string[] arrFields = { TableFields.m_ItemID, TableFields.m_FolderID, TableFields.m_ItemType };
                // Single quotes in the folder ID are doubled so they stay inside the quoted
                // literal, and a null ID is treated as an empty string.
                string strCondition = TableFields.m_FolderID + "='" + (p_strFolderID ?? "").Replace("'", "''") + "'";
                DataSet ds = m_objDBLayer.ReadRecords(m_TableName, arrFields, strCondition);

                objTbl = ds.Tables[0];
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->ReadTable : " + ex.Message);
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }

            return objTbl;
        }

        private bool checkIfTableExists(string p_strTableName)
        {
            bool blnRetValue = false;

            try
            {
                object objvalue;
                string script = "SELECT count(*) FROM sqlite_master WHERE type='table' AND name='" + m_TableName + "'";
                m_objDBLayer.ExecuteScalar(new StringBuilder(script), out objvalue);

                // The count from sqlite_master is 1 when the table exists and 0 when it does not.
                int nRecords = System.Convert.ToInt32(objvalue);
                if (nRecords > 0)
                    blnRetValue = true;

            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->isTableAllreadyExists : " + ex.Message);
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }
            return blnRetValue;
        }

        /// <summary>
        /// Creates the account table in the database. The 
        /// item id column is made the primary key.
        /// </summary>
        private void createAccountTable()
        {
            try
            {
                ArrayList columns = new ArrayList();
                // Because ITEMID is the primary key, the database rejects a second insert of the
                // same itemID_folderID key.
                columns.Add(TableFields.m_ItemID + " TEXT PRIMARY KEY");
                columns.Add(TableFields.m_FolderID + " TEXT");
                columns.Add(TableFields.m_ItemType + " TEXT");
                m_objDBLayer.CreateTable(m_TableName, columns);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->createAccountTable : " + ex.Message);
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }
        }

        public void InsertToAccountTable(string p_ItemID, string p_FolderID, ItemType p_ItemType)
        {
            try
            {
                int nResult = 0;
                string[] columns = { TableFields.m_ItemID, TableFields.m_FolderID, TableFields.m_ItemType};
                // The item type is stored as the text given by its ToString.
                string[] values = { p_ItemID, p_FolderID, p_ItemType.ToString()};

                m_objDBLayer.CreateRecord(m_TableName, columns, values, out nResult);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->insertToAccountTable : " + ex.Message);
                m_objLogFile.Error("Stack Trace : " + ex.StackTrace);
            }
        }

        #endregion
    }

    /// <summary>
    /// Column names shared by table creation, reads, inserts and the in-memory Select filters, so
    /// all of these must use the same names.
    /// </summary>
    public static class TableFields
    {
        #region General Settings

        public static string m_ItemID = "ITEMID";
        public static string m_FolderID = "FOLDERID";
        public static string m_ItemType = "ITEMTYPE";

        #endregion General Settings
    }

    /// <summary>
    /// Column names of a schema table that records a table name, field name, field type and field
    /// size for each entry, with SchemaId as its primary key.
    /// </summary>
    public static class Schema
    {
        #region Schema Table

        /// <summary>
        /// Representing the Primary Key column of the schema table.
        /// </summary>
        public static string m_SchemaId = "SchemaId";

        /// <summary>
        /// Representing the TableName column of the schema table.
        /// </summary>
        public static string m_Fld_TableName = "Fld_TableName";

        /// <summary>
        /// Representing the FieldName column of the schema table.
        /// </summary>
        public static string m_Fld_FieldName = "Fld_FieldName";

        /// <summary>
        /// Representing the FieldType column of the schema table.
        /// </summary>
        public static string m_Fld_FieldType = "Fld_FieldType";

        /// <summary>
        /// Representing the FieldSize column of the schema table.
        /// </summary>
        public static string m_Fld_FieldSize = "Fld_FieldSize";

        #endregion Schema Table
    }
}
