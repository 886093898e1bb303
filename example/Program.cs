using System;
using System.IO;

// The start: builds and loads the scene, then passes the commands of standard input on.
GameScene.Build(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
string line;
while ((line = Console.ReadLine()) != null)
{
    try
    {
        Console.Write(Commands.Run(line));
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + (e.InnerException ?? e).Message);
    }
}
