/*
 * Boots the game, prints its screen, then runs each input line as a command until input ends.
 */
using System;

public static class Program
{
    public static void Main()
    {
        Host.Boot();
        Console.Write(Host.Screenshot());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Console.Write(Host.Do(line));
        }
    }
}
