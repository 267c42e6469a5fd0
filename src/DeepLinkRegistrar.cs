/*
 * Registers a custom URL scheme under the classes root, so that opening such a link starts the
 * product's launcher with the link as its argument. Register resolves the launcher path through
 * Products, builds the scheme, and then writes the scheme, icon and open-command keys through
 * RegistryHelper.
 */
using System;
using System.IO;

namespace Tools.WindowsRegistry
{
    public class DeepLinkRegistrar
    {
        private const string FriendlyName = "SeldaNia Protocol";

        public void Register(string installationDirectory, string product)
        {
            // Throws for an unsupported product before any key is written.
            var executableName = Products.GetExeName(product);
            var executableLocation = Path.Combine(installationDirectory, executableName);
            var registry = new RegistryHelper();
            var urlScheme = ConstructUrlScheme(product);
            Console.WriteLine($@"[DeepLinkRegistrar] Registering DeepLink at location: ""{executableLocation}"" for product: ""{product}"" with URL Scheme: {urlScheme}");

            // The empty "URL Protocol" value marks the key as a URL scheme, and the empty name
            // sets the key's default value.
            registry.RegisterClassesKey(
                urlScheme,
                new RegistryEntry<string>(string.Empty, $"URL:{FriendlyName}"),
                new RegistryEntry<string>("URL Protocol", string.Empty));
            
            registry.RegisterClassesKey(
                urlScheme + @"\DefaultIcon",
                new RegistryEntry<string>(string.Empty, $@"{executableLocation},1"));
            // Windows replaces %1 with the opened link, and the quotes keep spaces in the path or
            // link intact.
            registry.RegisterClassesKey(
                urlScheme + @"\shell\open\command",
                new RegistryEntry<string>(string.Empty, $@"""{executableLocation}"" ""%1"""));
        }

        /// <summary>
        /// The product is used as typed, e.g. "World" gives com.seldania.royalabc.World.
        /// </summary>
        private static string ConstructUrlScheme(string product) => $@"com.seldania.royalabc.{product}";
    }
}
