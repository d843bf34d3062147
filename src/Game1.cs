/*
 * Runs the game loop for a menu and a top-down tile game where the player moves and turns, drills
 * walls, clears rubble, carries crystal and ore, enters trucks and places buildings. Update shifts
 * paired current and previous input states that the press helpers compare. In the Game state it
 * then runs collisions, timers and spawns against Map.Maps, a grid indexed row*100+column with
 * 80-pixel tiles. Draw renders a window of that grid, the items and the overlay, and also handles
 * some keys and clicks. Item slots in crystalore.CrystalOres move between loose, carried and
 * counted states, and power is rebuilt every frame just before the map is drawn.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AltaTro
{
    /// <summary>
    /// Holds all session state as fields. The helper objects receive this instance in calls such as
    /// camera.Update(this), buildingAI.building(this) and Map.mapinitalize(this), so public members
    /// here form part of the interface they work against.
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Created in the constructor, before Initialize runs. Draw toggles full screen through it,
        /// and the cursor and overlay offsets read the viewport size through its GraphicsDevice.
        /// </summary>
        private GraphicsDeviceManager graphics;
        /// <summary>
        /// Each pair holds this Update's state and the one before. IsHeld, JustPressed and
        /// IsReleased compare the two, so a key pressed and released entirely between two Updates
        /// is seen by none of them.
        /// </summary>
        private KeyboardState currentkeyboard, oldkeyboard;
        /// <summary>
        /// LeftClick and RightClick fire only on the Update where the button changed from released
        /// to pressed. The edge stays true until the next Update shifts the pair, so calls made in
        /// Update and in the following Draw see the same click.
        /// </summary>
        private MouseState currentmouse, oldmouse;

        /// <summary>
        /// Created in LoadContent. Draw opens and closes it once per call, and every drawing helper
        /// in this class writes into it only between those two calls.
        /// </summary>
        private SpriteBatch spriteBatch;

        /// <summary>
        /// Not assigned in the constructor or in Initialize, so it starts at GameState's zero
        /// value. Update branches on it, and Draw uses the camera-transformed batch only when it is
        /// Game.
        /// </summary>
        GameState gameState;

        //Drawing of the Map
        private Texture2D Dirtwall, Loosewall, Hardwall, Solidwall, PowerPath, PowerPathP, BuildingPower, BuildingPowerP,
        Rubble1, Rubble2, Dirt, ToolStore, ToolStoreP, TeleportPad, TeleportPadP, PowerStation1, PowerStation1P, PowerStation2,
        PowerStation2P, SupportStation, SupportStationP, SuperTeleport1, SuperTeleport1P, SuperTeleport2, SuperTeleport2P,
        UpgradeStation1, UpgradeStation1P, UpgradeStation2, UpgradeStation2P, BuildPowerPath,
        BuildBuildingSmall, BuildBuildingLarge1, BuildBuildingLarge2;



        /// <summary>
        /// Its width and height give the rotation origin for every player and miner sprite in
        /// PlayerDraw, whichever of the carrying, drilling or digging textures is actually drawn.
        /// </summary>
        public Texture2D miner;
        /// <summary>
        /// The carrying, drilling and digging variants are swapped in by PlayerDraw according to
        /// the player's flags. The drilltruck texture is drawn by TruckDraw, centred on its own
        /// size.
        /// </summary>
        private Texture2D cristal, ore, minerCrystal, minerOre, minerDrill, minerdigging, drilltruck;
        /// <summary>
        /// Water and Lava are drawn for tile codes 29 and 30. Backdrop fills the menu screen from
        /// the top-left corner (0,0).
        /// </summary>
        private Texture2D Water, Lava, Backdrop;
        /// <summary>
        /// GUIBuild and Powerpath_Build are drawn at the screen's top-left as the two clickable
        /// buttons. GUIGeneral sits at the bottom-right under the crystal and ore counters, and
        /// curser is the pointer on both the menu and the game screens.
        /// </summary>
        private Texture2D GUIBuild, GUIGeneral, Building_Menu, Powerpath_Build, Build_Info, curser;

        /// <summary>
        /// Miner, Trucks, Player, crystalore and Map are public, so code holding this Game1 can
        /// read and change them. Their arrays are addressed by fixed column numbers, and those
        /// numbers are explained below where the columns are used.
        /// </summary>
        public Miner Miner;
        public Trucks Trucks;
        /// <summary>
        /// Columns of player[0,k] used here: 0 is the heading in degrees, 4 is the value Up and
        /// Down change, 5 the carried item's slot, 6 the truck slot or -1 on foot, 7 the carried
        /// count, and 8 the load switch key. place[0,0..7] is a four-deep history of positions, and
        /// place[0,8..9] is the spawn point.
        /// </summary>
        public Player Player;
        /// <summary>
        /// Updated at the top of every Update and once more when a new game starts. Its camera
        /// matrix is applied only to the in-game sprite batch.
        /// </summary>
        private Camera camera;
        /// <summary>
        /// Slots 0 to 49999 are scanned, read as [slot,0] state, [slot,1] X and [slot,2] Y in
        /// pixels, and [slot,3] tile index. States: 0 is loose ore, 1 loose crystal, 2 carried ore,
        /// 3 carried crystal and 4 empty. States 5 and 6 are crystal and ore that Cristalcount and
        /// orecount include.
        /// </summary>
        public Cristal_Ore crystalore;
        /// <summary>
        /// building(this) is called twice in each in-game Update. Its fields TS, TP, PS, SS and TSL
        /// are written by the build menu or read by DropCode, and its have and need values fill the
        /// info panel.
        /// </summary>
        private Building_AI buildingAI;

        /// <summary>
        /// Maps[index,k] uses index = row*100 + column, with valid indices 0 to 9999 and 80-pixel
        /// tiles. Column 0 is the tile code, column 2 the wall strength that drilling wears down,
        /// and column 6 the counter that spreads power in PowerManagment.
        /// </summary>
        public Map Map;
        /// <summary>
        /// Arial is used for the HUD and debug text, and ArialB for the menu text and the
        /// placeholder screens.
        /// </summary>
        private SpriteFont Arial, ArialB;
        /// <summary>
        /// Holds whole seconds since start, truncated and then stored as a float. Drilling and
        /// RubbleClearing add to it to set their deadlines. Example: at 12.9 s it holds 12, so a
        /// clearing of code 27 started then finishes once TotalSeconds reaches 18.
        /// </summary>
        private float gametime;

        /// <summary>
        /// drawchecks prints a hint telling the player to get closer while this flag is true.
        /// </summary>
        public bool getcloser;
        //Checks
        private bool Fdrill = false, //For Seeing If The Player Is Drilling
                     Fclear = false, //For Seeing If The Player Is Clearing
                     Cristalchance = false, //For Generating More Cristal
                     Orechance = false, 
                     Debug = false,
                     crash = false, // For Qucik Detecting Walls
                     Powerstation = false, //Used To Check If There Is A Powerstation, Disable For Alpha
                     PSP = false, //If PowerStation Enables, It Shows Powerpaths| Disable For Alpha
                     BuildMenu = false, BuildMenu2 = false,
                     continuegame; // So You can exit out of the game without having one running down in the background


        //Vectors
        private Vector2 MousePosition, Build_Menu;

        //Collizion Detection 
        private int gametimeD, gametimeC;
        /// <summary>
        /// Tile code that collisions reads while it pushes the player back. Update, DropCode,
        /// Drawmap, MinerInitialize and usetruck have locals of the same name.
        /// </summary>
        private int Num;

        //Auto Generation Of Crystal 
        private int chance;
        /// <summary>
        /// Besides being the drill target, it also gives the tile where new crystal spawns.
        /// collisions sets it to the player's tile when the player moves outside a crash, and to
        /// the wall tile during a push-back.
        /// </summary>
        private int spaceD;//space of where you are drilling 
        /// <summary>
        /// Computed by MouseLocation at the end of Update from the MousePosition that the previous
        /// in-game Draw set. Debug painting checks that it lies between 0 and 9999 before writing
        /// with it.
        /// </summary>
        private int spaceM;//space of where you are looking with the mouse
        /// <summary>
        /// Recomputed from Player.Position by Maplocation and inside the collisions push-back loop.
        /// DropCode, RubbleClearing, usetruck, GUI, Drawmap's window and ore spawning all index
        /// Map.Maps with it.
        /// </summary>
        private int space;//space of where you are 
        /// <summary>
        /// Toggle shared by the D key and the Shift key handlers. It holds 1 after a drill start or
        /// a truck entry was tried, and 0 after a stop or an exit.
        /// </summary>
        private int B;//used to see if you cancel the drill action
        //Used For The Menus
        private int Time=180;
        /// <summary>
        /// Reset to 0 at each PickUpItems call, and set to 1 by either branch of its switch before
        /// the carried count is compared with it.
        /// </summary>
        private int maxload=0;

        //Damage Thingy
        float damage=0;

        /// <summary>
        /// The back-buffer size is applied here, before Initialize, so the window opens at that
        /// size from the start.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            // Every Content.Load path in LoadContent is resolved relative to this folder.
            Content.RootDirectory = "Content";

            //Sets The Window Mode To 1024x736
            graphics.PreferredBackBufferWidth = 1024;
            graphics.PreferredBackBufferHeight = 736;
            graphics.ApplyChanges();

        }

        /// <summary>
        /// base.Initialize must stay last, because the framework's Game.Initialize goes on to call
        /// LoadContent. The objects built here do not need textures, but Draw does.
        /// </summary>
        protected override void Initialize()
        {
            currentkeyboard = new KeyboardState();
            oldkeyboard = new KeyboardState();
            currentmouse = new MouseState();
            oldmouse = new MouseState();

            // Miner, Trucks and Player all start at (600,50), which Maplocation turns into tile
            // index 7. MinerInitialize later moves Player and Miner to a random walkable tile when
            // a game starts.
            Miner = new Miner(new Vector2(600,50));
            camera = new Camera();
            Trucks = new Trucks(new Vector2(600, 50));
            Player = new Player(new Vector2(600, 50));
            // Mapspace runs here once and again for each new game from the menu. Its content is
            // not needed until the Game state is entered.
            Map = new Map();
            Map.Mapspace();
            crystalore = new Cristal_Ore();
            buildingAI = new Building_AI();
            // Keeps the Continue Game menu entry inert until Start New Game has run at least once.
            continuegame = false;
            base.Initialize();
            
        }



        /// <summary>
        /// Called by the framework during base.Initialize. All textures and both fonts must be
        /// loaded before the first Draw, since Draw uses curser, Backdrop and the fonts in every
        /// state.
        /// </summary>
        protected override void LoadContent()
        {   spriteBatch = new SpriteBatch(GraphicsDevice);
            //Character Drawing
            miner = Content.Load<Texture2D>(@"Grafixs\Character\2D lego guy");
            minerCrystal = Content.Load<Texture2D>(@"Grafixs\Character\Lego Guy crystal");
            minerOre = Content.Load<Texture2D>(@"Grafixs\Character\Lego Guy Ore");
            minerDrill = Content.Load<Texture2D>(@"Grafixs\Character\Lego Guy drilling");
            minerdigging = Content.Load<Texture2D>(@"Grafixs\Character\Lego Guy digging");
            drilltruck = Content.Load<Texture2D>(@"Grafixs\Vehicals\Drill truck");
            //Buildings 
            ToolStore = Content.Load<Texture2D>(@"Grafixs\Buildings\ToolStore");
            ToolStoreP = Content.Load<Texture2D>(@"Grafixs\Buildings\ToolStoreP");
            TeleportPad = Content.Load<Texture2D>(@"Grafixs\Buildings\Teleportpad");
            TeleportPadP = Content.Load<Texture2D>(@"Grafixs\Buildings\TeleportpadP");
            PowerStation1 = Content.Load<Texture2D>(@"Grafixs\Buildings\PowerStation1");
            PowerStation1P = Content.Load<Texture2D>(@"Grafixs\Buildings\PowerStation1P");
            PowerStation2 = Content.Load<Texture2D>(@"Grafixs\Buildings\PowerStation2");
            PowerStation2P = Content.Load<Texture2D>(@"Grafixs\Buildings\PowerStation2P");
            SupportStation = Content.Load<Texture2D>(@"Grafixs\Buildings\SupportStation");
            SupportStationP = Content.Load<Texture2D>(@"Grafixs\Buildings\SupportStationP");
            SuperTeleport1 = Content.Load<Texture2D>(@"Grafixs\Buildings\SuperTeleportPad1");
            SuperTeleport1P = Content.Load<Texture2D>(@"Grafixs\Buildings\SuperTeleportPad1P");
            SuperTeleport2 = Content.Load<Texture2D>(@"Grafixs\Buildings\SuperTeleportpad2");
            SuperTeleport2P = Content.Load<Texture2D>(@"Grafixs\Buildings\SuperTeleportPad2P");
            UpgradeStation1 = Content.Load<Texture2D>(@"Grafixs\Buildings\UpgradeStation1");
            UpgradeStation1P = Content.Load<Texture2D>(@"Grafixs\Buildings\UpgradeStation1P");
            UpgradeStation2 = Content.Load<Texture2D>(@"Grafixs\Buildings\UpgradeStation2");
            UpgradeStation2P = Content.Load<Texture2D>(@"Grafixs\Buildings\UpgradeStation2P");
            //Walls
            Dirtwall = Content.Load<Texture2D>(@"Grafixs\Walls\ROCK01"); // have to use @ to be able to use \
            Loosewall = Content.Load<Texture2D>(@"Grafixs\Walls\ROCK02");
            Hardwall = Content.Load<Texture2D>(@"Grafixs\Walls\ROCK03");
            Solidwall = Content.Load<Texture2D>(@"Grafixs\Walls\ROCK05");
            //Floor / Path Drawing
            PowerPath = Content.Load<Texture2D>(@"Grafixs\Floors\Rock60"); // have to use @ to be able to use \
             PowerPathP = Content.Load<Texture2D>(@"Grafixs\Floors\ROCK71");
             BuildingPower= Content.Load<Texture2D>(@"Grafixs\Floors\ROCK76");
             BuildingPowerP = Content.Load<Texture2D>(@"Grafixs\Floors\Rock66");
             Rubble1 = Content.Load<Texture2D>(@"Grafixs\Floors\ROCK10");
             Rubble2 = Content.Load<Texture2D>(@"Grafixs\Floors\ROCK12");
             Dirt = Content.Load<Texture2D>(@"Grafixs\Floors\ROCK00");
             Water = Content.Load<Texture2D>(@"Grafixs\Floors\Rock45");
             Lava = Content.Load<Texture2D>(@"Grafixs\Floors\ROCK46");
             // Construction textures are drawn for codes 31 to 39, 41, 51 and 52. Code 31 comes
             // from the overlay's power-path button, and 33 to 36 from the build menu.
             BuildPowerPath = Content.Load<Texture2D>(@"Grafixs\Buildings\Building PowerPath");
             BuildBuildingLarge1 = Content.Load<Texture2D>(@"Grafixs\Buildings\Building Large 1");
             BuildBuildingLarge2 = Content.Load<Texture2D>(@"Grafixs\Buildings\Building Large 2");
             BuildBuildingSmall = Content.Load<Texture2D>(@"Grafixs\Buildings\Building small");
             
             
            //Crystal Drawing 
                Backdrop = Content.Load<Texture2D>(@"Grafixs\LEGO_Rock_Raiders_1");
             // cristal and ore are drawn unrotated, anchored at their top-left, at each slot's
             // stored pixel position by CristalOreDraw.
             cristal = Content.Load<Texture2D>(@"Grafixs\lego rock raiders cristal big");
             ore = Content.Load<Texture2D>(@"Grafixs\A000_OreTop");
             curser = Content.Load<Texture2D>(@"Grafixs\Curser");
              GUIBuild= Content.Load<Texture2D>(@"Grafixs\GUI\Build");
              GUIGeneral= Content.Load<Texture2D>(@"Grafixs\GUI\Crystal Ore Build");
              Building_Menu = Content.Load<Texture2D>(@"Grafixs\GUI\Building Menu");
              Powerpath_Build=Content.Load<Texture2D>(@"Grafixs\GUI\Build Power Path");
              Build_Info=Content.Load<Texture2D>(@"Grafixs\GUI\Building Info");
            
            
                // Fonts are loaded last and used by both the menu and the in-game text.
                Arial = Content.Load<SpriteFont>(@"Arial");
                ArialB = Content.Load<SpriteFont>(@"ArialB");
            
        }

        protected override void UnloadContent()
        {
            
        }

        /// <summary>
        /// Runs before each Draw. It refreshes input in every state, runs game logic only in Game
        /// and menu logic only in Menu. Inside Game the order matters: movement first, then
        /// collisions fixes space and spaceD, then the timers and key actions that read them.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            // The previous states must be saved before the new ones are read. Reading first would
            // make every current and previous pair equal, and no press would ever register.
            oldkeyboard = currentkeyboard;
            currentkeyboard = Keyboard.GetState();
            oldmouse = currentmouse;
            currentmouse = Mouse.GetState();

            // Truncated to whole seconds, so the deadlines set from it fall on second boundaries.
            gametime = (int)gameTime.TotalGameTime.TotalSeconds;
            // Runs in every state, so the camera stays updated even while the menu is shown.
            camera.Update(this);

            // Everything up to the matching brace runs only in the Game state. A state change made
            // inside takes effect for the checks that follow in this same Update.
            if(gameState == GameState.Game)
            {
                // Forwards and Backwards movement
                if (IsHeld(Keys.Up))
                {
                    Player.player[0, 4] += -.7f;
                }
                else if (IsHeld(Keys.Down))
                {
                    Player.player[0, 4] += .5f;
                }
                else
                {
                    // With neither key held, the value is set straight to 0 rather than eased
                    // toward it.
                    Player.player[0, 4] = 0f;
                }

                // Rotating movement
                if (IsHeld(Keys.Right) && !Fdrill && !Fclear)
                {
                    Player.player[0, 0] += 5; //turn right
                }
                if (IsHeld(Keys.Left) && !Fclear && !Fdrill)
                {
                    Player.player[0, 0] -= 5; //turn left
                }

                // Forwards and Backwards Decay after key has been released
                if (Player.player[0, 4] > 3)
                {
                    Player.player[0, 4] -= 1;
                }
                if (Player.player[0, 4] < -3)
                {
                    Player.player[0, 4] += 1;
                }
                // Only with Debug on: F1 to F4 set Miner.Rotate to fixed angles, and W, A, S and D
                // change truck slot 0. S and D still reach RubbleClearing and the drill toggle
                // later in this same Update.
                if(Debug)
                {
                    if(JustPressed(Keys.F4))
                    {
                        Miner.Rotate=90;
                    }
                    if (JustPressed(Keys.F3))
                    {
                        Miner.Rotate = 270;
                    }
                    if (JustPressed(Keys.F2))
                    {
                        Miner.Rotate = 225;
                    }
                    if (JustPressed(Keys.F1))
                    {
                        Miner.Rotate = 45;
                    }
                    // W and S step trucks[0,5] by the same 0.7 that Up uses, and A and D turn
                    // trucks[0,0] by 5, like the arrows.
                    if (IsHeld(Keys.W))
                    {
                        Trucks.trucks[0, 5] += -.7f;
                    }

                    if (IsHeld(Keys.A))
                    {
                        Trucks.trucks[0, 0] += 5;
                    }
                    if (IsHeld(Keys.D))
                    {
                        Trucks.trucks[0, 0] += -5;
                    }
                    if(IsHeld(Keys.S))
                    {
                        Trucks.trucks[0, 5] += .7f;
                    }
                }
                // keeps it at 360
                if (Player.player[0, 0] >= 360)
                {
                    Player.player[0, 0] = 1;
                }

                if (Player.player[0, 0] <= 0)
                {
                    Player.player[0, 0] = 359;
                }
               
                //Collision
                collisions();
                buildingAI.building(this);
                
                //Crystal
            if(JustPressed(Keys.U))
            {
                // Dropping is handled on Update's key edge, while picking up is handled in Draw by
                // PickUpItems.
                DropCode();
            }
            // Returns the player to the spawn point MinerInitialize stored. collisions next checks
            // this spot on the following Update.
            if (JustPressed(Keys.R))
            {
                Player.Position.X = Player.place[0, 8];
                Player.Position.Y = Player.place[0, 9];
            }
             // While Fdrill is set, the value at player[0,4] is held at 0, and the arrow turns
             // above are blocked.
             if (Fdrill)//drilling
             {
                 Player.player[0, 4] = 0;
                 
                
                // gametimeD is a deadline in whole seconds that moves forward by one per tick. If
                // frames run late, it catches up by one tick per Update rather than several at
                // once.
                if (gametimeD <= gameTime.TotalGameTime.TotalSeconds)
                {
                    gametimeD++;
                    // Each tick subtracts (int)damage from the wall's strength: 12.5 subtracts 12,
                    // 33.3 subtracts 33 and 3.3 subtracts 3. Example: a strength of 100 at damage
                    // 20 reaches 0 on the fifth tick.
                    Map.Maps[spaceD, 2] -= (int)damage;
                    if(Map.Maps[spaceD,2]<=0)
                    {
                        // The wall turns into rubble code 27. Cristalchance makes
                        // CristalOreHideShow, later in this same Update, spawn crystal on spaceD.
                        Map.Maps[spaceD, 0] = 27;
                        Fdrill=false;
                        damage = 0;
                        Cristalchance = true;
                    }
                }
             }
             // Clearing takes two separate presses of S: code 27 becomes 28 after six seconds, and
             // 28 then becomes dirt after three more. The value at player[0,4] is held at 0
             // meanwhile.
             if (Fclear)//Clearing
             {
                 Player.player[0, 4] = 0;
                 if (gametimeC <= gameTime.TotalGameTime.TotalSeconds)
                 {
                     // The tile read is the player's tile when the timer runs out. Any code other
                     // than 27 at that moment is set to 0.
                     if (Map.Maps[space, 0] == 27)
                     {
                         Map.Maps[space, 0] = 28;
                         Fclear = false;
                     }
                     else
                     {
                         Map.Maps[space, 0] = 0;
                         Fclear = false;
                     }

                     // Set after either stage, so ore spawns on the tile both when rubble thins
                     // and when it turns to dirt.
                     Orechance = true;
                 }
             }

             // The local Num is 1 whenever the test runs, so the test reduces to B == 0. When not
             // drilling, B is reset to 0 and Drilling is tried with B set to 1. A second press
             // while drilling finds B at 1 and stops.
             if (JustPressed(Keys.D))
             {
                 int Num=0;
                 Num+=1;
                 if(Fdrill==false){
                     B = 0;
                 }
                 // B becomes 1 even when Drilling finds nothing to drill. The next press still
                 // works, because Fdrill is false and resets B first.
                 if (Num == 1 && B == 0 || Num == 0 && B == 1)
                 {
                     B = 1;
                      Drilling();
                 }
                 else
                 {
                     B = 0;
                     Fdrill = false;
                 }
             }
             // These run every frame after collisions, so the space they use is the tile that
             // collisions left the player on.
             RubbleClearing();
             usetruck();
             Maplocation();
             // Second call of building(this) in this Update, made after Maplocation has refreshed
             // space.
             buildingAI.building(this);
             // Runs after the drilling and clearing blocks, so items spawned from a tile finished
             // this Update appear in the very next Draw.
             CristalOreHideShow();
             

             //cheat
             if (IsHeld(Keys.D) == true && IsHeld(Keys.O) == true)
             {
                 if (JustPressed(Keys.Enter))//For Toggling Debug Mode On/Off
                 {
                     if (Debug == true)
                     {
                         Debug = false;
                     }
                     else
                     {
                         Debug = true;
                     }
                 }
             }
             // Debug map painting. Every write uses the mouse tile spaceM, so it follows the
             // cursor's world position from the last Draw.
             if (Debug == true)
             {
                 // Writes later in this block overwrite earlier ones. With T held, a left click
                 // first paints 23 and then 7, and a right click first paints 0 and then 5.
                 if (spaceM > -1 && spaceM < 10000)
                 {
                     if (LeftClick() == true && IsHeld(Keys.P) == false)//For Mapping
                     {
                         Map.Maps[spaceM, 0] = 23;
                     }
                     if (RightClick() == true)
                     {
                         Map.Maps[spaceM, 0] = 0;
                     }

                     if (LeftClick() == true && IsHeld(Keys.P) == true)
                     {//For Power Station Testing
                         // Paints a 9, its 11 partner one column right, and a 25 at +101, one row
                         // down and one column right. This gives PowerManagment a station tile to
                         // find.
                         Map.Maps[spaceM, 0] = 9;

                         if (spaceM + 1 > -1 && spaceM + 1 <= 9999)
                         {
                             // The range check on +1 keeps the partner write inside indices 0 to
                             // 9999.
                             Map.Maps[spaceM + 1, 0] = 11;
                         }
                         if(spaceM+101<9999)
                         {
                             Map.Maps[spaceM+101,0]=25;
                         }
                     }
                     // Right click with T paints a 5 and left click with T paints a 7, each with a
                     // 25 directly below when that index is within bounds.
                     if (RightClick() == true && IsHeld(Keys.T) == true)
                     {//Tool Store Testing
                         Map.Maps[spaceM, 0] = 5;
                         if (spaceM+100 <= 9999)
                         {
                             Map.Maps[spaceM + 100, 0] = 25;
                         }
                     }
                     if (LeftClick() == true && IsHeld(Keys.T) == true)
                     {//Normal TP Testing
                         Map.Maps[spaceM, 0] = 7;
                         if (spaceM + 100 <= 9999)
                         {
                             Map.Maps[spaceM + 100, 0] = 25;
                         }
                     }
                 }
             }

             // In Game this sets GamePaused. The check just below then sees GamePaused with the
             // same fresh Escape and moves on to Menu, so one press reaches Menu and MenuState
             // runs in this same Update.
             if(JustPressed(Keys.Escape))
             {
                 gameState=GameState.GamePaused;
             }
            }
            // Escape from Credits, LoadGame or Options returns to Menu. GamePaused, as set above,
            // is left again within the same Update.
            if (gameState == GameState.Credits || gameState == GameState.GamePaused || gameState == GameState.LoadGame || gameState == GameState.Options)
            {
                if (JustPressed(Keys.Escape))
                {
                    gameState = GameState.Menu;
                }
            }
            // MenuState runs in the same Update that the state became Menu, so a click already
            // down then is acted on at once.
            if(gameState==GameState.Menu)
            {
                  MenuState();
            }

             // When MenuState has just set Game in this Update, an Escape pressed in the same
             // Update sends it straight back to Menu.
             if(gameState==GameState.Options||gameState==GameState.Credits||gameState==GameState.LoadGame||gameState==GameState.Game)
             {
                 if(JustPressed(Keys.Escape))
                 {
                     gameState=GameState.Menu;
                 }
             }
             // Runs in every state, after the game logic, using the world MousePosition that the
             // last in-game Draw computed.
             MouseLocation();
            base.Update(gameTime);
        }

        /// <summary>
        /// Draw also takes input: F11 here, and PickUpItems and GUI read key and mouse edges and
        /// change game state. Those edges come from the most recent Update.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.DarkGray);
            // Both flags are locals reset to false on every call, so the first test can't pass and
            // each fresh F11 goes through ToggleFullScreen.
            bool fullscreen = false;
            bool nofull = false;
            if (JustPressed(Keys.F11) && fullscreen != false)
            {
                graphics.IsFullScreen = false;
                fullscreen = false;
                nofull = true;
            }
            if (JustPressed(Keys.F11) && fullscreen == false)
            {
                graphics.ToggleFullScreen();
                fullscreen = true;
                nofull = true;
            }
            // Only the in-game batch gets camera.camera as its transform, so in-game draw
            // positions are world pixels. The menu and the other screens draw in screen pixels.
            if(gameState==GameState.Game)
            {
                spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, null, null, null, null, camera.camera);
            }
            else
            {
                spriteBatch.Begin();
            }
            
            

                // Immediate sorting draws in call order, so later calls cover earlier ones: tiles,
                // debug text, items, the overlay, then the Trucks, Player and Miner calls, and the
                // cursor last.
                if(gameState==GameState.Game)
                {
                    Drawmap();
                    drawchecks();
                    // Runs in Draw, so a C or O press is acted on here and not in Update. It runs
                    // after Drawmap and before CristalOreDraw, so a picked-up item is already
                    // hidden in this frame.
                    PickUpItems();
                    CristalOreDraw();
                    GUI();
                    
                    
                    //Player movement
                    Trucks.UpdateTruck(this);
                    Player.UpdatePlayer(this);
                    Miner.UpdateMiner(this);
                    //Mouse Cursor
                    MousePosition.X = currentmouse.X + (Player.Position.X - (graphics.GraphicsDevice.Viewport.Width / 2));
                    MousePosition.Y = currentmouse.Y + (Player.Position.Y - (graphics.GraphicsDevice.Viewport.Height / 2));
                    
                    
                    spriteBatch.Draw(curser, MousePosition, Color.White);
                
                    
                
                }
                // MenuState's click boxes are fixed pixel areas matched to this text at (340,368),
                // so moving the text means moving those boxes too.
                if(gameState == GameState.Menu)
                {
                    spriteBatch.Draw(Backdrop, new Vector2(0, 0), Color.White);
                    spriteBatch.DrawString(ArialB, "ORR-Mine Edition 0.3", new Vector2(5, 5), Color.Lime);

                    //temp Menu

                    spriteBatch.DrawString(ArialB, "\r\n- Start New Game\r\n- Continue Game\r\n- Options\r\n- Quit Game",new Vector2(340,368),Color.Lime);
                    // A blue dot follows the mouse, and a green one is drawn at the fixed point
                    // (645,576).
                    spriteBatch.DrawString(Arial, ".", new Vector2(currentmouse.X, currentmouse.Y), Color.Blue);
                    spriteBatch.DrawString(Arial, ".", new Vector2(645, 576), Color.Green);
                    
                    
                    spriteBatch.Draw(curser, new Vector2(currentmouse.X, currentmouse.Y), Color.White);
               

                }
                // These three states only show a message. Update's Escape handling is the only way
                // out of them.
                if(gameState == GameState.LoadGame || gameState == GameState.Credits || gameState == GameState.Options)
                {
                    spriteBatch.DrawString(ArialB, "This Function is not yet here\r\nPress ESC to get back to the main menu", new Vector2(300, (graphics.GraphicsDevice.Viewport.Height/2)), Color.Red);
                }
                
                    // Drawn in every state. In Game they pass through the camera transform, so
                    // they sit at world position (100,100) rather than at a fixed spot on screen.
                    spriteBatch.DrawString(Arial, "MX " + currentmouse.X, new Vector2(100, 100), Color.White);
                    spriteBatch.DrawString(Arial, "MY " + currentmouse.Y, new Vector2(100, 130), Color.White);


                // Debug readouts placed next to the player in world coordinates, plus the mouse
                // tile at a fixed world spot.
                if (gameState == GameState.Game)
                {
                    //Player rotation And speed testing
                    spriteBatch.DrawString(Arial, "Rotation: " + Player.Rotation, new Vector2(Player.Position.X + 10, Player.Position.Y + 10), Color.Blue);
                    spriteBatch.DrawString(Arial, "Rotate: " + Player.player[0, 0], new Vector2(Player.Position.X + 10, Player.Position.Y + 30), Color.Blue);
                    spriteBatch.DrawString(Arial, "spaceM:" + spaceM, new Vector2(10,280), Color.White);
            
                    spriteBatch.DrawString(Arial, "Rotate: " + Trucks.trucks[0, 0], new Vector2(Player.Position.X + 10, Player.Position.Y + 50), Color.Blue);
                }
            
            // Ends the single batch opened above; every helper that draws must be called before
            // this line.
            spriteBatch.End();
            base.Draw(gameTime);
        }

        /// <summary>
        /// True only when the key was down on both of the last two Updates, so it lags a new press
        /// by one Update. JustPressed covers that first Update.
        /// </summary>
        public bool IsHeld(Keys key)
        {
            if (currentkeyboard.IsKeyDown(key) && oldkeyboard.IsKeyDown(key))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only on the Update right after the key comes up.
        /// </summary>
        public bool IsReleased(Keys key)
        {
            if (currentkeyboard.IsKeyUp(key) && oldkeyboard.IsKeyDown(key))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True on exactly one Update per press. Draw sees the same value until the next Update
        /// shifts the pair.
        /// </summary>
        public bool JustPressed(Keys key)
        {
            if (currentkeyboard.IsKeyDown(key) && oldkeyboard.IsKeyUp(key))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Right-button edge, the same rule as LeftClick.
        /// </summary>
        public bool RightClick()
        {
            if (currentmouse.RightButton == ButtonState.Pressed && oldmouse.RightButton == ButtonState.Released)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fires once per press. The overlay, menu and debug painting can all react to the same
        /// click within one Update and the following Draw.
        /// </summary>
        public bool LeftClick()
        {
            if (currentmouse.LeftButton == ButtonState.Pressed && oldmouse.LeftButton == ButtonState.Released)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True while the left button stays down across two consecutive Updates, so it misses the
        /// first Update of a press.
        /// </summary>
        public bool LeftHeld()
        {
            if (currentmouse.LeftButton == ButtonState.Pressed && oldmouse.LeftButton == ButtonState.Pressed)
            {
                return true;
            }
            return false;
        }
        
        //Crystal Ore
        private void PickUpItems()
        {
            // Called from Draw. C picks up one crystal (loose 1 or counted 5), and L held with O
            // pressed picks up one ore (loose 0 or counted 6). Either only runs while the carried
            // count is below maxload.
            int a = 0;
            maxload = 0;
            bool Found = false;
            if (JustPressed(Keys.C))
            {
                // Both branches give 1, so the limit is 1 whatever player[0,8] holds.
                switch ((int)Player.player[0, 8]) //Changes How much you can pick up
                {
                    case 0:
                        maxload = 1;
                        break;
                    default:
                        maxload = 1;
                        break;
                }
                // The crystal scan starts at slot 0 and takes the first slot in range.
                if (Player.player[0, 7] < maxload)
                {
                    do
                    {
                        // Example: with the player at (600,50), a crystal at (615,75) is within
                        // ±20 in X and ±30 in Y and is taken; one at (625,50) is not.
                        if (crystalore.CrystalOres[a, 0] == 1 || crystalore.CrystalOres[a, 0] == 5)
                        {
                            // The box is tested against the item's stored top-left pixel, not its
                            // drawn centre.
                            if (crystalore.CrystalOres[a, 1] >= Player.Position.X - 20 && crystalore.CrystalOres[a, 1] <= Player.Position.X + 20)
                            { 
                                if (crystalore.CrystalOres[a, 2] <= Player.Position.Y + 30 && crystalore.CrystalOres[a, 2] >= Player.Position.Y - 30)
                                {
                                    if (maxload == 1)
                                    {
                                        Player.player[0, 5] = a;
                                        if (crystalore.CrystalOres[a, 0] == 5)
                                        {
                                            crystalore.Cristalcount -= 1;
                                        }
                                        // Taking a counted crystal also lowers Cristalcount, so a
                                        // crystal lifted off a store tile stops counting. The slot
                                        // goes to player[0,5] and the item becomes carried (3).
                                        crystalore.CrystalOres[a, 0] = 3;
                                        Player.player[0, 7] += 1;
                                        Found = true;
                                    }
                                }
                            }
                        }
                        a++;
                        // The loop ends at the first match, or after slot 49999 when nothing is in
                        // range, in which case nothing is carried.
                        if (a == 50000)
                        {
                            Found = true;
                        }
                    }
                    while (Found == false);
                }
            }
            // Ore pickup needs L to be held for two Updates, then a fresh O.
            if (IsHeld(Keys.L) && JustPressed(Keys.O))
            {
                switch ((int)Player.player[0, 8]) //Changes How much you can pick up
                {
                    case 0:
                        maxload = 1;
                        break;
                    default:
                        maxload = 1;
                        break;
                }
                if (Player.player[0, 7] < maxload)
                {
                    do
                    {
                        // Same box as for crystal: ±20 in X, ±30 in Y around the player.
                        if (crystalore.CrystalOres[a, 0] == 0 || crystalore.CrystalOres[a, 0] == 6)
                        {
                            if (crystalore.CrystalOres[a, 1] >= Player.Position.X - 20 && crystalore.CrystalOres[a, 1] <= Player.Position.X + 20)
                            {
                                if (crystalore.CrystalOres[a, 2] >= Player.Position.Y - 30 && crystalore.CrystalOres[a, 2] <= Player.Position.Y + 30)
                                {
                                    if (maxload == 1)
                                    {

                                        Player.player[0, 5] = a;
                                        if (crystalore.CrystalOres[a, 0] == 6)
                                        {
                                            crystalore.orecount -= 1;
                                        }
                                        // Carried ore is state 2. Taking counted ore (6) also
                                        // lowers orecount.
                                        crystalore.CrystalOres[a, 0] = 2;
                                        Player.player[0, 7] += 1;
                                        Found = true;
                                    }
                                }
                            }
                        }
                        a++;
                        if (a == 50000)
                        {
                            Found = true;
                        }
                    }
                    while (Found == false);
                }
            }
        }

        /// <summary>
        /// Runs on U while something is carried. The heading picks one neighbouring tile: 315..45
        /// the tile at space-1, 225..315 space+100, 135..225 space+1, and 45..135 space-100. If
        /// that tile is code 5 or 6, the item becomes a counted one placed on it. Otherwise the
        /// last block drops it loose at the player's feet.
        /// </summary>
        private void DropCode()
        {
            int Num, a, b, c;

             if (Player.player[0, 7] > 0)
                {
                    //Keep In Mind		//| south = 180'| southwest = 225'| west = 270'|
					//					//| southeast = 135 | NorthWest = 315'|
                    if ((Player.player[0, 0] >= 315 || Player.player[0, 0] <= 45) && (Map.Maps[space-1,0]==5 ||Map.Maps[space-1,0]==6))//Keep in mind	
                            //|North = 0/360 | East = 90 / -270 |
                            {
                                  // Tile index to pixels: row = index/100, column = index -
                                  // row*100, both times 80. Example: index 305 gives row 3, column
                                  // 5, so Y is 240 and X is 400.
                                  a=0;                          
                                 b=0;
                                 Player.player[0, 7] -= 1;
                                 Num=space-1;
                                 a = Num / 100;
                                 b = Num - a * 100;
                                 a *= 80;
                                 b *= 80;
                                 
                                // Carried ore (2) becomes counted ore (6), placed 20 pixels right
                                // of the tile edge, and orecount rises. Carried crystal (3)
                                // becomes counted crystal (5) on the edge, and Cristalcount rises.
                                // The second test sees the state the first may have written, but 6
                                // is neither 2 nor 3, so only one applies.
                                if(crystalore.CrystalOres[(int)Player.player[0,5],0]==2)
                                {
                                    crystalore.CrystalOres[(int)Player.player[0,5],0]=6;
                                     crystalore.CrystalOres[(int)Player.player[0,5],1]=b+20;
                                    crystalore.CrystalOres[(int)Player.player[0,5],2]=a;
                                    crystalore.orecount+=1;
                                }
                                if(crystalore.CrystalOres[(int)Player.player[0,5],0]==3)
                                {
                                    crystalore.CrystalOres[(int)Player.player[0,5],0]=5;
                                     crystalore.CrystalOres[(int)Player.player[0,5],1]=b;
                                    crystalore.CrystalOres[(int)Player.player[0,5],2]=a;
                                    crystalore.Cristalcount+=1;
                                }
                            }

                    // A heading of exactly 45, 135, 225 or 315 falls inside two of these ranges.
                    // Each matching branch with a store tile takes its own decrement of the
                    // carried count.
                    if ((Player.player[0, 0] >= 225 && Player.player[0, 0] <= 315)&& (Map.Maps[space+100,0]==5||Map.Maps[space+100,0]==6))
                            {
                                Num=0;
                                a=0;
                                b=0;
                                Player.player[0, 7] -= 1;
                                Num=space+100;
                                 a = Num / 100;
                                 b = Num - a * 100;
                                 a *= 80;
                                 b *= 80;
                                 
                                if(crystalore.CrystalOres[(int)Player.player[0,5],0]==2)
                                {
                                    crystalore.CrystalOres[(int)Player.player[0,5],0]=6;
                                     crystalore.CrystalOres[(int)Player.player[0,5],1]=b+20;
                                    crystalore.CrystalOres[(int)Player.player[0,5],2]=a;
                                    crystalore.orecount+=1;

                                }
                                if(crystalore.CrystalOres[(int)Player.player[0,5],0]==3)
                                {
                                    crystalore.CrystalOres[(int)Player.player[0,5],0]=5;
                                     crystalore.CrystalOres[(int)Player.player[0,5],1]=b;
                                    crystalore.CrystalOres[(int)Player.player[0,5],2]=a;
                                    crystalore.Cristalcount+=1;
                                }
                    }

                    // Same conversion and state change as the other directions, aimed at the tile
                    // one column to the right.
                    if ((Player.player[0, 0] >= 135 && Player.player[0, 0] <= 225)&& (Map.Maps[space+1,0]==5||Map.Maps[space+1,0]==6))
                            {
                                 Num=0;
                                 a=0;
                                 b=0;
                                Player.player[0, 7] -= 1;
                                Num=space+1;
                                 a = Num / 100;
                                 b = Num - a * 100;
                                 a *= 80;
                                 b *= 80;
                                 
                                if(crystalore.CrystalOres[(int)Player.player[0,5],0]==2)
                                {
                                    crystalore.CrystalOres[(int)Player.player[0,5],0]=6;
                                     crystalore.CrystalOres[(int)Player.player[0,5],1]=b+20;
                                    crystalore.CrystalOres[(int)Player.player[0,5],2]=a;
                                    crystalore.orecount+=1;

                                }
                                if(crystalore.CrystalOres[(int)Player.player[0,5],0]==3)
                                {
                                    crystalore.CrystalOres[(int)Player.player[0,5],0]=5;
                                     crystalore.CrystalOres[(int)Player.player[0,5],1]=b;
                                    crystalore.CrystalOres[(int)Player.player[0,5],2]=a;
                                    crystalore.Cristalcount+=1;
                                }
                            }

                    // Facing 45..135 checks the tile one row up, first confirming that the index
                    // lies in 0..9999. Besides 5 and 6 it also accepts codes 11 and 12.
                    if ((Player.player[0, 0] >= 45 && Player.player[0, 0] <= 135))
                            {
                                 a=0;
                                 b=0;
                                 c=0;
                                    Num=0;
                                    if(space-100<10000&&space-100>-1){
                                if(Map.Maps[space-100,0]==5||Map.Maps[space-100,0]==6||Map.Maps[space-100,0]==11||Map.Maps[space-100,0]==12)
                                {
                                    c = space - 100;
                                    a = c / 100;
                                    b = c - a * 100;
                                    a *= 80;
                                    b *= 80;
                                    if(Map.Maps[space-100,0]==11||Map.Maps[space-100,0]==12)
                                    {
                                        if(crystalore.CrystalOres[(int)Player.player[0,5],0]==3)
                                        {
                                       Player.player[0, 7] -= 1;
                                       // For an 11 or 12 tile, a carried crystal is placed on the
                                       // tile whose index buildingAI.TSL holds, converted to
                                       // pixels the same way. Carried ore meets neither test
                                       // there, so it stays carried and is handled by the final
                                       // block.
                                       c = buildingAI.TSL;
                                       a = c / 100;
                                       b = c - a * 100;
                                       a *= 80;
                                       b *= 80;
                                       crystalore.CrystalOres[(int)Player.player[0,5],0]=5;
                                       crystalore.CrystalOres[(int)Player.player[0,5],1]=b;
                                       crystalore.CrystalOres[(int)Player.player[0,5],2]=a;
                                       crystalore.Cristalcount+=1;
                                        }
                                    }
                                    // For a 5 or 6 tile above, both ore and crystal are taken,
                                    // with the same offsets as the other directions.
                                    if(Map.Maps[space-100,0]==5||Map.Maps[space-100,0]==6)
                                    {
                                        if(crystalore.CrystalOres[(int)Player.player[0,5],0]==2)
                                        {
                                            Player.player[0, 7] -= 1;
                                            crystalore.CrystalOres[(int)Player.player[0,5],0]=6;
                                             crystalore.CrystalOres[(int)Player.player[0,5],1]=b+20;
                                            crystalore.CrystalOres[(int)Player.player[0,5],2]=a;
                                            crystalore.orecount+=1;
                                        }

                                        if(crystalore.CrystalOres[(int)Player.player[0,5],0]==3)
                                        {
                                            Player.player[0, 7] -= 1;
                                            crystalore.CrystalOres[(int)Player.player[0,5],0]=5;
                                             crystalore.CrystalOres[(int)Player.player[0,5],1]=b;
                                            crystalore.CrystalOres[(int)Player.player[0,5],2]=a;
                                            crystalore.Cristalcount+=1;
                                        }
                                    }
                                }
                            }
                            }
                    // If none of the branches took the item, the count is still above 0 and the
                    // item is dropped loose at the player's truncated position. Example: carrying
                    // one crystal, facing 200, with a code 5 tile at space+1: that branch drops
                    // the count to 0, so this block is skipped.
                    if (Player.player[0, 7] > 0)
                    {
                       
                        Player.player[0, 7] -= 1;
                        if (crystalore.CrystalOres[(int)Player.player[0,5],0]==2)
                        {
                            // Ore returns to state 0 and crystal to state 1, so PickUpItems can
                            // take either again.
                            crystalore.CrystalOres[(int)Player.player[0,5],0]=0;
                            crystalore.CrystalOres[(int)Player.player[0,5],1]=(int)Player.Position.X;
                            crystalore.CrystalOres[(int)Player.player[0,5],2]=(int)Player.Position.Y;
                        }

                        if (crystalore.CrystalOres[(int)Player.player[0,5],0]==3)
                        {
                            crystalore.CrystalOres[(int)Player.player[0,5],0]=1;
                            crystalore.CrystalOres[(int)Player.player[0,5],1]=(int)Player.Position.X;
                            crystalore.CrystalOres[(int)Player.player[0,5],2]=(int)Player.Position.Y;
                        }
                    }
                }
            
        }

        //Map
        private void Drawmap()
        {
            // Scans all 10000 indices each frame and draws only those inside a window around the
            // player's tile space.
            int a=0;
            bool b= false;
             int Num,X,Y;
            //Not sure, If This is the best way to do the Power Balance, just looks kinda lag inducing
            //Will try to simplify this for alpha if there is not to much in game that needs the grid
            PowerManagment();


            do{
             // The window runs from five rows up to five rows down, seven columns each side, with
             // rows two and one above covered by one continuous span from space-207 to space-93.
             // These are plain index spans, so near column 0 or 99 they include tiles from the far
             // end of the neighbouring row, drawn at their own positions.
             if((a >= space - 507 && a <= space - 493) || (a >= space - 407 && a <= space - 393) || (a >= space - 307 && a <= space - 293) ||
                (a >= space - 207 && a <= space - 193) || (a >= space - 207 && a <= space - 93) ||
                (a >= space - 7 && a <= space + 7) || (a >= space + 93 && a <= space + 107) || (a >= space + 193 && a <= space + 207) ||
                (a >= space + 293 && a <= space + 307) || (a >= space + 393 && a <= space + 407) ||
                (a >= space + 493 && a <= space + 507))
             {
                 Num = 0;
                 X = 0;
                 Y = 0;
                // Same index-to-pixel split as DropCode: index 1234 is row 12, column 34, drawn at
                // (2720, 960).
                Num=Map.Maps[a,0];
                Y=a/100;
                X=a-(Y*100);
                Y*=80;
                X*=80;
                // Codes 1 to 30 each have their own texture. Codes 31 to 39, 41, 51 and 52 share
                // the construction textures.
                switch (Num)
                {
                    case 1:
                        spriteBatch.Draw(Dirtwall, new Vector2(X, Y), Color.White);
                        break;
                    case 2:
                        spriteBatch.Draw(Loosewall, new Vector2(X, Y), Color.White);
                        break;
                    case 3:
                        spriteBatch.Draw(Hardwall, new Vector2(X, Y), Color.White);
                        break;
                    case 4:
                        spriteBatch.Draw(Solidwall, new Vector2(X, Y), Color.White);
                        break;
                    case 5:
                        spriteBatch.Draw(ToolStore, new Vector2(X, Y), Color.White);
                        break;
                    case 6:
                        spriteBatch.Draw(ToolStoreP, new Vector2(X, Y), Color.White);
                        break;
                    case 7:
                        spriteBatch.Draw(TeleportPad, new Vector2(X, Y), Color.White);
                        break;
                    case 8:
                        spriteBatch.Draw(TeleportPadP, new Vector2(X, Y), Color.White);
                        break;
                    case 9:
                        spriteBatch.Draw(PowerStation1, new Vector2(X, Y), Color.White);
                        break;
                    case 10:
                        spriteBatch.Draw(PowerStation1P, new Vector2(X, Y), Color.White);
                        break;
                    case 11:
                        spriteBatch.Draw(PowerStation2, new Vector2(X, Y), Color.White);
                        break;
                    case 12:
                        spriteBatch.Draw(PowerStation2P, new Vector2(X, Y), Color.White);
                        break;
                    case 13:
                        spriteBatch.Draw(SupportStation, new Vector2(X, Y), Color.White);
                        break;
                    case 14:
                        spriteBatch.Draw(SupportStationP, new Vector2(X, Y), Color.White);
                        break;
                    case 15:
                        spriteBatch.Draw(SuperTeleport1, new Vector2(X, Y), Color.White);
                        break;
                    case 16:
                        spriteBatch.Draw(SuperTeleport1P, new Vector2(X, Y), Color.White);
                        break;
                    case 17:
                        spriteBatch.Draw(SuperTeleport2, new Vector2(X, Y), Color.White);
                        break;
                    case 18:
                        spriteBatch.Draw(SuperTeleport2P, new Vector2(X, Y), Color.White);
                        break;
                    case 19:
                        spriteBatch.Draw(UpgradeStation1, new Vector2(X, Y), Color.White);
                        break;
                    case 20:
                        spriteBatch.Draw(UpgradeStation1P, new Vector2(X, Y), Color.White);
                        break;
                    case 21:
                        spriteBatch.Draw(UpgradeStation2, new Vector2(X, Y), Color.White);
                        break;
                    case 22:
                      spriteBatch.Draw(UpgradeStation2P, new Vector2(X, Y), Color.White);
                      break;
                    case 23:
                      spriteBatch.Draw(PowerPath, new Vector2(X, Y), Color.White);
                      break;
                    case 24:
                       spriteBatch.Draw(PowerPathP, new Vector2(X, Y), Color.White);
                       break;
                    case 25:
                         spriteBatch.Draw(BuildingPower, new Vector2(X, Y), Color.White);
                        break;
                    case 26:
                        spriteBatch.Draw(BuildingPowerP, new Vector2(X, Y), Color.White);
                        break;
                    case 27:
                        spriteBatch.Draw(Rubble1, new Vector2(X, Y), Color.White);
                        break;
                    case 28:
                        spriteBatch.Draw(Rubble2, new Vector2(X, Y), Color.White);
                        break;
                    case 29:
                        spriteBatch.Draw(Water, new Vector2(X, Y), Color.White);
                        break;
                    case 30:
                        spriteBatch.Draw(Lava, new Vector2(X, Y), Color.White);
                        break;
                    case 31:
                        spriteBatch.Draw(BuildPowerPath, new Vector2(X, Y), Color.White);
                        break;
                    case 32:
                        spriteBatch.Draw(BuildBuildingSmall, new Vector2(X, Y), Color.White);
                        break;
                    case 33:
                        spriteBatch.Draw(BuildBuildingSmall, new Vector2(X, Y), Color.White);
                        break;
                    case 34:
                        spriteBatch.Draw(BuildBuildingLarge1, new Vector2(X, Y), Color.White);
                        break;
                    case 35:
                        spriteBatch.Draw(BuildBuildingLarge2, new Vector2(X, Y), Color.White);
                        break;
                    case 36:
                        spriteBatch.Draw(BuildBuildingSmall, new Vector2(X, Y), Color.White);
                        break;
                    case 37:
                        spriteBatch.Draw(BuildBuildingLarge1, new Vector2(X, Y), Color.White);
                        break;
                    case 38:
                        spriteBatch.Draw(BuildBuildingLarge2, new Vector2(X, Y), Color.White);
                        break;
                    case 39:
                        spriteBatch.Draw(BuildBuildingSmall, new Vector2(X, Y), Color.White);
                        break;
                    case 41:
                        spriteBatch.Draw(BuildBuildingSmall, new Vector2(X, Y), Color.White);
                        break;
                    case 51:
                      spriteBatch.Draw(BuildBuildingLarge2, new Vector2(X, Y), Color.White);
                     break;
                    case 52:
                      spriteBatch.Draw(BuildBuildingLarge1, new Vector2(X, Y), Color.White);
                     break;
                    // Code 0, codes 40 and 42 to 50, any code above 52, and negative codes are
                    // drawn as Dirt.
                    default:
                        spriteBatch.Draw(Dirt, new Vector2(X, Y), Color.White);
                        break;
                }
            }
             a++;
             if(a==10000)
             {
                 b=true;
             }
            }while(b==false);
        }
        /// <summary>
        /// Walks every tile once in index order and writes partner tiles next to building codes.
        /// Because the scan moves forward, a partner written ahead is visited later and may write
        /// back over the tile that created it.
        /// </summary>
        private void MapInitialize()
        {
            //Very first Check, This is mainly going to be for tally poles only
            int a = 0;
            bool b = false;
            do
            {
                switch (Map.Maps[a,0])
                {
                    case 5:
                        // a < 90 keeps a+10 below 100, so these pad writes happen only for tiles
                        // in row 0, columns 0 to 89, and land ten columns to the right.
                        if (a < 90)
                        {
                            Map.Maps[a+10,0]=25;
                        }
                        break;
                    case 6:
                        if (a < 90)
                        {
                            Map.Maps[a+10,0]=25;
                        }
                        break;
                    case 7:
                        if (a < 90)
                        {
                            Map.Maps[a+10,0]=25;
                        }
                        break;
                    case 8:
                        if (a < 90)
                        {
                            Map.Maps[a+10,0]=25;
                        }
                        break;
                    case 9:
                        // Codes 9 and 10 both write 11, not 12, one column right.
                        Map.Maps[a+1,0]=11;
                        break;
                    case 10:
                        // When the scan reaches that 11, it writes 9 one column left, so a
                        // starting 10 ends up as 9.
                        Map.Maps[a+1, 0] = 11;
                        break;
                    case 11:
                        if (a < 90)
                            {
                            Map.Maps[a+10,0]=25;
                        }
                        // 11 writes its partner 9 one column left; 12 writes 10 there.
                        Map.Maps[a-1,0]=9;
                        break;
                    case 12:
                        if (a < 90)
                            {
                            Map.Maps[a+10,0]=25;
                        }
                        Map.Maps[a-1,0]=10;
                        break;
                    case 13:
                        if (a < 90)
                        {
                            Map.Maps[a+10,0]=25;
                        }
                        break;
                    case 14:
                         if (a < 90)
                        {
                            Map.Maps[a+10,0]=25;
                        }
                        break;

                   case 15:
                        if (a < 90)
                        {
                            Map.Maps[a+10,0]=25;
                        }
                        // 15 and 16 write their partners 17 and 18 one column right. When the scan
                        // reaches those, they write 15 and 16 back one column left.
                        Map.Maps[a+1, 0] = 17;
                        break;
                    case 16:
                        if (a < 90)
                        {
                            Map.Maps[a+10,0]=25;
                        }
                        Map.Maps[a+1,0]=18;
                        break;
                    case 17:
                        if (a < 90)
                        {
                            Map.Maps[a+10,0]=25;
                        }
                        Map.Maps[a-1,0]=15;
                        break;
                    case 18:
                        if (a < 90)
                        {
                            Map.Maps[a+10,0]=25;
                        }
                        Map.Maps[a-1,0]=16;
                        break;
                    // 19 and 20 put 21 and 22 ten columns right in row 0, with no 25 pad.
                    case 19:
                        if (a < 90)
                        {
                            Map.Maps[a+10,0]=21;
                        }
                        break;
                    case 20:
                        if (a < 90)
                        {
                            Map.Maps[a+10,0]=22;
                        }
                        break;
                    case 21:
                        if (a < 9)
                        {
                            Map.Maps[a-10,0]=19;
                        }
                         break;
                    case 22:
                        if (a < 9)
                         {
                            Map.Maps[a-10,0]=20;
                         }
                        break;
                }
                a++;
                if (a == 10000)
                {
                    b = true;
                }
            }
            while (b == false);
        }
        /// <summary>
        /// Converts the player's pixel position into the tile index stored in space.
        /// </summary>
        private void Maplocation()
        {
            // Example: (600,50) gives row 0, column 7, index 7. The casts truncate toward zero, so
            // anything from -79 to 79 on an axis lands in row or column 0. An X of 8000 gives
            // column 100, which is the same index as the next row's column 0.
            space = ((int)Player.Position.Y/80)*100;
            space += (int)Player.Position.X/80;
        }
        /// <summary>
        /// Same conversion as Maplocation, applied to the world cursor position.
        /// </summary>
        private void MouseLocation()
        {
            spaceM = ((int)MousePosition.Y/80)*100;
            spaceM += (int)MousePosition.X/80;
        }
        //Collisions
        public void collisions()
        {
            // Checks the tile under the player and pushes the player back out of any tile whose
            // code isn't accepted. Place[0,0..1] is the newest good position, followed by [2..3],
            // [4..5] and [6..7].
            int X, Y;
            bool border = false;
            int Walltype,c;
            // Refreshes space so the tile read below matches the player's position after this
            // Update's movement.
            Maplocation();
            if(crash==false)
            {
                // While crash is false and the player has moved off the newest stored spot, the
                // history shifts oldest-first: [6,7] takes [4,5], [4,5] takes [2,3], and [2,3]
                // takes [0,1]. The first two copies don't touch [0,0] or [0,1], so all three tests
                // pass together. Copying newest-first would spread one position into every slot.
                if (Player.place[0, 0] != Player.Position.X || Player.place[0, 1] != Player.Position.Y)
                {
                    Player.place[0, 6] = Player.place[0, 4];
                    Player.place[0, 7] = Player.place[0, 5];
                }
                if (Player.place[0, 0] != Player.Position.X || Player.place[0, 1] != Player.Position.Y)
                {
                    Player.place[0, 4] = Player.place[0, 2];
                    Player.place[0, 5] = Player.place[0, 3];
                }
                if (Player.place[0, 0] != Player.Position.X || Player.place[0, 1] != Player.Position.Y)
                {
                    Player.place[0, 2] = Player.place[0, 0];
                    Player.place[0, 3] = Player.place[0, 1];
                    // Moving on leaves the wall last hit, so D drills only a wall just run into.
                    spaceD = space;
                }
            }
                    X = (int)Player.place[0, 0];
                    Y = (int)Player.place[0, 1];

                    if(JustPressed(Keys.G))
                    {
                        Walltype=space;
                    }
                    // The range check guards the array read, and everything outside 0..9999
                    // becomes code 4 for the switch.
                    if (space > -1 && space < 10000)
                    {
                        Walltype = Map.Maps[space, 0];
                    }
                    else
                    {
                        Walltype = 4;
                    }

                // Three outcomes: walkable codes record the position, listed building codes record
                // nothing, and every other code runs the push-back in default.
                switch (Walltype)
                {
                   // Walkable codes: dirt (0), paths and building pads 23 to 26, rubble 27 and 28,
                   // and 31. The position is stored truncated to whole pixels as the newest good
                   // spot.
                   case 0://dirt
                        Player.place[0,0]=(int)Player.Position.X;
                        Player.place[0,1]=(int)Player.Position.Y;
                       break;
                   case 23://PowerPath
                        Player.place[0,0]=(int)Player.Position.X;
                        Player.place[0,1]=(int)Player.Position.Y;
                       break;
                   case 24://PowerPathP
                       Player.place[0,0]=(int)Player.Position.X;
                        Player.place[0,1]=(int)Player.Position.Y;
                       break;
                   case 25://Buildings Path
                       Player.place[0,0]=(int)Player.Position.X;
                        Player.place[0,1]=(int)Player.Position.Y;
                       break;
                    case 26://BuildingsPathB
                       Player.place[0,0]=(int)Player.Position.X;
                        Player.place[0,1]=(int)Player.Position.Y;
                       break;
                    case 27://Rubble1
                       Player.place[0,0]=(int)Player.Position.X;
                        Player.place[0,1]=(int)Player.Position.Y;
                       break;
                    case 28://Rubble2
                       Player.place[0,0]=(int)Player.Position.X;
                        Player.place[0,1]=(int)Player.Position.Y;
                       break;
                    case 31://BuildPowerPath
                       Player.place[0,0]=(int)Player.Position.X;
                        Player.place[0,1]=(int)Player.Position.Y;
                       break;
                   // Codes 32 to 39, 41 to 49 and 51 to 59 neither push back nor record a
                   // position, so the last stored spot stays the one from before the player
                   // stepped on. 40 and 50 are not listed and go to default.
                   case 32:
                       break;
                    case 33: 
                       break;
                    case 34:
                       break;
                    case 35:
                       break;
                    case 36:
                       break;
                    case 37:
                       break;
                    case 38:
                       break;
                    case 39:
                       break;
                    case 41:
                       break;
                    case 42:
                       break; 
                    case 43:
                       break;
                    case 44:
                       break;
                    case 45:
                       break;
                    case 46:
                       break;
                    case 47:
                       break;
                    case 48:
                       break;
                    case 49:
                       break;
                    case 51:
                       break;
                    case 52:
                       break;
                    case 53:
                       break;
                    case 54:
                       break;
                    case 55:
                       break;
                    case 56:
                       break;
                    case 57:
                       break;
                    case 58:
                       break;
                    case 59:                      
                       break;

                    // Walls 1 to 4, building codes 5 to 22, water 29, lava 30 and off-map all end
                    // up here. spaceD points at the tile just hit. crash stays true until the
                    // player is found on a different code, which also pauses the history shift
                    // above.
                    default:
                        {
                            spaceD = space;
                            crash = true;
                            c = 0;
                            do
                            {
                                space = ((int)Player.Position.Y / 80) * 100;
                                space += (int)Player.Position.X / 80;
                                // Off the map counts as solid wall here too.
                                Num = space > -1 && space < 10000 ? Map.Maps[space, 0] : 4;
                                // Each pass first re-reads the tile under the player, then
                                // restores one older position. That restore is tested at the start
                                // of the next pass, so pass 1 checks the result of pass 0.
                                if (Num != Walltype)
                                {
                                    border = true;
                                    crash = false;
                                }
                                if (border == false)
                                {
                                    // Passes 0 to 3 restore the newest to the oldest stored spot.
                                    // Example: if going back to [0,0..1] still leaves the player
                                    // on the same wall code, pass 1 detects it and tries [2,3].
                                    if(c==0)
                                    {
                                        
                                        Player.Position.X = Player.place[0, 0];
                                        Player.Position.Y = Player.place[0, 1];
                                    }

                                    if (c == 1)
                                    {
                                       
                                        Player.Position.X = Player.place[0, 2];
                                        Player.Position.Y = Player.place[0, 3];
                                    }
                                    if (c == 2)
                                    {
                                       
                                        Player.Position.X = Player.place[0, 4];
                                        Player.Position.Y = Player.place[0, 5];
                                    }
                                    if (c == 3)
                                    {
                                        
                                        Player.Position.X = Player.place[0, 6];
                                        Player.Position.Y = Player.place[0, 7];
                                    }
                                }
                                c++;
                                // After passes 0 to 4 the loop stops; pass 4 restores nothing. If
                                // the player is still on the same code, crash stays true and the
                                // next Update starts the push-back again without shifting history.
                                if (c == 5)
                                {
                                    border = true;//Attempts To leave the the player out of a collision
                                }

                            }
                            while (border == false);
                        }
                        break;
 
                }
                          
        }

        //Crystal / Ore loading and Drawing
        //Drilling
        private void Drilling()
        {
            // Starts a timed drill on spaceD only when neither MinerCristal nor MinerOre is set on
            // Player and the tile code is 1, 2 or 3. The rate depends on whether the player is on
            // foot (player[0,6] == -1) or in a truck.
            int num = 0;
            Boolean t=false;
            if (Player.MinerCristal == false && Player.MinerOre == false)
            {
                    num = Map.Maps[spaceD, 0];
                    switch (num)
                    {
                        case 1:
                            t=true;
                            break;
                        case 2:
                            t=true;
                            break;
                        case 3:
                            t=true;
                            break;
                        default:
                            t=false;
                            break;
                    }
                    // The first switch only filters the codes; the code is read again to pick the
                    // rate for foot or truck.
                    if (t==true)
                    {
                        num = Map.Maps[spaceD, 0];
                        if (Player.player[0, 6] == -1)
                        {
                            switch (num)
                            {
                                case 1:
                                    // The deadline is the whole second after gametime. The first
                                    // tick therefore comes between 0 and 1 second after the press:
                                    // pressed at 12.9 s it lands at 13.0, pressed at 12.0 a full
                                    // second later.
                                    gametimeD = (int)gametime + 1;
                                    Fdrill = true;
                                    damage = 20;
                                    break;
                                case 2:
                                    gametimeD = (int)gametime + 1;
                                    Fdrill = true;
                                    // On foot, code 1 takes 20 per tick and code 2 takes 12 after
                                    // truncation, so the same strength lasts longer on code 2.
                                    damage = 12.5f;
                                    break;
                                case 3:
                                    // On foot, a hard wall leaves drilling off.
                                    Fdrill = false;
                                    break;
                            }
                        }
                        else
                        {
                            switch (num)
                            {
                                case 1:
                                    gametimeD = (int)gametime + 1;
                                    Fdrill = true;
                                    // In a truck the rates rise to 33 for code 1 and 20 for code
                                    // 2.
                                    damage = 33.3f;
                                    break;
                                case 2:
                                    gametimeD = (int)gametime + 1;
                                    Fdrill = true;
                                    damage = 20;
                                    break;
                                case 3:
                                    gametimeD = (int)gametime + 1;
                                    Fdrill = true;
                                    // 3.3 truncates to 3 per tick, so a code-3 strength of 30
                                    // would take ten ticks.
                                    damage = 3.3f;
                                    break;
                            }
                        }
                    }
                
            }
        }
        //Rubble Clearing
        private void RubbleClearing()
        {
            // Only a fresh S while carrying nothing reaches the switch. The clearing block in
            // Update finishes the job when the deadline passes.
            if (JustPressed(Keys.S) && Player.MinerCristal == false && Player.MinerOre == false)
            {
                // Cleared first, so an S pressed on any other tile cancels a clearing in progress,
                // and an S pressed on rubble restarts its timer.
                Fclear = false;
                switch (Map.Maps[space,0]){
                    case 27:
                        Fclear = true;
                        gametimeC = (int)gametime + 6;
                        break;
                    case 28:
                        Fclear = true;
                        gametimeC = (int)gametime + 3;
                        break;
                    default:
                        Fclear = false;
                        break;
                }
            }
        }
        /// <summary>
        /// Debug readouts drawn in world coordinates near (10,290).
        /// </summary>
        private void drawchecks()
        {
        spriteBatch.DrawString(Arial, "FDrill " + Fdrill , new Vector2(10, 290), Color.Brown);
        // The Count line shows PSP, which PowerManagment sets when a station has crystal to run
        // on.
        spriteBatch.DrawString(Arial, "Count " + PSP , new Vector2(20, 300), Color.Aqua);
        // The message is drawn at world position (500,500), so it shows on screen only while that
        // spot is in view.
        if (getcloser)
        {
            spriteBatch.DrawString(Arial, "You must get closer to something to pick it up", new Vector2(500, 500), Color.Black);
        }
        }
        
        //Crystal Ore
        private void CristalOreIntailise()
        {
            // Marks slots 0 to 49999 as empty (4) and clears their tile index. New Game runs this
            // before resetting chance to 0, so fresh spawns reuse slots from 0.
            int a = 0;
            bool b = false;
            do
            {
                crystalore.CrystalOres[a, 0] =4;
                crystalore.CrystalOres[a, 3] = 0;
                a++;
                if (a >= 50000)
                {
                    b = true;
                }
            }
            while (b == false);
        }
        private void CristalOreHideShow()
        {
            // Spawns items when Update has raised Cristalchance (a wall drilled through) or
            // Orechance (a clearing step finished). chance is the next free slot; num starts there
            // and the loop fills slots up to chance-1.
            Random Randgen = new Random();
            int Area, a , b, newX, newY, num = chance;
            Boolean giveup = false;
            // Crystal is handled before ore, so when both flags are set in one Update the two
            // batches sit in consecutive slots.
            if (Cristalchance)
            {
                // Next(1,4) adds 1 to 3 slots. Example: with chance at 10 and a draw of 2, slots
                // 10 and 11 get crystal and chance becomes 12.
                chance = Randgen.Next(1, 4) + chance;
                do
                {
                    giveup = false;
                        // Example: spaceD 205 is row 2, column 5, so X is drawn from 400 to 479
                        // and Y from 160 to 239, since Next excludes its upper bound.
                        b = spaceD / 100;
                        a = spaceD - b * 100;
                        Area = (a * 80) + 80;
                        newY = (b * 80) + 80;
                        b *= 80;
                        a *= 80;
                        // Area and the first value of newY serve only as the exclusive upper
                        // bounds, one tile width past the tile's left and top edges.
                        newX = Randgen.Next(a, Area);
                         newY = Randgen.Next(b, newY);
                         crystalore.CrystalOres[num, 0] = 1;
                         crystalore.CrystalOres[num, 1] = newX;
                         crystalore.CrystalOres[num, 2] = newY;
                         num += 1;
                        if (num >= chance)
                            {
                                giveup = true;
                                Cristalchance = false;
                            }
                 }
                while (giveup == false);
            }
            // Continues from num where the crystal loop stopped, which equals chance at that
            // point.
            if (Orechance)
            {
                // Next(1,3) adds 1 or 2 ore slots. Example: chance 12 and a draw of 1 fill slot 12
                // and make chance 13.
                chance = Randgen.Next(1, 3) + chance;

                do
                {
                    giveup = false;
                
                        // Ore lands on space, the tile the player was standing on when the
                        // clearing step finished.
                        b = space / 100;
                        a = space - b * 100;
                        Area = (a * 80) + 80;
                        newY = (b * 80) + 80;
                        b *= 80;
                        a *= 80;
                        newX = Randgen.Next(a, Area);
                        newY = Randgen.Next(b, newY);
                        // State 0 makes the new slot loose ore, which CristalOreDraw shows and L
                        // with O can pick up.
                        crystalore.CrystalOres[num, 0] = 0;
                        crystalore.CrystalOres[num, 1] = newX;
                        crystalore.CrystalOres[num, 2] = newY;
                        num += 1;
                        if (num >= chance)
                        {
                            giveup = true;
                            Orechance = false;
                        }
                   
                }
                while (giveup == false);
            }
        }

        private void CristalOreDraw()
           {
            // Each frame it visits all 50000 slots, draws loose and counted items, and rewrites
            // every slot's tile index in column 3, whether drawn or not.
            int a = 0;
            int num;
            bool b = false;
            do
            {
                // Crystal states 1 and 5 share one texture, and ore states 0 and 6 share another.
                // Carried (2, 3) and empty (4) slots are skipped.
                if (crystalore.CrystalOres[a, 0] == 1 ||crystalore.CrystalOres[a, 0] == 5)
                    spriteBatch.Draw(cristal, new Vector2(crystalore.CrystalOres[a, 1], crystalore.CrystalOres[a, 2]), Color.White);
                if (crystalore.CrystalOres[a, 0] == 0||crystalore.CrystalOres[a,0]==6)
                    spriteBatch.Draw(ore, new Vector2(crystalore.CrystalOres[a, 1], crystalore.CrystalOres[a, 2]), Color.White);
                
                
                // Tile index from the stored pixel position: a crystal at (415,170) gives 2*100 +
                // 5 = 205. A carried item keeps the pixel position it was picked up from.
                num = crystalore.CrystalOres[a, 2] / 80;
                num = num * 100;
                num += crystalore.CrystalOres[a, 1] / 80;
                crystalore.CrystalOres[a, 3] = num;

                a++;
                if (a >= 50000)
                {
                    b = true;
                }
            }
            while (b == false);
        }
        
        /// <summary>
        /// Chooses one player sprite by priority: drilling on foot, then carrying, then clearing on
        /// foot, then the plain sprite. The Miner sprite is drawn only in the last branch, so it is
        /// not shown while the player drills on foot, carries or clears on foot.
        /// </summary>
        public void PlayerDraw()
        {
            //If Statements Since there is no colored crystal/ore at the time

            if (Fdrill == true && Player.player[0,6]==-1)
            {
                spriteBatch.Draw(minerDrill, Player.Position, null, Color.White, Player.Rotation,
                            new Vector2(miner.Width / 2, miner.Height / 2), 1f, SpriteEffects.None, 0f);
            }
            else if (Player.player[0, 7] > 0)
            {
                // The texture follows the carried slot's state: 3 crystal, 2 ore. Any other state
                // draws nothing for the player in this branch.
                if (crystalore.CrystalOres[(int)Player.player[0,5],0]==3)
                {
                    spriteBatch.Draw(minerCrystal, Player.Position, null, Color.White, Player.Rotation,
                            new Vector2(miner.Width / 2, miner.Height / 2), 1f, SpriteEffects.None, 0f);
                }
                if (crystalore.CrystalOres[(int)Player.player[0,5],0]==2)
                {
                    spriteBatch.Draw(minerOre, Player.Position, null, Color.White, Player.Rotation,
                            new Vector2(miner.Width / 2, miner.Height / 2), 1f, SpriteEffects.None, 0f);
                }
            }
            else if (Fclear == true && Player.player[0,6]==-1)
            {
                spriteBatch.Draw(minerdigging, Player.Position, null, Color.White, Player.Rotation,
                new Vector2(miner.Width / 2, miner.Height / 2), 1f, SpriteEffects.None, 0f);
            }
            else
            {
                //Main Minerals
                spriteBatch.Draw(miner, Player.Position, null, Color.White, Player.Rotation,//Temp Player Coloring
                new Vector2(miner.Width / 2, miner.Height / 2), 1f, SpriteEffects.None, 0f);
                //Mineral_2
                spriteBatch.Draw(miner, Miner.Position, null, Color.White, Miner.Rotation,//Temp Player Coloring
                new Vector2(miner.Width / 2, miner.Height / 2), 1f, SpriteEffects.None, 0f);
            }

        }

        /// <summary>
        /// Picks a random start among the first ten rows and columns of the map: Num 0..99 gives
        /// row Num/10 and column Num%10. Only walkable codes 0 and 23 to 28 are accepted.
        /// </summary>
        private void MinerInitialize()
        {
            //By 10 in this case
            int Num, h, Area, newY, g;
            Boolean Found;
            Random Randgen;
            do
            {
                // A new Random is created on each try. If none of the tiles in the first ten rows
                // and columns is walkable, the loop never ends.
                Randgen = new Random();
                Num = Randgen.Next(0, 100);
                g = Map.Maps[Num / 10 * 100 + Num % 10, 0];
                Found = false;
                if (g == 0||g==23||g==24||g==25||g==26||g==27||g==28)
                {
                    h = Num / 10;
                    g = Num - h * 10;
                    // The spot is kept 20 pixels inside the tile on each side. Num 37 is row 3,
                    // column 7, so X is drawn from 580 to 618 and Y from 260 to 298.
                    Area = (g * 80) + 79;
                    newY = (h * 80) + 79;
                    g *= 80;
                    h *= 80;
                    g = g + 20;
                    h = h + 20;
                    Area = Area - 20;
                    newY = newY - 20;
                    g = Randgen.Next(g, Area);
                    
                    h = Randgen.Next(h, newY);
                    // The spot becomes the R-key respawn point as well as the start position.
                    Player.place[0, 8] = g;
                    Player.place[0,9]=h;
                    Player.Position.X=g;
                    Player.Position.Y=h;
                    // Miner starts 50 pixels right of and below the player.
                    Miner.Position.X = g + 50;
                    Miner.Position.Y = h + 50;
                    Found = true;
                }

            }
            while (Found == false);
        }

        //Truck
        public void TruckDraw()
        {
            // While the player is in a truck, that truck slot's position and heading are copied
            // from the player, so the truck moves with the player.
            if (Player.player[0, 6] != -1)
            {
                int a;
                a = (int)Player.player[0, 6];
                Trucks.trucks[a, 1] = Player.Position.X;
                Trucks.trucks[a, 2] = Player.Position.Y;
                Trucks.trucks[a, 0] = Player.player[0, 0];
            }

            // The sprite uses Trucks.Position and Trucks.Rotation, centred on the texture.
            spriteBatch.Draw(drilltruck, Trucks.Position, null, Color.White, Trucks.Rotation,
            new Vector2(drilltruck.Width / 2, drilltruck.Height / 2), 1f, SpriteEffects.None, 0f);
        }
        /// <summary>
        /// Shift enters the truck whose stored tile (trucks[x,3]) equals the player's tile,
        /// checking only slots 0 and 1. A second press leaves the truck. It shares the toggle B
        /// with the D key, so each press first takes B from whether the player is in a truck.
        /// </summary>
        private void usetruck()
        {
            Boolean found=false;
            int Num = 0;
            int x;
            if (JustPressed(Keys.LeftShift) || JustPressed(Keys.RightShift))
            {
                Num+=1;
                    // With Num at 1, the test reduces to B == 0: a press on foot tries to enter a
                    // truck, and a press in a truck leaves it.
                    B = Player.player[0, 6] == -1 ? 0 : 1;
                    if (Num == 1 && B == 0 || Num == 0 && B == 1)
                    {
                        x = 0;
                        found = false;
                        do
                        {
                            // Match is by stored tile: trucks[x,3], truncated, must equal space.
                            // The loop doesn't stop on a match, so if both slots match, slot 1
                            // ends up as the player's truck.
                            if ((int)Trucks.trucks[x, 3] == space)
                            {
                                Trucks.trucks[x, 1] = Player.Position.X;
                                Trucks.trucks[x, 2] = Player.Position.Y;
                                // The truck's position is set to the player's and its [x,4] value
                                // to 1 as it is entered.
                                Trucks.trucks[x,4]=1;
                                Player.player[0, 6] = x;
                                found = true;
                            }
                            x++;
                            if (x == 2)
                            {
                                found = true;
                            }
                        }
                        while (found == false);
                        // B becomes 1 even when no truck matched.
                        B = 1;
                    }
                    else
                    {
                        // Leaving only clears the player's truck slot; the truck keeps the
                        // position TruckDraw last copied into it.
                        Player.player[0, 6] = -1;
                            B = 0;
                    }
                
            }
        }
        
        //Building Power
        private void PowerManagment()
        {
            // Rebuilds power on every Drawmap call in three passes. It resets every powered code,
            // powers the tiles around each station if crystal is counted, and then spreads power
            // along connected tiles.
            int a=0;
            int Found=-1;
            int num=0;
            bool SMP=false, SMP2=false, SMP3=false;
            bool endwhile=false;
            // PSP starts false on each call and is set only by a station found while Cristalcount
            // is above 0.
            PSP = false;
            
            
            
            //Preventive
            //With this to come into effect there must be two power station here
            do{
                // This reset must come first. Pass 2 looks only for 11, so a station left at 12
                // from the last frame would not be found, and power would not switch off when the
                // crystal count reaches 0.
                switch(Map.Maps[num,0])
                {
                    case 6:
                        Map.Maps[num,0]=5;
                        break;
                    case 8:
                        Map.Maps[num,0]=7;
                        break;
                    case 10:
                        Map.Maps[num,0]=9;
                        break;
                    case 12:
                        Map.Maps[num,0]=11;
                        break;
                    case 14:
                        Map.Maps[num,0]=13;
                        break;
                    case 16:
                        Map.Maps[num,0]=15;
                        break;
                    case 18:
                        Map.Maps[num,0]=17;
                        break;
                    case 20:
                        Map.Maps[num,0]=19;
                        break;
                    case 22:
                        Map.Maps[num,0]=21;
                        break;
                    case 24:
                        Map.Maps[num,0]=23;
                        break;
                    case 26:
                        Map.Maps[num,0]=25;
                        break;
                }
             num++;
             if(num==10000)
             {
                 endwhile=true;
             }
            }while(endwhile==false);
            // endwhile is reused as the stop flag for the station search.
            endwhile=false;
            
            //Searches For Power Stations    
            do
            {
                
                // A station is found by its 11 tile; its partner is one column to the left.
                if (Map.Maps[a, 0] == 11)
                {
                    Found = a;
                    // While Cristalcount is above 0, each station is marked 12 with its partner
                    // 10, and PSP is set. At 0, PSP stays false and nothing below runs.
                    if (Found != -1 && crystalore.Cristalcount > 0)
                    {
                        PSP = true;
                        Map.Maps[Found, 0] = 12;
                         Map.Maps[Found - 1, 0] = 10;
                    }
                    // Powerable codes are 23, 25, 5, 7, 13, 15, 17, 19 and 21, all odd. The nested
                    // ifs below amount to adding 1 to a matching code, giving its powered partner.
                    if (PSP == true)
                    {
                        
                        // The six neighbours around the station at Found and its partner at
                        // Found-1: Found-2 lies left of the partner, Found+1 right of the station,
                        // Found-101 and Found-100 above, Found+99 and Found+100 below.
                        if (Found - 2 > -1 && Found <= 9999)
                        {
                            if (Map.Maps[Found - 2, 0] == 23 || Map.Maps[Found - 2, 0] == 25 || Map.Maps[Found - 2, 0] == 5 || Map.Maps[Found - 2, 0] == 7 || Map.Maps[Found - 2, 0] == 13 || Map.Maps[Found - 2, 0] == 15 || Map.Maps[Found - 2, 0] == 17 || Map.Maps[Found - 2, 0] == 19 || Map.Maps[Found - 2, 0] == 21)
                            {
                                // Column 6 gets 3, the count that pass 3 spends. Only tiles that
                                // were unpowered get it, because the test above accepts only the
                                // odd codes.
                                Map.Maps[Found - 2, 6] = 3;
                                if (Map.Maps[Found - 2, 0] == 23)
                                {
                                    Map.Maps[Found - 2, 0] = 24;
                                }
                                else
                                {
                                    if (Map.Maps[Found - 2, 0] == 25)
                                    {
                                        Map.Maps[Found - 2, 0] = 26;
                                    }
                                    else
                                    {
                                        if (Map.Maps[Found - 2, 0] == 5)
                                        {
                                            Map.Maps[Found - 2, 0] = 6;
                                        }
                                        else
                                        {
                                            if (Map.Maps[Found - 2, 0] == 7)
                                            {
                                                Map.Maps[Found - 2, 0] = 8;
                                            }
                                            else
                                            {
                                                if (Map.Maps[Found - 2, 0] == 13)
                                                {
                                                    Map.Maps[Found - 2, 0] = 14;
                                                }
                                                else
                                                {
                                                    if (Map.Maps[Found - 2, 0] == 15)
                                                    {
                                                        Map.Maps[Found - 2, 0] = 16;
                                                    }
                                                    else
                                                    {
                                                        if (Map.Maps[Found - 2, 0] == 17)
                                                        {
                                                            Map.Maps[Found - 2, 0] = 18;
                                                        }
                                                        else
                                                        {
                                                            if (Map.Maps[Found - 2, 0] == 19)
                                                            {
                                                                Map.Maps[Found - 2, 0] = 20;
                                                            }
                                                            else
                                                            {
                                                                if (Map.Maps[Found - 2, 0] == 21)
                                                                {
                                                                    Map.Maps[Found - 2, 0] = 22;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Tile above the partner.
                        if (Found - 101 > -1 && Found - 101 <= 9999)
                        {
                            if (Map.Maps[Found - 101, 0] == 23 || Map.Maps[Found - 101, 0] == 25 || Map.Maps[Found - 101, 0] == 5 || Map.Maps[Found - 101, 0] == 7 || Map.Maps[Found - 101, 0] == 13 || Map.Maps[Found - 101, 0] == 15 || Map.Maps[Found - 101, 0] == 17 || Map.Maps[Found - 101, 0] == 19 || Map.Maps[Found - 101, 0] == 21)
                            {
                                Map.Maps[Found - 101, 6] = 3;
                                if (Map.Maps[Found - 101, 0] == 23)
                                {
                                    Map.Maps[Found - 101, 0] = 24;
                                }
                                else
                                {
                                    if (Map.Maps[Found - 101, 0] == 25)
                                    {
                                        Map.Maps[Found - 101, 0] = 26;
                                    }
                                    else
                                    {
                                        if (Map.Maps[Found - 101, 0] == 5)
                                        {
                                            Map.Maps[Found - 101, 0] = 6;
                                        }
                                        else
                                        {
                                            if (Map.Maps[Found - 101, 0] == 7)
                                            {
                                                Map.Maps[Found - 101, 0] = 8;
                                            }
                                            else
                                            {
                                                if (Map.Maps[Found - 101, 0] == 13)
                                                {
                                                    Map.Maps[Found - 101, 0] = 14;
                                                }
                                                else
                                                {
                                                    if (Map.Maps[Found - 101, 0] == 15)
                                                    {
                                                        Map.Maps[Found - 101, 0] = 16;
                                                    }
                                                    else
                                                    {
                                                        if (Map.Maps[Found - 101, 0] == 17)
                                                        {
                                                            Map.Maps[Found - 101, 0] = 18;
                                                        }
                                                        else
                                                        {
                                                            if (Map.Maps[Found - 101, 0] == 19)
                                                            {
                                                                Map.Maps[Found - 101, 0] = 20;
                                                            }
                                                            else
                                                            {
                                                                if (Map.Maps[Found - 101, 0] == 21)
                                                                {
                                                                    Map.Maps[Found - 101, 0] = 22;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Tile above the station.
                        if (Found - 100 > -1 && Found - 100 <= 9999)
                        {
                            if (Map.Maps[Found - 100, 0] == 23 || Map.Maps[Found - 100, 0] == 25 || Map.Maps[Found - 100, 0] == 5 || Map.Maps[Found - 100, 0] == 7 || Map.Maps[Found - 100, 0] == 13 || Map.Maps[Found - 100, 0] == 15 || Map.Maps[Found - 100, 0] == 17 || Map.Maps[Found - 100, 0] == 19 || Map.Maps[Found - 100, 0] == 21)
                            {
                                Map.Maps[Found - 100, 6] = 3;
                                if (Map.Maps[Found - 100, 0] == 23)
                                {
                                    Map.Maps[Found - 100, 0] = 24;
                                }
                                else
                                {
                                    if (Map.Maps[Found - 100, 0] == 25)
                                    {
                                        Map.Maps[Found - 100, 0] = 26;
                                    }
                                    else
                                    {
                                        if (Map.Maps[Found - 100, 0] == 5)
                                        {
                                            Map.Maps[Found - 100, 0] = 6;
                                        }
                                        else
                                        {
                                            if (Map.Maps[Found - 100, 0] == 7)
                                            {
                                                Map.Maps[Found - 100, 0] = 8;
                                            }
                                            else
                                            {
                                                if (Map.Maps[Found - 100, 0] == 13)
                                                {
                                                    Map.Maps[Found - 100, 0] = 14;
                                                }
                                                else
                                                {
                                                    if (Map.Maps[Found - 100, 0] == 15)
                                                    {
                                                        Map.Maps[Found - 100, 0] = 16;
                                                    }
                                                    else
                                                    {
                                                        if (Map.Maps[Found - 100, 0] == 17)
                                                        {
                                                            Map.Maps[Found - 100, 0] = 18;
                                                        }
                                                        else
                                                        {
                                                            if (Map.Maps[Found - 100, 0] == 19)
                                                            {
                                                                Map.Maps[Found - 100, 0] = 20;
                                                            }
                                                            else
                                                            {
                                                                if (Map.Maps[Found - 100, 0] == 21)
                                                                {
                                                                    Map.Maps[Found - 100, 0] = 22;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Tile right of the station.
                        if (Found + 1 > -1 && Found + 1 <= 9999)
                        {
                            if (Map.Maps[Found + 1, 0] == 23 || Map.Maps[Found + 1, 0] == 25 || Map.Maps[Found + 1, 0] == 5 || Map.Maps[Found + 1, 0] == 7 || Map.Maps[Found + 1, 0] == 13 || Map.Maps[Found + 1, 0] == 15 || Map.Maps[Found + 1, 0] == 17 || Map.Maps[Found + 1, 0] == 19 || Map.Maps[Found + 1, 0] == 21)
                            {
                                Map.Maps[Found + 1, 6] = 3;
                                if (Map.Maps[Found + 1, 0] == 23)
                                {
                                    Map.Maps[Found + 1, 0] = 24;
                                }
                                else
                                {
                                    if (Map.Maps[Found + 1, 0] == 25)
                                    {
                                        Map.Maps[Found + 1, 0] = 26;
                                    }
                                    else
                                    {
                                        if (Map.Maps[Found + 1, 0] == 5)
                                        {
                                            Map.Maps[Found + 1, 0] = 6;
                                        }
                                        else
                                        {
                                            if (Map.Maps[Found + 1, 0] == 7)
                                            {
                                                Map.Maps[Found + 1, 0] = 8;
                                            }
                                            else
                                            {
                                                if (Map.Maps[Found + 1, 0] == 13)
                                                {
                                                    Map.Maps[Found + 1, 0] = 14;
                                                }
                                                else
                                                {
                                                    if (Map.Maps[Found + 1, 0] == 15)
                                                    {
                                                        Map.Maps[Found + 1, 0] = 16;
                                                    }
                                                    else
                                                    {
                                                        if (Map.Maps[Found + 1, 0] == 17)
                                                        {
                                                            Map.Maps[Found + 1, 0] = 18;
                                                        }
                                                        else
                                                        {
                                                            if (Map.Maps[Found + 1, 0] == 19)
                                                            {
                                                                Map.Maps[Found + 1, 0] = 20;
                                                            }
                                                            else
                                                            {
                                                                if (Map.Maps[Found + 1, 0] == 21)
                                                                {
                                                                    Map.Maps[Found + 1, 0] = 22;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Tile below the station.
                        if (Found + 100 > -1 && Found + 100 <= 9999)
                        {
                            if (Map.Maps[Found + 100, 0] == 23 || Map.Maps[Found + 100, 0] == 25 || Map.Maps[Found + 100, 0] == 5 || Map.Maps[Found + 100, 0] == 7 || Map.Maps[Found + 100, 0] == 13 || Map.Maps[Found + 100, 0] == 15 || Map.Maps[Found + 100, 0] == 17 || Map.Maps[Found + 100, 0] == 19 || Map.Maps[Found + 100, 0] == 21)
                            {
                                Map.Maps[Found + 100, 6] = 3;
                                if (Map.Maps[Found + 100, 0] == 23)
                                {
                                    Map.Maps[Found + 100, 0] = 24;
                                }
                                else
                                {
                                    if (Map.Maps[Found + 100, 0] == 25)
                                    {
                                        Map.Maps[Found + 100, 0] = 26;
                                    }
                                    else
                                    {
                                        if (Map.Maps[Found + 100, 0] == 5)
                                        {
                                            Map.Maps[Found + 100, 0] = 6;
                                        }
                                        else
                                        {
                                            if (Map.Maps[Found + 100, 0] == 7)
                                            {
                                                Map.Maps[Found + 100, 0] = 8;
                                            }
                                            else
                                            {
                                                if (Map.Maps[Found + 100, 0] == 13)
                                                {
                                                    Map.Maps[Found + 100, 0] = 14;
                                                }
                                                else
                                                {
                                                    if (Map.Maps[Found + 100, 0] == 15)
                                                    {
                                                        Map.Maps[Found + 100, 0] = 16;
                                                    }
                                                    else
                                                    {
                                                        if (Map.Maps[Found + 100, 0] == 17)
                                                        {
                                                            Map.Maps[Found + 100, 0] = 18;
                                                        }
                                                        else
                                                        {
                                                            if (Map.Maps[Found + 100, 0] == 19)
                                                            {
                                                                Map.Maps[Found + 100, 0] = 20;
                                                            }
                                                            else
                                                            {
                                                                if (Map.Maps[Found + 100, 0] == 21)
                                                                {
                                                                    Map.Maps[Found + 100, 0] = 22;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Tile below the partner.
                        if (Found + 99 > -1 && Found + 99 <= 9999)
                        {
                            if (Map.Maps[Found + 99, 0] == 23 || Map.Maps[Found + 99, 0] == 25 || Map.Maps[Found + 99, 0] == 5 || Map.Maps[Found + 99, 0] == 7 || Map.Maps[Found + 99, 0] == 13 || Map.Maps[Found + 99, 0] == 15 || Map.Maps[Found + 99, 0] == 17 || Map.Maps[Found + 99, 0] == 19 || Map.Maps[Found + 99, 0] == 21)
                            {
                                Map.Maps[Found + 99, 6] = 3;
                                if (Map.Maps[Found + 99, 0] == 23)
                                {
                                    Map.Maps[Found + 99, 0] = 24;
                                }
                                else
                                {
                                    if (Map.Maps[Found + 99, 0] == 25)
                                    {
                                        Map.Maps[Found + 99, 0] = 26;
                                    }
                                    else
                                    {
                                        if (Map.Maps[Found + 99, 0] == 5)
                                        {
                                            Map.Maps[Found + 99, 0] = 6;
                                        }
                                        else
                                        {
                                            if (Map.Maps[Found + 99, 0] == 7)
                                            {
                                                Map.Maps[Found + 99, 0] = 8;
                                            }
                                            else
                                            {
                                                if (Map.Maps[Found + 99, 0] == 13)
                                                {
                                                    Map.Maps[Found + 99, 0] = 14;
                                                }
                                                else
                                                {
                                                    if (Map.Maps[Found + 99, 0] == 15)
                                                    {
                                                        Map.Maps[Found + 99, 0] = 16;
                                                    }
                                                    else
                                                    {
                                                        if (Map.Maps[Found + 99, 0] == 17)
                                                        {
                                                            Map.Maps[Found + 99, 0] = 18;
                                                        }
                                                        else
                                                        {
                                                            if (Map.Maps[Found + 99, 0] == 19)
                                                            {
                                                                Map.Maps[Found + 99, 0] = 20;
                                                            }
                                                            else
                                                            {
                                                                if (Map.Maps[Found + 99, 0] == 21)
                                                                {
                                                                    Map.Maps[Found + 99, 0] = 22;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Pass 2 scans indices 0 to 9999 once.
                a++;
                if (a == 10000)
                {
                    endwhile = true;
                    Found = -1;
                }

            } while (endwhile == false);

            // Pass 3 scans Y from 0. A tile with a count of 1 or more spends one and then tries to
            // walk left, up, right and down, in that order.
            if (PSP == true)
            {
                 SMP=false;
                 SMP2=false;
                 SMP3=false;
                int Y = 0;
                num = 0;
                a = 0;
                //We Start Searching For The Power
                do
                {
                    // SMP records whether this position spent a count. Any spend resets Y to 0
                    // below, so the pass ends only after a full scan finds no positive count.
                    SMP = false;
                    //Starts From Power Source
                             if (Map.Maps[Y, 6]>=1)
                             {
                                 // Y itself moves during the walks, so each later direction is
                                 // tried from wherever the previous walk stopped, not from the
                                 // tile that spent the count.
                                 SMP = true;
                                 Map.Maps[Y,6]-=1;
                                 // Every neighbour read in pass 3 is guarded by a 0..9999 range
                                 // check like this one.
                                 if (Y-1 <= 9999 && Y-1 >- 1)
                                 {
                                     if (Map.Maps[Y - 1, 0] == 23 || Map.Maps[Y - 1, 0] == 25 || Map.Maps[Y - 1, 0] == 5 || Map.Maps[Y - 1, 0] == 7 || Map.Maps[Y - 1, 0] == 13 || Map.Maps[Y - 1, 0] == 15 || Map.Maps[Y - 1, 0] == 17 || Map.Maps[Y - 1, 0] == 19 || Map.Maps[Y - 1, 0] == 21)
                                     {
                                         // Each step powers the current tile by the same +1 rule
                                         // and counts its unpowered powerable neighbours. Tiles
                                         // already powered no longer count, which keeps the walk
                                         // from turning back.
                                         Y -= 1;
                                         SMP2 = false;
                                            do
                                            {

                                                // num is recounted on every step.
                                                num = 0;
                                            if (Map.Maps[Y, 0] == 23)
                                            {
                                                     Map.Maps[Y, 0] = 24;
                                            }
                                            else
                                            {
                                                if (Map.Maps[Y, 0] == 25)
                                                {
                                                     Map.Maps[Y, 0] = 26;
                                                }
                                                else
                                                {
                                                    if (Map.Maps[Y, 0] == 5)
                                                    {
                                                         Map.Maps[Y, 0] = 6;
                                                    }
                                                    else
                                                    {
                                                        if (Map.Maps[Y, 0] == 7)
                                                        {
                                                             Map.Maps[Y, 0] = 8;
                                                        }
                                                        else
                                                        {
                                                            if (Map.Maps[Y, 0] == 13)
                                                            {
                                                                 Map.Maps[Y, 0] = 14;
                                                            }
                                                            else
                                                            {
                                                                if (Map.Maps[Y, 0] == 15)
                                                                {
                                                                     Map.Maps[Y, 0] = 16;
                                                                }
                                                                else
                                                                {
                                                                    if (Map.Maps[Y, 0] == 17)
                                                                    {
                                                                         Map.Maps[Y, 0] = 18;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (Map.Maps[Y, 0] == 19)
                                                                        {
                                                                             Map.Maps[Y, 0] = 20;
                                                                        }
                                                                        else
                                                                        {
                                                                            if (Map.Maps[Y, 0] == 21)
                                                                            {
                                                                                 Map.Maps[Y, 0] = 22;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // The four neighbour counts treat left and right as ±1
                                            // and up and down as ±100.
                                            if(Y-1 <= 9999 && Y-1 > -1)
                                            {
                                                if(Map.Maps[Y-1,0] == 23 ||  Map.Maps[Y-1,0] == 25 ||  Map.Maps[Y-1,0] == 5 || Map.Maps[Y-1,0] == 7 || Map.Maps[Y-1,0] == 13 || Map.Maps[Y-1, 0] == 15 || Map.Maps[Y-1,0] == 17 ||  Map.Maps[Y-1,0] == 19 ||  Map.Maps[Y-1,0] == 21){
                                                    num+=1;
                                                }
                                            }
                                            if(Y-100 <= 9999 && Y-100 > -1)
                                            {
                                                if(Map.Maps[Y-100,0] == 23 ||  Map.Maps[Y-100,0] == 25 ||  Map.Maps[Y-100,0] == 5 || Map.Maps[Y-100,0] == 7 || Map.Maps[Y-100,0] == 13 || Map.Maps[Y-100, 0] == 15 || Map.Maps[Y-100,0] == 17 ||  Map.Maps[Y-100,0] == 19 ||  Map.Maps[Y-100,0] == 21){
                                                    num+=1;
                                                }
                                            }
                                            if(Y+1 <= 9999 && Y+1 > -1)
                                            {
                                                if(Map.Maps[Y+1,0] == 23 ||  Map.Maps[Y+1,0] == 25 ||  Map.Maps[Y+1,0] == 5 || Map.Maps[Y+1,0] == 7 || Map.Maps[Y+1,0] == 13 || Map.Maps[Y+1, 0] == 15 || Map.Maps[Y+1,0] == 17 ||  Map.Maps[Y+1,0] == 19 ||  Map.Maps[Y+1,0] == 21){
                                                    num+=1;
                                                }
                                            }
                                            if(Y+100 <= 9999 && Y+100 > -1)
                                            {
                                                if(Map.Maps[Y+100,0] == 23 ||  Map.Maps[Y+100,0] == 25 ||  Map.Maps[Y+100,0] == 5 || Map.Maps[Y+100,0] == 7 || Map.Maps[Y+100,0] == 13 || Map.Maps[Y+100, 0] == 15 || Map.Maps[Y+100,0] == 17 ||  Map.Maps[Y+100,0] == 19 ||  Map.Maps[Y+100,0] == 21){
                                                    num+=1;
                                                }
                                            }
                                            
                                            // More than one way on: the count is stored in column
                                            // 6 and the walk ends, leaving that branch point for
                                            // the outer scan. Example: on a straight run of 23
                                            // tiles, each step sees one unpowered tile ahead,
                                            // turns the current tile to 24 and moves on, until a
                                            // count of 0 ends the walk.
                                            if(num>1)
                                            {
                                                
                                                       Map.Maps[Y,6]=num;
                                                     SMP2=true;
                                              }
                                            // The four moves are tested one after another from the
                                            // updated Y, so after a step left, the up test is made
                                            // from the new tile, and one step can move more than
                                            // once.
                                            if(num==1)
                                            {
                                                if(Y-1 > -1 && Y-1 <= 9999)
                                                {
                                                    if(Map.Maps[Y-1,0] == 23 ||  Map.Maps[Y-1,0] == 25 ||  Map.Maps[Y-1,0] == 5 || Map.Maps[Y-1,0] == 7 || Map.Maps[Y-1,0] == 13 || Map.Maps[Y-1, 0] == 15 || Map.Maps[Y-1,0] == 17 ||  Map.Maps[Y-1,0] == 19 ||  Map.Maps[Y-1,0] == 21){
                                                        Y=Y-1;
                                                    }
                                                }
                                                if(Y-100 > -1 && Y-100 <= 9999)
                                                {
                                                    if(Map.Maps[Y-100,0] == 23 ||  Map.Maps[Y-100,0] == 25 ||  Map.Maps[Y-100,0] == 5 || Map.Maps[Y-100,0] == 7 || Map.Maps[Y-100,0] == 13 || Map.Maps[Y-100, 0] == 15 || Map.Maps[Y-100,0] == 17 ||  Map.Maps[Y-100,0] == 19 ||  Map.Maps[Y-100,0] == 21){
                                                        Y=Y-100;
                                                    }
                                                }
                                                if(Y+1 > -1 && Y+1 <= 9999)
                                                {
                                                    if(Map.Maps[Y+1,0] == 23 ||  Map.Maps[Y+1,0] == 25 ||  Map.Maps[Y+1,0] == 5 || Map.Maps[Y+1,0] == 7 || Map.Maps[Y+1,0] == 13 || Map.Maps[Y+1, 0] == 15 || Map.Maps[Y+1,0] == 17 ||  Map.Maps[Y+1,0] == 19 ||  Map.Maps[Y+1,0] == 21){
                                                        Y=Y+1;
                                                    }
                                                }
                                                if(Y+100 > -1 && Y+100 <= 9999)
                                                {
                                                    if(Map.Maps[Y+100,0] == 23 ||  Map.Maps[Y+100,0] == 25 ||  Map.Maps[Y+100,0] == 5 || Map.Maps[Y+100,0] == 7 || Map.Maps[Y+100,0] == 13 || Map.Maps[Y+100, 0] == 15 || Map.Maps[Y+100,0] == 17 ||  Map.Maps[Y+100,0] == 19 ||  Map.Maps[Y+100,0] == 21){
                                                        Y=Y+100;
                                                    }
                                                }
                                            }
                                            // No unpowered neighbour left, so the walk ends here.
                                            if(num==0)
                                            {
                                                SMP2=true;
                                            }

                                             
                                        }

                                        while(SMP2==false);
                                     }
                                 }
                                 // Same walk as the leftward one, started upward from the current
                                 // Y.
                                 if(Y-100 > -1 && Y-100 <= 9999)
                                 {
                                     if(Map.Maps[Y-100,0] == 23 ||  Map.Maps[Y-100,0] == 25 ||  Map.Maps[Y-100,0] == 5 || Map.Maps[Y-100,0] == 7 || Map.Maps[Y-100,0] == 13 || Map.Maps[Y-100, 0] == 15 || Map.Maps[Y-100,0] == 17 ||  Map.Maps[Y-100,0] == 19 ||  Map.Maps[Y-100,0] == 21){
                                         Y-=100;
                                         SMP2 = false;
                                            do
                                            {

                                                num = 0;
                                            if (Map.Maps[Y, 0] == 23)
                                            {
                                                     Map.Maps[Y, 0] = 24;
                                            }
                                            else
                                            {
                                                if (Map.Maps[Y, 0] == 25)
                                                {
                                                     Map.Maps[Y, 0] = 26;
                                                }
                                                else
                                                {
                                                    if (Map.Maps[Y, 0] == 5)
                                                    {
                                                         Map.Maps[Y, 0] = 6;
                                                    }
                                                    else
                                                    {
                                                        if (Map.Maps[Y, 0] == 7)
                                                        {
                                                             Map.Maps[Y, 0] = 8;
                                                        }
                                                        else
                                                        {
                                                            if (Map.Maps[Y, 0] == 13)
                                                            {
                                                                 Map.Maps[Y, 0] = 14;
                                                            }
                                                            else
                                                            {
                                                                if (Map.Maps[Y, 0] == 15)
                                                                {
                                                                     Map.Maps[Y, 0] = 16;
                                                                }
                                                                else
                                                                {
                                                                    if (Map.Maps[Y, 0] == 17)
                                                                    {
                                                                         Map.Maps[Y, 0] = 18;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (Map.Maps[Y, 0] == 19)
                                                                        {
                                                                             Map.Maps[Y, 0] = 20;
                                                                        }
                                                                        else
                                                                        {
                                                                            if (Map.Maps[Y, 0] == 21)
                                                                            {
                                                                                 Map.Maps[Y, 0] = 22;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            if(Y-1 <= 9999 && Y-1 > -1)
                                            {
                                                if(Map.Maps[Y-1,0] == 23 ||  Map.Maps[Y-1,0] == 25 ||  Map.Maps[Y-1,0] == 5 || Map.Maps[Y-1,0] == 7 || Map.Maps[Y-1,0] == 13 || Map.Maps[Y-1, 0] == 15 || Map.Maps[Y-1,0] == 17 ||  Map.Maps[Y-1,0] == 19 ||  Map.Maps[Y-1,0] == 21){
                                                    num+=1;
                                                }
                                            }
                                            if(Y-100 <= 9999 && Y-100 > -1)
                                            {
                                                if(Map.Maps[Y-100,0] == 23 ||  Map.Maps[Y-100,0] == 25 ||  Map.Maps[Y-100,0] == 5 || Map.Maps[Y-100,0] == 7 || Map.Maps[Y-100,0] == 13 || Map.Maps[Y-100, 0] == 15 || Map.Maps[Y-100,0] == 17 ||  Map.Maps[Y-100,0] == 19 ||  Map.Maps[Y-100,0] == 21){
                                                    num+=1;
                                                }
                                            }
                                            if(Y+1 <= 9999 && Y+1 > -1)
                                            {
                                                if(Map.Maps[Y+1,0] == 23 ||  Map.Maps[Y+1,0] == 25 ||  Map.Maps[Y+1,0] == 5 || Map.Maps[Y+1,0] == 7 || Map.Maps[Y+1,0] == 13 || Map.Maps[Y+1, 0] == 15 || Map.Maps[Y+1,0] == 17 ||  Map.Maps[Y+1,0] == 19 ||  Map.Maps[Y+1,0] == 21){
                                                    num+=1;
                                                }
                                            }
                                            if(Y+100 <= 9999 && Y+100 > -1)
                                            {
                                                if(Map.Maps[Y+100,0] == 23 ||  Map.Maps[Y+100,0] == 25 ||  Map.Maps[Y+100,0] == 5 || Map.Maps[Y+100,0] == 7 || Map.Maps[Y+100,0] == 13 || Map.Maps[Y+100, 0] == 15 || Map.Maps[Y+100,0] == 17 ||  Map.Maps[Y+100,0] == 19 ||  Map.Maps[Y+100,0] == 21){
                                                    num+=1;
                                                }
                                            }
                                            
                                            if(num>1)
                                            {
                                                
                                                     Map.Maps[Y,6]=num;
                                                     SMP2=true;
                                              }
                                            if(num==1)
                                            {
                                                if(Y-1 > -1 && Y-1 <= 9999)
                                                {
                                                    if(Map.Maps[Y-1,0] == 23 ||  Map.Maps[Y-1,0] == 25 ||  Map.Maps[Y-1,0] == 5 || Map.Maps[Y-1,0] == 7 || Map.Maps[Y-1,0] == 13 || Map.Maps[Y-1, 0] == 15 || Map.Maps[Y-1,0] == 17 ||  Map.Maps[Y-1,0] == 19 ||  Map.Maps[Y-1,0] == 21){
                                                        Y=Y-1;
                                                    }
                                                }
                                                if(Y-100 > -1 && Y-100 <= 9999)
                                                {
                                                    if(Map.Maps[Y-100,0] == 23 ||  Map.Maps[Y-100,0] == 25 ||  Map.Maps[Y-100,0] == 5 || Map.Maps[Y-100,0] == 7 || Map.Maps[Y-100,0] == 13 || Map.Maps[Y-100, 0] == 15 || Map.Maps[Y-100,0] == 17 ||  Map.Maps[Y-100,0] == 19 ||  Map.Maps[Y-100,0] == 21){
                                                        Y=Y-100;
                                                    }
                                                }
                                                if(Y+1 > -1 && Y+1 <= 9999)
                                                {
                                                    if(Map.Maps[Y+1,0] == 23 ||  Map.Maps[Y+1,0] == 25 ||  Map.Maps[Y+1,0] == 5 || Map.Maps[Y+1,0] == 7 || Map.Maps[Y+1,0] == 13 || Map.Maps[Y+1, 0] == 15 || Map.Maps[Y+1,0] == 17 ||  Map.Maps[Y+1,0] == 19 ||  Map.Maps[Y+1,0] == 21){
                                                        Y=Y+1;
                                                    }
                                                }
                                                if(Y+100 > -1 && Y+100 <= 9999)
                                                {
                                                    if(Map.Maps[Y+100,0] == 23 ||  Map.Maps[Y+100,0] == 25 ||  Map.Maps[Y+100,0] == 5 || Map.Maps[Y+100,0] == 7 || Map.Maps[Y+100,0] == 13 || Map.Maps[Y+100, 0] == 15 || Map.Maps[Y+100,0] == 17 ||  Map.Maps[Y+100,0] == 19 ||  Map.Maps[Y+100,0] == 21){
                                                        Y=Y+100;
                                                    }
                                                }
                                            }
                                            if(num==0)
                                            {
                                                SMP2=true;
                                            }

                                             
                                        }

                                        while(SMP2==false);
                                     }
                                 }
                                 // Same walk, started to the right from the current Y.
                                 if(Y+1 > -1 && Y+1 <= 9999)
                                 {
                                     if(Map.Maps[Y+1,0] == 23 ||  Map.Maps[Y+1,0] == 25 ||  Map.Maps[Y+1,0] == 5 || Map.Maps[Y+1,0] == 7 || Map.Maps[Y+1,0] == 13 || Map.Maps[Y+1, 0] == 15 || Map.Maps[Y+1,0] == 17 ||  Map.Maps[Y+1,0] == 19 ||  Map.Maps[Y+1,0] == 21){
                                         Y=Y+1;
                                         SMP2 = false;
                                            do
                                            {

                                                num = 0;
                                            if (Map.Maps[Y, 0] == 23)
                                            {
                                                     Map.Maps[Y, 0] = 24;
                                            }
                                            else
                                            {
                                                if (Map.Maps[Y, 0] == 25)
                                                {
                                                     Map.Maps[Y, 0] = 26;
                                                }
                                                else
                                                {
                                                    if (Map.Maps[Y, 0] == 5)
                                                    {
                                                         Map.Maps[Y, 0] = 6;
                                                    }
                                                    else
                                                    {
                                                        if (Map.Maps[Y, 0] == 7)
                                                        {
                                                             Map.Maps[Y, 0] = 8;
                                                        }
                                                        else
                                                        {
                                                            if (Map.Maps[Y, 0] == 13)
                                                            {
                                                                 Map.Maps[Y, 0] = 14;
                                                            }
                                                            else
                                                            {
                                                                if (Map.Maps[Y, 0] == 15)
                                                                {
                                                                     Map.Maps[Y, 0] = 16;
                                                                }
                                                                else
                                                                {
                                                                    if (Map.Maps[Y, 0] == 17)
                                                                    {
                                                                         Map.Maps[Y, 0] = 18;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (Map.Maps[Y, 0] == 19)
                                                                        {
                                                                             Map.Maps[Y, 0] = 20;
                                                                        }
                                                                        else
                                                                        {
                                                                            if (Map.Maps[Y, 0] == 21)
                                                                            {
                                                                                 Map.Maps[Y, 0] = 22;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            if(Y-1 <= 9999 && Y-1 > -1)
                                            {
                                                if(Map.Maps[Y-1,0] == 23 ||  Map.Maps[Y-1,0] == 25 ||  Map.Maps[Y-1,0] == 5 || Map.Maps[Y-1,0] == 7 || Map.Maps[Y-1,0] == 13 || Map.Maps[Y-1, 0] == 15 || Map.Maps[Y-1,0] == 17 ||  Map.Maps[Y-1,0] == 19 ||  Map.Maps[Y-1,0] == 21){
                                                    num+=1;
                                                }
                                            }
                                            if(Y-100 <= 9999 && Y-100 > -1)
                                            {
                                                if(Map.Maps[Y-100,0] == 23 ||  Map.Maps[Y-100,0] == 25 ||  Map.Maps[Y-100,0] == 5 || Map.Maps[Y-100,0] == 7 || Map.Maps[Y-100,0] == 13 || Map.Maps[Y-100, 0] == 15 || Map.Maps[Y-100,0] == 17 ||  Map.Maps[Y-100,0] == 19 ||  Map.Maps[Y-100,0] == 21){
                                                    num+=1;
                                                }
                                            }
                                            if(Y+1 <= 9999 && Y+1 > -1)
                                            {
                                                if(Map.Maps[Y+1,0] == 23 ||  Map.Maps[Y+1,0] == 25 ||  Map.Maps[Y+1,0] == 5 || Map.Maps[Y+1,0] == 7 || Map.Maps[Y+1,0] == 13 || Map.Maps[Y+1, 0] == 15 || Map.Maps[Y+1,0] == 17 ||  Map.Maps[Y+1,0] == 19 ||  Map.Maps[Y+1,0] == 21){
                                                    num+=1;
                                                }
                                            }
                                            if(Y+100 <= 9999 && Y+100 > -1)
                                            {
                                                if(Map.Maps[Y+100,0] == 23 ||  Map.Maps[Y+100,0] == 25 ||  Map.Maps[Y+100,0] == 5 || Map.Maps[Y+100,0] == 7 || Map.Maps[Y+100,0] == 13 || Map.Maps[Y+100, 0] == 15 || Map.Maps[Y+100,0] == 17 ||  Map.Maps[Y+100,0] == 19 ||  Map.Maps[Y+100,0] == 21){
                                                    num+=1;
                                                }
                                            }
                                            
                                            if(num>1)
                                            {
                                                
                                                     Map.Maps[Y,6]=num;
                                                     SMP2=true;
                                              }
                                            if(num==1)
                                            {
                                                if(Y-1 > -1 && Y-1 <= 9999)
                                                {
                                                    if(Map.Maps[Y-1,0] == 23 ||  Map.Maps[Y-1,0] == 25 ||  Map.Maps[Y-1,0] == 5 || Map.Maps[Y-1,0] == 7 || Map.Maps[Y-1,0] == 13 || Map.Maps[Y-1, 0] == 15 || Map.Maps[Y-1,0] == 17 ||  Map.Maps[Y-1,0] == 19 ||  Map.Maps[Y-1,0] == 21){
                                                        Y=Y-1;
                                                    }
                                                }
                                                if(Y-100 > -1 && Y-100 <= 9999)
                                                {
                                                    if(Map.Maps[Y-100,0] == 23 ||  Map.Maps[Y-100,0] == 25 ||  Map.Maps[Y-100,0] == 5 || Map.Maps[Y-100,0] == 7 || Map.Maps[Y-100,0] == 13 || Map.Maps[Y-100, 0] == 15 || Map.Maps[Y-100,0] == 17 ||  Map.Maps[Y-100,0] == 19 ||  Map.Maps[Y-100,0] == 21){
                                                        Y=Y-100;
                                                    }
                                                }
                                                if(Y+1 > -1 && Y+1 <= 9999)
                                                {
                                                    if(Map.Maps[Y+1,0] == 23 ||  Map.Maps[Y+1,0] == 25 ||  Map.Maps[Y+1,0] == 5 || Map.Maps[Y+1,0] == 7 || Map.Maps[Y+1,0] == 13 || Map.Maps[Y+1, 0] == 15 || Map.Maps[Y+1,0] == 17 ||  Map.Maps[Y+1,0] == 19 ||  Map.Maps[Y+1,0] == 21){
                                                        Y=Y+1;
                                                    }
                                                }
                                                if(Y+100 > -1 && Y+100 <= 9999)
                                                {
                                                    if(Map.Maps[Y+100,0] == 23 ||  Map.Maps[Y+100,0] == 25 ||  Map.Maps[Y+100,0] == 5 || Map.Maps[Y+100,0] == 7 || Map.Maps[Y+100,0] == 13 || Map.Maps[Y+100, 0] == 15 || Map.Maps[Y+100,0] == 17 ||  Map.Maps[Y+100,0] == 19 ||  Map.Maps[Y+100,0] == 21){
                                                        Y=Y+100;
                                                    }
                                                }
                                            }
                                            if(num==0)
                                            {
                                                SMP2=true;
                                            }

                                             
                                        }

                                        while(SMP2==false);
                                     }
                                 }
                                 // Same walk, started downward from the current Y.
                                 if(Y+100 > -1 && Y+100 <= 9999)
                                 {
                                     if(Map.Maps[Y+100,0] == 23 ||  Map.Maps[Y+100,0] == 25 ||  Map.Maps[Y+100,0] == 5 || Map.Maps[Y+100,0] == 7 || Map.Maps[Y+100,0] == 13 || Map.Maps[Y+100, 0] == 15 || Map.Maps[Y+100,0] == 17 ||  Map.Maps[Y+100,0] == 19 ||  Map.Maps[Y+100,0] == 21){
                                         Y=Y+100;
                                         SMP2 = false;
                                            do
                                            {

                                                num = 0;
                                            if (Map.Maps[Y, 0] == 23)
                                            {
                                                     Map.Maps[Y, 0] = 24;
                                            }
                                            else
                                            {
                                                if (Map.Maps[Y, 0] == 25)
                                                {
                                                     Map.Maps[Y, 0] = 26;
                                                }
                                                else
                                                {
                                                    if (Map.Maps[Y, 0] == 5)
                                                    {
                                                         Map.Maps[Y, 0] = 6;
                                                    }
                                                    else
                                                    {
                                                        if (Map.Maps[Y, 0] == 7)
                                                        {
                                                             Map.Maps[Y, 0] = 8;
                                                        }
                                                        else
                                                        {
                                                            if (Map.Maps[Y, 0] == 13)
                                                            {
                                                                 Map.Maps[Y, 0] = 14;
                                                            }
                                                            else
                                                            {
                                                                if (Map.Maps[Y, 0] == 15)
                                                                {
                                                                     Map.Maps[Y, 0] = 16;
                                                                }
                                                                else
                                                                {
                                                                    if (Map.Maps[Y, 0] == 17)
                                                                    {
                                                                         Map.Maps[Y, 0] = 18;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (Map.Maps[Y, 0] == 19)
                                                                        {
                                                                             Map.Maps[Y, 0] = 20;
                                                                        }
                                                                        else
                                                                        {
                                                                            if (Map.Maps[Y, 0] == 21)
                                                                            {
                                                                                 Map.Maps[Y, 0] = 22;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            if(Y-1 <= 9999 && Y-1 > -1)
                                            {
                                                if(Map.Maps[Y-1,0] == 23 ||  Map.Maps[Y-1,0] == 25 ||  Map.Maps[Y-1,0] == 5 || Map.Maps[Y-1,0] == 7 || Map.Maps[Y-1,0] == 13 || Map.Maps[Y-1, 0] == 15 || Map.Maps[Y-1,0] == 17 ||  Map.Maps[Y-1,0] == 19 ||  Map.Maps[Y-1,0] == 21){
                                                    num+=1;
                                                }
                                            }
                                            if(Y-100 <= 9999 && Y-100 > -1)
                                            {
                                                if(Map.Maps[Y-100,0] == 23 ||  Map.Maps[Y-100,0] == 25 ||  Map.Maps[Y-100,0] == 5 || Map.Maps[Y-100,0] == 7 || Map.Maps[Y-100,0] == 13 || Map.Maps[Y-100, 0] == 15 || Map.Maps[Y-100,0] == 17 ||  Map.Maps[Y-100,0] == 19 ||  Map.Maps[Y-100,0] == 21){
                                                    num+=1;
                                                }
                                            }
                                            if(Y+1 <= 9999 && Y+1 > -1)
                                            {
                                                if(Map.Maps[Y+1,0] == 23 ||  Map.Maps[Y+1,0] == 25 ||  Map.Maps[Y+1,0] == 5 || Map.Maps[Y+1,0] == 7 || Map.Maps[Y+1,0] == 13 || Map.Maps[Y+1, 0] == 15 || Map.Maps[Y+1,0] == 17 ||  Map.Maps[Y+1,0] == 19 ||  Map.Maps[Y+1,0] == 21){
                                                    num+=1;
                                                }
                                            }
                                            if(Y+100 <= 9999 && Y+100 > -1)
                                            {
                                                if(Map.Maps[Y+100,0] == 23 ||  Map.Maps[Y+100,0] == 25 ||  Map.Maps[Y+100,0] == 5 || Map.Maps[Y+100,0] == 7 || Map.Maps[Y+100,0] == 13 || Map.Maps[Y+100, 0] == 15 || Map.Maps[Y+100,0] == 17 ||  Map.Maps[Y+100,0] == 19 ||  Map.Maps[Y+100,0] == 21){
                                                    num+=1;
                                                }
                                            }
                                            
                                            if(num>1)
                                            {
                                                
                                                     Map.Maps[Y,6]=num;
                                                     SMP2=true;
                                              }
                                            if(num==1)
                                            {
                                                if(Y-1 > -1 && Y-1 <= 9999)
                                                {
                                                    if(Map.Maps[Y-1,0] == 23 ||  Map.Maps[Y-1,0] == 25 ||  Map.Maps[Y-1,0] == 5 || Map.Maps[Y-1,0] == 7 || Map.Maps[Y-1,0] == 13 || Map.Maps[Y-1, 0] == 15 || Map.Maps[Y-1,0] == 17 ||  Map.Maps[Y-1,0] == 19 ||  Map.Maps[Y-1,0] == 21){
                                                        Y=Y-1;
                                                    }
                                                }
                                                if(Y-100 > -1 && Y-100 <= 9999)
                                                {
                                                    if(Map.Maps[Y-100,0] == 23 ||  Map.Maps[Y-100,0] == 25 ||  Map.Maps[Y-100,0] == 5 || Map.Maps[Y-100,0] == 7 || Map.Maps[Y-100,0] == 13 || Map.Maps[Y-100, 0] == 15 || Map.Maps[Y-100,0] == 17 ||  Map.Maps[Y-100,0] == 19 ||  Map.Maps[Y-100,0] == 21){
                                                        Y=Y-100;
                                                    }
                                                }
                                                if(Y+1 > -1 && Y+1 <= 9999)
                                                {
                                                    if(Map.Maps[Y+1,0] == 23 ||  Map.Maps[Y+1,0] == 25 ||  Map.Maps[Y+1,0] == 5 || Map.Maps[Y+1,0] == 7 || Map.Maps[Y+1,0] == 13 || Map.Maps[Y+1, 0] == 15 || Map.Maps[Y+1,0] == 17 ||  Map.Maps[Y+1,0] == 19 ||  Map.Maps[Y+1,0] == 21){
                                                        Y=Y+1;
                                                    }
                                                }
                                                if(Y+100 > -1 && Y+100 <= 9999)
                                                {
                                                    if(Map.Maps[Y+100,0] == 23 ||  Map.Maps[Y+100,0] == 25 ||  Map.Maps[Y+100,0] == 5 || Map.Maps[Y+100,0] == 7 || Map.Maps[Y+100,0] == 13 || Map.Maps[Y+100, 0] == 15 || Map.Maps[Y+100,0] == 17 ||  Map.Maps[Y+100,0] == 19 ||  Map.Maps[Y+100,0] == 21){
                                                        Y=Y+100;
                                                    }
                                                }
                                            }
                                            if(num==0)
                                            {
                                                SMP2=true;
                                            }

                                             
                                        }

                                        while(SMP2==false);
                                     }
                                 }
                             }
                             
                    // If the scan reaches 10000 in the same iteration that spent a count, SMP3 is
                    // already true, so the loop ends even though Y is reset.
                    Y+=1;
                    if(Y==10000)
                    {
                        SMP3=true;
                    }
                    // Restarting from 0 lets branch points stored anywhere by the walks be
                    // expanded later.
                    if(SMP==true){
                        Y=0;
                    }
                }while(SMP3==false);
            }
        }
        //Menu
        private void MenuState()
        {
            // Menu clicks are tested against fixed screen-pixel boxes, comparing the mouse Y minus
            // the cursor texture's height: Start has X 340..588 and Y 340..400.
            if(LeftClick())
            {
                if(currentmouse.X<=588&&currentmouse.X>=340&&currentmouse.Y-curser.Height <= 400
                    &&currentmouse.Y-curser.Height >= 340)
                {
                    gameState = GameState.Game;
                    // Order matters. MinerInitialize picks a start on the Mapspace codes, then
                    // mapinitalize lays the random map with the tool store above it; MapInitialize
                    // adds building companions. Item slots are cleared before the crystal and ore
                    // counts and the spawn cursor chance are zeroed, so new spawns start at slot
                    // 0.
                    crystalore.CrystalOresPos();
                    Map.Mapspace();
                    Miner.minerlocations();
                    Miner.Miners();
                    Trucks.truck();
                    Player.players();
                    Player.playerlocations();
                    MinerInitialize();
                    Map.mapinitalize(this);
                    buildingAI.buildingstart();
                    // Screen coordinates for now; the next in-game Draw replaces them with world
                    // coordinates.
                    MousePosition.X = currentmouse.X;
                    MousePosition.Y = currentmouse.Y;
                    CristalOreIntailise();
                    MapInitialize();
                    // Counts and the spawn slot cursor are zeroed after the map setup, so a new
                    // game starts with no crystal powering stations.
                    crystalore.Cristalcount = 0;
                    crystalore.orecount = 0;
                    chance = 0;
                    // Debug is switched off for each new game, and camera.Update(this) runs again
                    // now that the player has moved to the new start.
                    Debug = false;
                    camera.Update(this);
                    continuegame = true;
                    maxload = 0;
                }
                // Continue: X 340..628, Y 406..432. It works only once a game has been started.
                if (currentmouse.X <= 628 && currentmouse.X >= 340 && currentmouse.Y - curser.Height <= 432
                    && currentmouse.Y - curser.Height >= 406)
                {
                    if (continuegame == true)
                    {
                        gameState = GameState.Game;
                    }
                }
                // Options: X 340..518, Y 438..458.
                if (currentmouse.X <= 518 && currentmouse.X >= 340 && currentmouse.Y - curser.Height <= 458
                    && currentmouse.Y - curser.Height >= 438)
                {
                    gameState = GameState.Options;
                }
                // Quit: X 340..533, Y 464..496.
                if (currentmouse.X <= 533 && currentmouse.X >= 340 && currentmouse.Y - curser.Height <= 496
                    && currentmouse.Y - curser.Height >= 464)
                {
                    this.Exit();
                }
                
            }
        }
        //Building and Crystal
        private void GUI()
        {
            // Draws the in-game overlay and handles its clicks. Corner is the screen's top-left in
            // world pixels, found with the same offset as the cursor, so buttons and cursor agree.
            Vector2 Corner;
             Corner.X = Player.Position.X - (graphics.GraphicsDevice.Viewport.Width/2);
             Corner.Y = Player.Position.Y - (graphics.GraphicsDevice.Viewport.Height/2);
             // MouseBox is a 2x2 box at the world mouse. Rectangle.Contains needs it to lie fully
             // inside a button. The Build button is 80x40 at Corner, and the power-path button
             // 80x47 just right of it.
             Rectangle MouseBox = new Rectangle((int)MousePosition.X, (int)MousePosition.Y, 2, 2);
             Rectangle Build = new Rectangle((int)Corner.X, (int)Corner.Y, 80, 40);
             Rectangle Power = new Rectangle((int)Corner.X + 80, (int)Corner.Y, 80, 47);
            // Drawn in world space through the camera at Corner, so each element keeps a fixed
            // offset from the player.
            spriteBatch.Draw(GUIBuild, Corner, Color.White);
            spriteBatch.Draw(Powerpath_Build, new Vector2(Corner.X + 80, Corner.Y), Color.White);
            // The counter panel sits 120 pixels from the right edge and 79 from the bottom. The
            // crystal count is drawn 36 above the bottom and the ore count 76 above.
            spriteBatch.Draw(GUIGeneral, new Vector2(Corner.X + (graphics.GraphicsDevice.Viewport.Width - 120), Corner.Y + (graphics.GraphicsDevice.Viewport.Height - 79)), Color.White);
            spriteBatch.DrawString(Arial, "" + crystalore.Cristalcount, new Vector2(Corner.X + (graphics.GraphicsDevice.Viewport.Width - 64),Corner.Y + (graphics.GraphicsDevice.Viewport.Height - 36)), Color.Green);
            spriteBatch.DrawString(Arial, "" + crystalore.orecount, new Vector2(Corner.X +(graphics.GraphicsDevice.Viewport.Width - 64), Corner.Y + (graphics.GraphicsDevice.Viewport.Height - 76)), Color.Brown);
            // On a code-33 tile, the info panel above the counters shows buildingAI's otelehave
            // and oteleneed.
            if (Map.Maps[space, 0] == 33)
            {
                spriteBatch.Draw(Build_Info, new Vector2(Corner.X + (graphics.GraphicsDevice.Viewport.Width  - 120), Corner.Y + (graphics.GraphicsDevice.Viewport.Height - 169)), Color.White);
                spriteBatch.DrawString(Arial, "" + buildingAI.otelehave, new Vector2(Corner.X + (graphics.GraphicsDevice.Viewport.Width - 116), Corner.Y + (graphics.GraphicsDevice.Viewport.Height - 167)), Color.Brown);
                spriteBatch.DrawString(Arial, "" + buildingAI.oteleneed, new Vector2(Corner.X + (graphics.GraphicsDevice.Viewport.Width - 45), Corner.Y + (graphics.GraphicsDevice.Viewport.Height - 167)), Color.Brown);
            }
            // On a 34 or 35 tile, the panel shows power values on the top line and crystal values
            // 42 pixels lower.
            if (Map.Maps[space, 0] == 34 || Map.Maps[space, 0] == 35)
            {
                //Power
                spriteBatch.Draw(Build_Info, new Vector2(Corner.X + (graphics.GraphicsDevice.Viewport.Width - 120), Corner.Y + (graphics.GraphicsDevice.Viewport.Height - 169)), Color.White);
                spriteBatch.DrawString(Arial, "" + buildingAI.opowerhave, new Vector2(Corner.X + (graphics.GraphicsDevice.Viewport.Width - 116), Corner.Y + (graphics.GraphicsDevice.Viewport.Height - 167)), Color.Brown);
                spriteBatch.DrawString(Arial, "" + buildingAI.opowerneed, new Vector2(Corner.X + (graphics.GraphicsDevice.Viewport.Width - 45), Corner.Y + (graphics.GraphicsDevice.Viewport.Height - 167)), Color.Brown);
                //Crystal 
                spriteBatch.DrawString(Arial, "" + buildingAI.cpowerhave, new Vector2(Corner.X + (graphics.GraphicsDevice.Viewport.Width - 116), Corner.Y + (graphics.GraphicsDevice.Viewport.Height - 125)), Color.LimeGreen);
                spriteBatch.DrawString(Arial, "" + buildingAI.cpowerneed, new Vector2(Corner.X + (graphics.GraphicsDevice.Viewport.Width - 45), Corner.Y + (graphics.GraphicsDevice.Viewport.Height - 125)), Color.LimeGreen);
            }
            // On a 36 tile, the panel shows the support values in the same layout.
            if (Map.Maps[space, 0] == 36)
            {
                //Supporttation
                spriteBatch.Draw(Build_Info, new Vector2(Corner.X + (graphics.GraphicsDevice.Viewport.Width - 120), Corner.Y + (graphics.GraphicsDevice.Viewport.Height - 169)), Color.White);
                spriteBatch.DrawString(Arial, "" + buildingAI.osupporthave, new Vector2(Corner.X + (graphics.GraphicsDevice.Viewport.Width - 116), Corner.Y + (graphics.GraphicsDevice.Viewport.Height - 167)), Color.Brown);
                spriteBatch.DrawString(Arial, "" + buildingAI.osupportneed, new Vector2(Corner.X + (graphics.GraphicsDevice.Viewport.Width - 45), Corner.Y + (graphics.GraphicsDevice.Viewport.Height - 167)), Color.Brown);
                //Crystal 
                spriteBatch.DrawString(Arial, "" + buildingAI.csupporthave, new Vector2(Corner.X + (graphics.GraphicsDevice.Viewport.Width - 116), Corner.Y + (graphics.GraphicsDevice.Viewport.Height - 125)), Color.LimeGreen);
                spriteBatch.DrawString(Arial, "" + buildingAI.csupportneed, new Vector2(Corner.X + (graphics.GraphicsDevice.Viewport.Width - 45), Corner.Y + (graphics.GraphicsDevice.Viewport.Height - 125)), Color.LimeGreen);
                
            }
            // Turns the player's own tile into code 31, but only when it is dirt. Drawmap shows 31
            // with the BuildPowerPath texture, and collisions lets the player walk on it.
            if(LeftClick() == true && Power.Contains(MouseBox))
            {
                if(Map.Maps[space,0]==0)
                {
                    Map.Maps[space, 0] = 31;
                }
            }
          
            
            // BuildMenu is true only between this line and the block below, so clicking Build
            // again while the menu is open moves it to the new mouse spot.
            if(LeftClick()==true && Build.Contains(MouseBox) && BuildMenu == false)
             {
                BuildMenu = true;
             }
            // For positive coordinates the menu is anchored one pixel right of and below the
            // mouse. MouseBox starts at the mouse, so the opening click can't also fall inside a
            // row.
            if (BuildMenu == true)
            {
                BuildMenu2 = true;
                BuildMenu=false;
                Build_Menu.X=MousePosition.X +1;
                Build_Menu.Y=MousePosition.Y +1;


            }
            // The menu stays open and drawn on every frame until a row acts.
            if (BuildMenu2 == true)
            {

                spriteBatch.Draw(Building_Menu, Build_Menu, Color.White);
                //Sets Collition Box
                Rectangle menu1= new Rectangle((int)Build_Menu.X, (int)Build_Menu.Y,70,16);
                Rectangle menu2 = new Rectangle((int)Build_Menu.X, (int)Build_Menu.Y+16, 70, 16);
                Rectangle menu3 = new Rectangle((int)Build_Menu.X, (int)Build_Menu.Y+32, 70, 16);
                Rectangle menu4 = new Rectangle((int)Build_Menu.X, (int)Build_Menu.Y+48, 70, 16);
                // Row 1 records space in buildingAI.TS when the tile below is dirt, and writes
                // nothing to the map here.
                if(LeftClick()== true && menu1.Contains(MouseBox))
              {
                  BuildMenu2 = false;
                    if (space+100 < 10000)
                    {
                        if (Map.Maps[space + 100, 0] == 0)
                        {
                            buildingAI.TS = space;
                        }
                    }
              }
              // Row 2 needs dirt below. It puts 33 on the player's tile and a 25 pad below; the
              // player's own tile code isn't checked.
              if (LeftClick() == true && menu2.Contains(MouseBox)&&buildingAI.TeleportPad==true)
              {
                  BuildMenu2 = false;
                  if (space+100 < 10000)
                  {
                      if (Map.Maps[space + 100, 0] == 0)
                      {
                          buildingAI.TP = space;
                          Map.Maps[space, 0] = 33;
                          Map.Maps[space + 100, 0] = 25;
                      }
                  }
              }
              // Row 3 needs dirt to the left and below. Example: at space 305, tiles 304 and 405
              // must be 0; then 305 becomes 35, 304 becomes 34 and 405 becomes 25.
              if (LeftClick() == true && menu3.Contains(MouseBox) && buildingAI.PowerStation == true)
              {
                  BuildMenu2 = false;
                  if (space-1 > -1 && space + 100 < 10000)
                  {
                      if (Map.Maps[space + 100, 0] == 0 && Map.Maps[space-1,0]==0)
                      {
                          buildingAI.PS = space;
                          Map.Maps[space, 0] = 35;
                          Map.Maps[space - 1, 0] = 34;
                          Map.Maps[space + 100, 0] = 25;
                      }
                  }
              }
              // Row 4 needs dirt below. It puts 36 on the player's tile and a 25 pad below.
              if (LeftClick() == true && menu4.Contains(MouseBox)&&buildingAI.SupportStation==true)
              {
                  BuildMenu2 = false;
                  if (space + 100 < 10000)
                  {
                      if (Map.Maps[space + 100, 0] == 0)
                      {
                          buildingAI.SS = space;
                          Map.Maps[space, 0] = 36;
                          Map.Maps[space + 100, 0] = 25;
                      }
                  }
              }
            }
        }
    }
}
