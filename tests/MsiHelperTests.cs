/*
 * Checks that the cached installer package path is read from the registry, using keys the test
 * writes itself under the machine-wide installer UserData products tree. One product key has a
 * LocalPackage value, one has none, and a third product has no key at all; each of the three
 * asserts looks up one of these cases.
 */
using System;
using Alvovio.VELMERIX.Web.Common;
using Microsoft.Win32;
using Xunit;

namespace Alvovio.VELMERIX.Tests
{
    public class MsiHelperTests
    {
        private const string Products = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UserData\S-1-5-18\Products\";

        /// <summary>
        /// Runs before the test touches the registry. An existing MONO_REGISTRY_PATH is kept;
        /// otherwise a new empty folder is used, so the keys written below start from a blank hive.
        /// </summary>
        static MsiHelperTests()
        {
            // Mono's registry and the advapi32 stand-in both keep HKLM under this folder.
            if (Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") == null)
            {
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", ProgramRun.NewFolder());
            }
        }

        [Fact]
        public void CachedPackagePathIsReadFromTheProductsInstallProperties()
        {
            using (RegistryKey machine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            {
                // Product keys use Windows Installer's packed GUID form. Each of the first three
                // groups is reversed character by character, and each later byte has its two hex
                // digits swapped. For example, 1702359E becomes E9532071 and 9210 becomes 2901.
                using (RegistryKey product = machine.CreateSubKey(Products + @"E95320710BFCFBE4290143CC456D2251\InstallProperties"))
                {
                    product.SetValue("LocalPackage", @"C:\Windows\Installer\1a2b3c.msi");
                }
                // The InstallProperties key is created without a LocalPackage value. CreateSubKey
                // returns an open key, so it is disposed straight away.
                machine.CreateSubKey(Products + @"2143658790ABCDEF0123456789ABCDEF\InstallProperties").Dispose();
            }
            Assert.Equal(@"C:\Windows\Installer\1a2b3c.msi", MSIHelper.GetCachedMsiLocalPackagePath("{1702359E-CFB0-4EBF-9210-34CC54D62215}"));
            // No LocalPackage value: null; no key for the product: "".
            Assert.Null(MSIHelper.GetCachedMsiLocalPackagePath("{78563412-BA09-FEDC-1032-547698BADCFE}"));
            Assert.Equal("", MSIHelper.GetCachedMsiLocalPackagePath("{00000000-0000-0000-0000-000000000001}"));
        }
    }
}
