// The start: it does Unity's part for the game's scripts. It loads build scene 0, then runs one
// command a line from standard input (see Commands) until the input ends or the game quits.
using System;
using UnityEngine;

Commands.Run("scene 0");
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    try
    {
        var output = Commands.Run(line);
        if (output != "")
            Console.WriteLine(output);
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + e.Message);
    }
}
if (Engine.quit)
    Console.WriteLine("the game quit");
