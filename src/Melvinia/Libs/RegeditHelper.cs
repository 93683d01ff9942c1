/*
 * Opens registry keys in the 64-bit view on a 64-bit OS and the 32-bit view otherwise, using
 * HKEY_LOCAL_MACHINE when no hive is given, and reads single values from them.
 */
using Microsoft.Win32;
using System;

namespace Melvinia.Libs
{
    public class RegeditHelper
    {
        public static RegistryKey GetRegistryKey(string keyPath)
        {
            RegistryHive hive = RegistryHive.LocalMachine;
            return RegeditHelper.GetRegistryKey(hive, keyPath);
        }

        public static RegistryKey GetRegistryKey(RegistryHive hive, string keyPath)
        {
            RegistryView view = Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32;
            RegistryKey registryHive = RegistryKey.OpenBaseKey(hive, view);
            // A null or empty path returns the hive's root key; otherwise OpenSubKey yields null
            // when the key does not exist.
            return String.IsNullOrEmpty(keyPath) ? registryHive : registryHive.OpenSubKey(keyPath);
        }

        public static Object GetRegistryValue(string keyPath, string keyName)
        {
            RegistryKey key = RegeditHelper.GetRegistryKey(keyPath);
            return key.GetValue(keyName);
        }
    }
}
