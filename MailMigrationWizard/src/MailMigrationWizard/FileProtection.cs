namespace MailMigrationWizard
{
    /// <summary>
    /// Stand-in for the maker's decryption of the reader and writer registries (XML\*.xml), which the
    /// program keeps encrypted. It decrypts nothing: every registry reads as empty, so no reader or writer
    /// is found and an export ends in the program's own "Unable to export" path.
    /// </summary>
    class FileProtection
    {
        public string DecryptXMLFile(string p_strEncryptedFilePath)
        {
            return string.Empty;
        }
    }
}
