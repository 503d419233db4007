using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;
using FenbeLia;

namespace ZigBeeOp
{
    /// <summary>
    /// The evaluation period and the registration, kept encrypted in the registry under
    /// InstallInfo.STR_KEY.
    /// </summary>
    public static class RegisterCheck
    {
        const int EvaluationDays = 30;
        const string STR_REGISTRATION = "ZBO Registration 1.2";

        /// <summary>
        /// On the first start records the day the evaluation expires and reports the installation
        /// to the licence server; a later start changes nothing.
        /// </summary>
        public static void Install()
        {
            if (ReadValue(InstallInfo.STR_EXPIRATION) != null)
            {
                return;
            }
            StoreExpiration(DateTime.Today.AddDays(EvaluationDays));
            try
            {
                ProductInfo.Install();
            }
            catch (Exception)
            {
                // The installation report is optional: a server that refuses it does not stop a start.
            }
        }

        /// <summary>
        /// True while today is before the recorded expiry date.
        /// </summary>
        public static bool CheckExpiration()
        {
            string value = ReadValue(InstallInfo.STR_EXPIRATION);
            DateTime expiration;
            return value != null
                && DateTime.TryParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out expiration)
                && DateTime.Today < expiration;
        }

        /// <summary>
        /// True when a key that the licence server accepted has been stored.
        /// </summary>
        public static bool CheckFullRegistration()
        {
            return !string.IsNullOrEmpty(ReadValue(STR_REGISTRATION));
        }

        internal static void StoreExpiration(DateTime expiration)
        {
            WriteValue(InstallInfo.STR_EXPIRATION, expiration.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
        }

        internal static void StoreRegistration(string key)
        {
            WriteValue(STR_REGISTRATION, key);
        }

        static string ReadValue(string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(InstallInfo.STR_KEY))
            {
                string value = key == null ? null : key.GetValue(name) as string;
                if (value == null)
                {
                    return null;
                }
                try
                {
                    byte[] data = Convert.FromBase64String(value);
                    using (ICryptoTransform decryptor = CreateAlgorithm().CreateDecryptor())
                    {
                        return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 0, data.Length));
                    }
                }
                catch (Exception)
                {
                    // A value that does not decrypt was not written by this program.
                    return null;
                }
            }
        }

        static void WriteValue(string name, string value)
        {
            byte[] data = Encoding.UTF8.GetBytes(value);
            using (ICryptoTransform encryptor = CreateAlgorithm().CreateEncryptor())
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(InstallInfo.STR_KEY))
            {
                key.SetValue(name, Convert.ToBase64String(encryptor.TransformFinalBlock(data, 0, data.Length)));
            }
        }

        static SymmetricAlgorithm CreateAlgorithm()
        {
            Rfc2898DeriveBytes derived = new Rfc2898DeriveBytes(InstallInfo.STR_ENCRYPT, Encoding.UTF8.GetBytes(InstallInfo.STR_KEY), 1000);
            Aes aes = Aes.Create();
            aes.Key = derived.GetBytes(32);
            aes.IV = derived.GetBytes(16);
            return aes;
        }
    }
}
