// The stand-in phone's console: one command a line from standard input, the screen after each.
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
