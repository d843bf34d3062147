/*
 * Tests the rules that the player jobs rest on, mostly with cases just inside and just outside a
 * limit. The cases cover walls against rubble and the map edge, drilling on foot and from the
 * truck, pick-up reach and carrying one item at a time, storing by heading, where building sites
 * are planned and how much material finishes them, and which paths power reaches. Each test starts
 * from Play.NewGame's cleared map and sets only the tiles and items it needs before running
 * frames.
 */
using AltaTro;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

/// <summary>The rules the jobs rest on: collisions, drilling, carrying, building, power and drawing.</summary>
public class RuleTests
{
    [Fact]
    public void A_wall_pushes_the_player_back_rubble_does_not_and_off_the_map_is_wall()
    {
        using var game = Play.NewGame();
        // A wall above tile 5050: forty frames of Up still leave the player in row 50.
        game.Map.Maps[4950, 0] = 1;
        Play.StandOn(game, 5050, 90);
        Play.Walk(game, 40);
        Assert.Equal(50, (int)game.Player.Position.Y / 80);

        // Rubble (27) in the same place lets the player through, past y 4000, the top of row 50.
        game.Map.Maps[4950, 0] = 27;
        Play.StandOn(game, 5050, 90);
        Play.Walk(game, 40);
        Assert.True(game.Player.Position.Y < 4000);

        // From tile 50 in row 0, walking up stops within one tile of the edge, so the area off the
        // map acts as wall.
        Play.StandOn(game, 50, 90);
        Play.Walk(game, 60);
        Assert.True(game.Player.Position.Y > -80);
    }

    [Fact]
    public void A_hard_wall_is_drilled_from_the_truck_at_its_rate_and_not_on_foot()
    {
        using var game = Play.NewGame();
        // A wall of code 3 above tile 202, with 100 in its column 2. spaceD is set directly, so
        // the drill aims at this wall without walking to it.
        game.Map.Maps[102, 0] = 3;
        game.Map.Maps[102, 2] = 100;
        Play.StandOn(game, 202, 90);
        Play.Set(game, "spaceD", 102);
        // From the truck, D starts the drill at a damage rate of 3.3, and a second D stops it.
        Play.Press(game, Keys.LeftShift);
        Play.Press(game, Keys.D);
        Assert.True(Play.Get<bool>(game, "Fdrill"));
        Assert.Equal(3.3f, Play.Get<float>(game, "damage"));
        Play.Press(game, Keys.D);
        Assert.False(Play.Get<bool>(game, "Fdrill"));

        // Off the truck, with player[0, 6] back at -1, the same D starts nothing.
        Play.Press(game, Keys.LeftShift);
        Assert.Equal(-1, game.Player.player[0, 6]);
        Play.Press(game, Keys.D);
        Assert.False(Play.Get<bool>(game, "Fdrill"));
    }

    [Fact]
    public void Pick_up_reaches_20_px_across_and_30_px_along()
    {
        using var game = Play.NewGame();
        Play.StandOn(game, 5050);
        var items = game.crystalore.CrystalOres;
        // The player is at (4040, 4040) facing up. Item 0 is 21 px across and item 1 is 31 px
        // along, both just out of reach, so C takes nothing.
        items[0, 0] = 1; items[0, 1] = 4061; items[0, 2] = 4040;
        items[1, 0] = 1; items[1, 1] = 4040; items[1, 2] = 4071;
        Play.Press(game, Keys.C);
        Assert.Equal(0, game.Player.player[0, 7]);

        // Item 2, 20 px across and 30 px along, lies exactly at the limit and is taken, while the
        // other two stay kind 1.
        items[2, 0] = 1; items[2, 1] = 4060; items[2, 2] = 4070;
        Play.Press(game, Keys.C);
        Assert.Equal(3, items[2, 0]);
        Assert.Equal(1, items[0, 0]);
        Assert.Equal(1, items[1, 0]);
    }

    [Fact]
    public void A_second_item_is_refused_while_one_is_carried()
    {
        using var game = Play.NewGame();
        Play.StandOn(game, 5050);
        // While a crystal is held in slot 100, neither L then O nor C may take anything: both
        // floor items stay as they are and the carried slot is unchanged.
        int carried = Play.Carry(game, 3);
        int ore = Play.Lay(game, 0, 5050, 0);
        int crystal = Play.Lay(game, 1, 5050, 1);
        Play.Frame(game, Keys.L);
        Play.Frame(game, Keys.L, Keys.O);
        Play.Press(game, Keys.C);
        Assert.Equal(0, game.crystalore.CrystalOres[ore, 0]);
        Assert.Equal(1, game.crystalore.CrystalOres[crystal, 0]);
        Assert.Equal(carried, game.Player.player[0, 5]);
        Assert.Equal(1, game.Player.player[0, 7]);
    }

    [Fact]
    public void U_stores_into_the_tool_store_on_the_side_the_player_faces_and_drops_otherwise()
    {
        using var game = Play.NewGame();
        // Heading 0 faces left, 90 up, 180 right and 270 down; for example, heading 180 from 5050
        // faces 5051.
        foreach (var (heading, store) in new[] { (0, 5049), (90, 4950), (180, 5051), (270, 5150) })
        {
            // Clearing for each case keeps the previous store and item from counting.
            Play.Clear(game);
            game.Map.Maps[store, 0] = 5;
            Play.StandOn(game, 5050, heading);
            int ore = Play.Carry(game, 2);
            Play.Press(game, Keys.U);
            Assert.Equal(6, game.crystalore.CrystalOres[ore, 0]);
            Assert.Equal(store, game.crystalore.CrystalOres[ore, 3]);
        }

        // A store on the left while facing right: the carried crystal is dropped as kind 1 on the
        // player's own tile.
        Play.Clear(game);
        game.Map.Maps[5049, 0] = 5;
        Play.StandOn(game, 5050, 180);
        int dropped = Play.Carry(game, 3);
        Play.Press(game, Keys.U);
        Assert.Equal(1, game.crystalore.CrystalOres[dropped, 0]);
        Assert.Equal(5050, game.crystalore.CrystalOres[dropped, 3]);
        Assert.Equal(0, game.Player.player[0, 7]);
    }

    [Fact]
    public void A_crystal_given_to_a_power_station_goes_to_the_tool_store()
    {
        using var game = Play.NewGame();
        // The tool store at 6000 is far from the station at 4949 and 4950, which the player faces
        // from below.
        game.Map.Maps[6000, 0] = 5;
        game.Map.Maps[4949, 0] = 9;
        game.Map.Maps[4950, 0] = 11;
        Play.StandOn(game, 5050, 90);
        int crystal = Play.Carry(game, 3);
        int before = game.crystalore.Cristalcount;
        Play.Press(game, Keys.U);
        // The crystal handed to the station becomes kind 5, tied to the tool store's tile 6000,
        // and adds one to Cristalcount.
        Assert.Equal(5, game.crystalore.CrystalOres[crystal, 0]);
        Assert.Equal(6000, game.crystalore.CrystalOres[crystal, 3]);
        Assert.Equal(before + 1, game.crystalore.Cristalcount);
    }

    [Fact]
    public void The_pad_is_planned_right_then_left_then_below_then_above_the_tool_store()
    {
        using var game = Play.NewGame();
        // Each case blocks (code 4) the positions tried before, so the pad moves from right of
        // store 350 (351) to its left (349), then two rows below (550), then two rows above (150).
        foreach (var (blocked, pad) in new[] { (new int[0], 351), (new[] { 351 }, 349), (new[] { 351, 349 }, 550), (new[] { 351, 349, 550 }, 150) })
        {
            Play.Clear(game);
            game.Map.Maps[350, 0] = 5;
            foreach (int tile in blocked)
            {
                game.Map.Maps[tile, 0] = 4;
            }
            Play.Frame(game);
            Assert.Equal(33, game.Map.Maps[pad, 0]);
            // The path site is always one row below the pad; for pad 150 that is 250, between the
            // pad and the store.
            Assert.Equal(25, game.Map.Maps[pad + 100, 0]);
        }
    }

    [Fact]
    public void A_site_is_finished_by_its_exact_delivery_and_not_one_short()
    {
        using var game = Play.NewGame();
        game.Map.Maps[5050, 0] = 5;
        Play.Frame(game);
        int slot = 0;
        // Seven ore leave the pad site (33) unchanged; the eighth finishes it as 7.
        for (int i = 0; i < 7; i++) Play.Lay(game, 0, 5051, slot++);
        Play.Frame(game);
        Play.Frame(game);
        Assert.Equal(33, game.Map.Maps[5051, 0]);
        Play.Lay(game, 0, 5051, slot++);
        Play.Frame(game);
        Play.Frame(game);
        Assert.Equal(7, game.Map.Maps[5051, 0]);

        // Twelve ore and one crystal leave half 35 unbuilt. A second crystal, laid on the other
        // half, finishes both, so crystals count across the pair.
        for (int i = 0; i < 12; i++) Play.Lay(game, 0, 5052 + i % 2, slot++);
        Play.Lay(game, 1, 5053, slot++);
        Play.Frame(game);
        Play.Frame(game);
        Assert.Equal(35, game.Map.Maps[5053, 0]);
        Play.Lay(game, 1, 5052, slot++);
        Play.Frame(game);
        Play.Frame(game);
        Assert.Equal(9, game.Map.Maps[5052, 0]);
        Assert.Equal(11, game.Map.Maps[5053, 0]);
    }

    [Fact]
    public void A_station_planned_above_a_pad_has_its_halves_side_by_side_over_its_path_and_completes()
    {
        using var game = Play.NewGame();
        // With the pad's right, left and two-rows-below tiles blocked, the station is planned two
        // rows above. Its halves sit at 4849 and 4850, with a path site at 4950 between them and
        // the pad.
        game.Map.Maps[5050, 0] = 7;
        foreach (int tile in new[] { 5051, 5049, 5250 })
        {
            game.Map.Maps[tile, 0] = 4;
        }
        Play.Frame(game);
        Assert.Equal(34, game.Map.Maps[4849, 0]);
        Assert.Equal(35, game.Map.Maps[4850, 0]);
        Assert.Equal(25, game.Map.Maps[4950, 0]);

        int slot = 0;
        // The same twelve ore and two crystals that finish a station beside a pad finish this one
        // too.
        for (int i = 0; i < 12; i++) Play.Lay(game, 0, 4849 + i % 2, slot++);
        for (int i = 0; i < 2; i++) Play.Lay(game, 1, 4849 + i, slot++);
        Play.Frame(game);
        Play.Frame(game);
        Assert.Equal(9, game.Map.Maps[4849, 0]);
        Assert.Equal(11, game.Map.Maps[4850, 0]);
    }

    [Fact]
    public void A_store_or_pad_in_the_last_rows_plans_nothing_past_the_end_of_the_map()
    {
        using var game = Play.NewGame();
        // Pads in rows 97 and 98 with both sides blocked get their station site two rows above, at
        // pad - 200, rather than below toward the end of the map.
        foreach (int pad in new[] { 9750, 9850 })
        {
            Play.Clear(game);
            game.Map.Maps[pad, 0] = 7;
            game.Map.Maps[pad + 1, 0] = 4;
            game.Map.Maps[pad - 1, 0] = 4;
            Play.Frame(game);
            Assert.Equal(35, game.Map.Maps[pad - 200, 0]);
        }

        // A building in the last row, at 9950, gets its site two rows above at 9750: a pad site
        // for code 5, a station site for code 7.
        foreach (var (building, planned) in new[] { (5, 33), (7, 35) })
        {
            Play.Clear(game);
            game.Map.Maps[9950, 0] = building;
            Play.Frame(game);
            Assert.Equal(planned, game.Map.Maps[9750, 0]);
        }
    }

    [Fact]
    public void Power_needs_a_stored_crystal_and_reaches_only_joined_paths()
    {
        using var game = Play.NewGame();
        // Path 5051 touches the station and is powered; path 6000, joined to nothing, stays 23.
        game.Map.Maps[5049, 0] = 9;
        game.Map.Maps[5050, 0] = 11;
        game.Map.Maps[5051, 0] = 23;
        game.Map.Maps[6000, 0] = 23;
        game.crystalore.Cristalcount = 1;
        Play.Frame(game);
        Assert.Equal(24, game.Map.Maps[5051, 0]);
        Assert.Equal(23, game.Map.Maps[6000, 0]);

        // With no stored crystal, the next frame returns the station and path to their unpowered
        // codes.
        game.crystalore.Cristalcount = 0;
        Play.Frame(game);
        Assert.Equal(9, game.Map.Maps[5049, 0]);
        Assert.Equal(11, game.Map.Maps[5050, 0]);
        Assert.Equal(23, game.Map.Maps[5051, 0]);
    }

    [Fact]
    public void Build_menu_rows_for_pad_and_stations_wait_for_their_unlock()
    {
        using var game = Play.NewGame();
        Play.StandOn(game, 5050);
        // The build menu's row at (100, 60) places nothing while no pad exists.
        Play.Click(game, 70, 35);
        Play.Click(game, 100, 60);
        Assert.Equal(0, game.Map.Maps[5050, 0]);

        // After one frame with a pad (7) anywhere on the map, the same clicks place a pad site on
        // the player's tile with a path site below it.
        game.Map.Maps[6000, 0] = 7;
        Play.Frame(game);
        Play.Click(game, 70, 35);
        Play.Click(game, 100, 60);
        Assert.Equal(33, game.Map.Maps[5050, 0]);
        Assert.Equal(25, game.Map.Maps[5150, 0]);
    }

    [Fact]
    public void The_map_is_drawn_down_to_its_last_rows()
    {
        using var game = Play.NewGame();
        game.Map.Maps[6051, 0] = 1;
        Play.StandOn(game, 6050);
        // Draw is called directly and the back buffer is read before any present. Window point
        // (600, 340) maps to world (4128, 4812), inside tile 6051, and must show exactly the
        // expected wall colour.
        Play.Call(game, "Draw", new GameTime());
        var pixel = new Color[1];
        game.GraphicsDevice.GetBackBufferData(new Rectangle(600, 340, 1, 1), pixel, 0, 1);
        Assert.Equal(new Color(0x6b, 0x44, 0x23), pixel[0]);
    }
}
