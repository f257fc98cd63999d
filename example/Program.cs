// The host's part and no more: creates the plug-in, calls the draw action named by the first argument
// with the key=value arguments, and prints what is left in the CAD stand-in's table.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MainFormWithIterface;
using Mrx.Plugin;

static class Program
{
    static int Main(string[] args)
    {
        IDrawMethod plugin = new DrawMethod_UT_Y_NCQM_D_0.DrawMethod_UT_Y_NCQM_D_0();
        var (names, draw) = plugin.DrawMethod();
        // With no argument, or an unknown draw name, only the offered names are printed and the
        // exit code is 1.
        if (args.Length == 0 || !names.Contains(args[0]))
        {
            Console.WriteLine("Draw methods offered: " + string.Join(", ", names));
            return 1;
        }
        var s = new Dictionary<string, string>();
        var d = new Dictionary<string, double>();
        foreach (string arg in args.Skip(1))
        {
            // The limit of 2 keeps any further '=' inside the value, and an argument without '='
            // gets an empty value.
            string[] pair = arg.Split(new[] { '=' }, 2);
            string value = pair.Length > 1 ? pair[1] : "";
            // Any value that parses as a number goes only to d, never to s. Invariant culture
            // makes "2.5" read the same under every locale.
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double number)) d[pair[0]] = number;
            else s[pair[0]] = value;
        }
        draw(s, d, new List<ulong>());
        foreach (var entry in CCreateObject.Objects)
        {
            Console.WriteLine($"object {entry.Key}, colour {entry.Value.Color}");
            Console.WriteLine("  points: " + string.Join(" ", entry.Value.Points));
            Console.WriteLine("  extended data: " + string.Join(", ", entry.Value.XData.Select(x => x.Key + "=" + x.Value)));
        }
        return 0;
    }
}
