/*
 * Tests each player job end to end by driving a real Game1 through Play. Start or NewGame builds
 * the game; Click, Press, Frame and StandOn feed it input and place the player frame by frame;
 * private fields are then read or set by reflection to check the outcome. Tiles are indexed row *
 * 100 + column on an 80 px grid, so tile 5050 has its centre at (4040, 4040). Item slots whose
 * column 0 holds 4 count as empty. Most tests start from NewGame, whose cleared map and items let
 * each test set out exactly the tiles and items it needs.
 */
using System;
using AltaTro;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

/// <summary>One test for each job a player can do, through the game as Program runs it.</summary>
public class JobTests
{
    /// <summary>
    /// Reads the private gameState field through Play.Get, which searches Game1 and its base types
    /// for it.
    /// </summary>
    static GameState State(Game1 game) => Play.Get<GameState>(game, "gameState");

    [Fact]
    public void Start_loads_all_content_and_shows_the_menu()
    {
        // Start runs only the first frame, so the menu must already be showing and all content
        // loaded by then.
        using var game = Play.Start();
        Assert.Equal(GameState.Menu, State(game));
        // The back buffer is 1024 x 736; the camera check below relies on its halves, 512 and 368,
        // as the screen centre.
        Assert.Equal(1024, game.GraphicsDevice.PresentationParameters.BackBufferWidth);
        Assert.Equal(736, game.GraphicsDevice.PresentationParameters.BackBufferHeight);
        int loaded = 0;
        // Every instance field of type Texture2D or SpriteFont, public or not, must be filled; the
        // count of 52 fails whenever such a field is added or removed, so it must change with
        // them.
        foreach (var field in typeof(Game1).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
        {
            if (field.FieldType == typeof(Texture2D) || field.FieldType == typeof(SpriteFont))
            {
                Assert.NotNull(field.GetValue(game));
                loaded++;
            }
        }
        Assert.Equal(52, loaded);
    }

    [Fact]
    public void Start_new_game_places_player_miner_and_tool_store()
    {
        using var game = Play.Start();
        // (400, 400) is the Start New Game button.
        Play.Click(game, 400, 400);
        Assert.Equal(GameState.Game, State(game));
        // place[0, 8] and place[0, 9] hold the start point, the same point R later returns the
        // player to.
        float x = game.Player.place[0, 8], y = game.Player.place[0, 9];
        // The start point lies 20 to 58 px from its tile's left and top edges, clear of the tile
        // borders.
        Assert.InRange(x % 80, 20, 58);
        Assert.InRange(y % 80, 20, 58);
        Assert.Equal(new Vector2(x + 50, y + 50), game.Miner.Position);
        Assert.Equal(202, game.Miner.miners[0, 3]);
        // Tile of the start point; for example (4050, 130) gives row 1, column 50, tile 150.
        int spawn = (int)y / 80 * 100 + (int)x / 80;
        // Code 5 sits one row above the start tile and code 25 on the start tile itself; when the
        // start is in row 0, both shift down to one and two rows below it.
        Assert.Equal(5, game.Map.Maps[spawn >= 100 ? spawn - 100 : spawn + 100, 0]);
        Assert.Equal(25, game.Map.Maps[spawn >= 100 ? spawn : spawn + 200, 0]);
        Assert.Equal(0, game.crystalore.Cristalcount);
        Assert.Equal(0, game.crystalore.orecount);
        // A new game has no items: all 50000 slots hold kind 4.
        for (int i = 0; i < 50000; i++)
        {
            Assert.Equal(4, game.crystalore.CrystalOres[i, 0]);
        }
    }

    [Fact]
    public void Continue_returns_to_the_running_game_and_does_nothing_before_one()
    {
        using var game = Play.Start();
        // (400, 440) is Continue; with no game started yet it must leave the menu showing.
        Play.Click(game, 400, 440);
        Assert.Equal(GameState.Menu, State(game));

        Play.Click(game, 400, 400);
        // Marks a tile so the check after Continue can tell that the same map was kept rather than
        // a new one made.
        game.Map.Maps[1234, 0] = 3;
        Play.Press(game, Keys.Escape);
        Assert.Equal(GameState.Menu, State(game));
        Play.Click(game, 400, 440);
        Assert.Equal(GameState.Game, State(game));
        Assert.Equal(3, game.Map.Maps[1234, 0]);
    }

    [Fact]
    public void Options_shows_its_screen_and_escape_goes_back()
    {
        using var game = Play.Start();
        // (400, 468) is Options.
        Play.Click(game, 400, 468);
        Assert.Equal(GameState.Options, State(game));
        Play.Press(game, Keys.Escape);
        Assert.Equal(GameState.Menu, State(game));
    }

    [Fact]
    public void Quit_asks_the_game_to_exit()
    {
        using var game = Play.Start();
        // (400, 500) is Quit; the platform's _isExiting field turning 1 shows that an exit was
        // asked for.
        Play.Click(game, 400, 500);
        Assert.Equal(1, Play.Get<int>(Play.Platform(game), "_isExiting"));
    }

    [Fact]
    public void Arrow_keys_turn_and_move_the_player_with_camera_and_miner_following()
    {
        using var game = Play.NewGame();
        // Starts at the centre of tile 5050, (4040, 4040), at heading 90.
        Play.StandOn(game, 5050, 90);
        var miner = game.Miner.Position;
        // Two frames of Right turn the heading from 90 to 95.
        Play.Frame(game, Keys.Right);
        Play.Frame(game, Keys.Right);
        Assert.Equal(95, game.Player.player[0, 0]);
        Play.Walk(game, 5);
        Play.Frame(game);
        // After five frames of Up at heading 95, the player has moved up and to the right of the
        // tile centre, and the miner has moved up as well.
        Assert.True(game.Player.Position.Y < 4040 && game.Player.Position.X > 4040);
        Assert.True(game.Miner.Position.Y < miner.Y);
        // The camera object keeps its matrix in its own private camera field. Its translation
        // keeps the player at the screen centre: a player at x 4100 gives a translation x of -4100
        // + 512 = -3588.
        var camera = Play.Get<Matrix>(Play.Get<object>(game, "camera"), "camera").Translation;
        Assert.Equal(-game.Player.Position.X + 512, camera.X, 3);
        Assert.Equal(-game.Player.Position.Y + 368, camera.Y, 3);
    }

    [Fact]
    public void Drilling_a_dirt_wall_just_run_into_turns_it_to_rubble_with_crystals()
    {
        using var game = Play.NewGame();
        // A wall of code 1 directly above tile 5050, with 20 in its column 2.
        game.Map.Maps[4950, 0] = 1;
        game.Map.Maps[4950, 2] = 20;
        Play.StandOn(game, 5050, 90);
        // Walks up until the private spaceD names the wall tile as the one ahead, and checks that
        // the wall has held the player in row 50.
        void RunIntoTheWall()
        {
            for (int i = 0; i < 60 && Play.Get<int>(game, "spaceD") != 4950; i++)
            {
                Play.Frame(game, Keys.Up);
            }
            Assert.Equal(4950, Play.Get<int>(game, "spaceD"));
            Assert.Equal(50, (int)game.Player.Position.Y / 80);
        }
        RunIntoTheWall();
        // After backing away for ten frames the wall is no longer just run into, so D must not
        // start the drill.
        for (int i = 0; i < 10; i++)
        {
            Play.Frame(game, Keys.Down);
        }
        Play.Press(game, Keys.D);
        Assert.False(Play.Get<bool>(game, "Fdrill"));

        RunIntoTheWall();
        Play.Press(game, Keys.D);
        Assert.True(Play.Get<bool>(game, "Fdrill"));
        // Runs frames until the wall tile changes, capped at 200 so that a drill that never
        // finishes fails the assertions below instead of looping.
        for (int i = 0; i < 200 && game.Map.Maps[4950, 0] == 1; i++)
        {
            Play.Frame(game);
        }
        // The wall becomes code 27 and leaves one to three crystals (kind 1) whose column 3 names
        // tile 4950.
        Assert.Equal(27, game.Map.Maps[4950, 0]);
        Assert.InRange(Play.Count(game, 1, 4950), 1, 3);
    }

    [Fact]
    public void Clearing_rubble_takes_two_steps_each_leaving_ore()
    {
        using var game = Play.NewGame();
        game.Map.Maps[5050, 0] = 27;
        Play.StandOn(game, 5050);
        Play.Press(game, Keys.S);
        // S schedules the first step 6 ahead of the clock: gametimeC is the due time and gametime
        // the current time.
        Assert.Equal(6, Play.Get<int>(game, "gametimeC") - (int)Play.Get<float>(game, "gametime"));
        // A due time of 0 is already past, so the next frame finishes the step without waiting.
        Play.Set(game, "gametimeC", 0);
        Play.Frame(game);
        // The first step turns 27 into 28 and leaves one or two ore (kind 0) in the tile.
        Assert.Equal(28, game.Map.Maps[5050, 0]);
        int ore = Play.Count(game, 0, 5050);
        Assert.InRange(ore, 1, 2);

        Play.Press(game, Keys.S);
        // The second step is due 3 ahead; it turns 28 into plain floor and adds one or two more
        // ore.
        Assert.Equal(3, Play.Get<int>(game, "gametimeC") - (int)Play.Get<float>(game, "gametime"));
        Play.Set(game, "gametimeC", 0);
        Play.Frame(game);
        Assert.Equal(0, game.Map.Maps[5050, 0]);
        Assert.InRange(Play.Count(game, 0, 5050) - ore, 1, 2);
    }

    [Fact]
    public void C_picks_up_a_crystal_and_L_with_O_an_ore()
    {
        using var game = Play.NewGame();
        Play.StandOn(game, 5050);
        // Lay puts items 30 px from the tile's top-left corner, here (4030, 4030), within reach of
        // the player at (4040, 4040).
        int crystal = Play.Lay(game, 1, 5050, 0);
        int ore = Play.Lay(game, 0, 5050, 1);
        Play.Press(game, Keys.C);
        // Picking up turns the crystal into kind 3, records its slot in player[0, 5] and sets
        // player[0, 7] to 1.
        Assert.Equal(3, game.crystalore.CrystalOres[crystal, 0]);
        Assert.Equal(crystal, game.Player.player[0, 5]);
        Assert.Equal(1, game.Player.player[0, 7]);

        // Empties the crystal's slot and clears player[0, 7] so the player's hands are free for
        // the ore.
        game.crystalore.CrystalOres[crystal, 0] = 4;
        game.Player.player[0, 7] = 0;
        // L is held alone for a frame and then with O, so O is newly pressed while L is down; the
        // ore becomes kind 2.
        Play.Frame(game, Keys.L);
        Play.Frame(game, Keys.L, Keys.O);
        Assert.Equal(2, game.crystalore.CrystalOres[ore, 0]);
        Assert.Equal(ore, game.Player.player[0, 5]);
        Assert.Equal(1, game.Player.player[0, 7]);
    }

    [Fact]
    public void U_stores_ore_in_the_tool_store_the_player_faces()
    {
        using var game = Play.NewGame();
        // A tool store (code 5) directly above, which heading 90 faces.
        game.Map.Maps[4950, 0] = 5;
        Play.StandOn(game, 5050, 90);
        int ore = Play.Carry(game, 2);
        Play.Press(game, Keys.U);
        // Storing turns the ore into kind 6 tied to the store's tile in column 3, counts it in
        // orecount and clears the carry flag.
        Assert.Equal(6, game.crystalore.CrystalOres[ore, 0]);
        Assert.Equal(4950, game.crystalore.CrystalOres[ore, 3]);
        Assert.Equal(1, game.crystalore.orecount);
        Assert.Equal(0, game.Player.player[0, 7]);
    }

    [Fact]
    public void R_returns_the_player_to_the_start_point()
    {
        using var game = Play.NewGame();
        // StandOn writes only place[0, 0] to place[0, 7], so these two fields still hold the start
        // point afterwards.
        var spawn = new Vector2(game.Player.place[0, 8], game.Player.place[0, 9]);
        Play.StandOn(game, 5050);
        Play.Press(game, Keys.R);
        Assert.Equal(spawn, game.Player.Position);
    }

    [Fact]
    public void Shift_on_the_truck_tile_takes_the_truck_and_shift_again_leaves_it()
    {
        using var game = Play.NewGame();
        // Tile 202, centre (200, 200), is where the truck is taken from.
        Play.StandOn(game, 202, 90);
        // Taking the truck sets player[0, 6] to the truck's index 0; leaving it sets -1.
        Play.Press(game, Keys.LeftShift);
        Assert.Equal(0, game.Player.player[0, 6]);
        Play.Walk(game, 5);
        Play.Frame(game);
        Assert.True(game.Player.Position.Y < 200);
        // While the truck is driven, its column 2 follows the player's y.
        Assert.Equal(game.Player.Position.Y, game.Trucks.trucks[0, 2], 3);
        Play.Press(game, Keys.LeftShift);
        Assert.Equal(-1, game.Player.player[0, 6]);
    }

    [Fact]
    public void A_power_station_with_a_stored_crystal_powers_its_paths_and_buildings()
    {
        using var game = Play.NewGame();
        // Codes 9 and 11 side by side; the path runs right along row 50 and turns down column 53
        // to a code 7 at tile 5353, just past the path's end.
        game.Map.Maps[5049, 0] = 9;
        game.Map.Maps[5050, 0] = 11;
        int[] path = { 5051, 5052, 5053, 5153, 5253 };
        foreach (int tile in path)
        {
            game.Map.Maps[tile, 0] = 23;
        }
        game.Map.Maps[5353, 0] = 7;
        game.crystalore.Cristalcount = 1;
        Play.Frame(game);
        // One frame powers everything joined, and each code rises by one: 9 to 10, 11 to 12, 23 to
        // 24 and 7 to 8.
        Assert.Equal(10, game.Map.Maps[5049, 0]);
        Assert.Equal(12, game.Map.Maps[5050, 0]);
        foreach (int tile in path)
        {
            Assert.Equal(24, game.Map.Maps[tile, 0]);
        }
        Assert.Equal(8, game.Map.Maps[5353, 0]);
    }

    [Fact]
    public void Delivered_material_builds_pad_station_support_station_and_path()
    {
        using var game = Play.NewGame();
        // A tool store alone: one frame plans a site of code 33 to its right, with a path site of
        // code 25 below that.
        game.Map.Maps[5050, 0] = 5;
        Play.Frame(game);
        Assert.Equal(33, game.Map.Maps[5051, 0]);
        Assert.Equal(25, game.Map.Maps[5151, 0]);

        int slot = 1000;
        for (int i = 0; i < 8; i++) Play.Lay(game, 0, 5051, slot++);
        Play.Frame(game);
        Play.Frame(game);
        // Eight ore finish the site as code 7, and a two-half station site, 34 and 35, is planned
        // beside it.
        Assert.Equal(7, game.Map.Maps[5051, 0]);
        Assert.Equal(34, game.Map.Maps[5052, 0]);
        Assert.Equal(35, game.Map.Maps[5053, 0]);

        // i % 2 alternates the twelve ore between the two halves, six each, and both crystals go
        // on the 35 half.
        for (int i = 0; i < 12; i++) Play.Lay(game, 0, 5052 + i % 2, slot++);
        for (int i = 0; i < 2; i++) Play.Lay(game, 1, 5053, slot++);
        Play.Frame(game);
        Play.Frame(game);
        // Both halves complete as 9 and 11, and a site of code 36 is planned two rows above the 35
        // half, at 5053 - 200 = 4853.
        Assert.Equal(9, game.Map.Maps[5052, 0]);
        Assert.Equal(11, game.Map.Maps[5053, 0]);
        Assert.Equal(36, game.Map.Maps[4853, 0]);

        // Fourteen ore and three crystals finish the 36 site as code 13. In the same frames, a
        // path site (31) at 6000 with two ore in slots from 10000 becomes path 23.
        for (int i = 0; i < 14; i++) Play.Lay(game, 0, 4853, slot++);
        for (int i = 0; i < 3; i++) Play.Lay(game, 1, 4853, slot++);
        game.Map.Maps[6000, 0] = 31;
        for (int i = 0; i < 2; i++) Play.Lay(game, 0, 6000, 10000 + i);
        Play.Frame(game);
        Play.Frame(game);
        Assert.Equal(13, game.Map.Maps[4853, 0]);
        Assert.Equal(23, game.Map.Maps[6000, 0]);
    }

    [Fact]
    public void Build_menu_places_a_tool_store_and_the_path_button_a_path_site()
    {
        using var game = Play.NewGame();
        Play.StandOn(game, 5050);
        // (70, 35) opens the build menu and (100, 50) is its tool store row: the store goes on the
        // player's tile, with a path site one row below.
        Play.Click(game, 70, 35);
        Play.Click(game, 100, 50);
        Assert.Equal(5, game.Map.Maps[5050, 0]);
        Assert.Equal(25, game.Map.Maps[5150, 0]);

        Play.StandOn(game, 5060);
        // (120, 20) is the path button, which marks the player's tile as a path site (31) at once.
        Play.Click(game, 120, 20);
        Assert.Equal(31, game.Map.Maps[5060, 0]);
    }

    [Fact]
    public void Debug_mode_paints_with_the_mouse_and_drives_the_truck()
    {
        using var game = Play.NewGame();
        Play.StandOn(game, 5050);
        // Holding D and O, then adding Enter while they are still held, switches on the private
        // Debug flag.
        Play.Frame(game, Keys.D, Keys.O);
        Play.Frame(game, Keys.D, Keys.O, Keys.Enter);
        Assert.True(Play.Get<bool>(game, "Debug"));

        // With the player centred at (512, 368), window point (600, 400) is world (4128, 4072):
        // column 51, row 50, tile 5051, which debug painting sets to 23.
        Play.Click(game, 600, 400);
        Assert.Equal(23, game.Map.Maps[5051, 0]);

        // Holding W in debug mode lowers the truck's column 1.
        float truck = game.Trucks.trucks[0, 1];
        for (int i = 0; i < 5; i++)
        {
            Play.Frame(game, Keys.W);
        }
        Assert.True(game.Trucks.trucks[0, 1] < truck);
    }

    [Fact]
    public void Escape_leaves_play_for_the_menu_and_F11_toggles_full_screen()
    {
        using var game = Play.NewGame();
        // The private GraphicsDeviceManager shows whether F11 switched full screen on and then off
        // again.
        var graphics = Play.Get<GraphicsDeviceManager>(game, "graphics");
        Play.Press(game, Keys.F11);
        Assert.True(graphics.IsFullScreen);
        Play.Press(game, Keys.F11);
        Assert.False(graphics.IsFullScreen);
        Play.Press(game, Keys.Escape);
        Assert.Equal(GameState.Menu, State(game));
    }
}
