using CommandLine;

namespace Tools.WindowsRegistry
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // OnArgumentsParsed runs only when parsing succeeds. Otherwise the parser prints help
            // or errors.
            Parser.Default
                .ParseArguments<Options>(args)
                .WithParsed(OnArgumentsParsed);

            return 0;
       }

        private static void OnArgumentsParsed(Options options)
        {
            var deepLinkRegistrar = new DeepLinkRegistrar();
            deepLinkRegistrar.Register(options.InstallationLocation, options.Product);
        }
    }
}
