using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The game started as the text player starts it, with game time stepped.</summary>
class Game
{
    public readonly StringWriter Out = new StringWriter();
    public readonly Player Player;

    Game(float width, float height)
    {
        Player = new Player(Out);
        Player.Start(width, height);
    }

    /// <summary>A first start on a new data folder.</summary>
    public static Game New(float width = 1080, float height = 1920)
    {
        Fresh.DataFolder();
        return new Game(width, height);
    }

    /// <summary>A first start, past the start screen.</summary>
    public static Game Started()
    {
        Game game = New();
        game.Run("tap Start/button_start");
        return game;
    }

    /// <summary>Quits this game and starts it again on the same data folder.</summary>
    public Game Restart()
    {
        Player.Quit();
        return new Game(1080, 1920);
    }

    /// <summary>Runs commands and returns what they printed.</summary>
    public string Run(string commands)
    {
        Out.GetStringBuilder().Clear();
        Player.Run(commands);
        return Out.ToString();
    }

    /// <summary>Steps game time until done holds, for answers that come over real HTTP.</summary>
    public void Until(System.Func<bool> done)
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        while (!done() && clock.ElapsedMilliseconds < 10000)
        {
            Player.Advance(0.1f);
            System.Threading.Thread.Sleep(5);
        }
    }

    public GameObject Obj(string path) { return Player.Canvas.Find(path).gameObject; }
    public bool Shown(string path) { return Obj(path).activeInHierarchy; }
    public string Text(string path) { return Obj(path).GetComponent<Text>().text; }
}

/// <summary>Reads and sets the game's private fields and calls its private methods.</summary>
static class Priv
{
    const System.Reflection.BindingFlags All = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;

    public static T Get<T>(object o, string field) { return (T)o.GetType().GetField(field, All).GetValue(o); }
    public static void Set(object o, string field, object value) { o.GetType().GetField(field, All).SetValue(o, value); }
    public static void Call(object o, string method, params object[] args) { o.GetType().GetMethod(method, All).Invoke(o, args); }
}
