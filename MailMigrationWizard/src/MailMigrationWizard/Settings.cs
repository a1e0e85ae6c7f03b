/*
 * Reads and writes appSettings keys in the executable's own configuration file.
 */
using System.Configuration;

namespace MailMigrationWizard
{
    /// <summary>
    /// The program's settings, kept in the appSettings of its .config file.
    /// </summary>
    static class Settings
    {
        public static string GetSettingValue(string p_strKey)
        {
            // A key that is not present gives null.
            return ConfigurationManager.AppSettings[p_strKey];
        }

        public static void SetConfigValue(string p_strKey, string p_strValue)
        {
            Configuration l_objConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            if (l_objConfig.AppSettings.Settings[p_strKey] == null)
                l_objConfig.AppSettings.Settings.Add(p_strKey, p_strValue);
            else
                l_objConfig.AppSettings.Settings[p_strKey].Value = p_strValue;
            // Saves the changes to the file, then RefreshSection drops the cached section so the
            // next GetSettingValue reads the new value.
            l_objConfig.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }
    }
}
