using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the console does, in a fresh data folder, with repeatable rolls, and drives
/// it with the console's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    private readonly string dataDir = Path.Combine(Path.GetTempPath(), "fishing-test-" + Guid.NewGuid().ToString("N"));
    private readonly TextWriter console = Console.Out;
    protected readonly StringWriter Output = new StringWriter();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("FISHING_DATA", dataDir);
        Console.SetOut(Output);
        UnityEngine.Random.InitState(7);
        Program.Start();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(dataDir, true);
    }

    protected static BoyStat Stat { get { return BoyStat.instance; } }

    protected static void Do(string commands)
    {
        foreach (string line in commands.Split('\n'))
        {
            string said = Program.Run(line);
            Assert.True(said.Length == 0 || line.Trim() == "show", said);
        }
    }

    protected static GameObject Obj(string name)
    {
        return EngineLoop.Objects.First(o => o.name == name);
    }

    protected static T Get<T>(string name)
    {
        return Obj(name).GetComponent<T>();
    }

    protected static string TextOf(string name)
    {
        return Get<UnityEngine.UI.Text>(name)?.text ?? Get<TMPro.TMP_Text>(name).text;
    }

    protected static void Load(string scene)
    {
        EngineLoop.LoadNow(scene);
        EngineLoop.Step(EngineLoop.FixedStep);
    }

    // Menu changes reach a new scene through the save, as in the game.
    protected static void Play(Action<BoyStat> setUp = null)
    {
        Load("MenuScene");
        setUp?.Invoke(Stat);
        Do("wait 0.04");
        Load("PlayScene");
    }

    protected static BoyController Boy { get { return Get<BoyController>("Boy"); } }
    protected static FishGenerator Fishes { get { return Get<FishGenerator>("Boy"); } }

    // One cast: throw, wait for the bite, hold for the given seconds, release and let it land.
    // The buff is fixed (8 changes nothing) so the gauge speed is known.
    protected static void Cast(float hold, int buff = 8, float after = 1.5f)
    {
        Do("tap ShootButton\nwait 2.6");
        Stat.FishBuff = buff;
        Do("down FishingButton\nwait " + hold.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\nup FishingButton\nwait " + after.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    protected const float Perfect = 0.6f;   // gauge 297.6
    protected const float Great = 0.5f;     // gauge 210.6
    protected const float Weak = 0.2f;      // gauge 39.6
    protected const float Capped = 0.62f;   // gauge 316.8, counted as 300
    protected const float TooLong = 0.64f;  // gauge 336.6, past maxgage: 0

    protected static int Landed()
    {
        return Fishes.FishObject.transform.childCount;
    }
}
