// The host's part, which Unity plays for the game: it registers the five scenes (built in code by
// Scenes) and runs the engine stand-in's player from scene 0 on the commands read from standard input.
// GAME_DATA_PATH sets the folder for persistent data (PlayerPrefs, the promo image cache).
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Application.persistentDataPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "car-parking");
        Scenes.Register();
        Player.Run(Console.In);
    }
}
