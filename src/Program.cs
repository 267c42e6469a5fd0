using CommandLine;

namespace Tools.WindowsRegistry
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // OnArgumentsParsed runs only when parsing succeeds. Otherwise the parser prints help
            // or errors, and errors other than a request for help or version exit with 1.
            return Parser.Default
                .ParseArguments<Options>(args)
                .WithParsed(OnArgumentsParsed)
                .MapResult(_ => 0, errors => errors.IsHelp() || errors.IsVersion() ? 0 : 1);
       }

        private static void OnArgumentsParsed(Options options)
        {
            var deepLinkRegistrar = new DeepLinkRegistrar();
            deepLinkRegistrar.Register(options.InstallationLocation, options.Product);
        }
    }
}
