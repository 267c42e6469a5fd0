/*
 * Defines the two required switches that CommandLine binds. If either is missing, parsing fails
 * and no registration runs.
 */
using CommandLine;

namespace Tools.WindowsRegistry
{
    public class Options
    {
        [Option('l', "location", Required = true, HelpText = "The location of the installation")]
        public string InstallationLocation { get; set; }
        
        [Option('p', "product",
            Required = true,
            HelpText = "Specifies the product we will be registering for deep linking: 'Classroom' or 'World'")
        ]
        public string Product { get; set; }
    }
}
