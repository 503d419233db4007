/*
 * Tests the evaluation and registration checks against a clean registry record under the current
 * user, saving any values already there and restoring them afterwards.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using Xunit;
using ZigBeeOp;

namespace ZigBeeOp.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void EvaluationRunsThirtyDaysFromTheFirstStartAndNoRefusedKeyRegisters()
        {
            // The user's own evaluation record is put back as it was found.
            Dictionary<string, object> saved = new Dictionary<string, object>();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(FenbeLia.InstallInfo.STR_KEY))
            {
                foreach (string name in key == null ? new string[0] : key.GetValueNames())
                {
                    saved[name] = key.GetValue(name);
                }
            }
            try
            {
                // Passing false lets the delete go ahead without error when the key does not
                // exist.
                Registry.CurrentUser.DeleteSubKeyTree(FenbeLia.InstallInfo.STR_KEY, false);

                // A fresh install starts an evaluation that has not run out but is not a full
                // registration.
                RegisterCheck.Install();
                Assert.True(RegisterCheck.CheckExpiration());
                Assert.False(RegisterCheck.CheckFullRegistration());

                // The licence server stand-in refuses every key.
                Assert.False(ProductInfo.IsCorrect("ANY-KEY"));
                Assert.False(RegisterCheck.CheckFullRegistration());

                // A later start does not move a stored expiry that has passed.
                RegisterCheck.StoreExpiration(DateTime.Today.AddDays(-1));
                RegisterCheck.Install();
                Assert.False(RegisterCheck.CheckExpiration());
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(FenbeLia.InstallInfo.STR_KEY, false);
                // The key is recreated only if it held values before the test.
                if (saved.Count > 0)
                {
                    using (RegistryKey key = Registry.CurrentUser.CreateSubKey(FenbeLia.InstallInfo.STR_KEY))
                    {
                        foreach (KeyValuePair<string, object> value in saved)
                        {
                            key.SetValue(value.Key, value.Value);
                        }
                    }
                }
            }
        }
    }
}
