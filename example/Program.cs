/*
 * The start: builds the scene, runs the splash, then reads one command a line (one touch of the
 * screen each) and prints what the screen shows after it.
 */
using System;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            ConsolePlayer player = new ConsolePlayer();
            player.RunSplash();
            Console.WriteLine(player.Screen());
            string command;
            while ((command = Console.ReadLine()) != null)
            {
                Console.WriteLine("> " + command);
                player.Do(command);
                Console.WriteLine(player.Screen());
            }
        }
    }
}
