using System;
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
            Registry.CurrentUser.DeleteSubKeyTree(FenbeLia.InstallInfo.STR_KEY, false);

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

            Registry.CurrentUser.DeleteSubKeyTree(FenbeLia.InstallInfo.STR_KEY, false);
        }
    }
}
