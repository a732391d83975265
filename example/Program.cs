// The host: does Unity's part for the game's scripts. It loads "Main Menu", then reads one command
// a line from standard input until the input ends or `quit` (see README.md).
using System;
using UnityEngine;

public static class Program {
  public static void Main() {
    Scenes.Start();
    string line;
    while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
      Host.Run(line);
  }
}
