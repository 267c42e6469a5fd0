/*
 * Checks what Program.Main and RegistryHelper write to the registry: a URL scheme under
 * ClassesRoot for a product, and values under CurrentUser. xUnit creates a new instance for each
 * test and disposes it afterwards, and both steps run Dispose, so each test starts and ends with
 * its keys deleted.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace Tools.WindowsRegistry.Tests
{
    // Writes to the host's registry (Mono's files under Linux) and removes what it wrote.
    public class RegistryTests : IDisposable
    {
        private const string UserKeyName = @"Software\SeldaNia";
        private const string NamedUserKeyName = @"Software\SeldaNia.Tests";
        /// <summary>
        /// UserKeyName is listed here so a copy wrongly written under ClassesRoot is removed too.
        /// </summary>
        private static readonly string[] ClassKeyNames =
            { "com.seldania.royalabc.world", "com.seldania.royalabc.Classroom", "com.seldania.royalabc.Arcade", UserKeyName };

        /// <summary>
        /// Leftover keys from an aborted run would otherwise decide the asserts.
        /// </summary>
        public RegistryTests() => Dispose();

        public void Dispose()
        {
            // With false, a key that does not exist is skipped rather than raising an error.
            foreach (var name in ClassKeyNames)
                Registry.ClassesRoot.DeleteSubKeyTree(name, false);
            Registry.CurrentUser.DeleteSubKeyTree(UserKeyName, false);
            Registry.CurrentUser.DeleteSubKeyTree(NamedUserKeyName, false);
        }

        [Fact]
        public void Main_RegistersTheSchemeOfAProductTypedInLowerCase()
        {
            var exe = Path.Combine("/opt/RoyalABC", "RoyalABC-World-Launcher.exe");

            // The product is given in lower case, and the key name keeps that case.
            Assert.Equal(0, Program.Main(new[] { "--location", "/opt/RoyalABC", "--product", "world" }));

            using (var key = Registry.ClassesRoot.OpenSubKey("com.seldania.royalabc.world"))
            {
                Assert.Equal("URL:SeldaNia Protocol", key.GetValue(""));
                Assert.Equal("", key.GetValue("URL Protocol"));
                Assert.Equal($"{exe},1", key.OpenSubKey("DefaultIcon").GetValue(""));
                Assert.Equal($"\"{exe}\" \"%1\"", key.OpenSubKey(@"shell\open\command").GetValue(""));
            }
        }

        [Fact]
        public void Main_WritesNoKeyForAnUnsupportedProductOrAMissingOption()
        {
            // An unsupported product throws, while a missing --location returns exit code 1.
            Assert.Throws<ArgumentOutOfRangeException>(() => Program.Main(new[] { "-l", "/opt/RoyalABC", "-p", "Arcade" }));
            Assert.Equal(1, Program.Main(new[] { "-p", "Classroom" }));

            Assert.Null(Registry.ClassesRoot.OpenSubKey("com.seldania.royalabc.Arcade"));
            Assert.Null(Registry.ClassesRoot.OpenSubKey("com.seldania.royalabc.Classroom"));
        }

        [Fact]
        public void RegisterUserKey_WritesUnderCurrentUser()
        {
            var registry = new RegistryHelper();

            registry.RegisterUserKey(new RegistryEntry<string>("Dir", "/opt/x"));
            // The overload without a key name writes under UserKeyName, and a null value reads
            // back as "".
            registry.RegisterUserKey(NamedUserKeyName, new RegistryEntry<string>("Empty", null));

            Assert.Equal("/opt/x", Registry.CurrentUser.OpenSubKey(UserKeyName).GetValue("Dir"));
            Assert.Equal("", Registry.CurrentUser.OpenSubKey(NamedUserKeyName).GetValue("Empty"));
            Assert.Null(Registry.ClassesRoot.OpenSubKey(UserKeyName));
        }
    }
}
