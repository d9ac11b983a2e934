// Starts the game: an optional WIDTHxHEIGHT sets the screen, then each line of standard input is
// a number of fixed steps or the name of an object to tap.
using System;

var size = (args.Length > 0 ? args[0] : "420x720").Split('x');
var scene = new Scene(int.Parse(size[0]), int.Parse(size[1]));
Console.WriteLine(scene.Show());
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine(scene.Handle(line));
}
