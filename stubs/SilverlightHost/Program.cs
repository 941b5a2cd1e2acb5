// Stand-in for the browser page that hosts the Silverlight plug-in: it starts the game's App in an
// 800 x 600 content area, then takes one command a line (click X, select X TEXT, value X N) and
// prints the screen as text after each.
using System;
using SilverlightStandIn;

namespace SilverlightHost
{
    public static class Program
    {
        public static int Main()
        {
            try
            {
                var host = PluginHost.Start(() => new WelnonexSilverlight.App());
                Console.Write(host.Screen());
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    if (line.Trim() == "")
                    {
                        continue;
                    }
                    Console.WriteLine("> " + line.Trim());
                    try
                    {
                        host.Command(line);
                    }
                    catch (ArgumentException e)
                    {
                        Console.Error.WriteLine(e.Message);
                        continue;
                    }
                    Console.Write(host.Screen());
                }
                host.Exit();
                return 0;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return 1;
            }
        }
    }
}
