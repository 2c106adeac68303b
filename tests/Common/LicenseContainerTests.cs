/*
 * Checks which licence code LicenseContainer ends up using when the registry holds none, or holds
 * one that does not validate. The code in use is read from the non-public License property through
 * reflection.
 */
using System.Reflection;
using LogicNP.CryptoLicensing;
using Microsoft.Win32;
using Nordemex.MPP.Common;
using Xunit;

namespace Nordemex.MPP.Tests.Common
{
    [Collection("Registry")]
    public class LicenseContainerTests
    {
        public LicenseContainerTests() { TestSettings.Init(); }

        private static string Code(LicenseContainer lc)
        {
            var license = (CryptoLicense)typeof(LicenseContainer).GetProperty("License", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(lc, null);
            return license.LicenseCode;
        }

        [Fact]
        public void WithoutStoredLicenceTheEvaluationIsUsed()
        {
            // With false, no exception is raised when the key is already absent, so no stored
            // licence remains under License.
            Registry.CurrentUser.DeleteSubKeyTree(BaseConfig.RootRegKeyName + @"\License", false);
            var lc = LicenseContainer.Instance;
            Assert.True(lc.IsEvaluation);
            Assert.Equal("Evaluation", lc.Edition);
            Assert.Equal("EVAL-CODE", Code(lc));
            // A code that fails to apply returns false and leaves the evaluation code in use.
            Assert.False(lc.ApplyLicense("NOT-A-LICENCE"));
            Assert.Equal("EVAL-CODE", Code(lc));
        }

        [Fact]
        public void StoredLicenceThatDoesNotValidateFallsBackToEvaluation()
        {
            var root = BaseConfig.RootRegKeyName + @"\OtherLicense";
            using (var key = Registry.CurrentUser.CreateSubKey(root))
                key.SetValue("", "STORED-CODE");
            // The first argument is the registry path that holds STORED-CODE, and the last is the
            // evaluation code. Because the stored code does not validate, EVAL-2 is used.
            var lc = new LicenseContainer(@"HKEY_CURRENT_USER\" + root, "", "http://127.0.0.1/none", "EVAL-2");
            Assert.True(lc.IsEvaluation);
            Assert.Equal("EVAL-2", Code(lc));
        }
    }
}
