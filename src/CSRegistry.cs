/*
 * Keeps string settings in one subkey of the current user's registry hive. A read returns the
 * caller's default when the key or the value is missing, and a write creates the key first.
 */
using System;
using Microsoft.Win32;

namespace CSVViewer400
{
    /// <summary>
    /// String settings kept under HKEY_CURRENT_USER\Software\CSVViewer.
    /// </summary>
    public class CSRegistry
    {
        private const string KeyName = @"Software\CSVViewer";

        public static string GetValue(string name, string defaultvalue)
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyName);
            if (key == null)
                return defaultvalue;

            string value = key.GetValue(name, defaultvalue).ToString();
            key.Close();
            return value;
        }

        public static void SetValue(string name, string value)
        {
            // CreateSubKey opens the key for writing and creates it when it does not exist yet.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName);
            key.SetValue(name, value);
            key.Close();
        }
    }
}
