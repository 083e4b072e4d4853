// The start: builds the first story scene, then reads commands from standard input, one a line,
// and prints a status line after each.
using System;

public static class Program
{
    public static void Main()
    {
        Scene.Story();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Host.Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine($"error: {(e.InnerException ?? e).Message}");
            }
            Console.WriteLine(Host.Status());
        }
    }
}
