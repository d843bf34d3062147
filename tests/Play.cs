using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using AltaTro;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives Game1 as Program runs it: one frame at a time, keys through MonoGame's keyboard list,
/// mouse clicks as real X button events (xdotool), game state read back by reflection.
/// </summary>
static class Play
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    [DllImport("libc")]
    static extern int setenv(string name, string value, int overwrite);

    /// <summary>
    /// Each game starts SDL anew. Left to choose, SDL now and then takes a video driver other than
    /// X11 for a new game, whose window then gets no X pointer events; X11 is what the game runs on here.
    /// </summary>
    static Play() => setenv("SDL_VIDEODRIVER", "x11", 1);

    static List<Keys> keys => (List<Keys>)typeof(Keyboard)
        .GetField("_keys", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

    /// <summary>
    /// Creates the game as Program does, shows its window as the run loop does, and runs its first
    /// frame: the menu. Each later frame is one Update and one Draw, so a slow frame is not caught
    /// up with several Updates that would swallow a key or click before Draw sees it.
    /// </summary>
    public static Game1 Start()
    {
        var game = new Game1();
        game.IsFixedTimeStep = false;
        var show = typeof(Game).Assembly.GetType("Sdl+Window").GetField("Show").GetValue(null);
        ((Delegate)show).DynamicInvoke(game.Window.Handle);
        keys.Clear();
        game.RunOneFrame();
        return game;
    }

    /// <summary>Starts the program and clicks "Start New Game", then lays plain floor everywhere.</summary>
    public static Game1 NewGame()
    {
        var game = Start();
        Click(game, 400, 400);
        Clear(game);
        return game;
    }

    /// <summary>Plain floor everywhere, no items, and the building plan back at its start.</summary>
    public static void Clear(Game1 game)
    {
        for (int i = 0; i < 10000; i++)
        {
            game.Map.Maps[i, 0] = 0;
        }
        for (int i = 0; i < 50000; i++)
        {
            game.crystalore.CrystalOres[i, 0] = 4;
        }
        Call(Get<object>(game, "buildingAI"), "buildingstart");
    }

    /// <summary>One pass of the run loop with exactly these keys down: window events, then Update and Draw.</summary>
    public static void Frame(Game1 game, params Keys[] down)
    {
        Call(Platform(game), "SdlRunLoop");
        keys.Clear();
        keys.AddRange(down);
        game.RunOneFrame();
    }

    public static object Platform(Game1 game) => Get<object>(game, "Platform");

    /// <summary>Holds Up for that many frames.</summary>
    public static void Walk(Game1 game, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Frame(game, Keys.Up);
        }
    }

    /// <summary>A frame without the keys, then one with them: JustPressed sees them.</summary>
    public static void Press(Game1 game, params Keys[] down)
    {
        Frame(game);
        Frame(game, down);
    }

    /// <summary>
    /// Moves the pointer to window point (x, y) and lets the game see it there (debug painting
    /// reads the tile a frame late), then presses and releases the left button as a real X event
    /// (xdotool), a frame for each.
    /// </summary>
    public static void Click(Game1 game, int x, int y)
    {
        Mouse.SetPosition(x, y);
        Frame(game);
        Frame(game);
        Button(game, "mousedown", ButtonState.Pressed);
        Button(game, "mouseup", ButtonState.Released);
    }

    /// <summary>Sends the button event and waits until the window's events show it, then runs a frame.</summary>
    static void Button(Game1 game, string action, ButtonState state)
    {
        using (var process = Process.Start(new ProcessStartInfo("xdotool", action + " 1") { UseShellExecute = false }))
        {
            process.WaitForExit();
        }
        var waited = Stopwatch.StartNew();
        while (Mouse.GetState().LeftButton != state && waited.ElapsedMilliseconds < 2000)
        {
            Thread.Sleep(5);
            Call(Platform(game), "SdlRunLoop");
        }
        Frame(game);
    }

    /// <summary>Puts the player in the middle of a tile, with the collision history there too.</summary>
    public static void StandOn(Game1 game, int tile, float heading = 90)
    {
        float x = tile % 100 * 80 + 40, y = tile / 100 * 80 + 40;
        game.Player.Position = new Vector2(x, y);
        game.Player.player[0, 0] = heading;
        for (int i = 0; i < 8; i += 2)
        {
            game.Player.place[0, i] = x;
            game.Player.place[0, i + 1] = y;
        }
        Frame(game);
    }

    /// <summary>Lays an item of the given kind (0 ore, 1 crystal) in a tile and returns its slot.</summary>
    public static int Lay(Game1 game, int kind, int tile, int slot)
    {
        game.crystalore.CrystalOres[slot, 0] = kind;
        game.crystalore.CrystalOres[slot, 1] = tile % 100 * 80 + 30;
        game.crystalore.CrystalOres[slot, 2] = tile / 100 * 80 + 30;
        return slot;
    }

    /// <summary>Gives the player an item of the given carried kind (2 ore, 3 crystal) from a free slot.</summary>
    public static int Carry(Game1 game, int kind, int slot = 100)
    {
        game.crystalore.CrystalOres[slot, 0] = kind;
        game.Player.player[0, 5] = slot;
        game.Player.player[0, 7] = 1;
        return slot;
    }

    /// <summary>How many items of a kind lie in a tile.</summary>
    public static int Count(Game1 game, int kind, int tile)
    {
        int n = 0;
        for (int i = 0; i < 50000; i++)
        {
            if (game.crystalore.CrystalOres[i, 0] == kind && game.crystalore.CrystalOres[i, 3] == tile)
            {
                n++;
            }
        }
        return n;
    }

    public static T Get<T>(object target, string name) => (T)Field(target, name).GetValue(target);

    public static void Set(object target, string name, object value) => Field(target, name).SetValue(target, value);

    public static object Call(object target, string name, params object[] arguments) => target.GetType().GetMethod(name, Any).Invoke(target, arguments);

    static FieldInfo Field(object target, string name)
    {
        for (var type = target.GetType(); type != null; type = type.BaseType)
        {
            var field = type.GetField(name, Any);
            if (field != null)
            {
                return field;
            }
        }
        throw new MissingFieldException(target.GetType().Name, name);
    }
}
