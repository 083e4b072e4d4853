// The start: builds the first story scene (an optional argument seeds the random rolls), then reads commands from standard input, one a line,
// and prints a status line after each.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        Scene.Story(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Console.Write(Host.Run(line));
            }
            catch (Exception e)
            {
                Console.WriteLine($"error: {(e.InnerException ?? e).Message}");
            }
            Console.WriteLine(Host.Status());
        }
    }
}
