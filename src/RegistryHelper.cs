/*
 * Creates or opens registry keys under the classes root or the current user and writes name/value
 * pairs into them. Each public method resolves a key path, opens the key and passes it to
 * RegisterEntries, which writes every entry and then closes the key.
 */
using Microsoft.Win32;

namespace Tools.WindowsRegistry
{
    public class RegistryHelper
    {
        private const string DefaultKeyName = @"Software\SeldaNia";

        public void RegisterClassesKey<TValue>(string subKey, params RegistryEntry<TValue>[] entries)
        {
            RegisterEntries(GetClassKey(subKey), entries);
        }
        
        public void RegisterClassesKey<TValue>(params RegistryEntry<TValue>[] entries)
        {
            RegisterEntries(GetClassKey(null), entries);
        }
        
        public void RegisterUserKey<TValue>(string subKey, params RegistryEntry<TValue>[] entries)
        {
            RegisterEntries(GetUserKey(subKey), entries);
        }

        public void RegisterUserKey<TValue>(params RegistryEntry<TValue>[] entries)
        {
            RegisterEntries(GetUserKey(null), entries);
        }

        /// <summary>
        /// A null or empty subKey falls back to Software\SeldaNia, so the overloads without a
        /// subKey write there.
        /// </summary>
        private string GetKeyName(string subKey) => !string.IsNullOrEmpty(subKey)
            ? subKey
            : DefaultKeyName;

        private RegistryKey GetClassKey(string subKey) => CreateSubClassKey(GetKeyName(subKey));

        private RegistryKey GetUserKey(string subKey) => Registry.CurrentUser.CreateSubKey(GetKeyName(subKey));

        private static RegistryKey CreateSubClassKey(string keyName) => Registry.ClassesRoot.CreateSubKey(keyName);

        private static void RegisterEntries<TValue>(RegistryKey key, params RegistryEntry<TValue>[] entries)
        {
            try
            {
                foreach (var entry in entries)
                {
                    // SetValue rejects a null value, so null becomes an empty string. The cast to
                    // object lets value types take part in the ?? check.
                    var value = (object)entry.Value ?? string.Empty;
                    // An empty name writes the key's default value.
                    key.SetValue(entry.Name, value);
                }
            }
            finally
            {
                // The key is closed once, after every entry is written or when a write fails.
                key.Close();
            }
        }
    }
}
