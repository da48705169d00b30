using DorreLia.Logic;
using Microsoft.Win32;
using System;
using System.Diagnostics;

namespace DorreLia.Utilities
{
    /// <summary>
    /// Reads and writes registry values. With encrypted set, values are stored encrypted with the
    /// exam id as pass phrase. A missing value reads as "ERROR" (logged when recordMissing is
    /// set), one that does not decrypt as "UNABLE TO DECRYPT".
    /// </summary>
    public class WindowsRegistry
    {
        private const string CLASS_NAME = "WindowsRegistry";
        private readonly string passPhrase;

        /// <summary>
        /// Without an exam id a fixed pass phrase is used.
        /// </summary>
        public WindowsRegistry() : this("ENCRYPTION_PASSPHRASE_PLACEHOLDER")
        {
        }

        public WindowsRegistry(string examId)
        {
            passPhrase = examId;
        }

        public string ReadRegistry(RegistryKey hive, string subKey, string name, bool encrypted)
        {
            return ReadRegistry(hive, subKey, name, encrypted, false);
        }

        public string ReadRegistry(RegistryKey hive, string subKey, string name, bool encrypted, bool recordMissing)
        {
            object value = null;
            // A leading separator ("\\Software\\...") names the same key.
            using (RegistryKey key = hive.OpenSubKey(subKey.TrimStart('\\')))
            {
                if (key != null)
                    value = key.GetValue(name);
            }

            // A missing key and a missing value both end here.
            if (value == null)
            {
                if (recordMissing)
                    ErrorLog.RecordError(CLASS_NAME, "Read " + subKey + "\\" + name, "Value not found", false);
                // Sentinel strings rather than null: callers test for "ERROR" and "UNABLE TO
                // DECRYPT".
                return "ERROR";
            }

            // Non-string values come back through ToString, so a DWORD 1 reads as "1".
            if (!encrypted)
                return value.ToString();

            try
            {
                return new Decryption(passPhrase).DecryptTextFromString(value.ToString());
            }
            catch
            {
                return "UNABLE TO DECRYPT";
            }
        }

        public void WriteStringRegistry(RegistryKey hive, string subKey, string name, string value, bool encrypted)
        {
            // CreateSubKey opens the key writable, creating it and any missing parents first.
            using (RegistryKey key = hive.CreateSubKey(subKey))
            {
                // The encrypted form is stored as a string value.
                key.SetValue(name, encrypted ? new Encryption(passPhrase).EncryptTextToMemory(value) : value, RegistryValueKind.String);
            }
        }

        public void WriteDwordRegistry(RegistryKey hive, string subKey, string name, int value)
        {
            using (RegistryKey key = hive.CreateSubKey(subKey))
            {
                // The int's 32 bits are stored as they are; -1 is stored as 0xFFFFFFFF.
                key.SetValue(name, value, RegistryValueKind.DWord);
            }
        }

        public bool RegistryKeyExist(RegistryKey hive, string subKey, string name)
        {
            // Here name is a subkey, not a value: a value of that name does not count.
            using (RegistryKey key = hive.OpenSubKey(subKey + "\\" + name))
            {
                return key != null;
            }
        }

        public void WriteRegistryKey(RegistryKey hive, string subKey, string name)
        {
            // Creates the subkey and any missing parents; an existing one is left as it is.
            hive.CreateSubKey(subKey + "\\" + name).Dispose();
        }

        public string[] enumerateKeys(RegistryKey hive, string subKey)
        {
            using (RegistryKey key = hive.OpenSubKey(subKey))
            {
                // A missing key gives an empty array, never null.
                return key == null ? new string[0] : key.GetSubKeyNames();
            }
        }

        /// <summary>
        /// Exports the key with Windows' reg.exe into a .reg text file.
        /// </summary>
        public void ExportKey(string keyPath, string fileName)
        {
            // keyPath is a full path with its root, as reg.exe takes it; a trailing separator is
            // dropped, paths are quoted for spaces, and /y overwrites an existing file.
            using (Process process = Process.Start(new ProcessStartInfo("reg.exe", "export \"" + keyPath.TrimEnd('\\') + "\" \"" + fileName + "\" /y") { UseShellExecute = false, CreateNoWindow = true }))
            {
                // Blocks until reg.exe exits, so on return the export has finished.
                process.WaitForExit();
            }
        }
    }
}
