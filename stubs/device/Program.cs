// The stand-in phone's console: one command a line from standard input, the screen after each.
// Commands (ID is a resource id name): show; tap ID [N] (the N-th shown view of that id); type ID TEXT;
// item ID N; pick ID N; menu ID (menu home: the Up button; with a popup open, its item); button
// positive|negative|neutral; date Y M D; time H M; back; link URL (a link followed in the web page);
// start ACTIVITY KEY=VALUE...; quit. Lines starting with # are skipped.
using System;
using System.IO;

namespace Device
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The screens go to standard output; what the app writes to the console goes to the
            // error stream, as a phone's log would.
            TextWriter screen = Console.Out;
            Console.SetOut(Console.Error);
            using (var phone = new Phone(Phone.DefaultDataFolder))
            {
                screen.WriteLine(phone.Run("show"));
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
                    {
                        continue;
                    }
                    if (line == "quit")
                    {
                        break;
                    }
                    screen.WriteLine();
                    screen.WriteLine("> " + line);
                    screen.WriteLine(phone.Run(line));
                }
            }
            return 0;
        }
    }
}
