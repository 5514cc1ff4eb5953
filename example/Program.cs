// The start: builds the scene, sends Start, then carries out a command a line from standard input
// and prints the state after each.
using System;

Scene scene = new Scene();
scene.Start();
string line;
while ((line = Console.ReadLine()) != null)
{
    try
    {
        scene.Command(line);
        Console.Write(scene.State());
    }
    catch (ArgumentException error)
    {
        Console.WriteLine(error.Message);
    }
}
