// Stands in for the web server of the game's service ShockDataService: hosts it on this machine
// until standard input says quit or closes, or Ctrl-C.
using System;
using System.ServiceModel;
using System.Threading;

namespace ShockServer
{
    /// <summary>
    /// Starts the service host; the program's entry point.
    /// </summary>
    public static class Server
    {
        /// <summary>
        /// The start of every operation's action, as in Reference.cs.
        /// </summary>
        public const string Actions = "http://demo.games.example/Shock/IShockDataService/";

        /// <summary>
        /// The address in src/ServiceReferences.ClientConfig.
        /// </summary>
        public const string DefaultAddress = "http://localhost:8731/ShockDataService";

        /// <summary>
        /// Opens a host of a new service at the address, with BasicHttpBinding.
        /// </summary>
        public static ServiceHost Start(Uri address)
        {
            var host = new ServiceHost(new ShockDataService(), address);
            host.AddServiceEndpoint(typeof(IShockDataService), new BasicHttpBinding(), string.Empty);
            host.Open();
            return host;
        }

        /// <summary>
        /// Serves at the first argument's address, or the default one, until told to stop.
        /// </summary>
        public static void Main(string[] args)
        {
            var address = new Uri(args.Length > 0 ? args[0] : DefaultAddress);
            ServiceHost host = Start(address);
            Console.WriteLine("listening on {0}", address);
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                {
                }
                stop.Set();
            }) { IsBackground = true }.Start();
            stop.WaitOne();
            host.Close();
        }
    }
}
