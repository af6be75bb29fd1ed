/*
 * Dispatches on the first argument to one entry, passes it the remaining arguments and returns
 * that entry's exit code; a missing or unknown name prints usage and returns 2.
 */
using System;

namespace Examples
{
    /// <summary>
    /// One console for the parts' jobs: the first argument names the entry, the rest are its input.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            string entry = args.Length > 0 ? args[0] : string.Empty;
            // rest is args without its first element: with 3 arguments it has length 2 and the
            // copy starts at index 1; with none, both lengths are 0 and Array.Copy copies nothing.
            string[] rest = new string[Math.Max(0, args.Length - 1)];
            Array.Copy(args, args.Length - rest.Length, rest, 0, rest.Length);
            switch (entry)
            {
                case "search":
                    return SearchEntry.Run(rest);
                case "preferences":
                    return FactoryEntries.Preferences(rest);
                case "preference-control":
                    return FactoryEntries.PreferenceControl();
                case "md5":
                    return FactoryEntries.Md5(rest);
                case "rule":
                    return FactoryEntries.Rule(rest);
                case "odview":
                    return OdViewEntry.Run(rest);
                default:
                    Console.Error.WriteLine("usage: Examples.exe search <folder> <words> | preferences <file> | preference-control | md5 <file> <text> | rule <rule file> [name=value ...] | odview [seconds]");
                    return 2;
            }
        }
    }
}
