using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, on a new data folder, and runs player commands, keeping
/// what they print.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory("game").FullName;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Time.timeScale = 1;
        Input.acceleration = default;
        steer.wheelAngle = 0;
        ok_kontrol.sol_deger = ok_kontrol.sol_deger2 = ok_kontrol.sag_deger = ok_kontrol.sag_deger2 = false;
        EVP.VehicleStandardInput.gaz = EVP.VehicleStandardInput.fren = EVP.VehicleStandardInput.elFreni = 0;
        Environment.SetEnvironmentVariable("PROMO_JSON_URL", null);
        Console.SetOut(output);
        Scenes.Register();
        Player.Run(new StringReader(""));
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    protected string Do(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands)
            Player.Command(command);
        return output.ToString();
    }

    /// <summary>Starts the game again; PlayerPrefs are read back from the disk.</summary>
    protected string Restart()
    {
        Application.persistentDataPath += "/";
        output.GetStringBuilder().Clear();
        Player.Run(new StringReader(""));
        Player.Wait(0.05f);
        return output.ToString();
    }

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static T Get<T>(string name) => Find(name).GetComponent<T>();
    protected static int Scene => SceneManager.GetActiveScene().buildIndex;
    protected static bool Shown(string name) => Find(name) != null;
    protected static Vector3 At(string name) => Find(name).transform.localPosition;
}
