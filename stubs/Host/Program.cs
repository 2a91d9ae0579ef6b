// Stand-in for the Silverlight plug-in in its web page: loads the game, starts it and runs it, delivers the commands
// typed on standard input as a user's input and prints what the screen shows.
using System;
using System.IO;
using SilverlightHost;

namespace Host
{
    internal static class Program
    {
        private const string Usage = "commands: click PATH | press PATH X Y | move PATH X Y | type PATH TEXT | esc"
            + " | wait MS | show [PATH] | quit";

        /// <summary>
        /// Options: --page URL (the page address), --cookies FILE, --window WxH, --screen WxH.
        /// </summary>
        private static int Main(string[] args)
        {
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string value = args[i + 1];
                string[] size = value.Split('x');
                switch (args[i])
                {
                    case "--page":
                        PluginSettings.DocumentUri = value;
                        break;
                    case "--cookies":
                        PluginSettings.CookieFile = value;
                        break;
                    case "--window":
                        PluginSettings.WindowWidth = double.Parse(size[0]);
                        PluginSettings.WindowHeight = double.Parse(size[1]);
                        break;
                    case "--screen":
                        PluginSettings.ScreenWidth = double.Parse(size[0]);
                        PluginSettings.ScreenHeight = double.Parse(size[1]);
                        break;
                    default:
                        Console.Error.WriteLine("unknown option " + args[i]);
                        return 2;
                }
            }
            using (Plugin plugin = Plugin.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Shock.dll")))
            {
                Console.WriteLine("started; " + Usage);
                string line;
                while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
                {
                    try
                    {
                        Run(plugin, line.Trim());
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("error: " + e.Message);
                    }
                }
            }
            return 0;
        }

        private static void Run(Plugin plugin, string line)
        {
            string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                return;
            }
            switch (words[0] + "/" + words.Length)
            {
                case "click/2":
                case "click/3":
                    plugin.Click(string.Join(" ", words, 1, words.Length - 1));
                    break;
                case "press/3":
                case "move/3":
                    string[] at = words[2].Split(' ');
                    if (words[0] == "press")
                        plugin.Press(words[1], double.Parse(at[0]), double.Parse(at[1]));
                    else
                        plugin.Move(words[1], double.Parse(at[0]), double.Parse(at[1]));
                    break;
                case "type/3":
                    plugin.Type(words[1], words[2]);
                    break;
                case "type/2":
                    plugin.Type(words[1], "");
                    break;
                case "esc/1":
                    plugin.LeaveFullScreen();
                    break;
                case "wait/2":
                    plugin.Wait(int.Parse(words[1]));
                    break;
                case "show/1":
                    Console.Write(plugin.Show());
                    break;
                case "show/2":
                    Console.Write(plugin.Show(words[1]));
                    break;
                default:
                    Console.WriteLine("error: unknown command; " + Usage);
                    break;
            }
        }
    }
}
