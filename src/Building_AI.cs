/*
 * Scans the 10000-tile map for building codes and places the next construction site in a fixed
 * chain: a teleport pad beside the tool store, a power station beside the pad, then a support
 * station beside the power station. A site is completed once enough ore rows point at its tile.
 * buildingstart must run first, because the location fields only become -1 there, and each
 * placement waits on its location still being -1. One building call runs top to bottom: scan,
 * place, then count ore for each pending site. Map tiles and the ore table are shared through
 * Game1 and changed in place.
 */
using System;
using System.Media;
namespace AltaTro
{
    class Building_AI
    {

        private String Building;

        /// <summary>
        /// Pending site tiles (TS, PS, SS, US, STP) and found or placed building tiles (the names
        /// ending in L) use -1 for none, as set by buildingstart. Tiles are indexed row * 100 +
        /// column, the way the unit classes compute it, so + 100 is the tile one row down.
        /// </summary>
        public int TS,
            PS,
            SS,
            US,
            STP,
            TSL,
            TPL,
            PSL,
            SSL,
            USL,
            STPL;

        /// <summary>
        /// Each flag is only set true by the map scan in building and only cleared by
        /// buildingstart.
        /// </summary>
        private bool Toolstore = false;
        public bool TeleportPad = false;
        public bool PowerStation = false;
        public bool SupportStation = false;
        public bool SuperTeleport = false;
        private bool UpgradeStation = false;

        /// <summary>
        /// Tile of the teleport pad site that is waiting for ore; it is set together with TPL when
        /// a site is placed and goes back to -1 once the pad is finished.
        /// </summary>
        public int TP = -1;



        /// <summary>
        /// These counts start again from zero on each call while a site is pending, and they must
        /// equal the need values exactly: a teleport needs 8 rows in state 0, a power station 12 in
        /// state 0 and 2 in state 1, and a support station 14 and 3.
        /// </summary>
        public int otelehave = 0;
        public int oteleneed = 8;

        public int opowerhave = 0;
        public int opowerneed = 12;
        public int cpowerhave = 0;
        public int cpowerneed = 2;

        public int osupporthave;
        public int csupporthave;
        public int osupportneed = 14;
        public int csupportneed = 3;


        /// <summary>
        /// Resets every flag and location to the empty state. Call it before the first building
        /// call, because the int fields otherwise start at 0 and the TPL, PSL and SSL == -1
        /// placement guards would never pass.
        /// </summary>
        public void buildingstart()
        {
            Toolstore = false;
            TeleportPad = false;
            PowerStation = false;
            SuperTeleport = false;
            SupportStation = false;
            UpgradeStation = false;

            TS = -1;
            TP = -1;
            PS = -1;
            SS = -1;
            US = -1;
            STP = -1;


            TSL = -1;
            TPL = -1;
            PSL = -1;
            SSL = -1;
            STPL = -1;
            USL = -1;
        }
        /// <summary>
        /// A new site is written as one of codes 33 to 36, which the scan does not match. The next
        /// stage therefore starts only after the site has been completed into a code the scan
        /// recognises (7, 11 or 13), and it sees that code on a later call.
        /// </summary>
        public void building(Game1 game)
        {
            int a = 0;
            Boolean mapscanned = false;
            // Once any upgrade code (19 to 22) has been seen, the scan is skipped on every later
            // call until buildingstart, so the flags and locations keep their last values.
            if (UpgradeStation == false)
            {
                do
                {
                    // Each recognised pair of codes sets its flag and records the tile; if a code
                    // appears more than once, the highest tile index wins. Codes 21 and 22 set the
                    // flag without recording USL.
                    switch (game.Map.Maps[a, 0])
                    {
                        case 5:
                            Toolstore = true;
                            TSL = a;
                            break;
                        case 6:
                            Toolstore = true;
                            TSL = a;
                            break;
                        case 7:
                            TeleportPad = true;
                            TPL = a;
                            break;
                        case 8:
                            TeleportPad = true;
                            TPL = a;
                            break;
                        case 11:
                            PowerStation = true;
                            PSL = a;
                            break;
                        case 12:
                            PSL = a;
                            PowerStation = true;
                            break;
                        case 13:
                            SupportStation = true;
                            SSL = a;
                            break;
                        case 14:
                            SupportStation = true;
                            SSL = a;
                            break;
                        case 17:
                            SuperTeleport = true;
                            STPL = a;
                            break;
                        case 18:
                            SuperTeleport = true;
                            STPL = a;
                            break;
                        case 19:
                            UpgradeStation = true;
                            USL = a;
                            break;
                        case 20:
                            UpgradeStation = true;
                            USL = a;
                            break;
                        case 21:
                            UpgradeStation = true;
                            break;
                        case 22:
                            UpgradeStation = true;
                            break;
                        // A code 31 tile becomes 23 as soon as two ore rows in state 0 point at
                        // it, and every state 0 row at that tile is then set to 4. Example: if
                        // rows 5 and 9 match, h reaches 2 at b = 9, the tile changes, and a second
                        // pass from row 0 marks both rows.
                        case 31:
                            {

                                int b = 0;
                                int h = 0;
                                bool counted = false;
                                do
                                {
                                    if (game.crystalore.CrystalOres[b, 3] == a)
                                    {
                                        if (game.crystalore.CrystalOres[b, 0] == 0)
                                        {
                                            h++;
                                        }
                                    }
                                    if (h == 2)
                                    {
                                        game.Map.Maps[a, 0] = 23;
                                        // Setting counted here ends the outer count after the
                                        // marking pass, which leaves b at 50000; without it, b
                                        // would keep growing past the last row of the table.
                                        counted = true;
                                        b = 0;
                                        Boolean marked = false;
                                        do
                                        {
                                            if (game.crystalore.CrystalOres[b, 3] == a)
                                            {
                                                if (game.crystalore.CrystalOres[b, 0] == 0)
                                                {
                                                    game.crystalore.CrystalOres[b, 0] = 4;
                                                }
                                            }
                                            b++;
                                            if (b == 50000)
                                            {
                                                marked = true;

                                            }
                                        }

                                        while (!marked);

                                    }
                                    b++;
                                    if (b == 50000)
                                    {
                                        counted = true;
                                    }

                                }
                                while (!counted);

                            }break;
                    }



                    a++;
                    if (a == 10000)
                    {
                        mapscanned = true;
                    }
                }
                while (!mapscanned);
            }
            // The teleport pad site is tried to the right of the tool store, then to the left,
            // then two rows down, then two rows up. Each try also needs the tile one row below the
            // site to be 0, and the TPL == -1 guard makes the first fitting spot win. Example: TSL
            // = 505 checks 506 and 606 first, then writes 33 at 506 and 25 at 606.
            if (Toolstore == true && TeleportPad == false){
                // TSL < 9899 keeps TSL + 101 on the map.
                if (TSL > -1 && TSL < 9899 && TeleportPad == false && TPL == -1)
                {
                    if (game.Map.Maps[TSL + 1, 0] == 0 && game.Map.Maps[TSL + 1 + 100, 0] == 0)
                    {
                        game.Map.Maps[(TSL + 1), 0] = 33;
                        TPL = TSL + 1;
                        TP = TSL + 1;
                        game.Map.Maps[(TPL + 100), 0] = 25;
                    }

                }
                // TSL > 1 keeps TSL - 1 from going below zero; TSL < 9901 keeps TSL + 99 on the map.
                if (TSL > 1 && TSL < 9901 && TeleportPad == false && TPL == -1)
                {
                    if (game.Map.Maps[TSL - 1, 0] == 0 && game.Map.Maps[TSL - 1 + 100, 0] == 0)
                    {
                        game.Map.Maps[(TSL - 1), 0] = 33;
                        TPL = TSL - 1;
                        TP = TSL - 1;

                        game.Map.Maps[(TPL + 100), 0] = 25;
                    }

                }
                // TSL < 700 limits this try to tool stores in the first seven rows.
                if (TSL > -1 && TSL < 700 && TeleportPad == false && TPL == -1)
                {
                    if (game.Map.Maps[TSL + 200, 0] == 0 && game.Map.Maps[TSL + 300, 0] == 0)
                    {
                        game.Map.Maps[(TSL + 200), 0] = 33;

                        TP = TSL + 200;
                        TPL = TSL + 200;
                        game.Map.Maps[(TPL + 100), 0] = 25;
                    }

                }
                // TSL >= 300 keeps both checked tiles, TSL - 200 and TSL - 100, non-negative.
                if (TSL < 10000 && TSL >= 300 && TeleportPad == false && TPL == -1)
                {
                    if (game.Map.Maps[TSL - 200, 0] == 0 && game.Map.Maps[TSL - 100, 0] == 0)
                    {
                        game.Map.Maps[(TSL - 200), 0] = 33;
                        TPL = TSL - 200;
                        TP = TSL - 200;
                        game.Map.Maps[(TPL + 100), 0] = 25;
                    }

                }
            }
            // The power station takes two tiles, code 34 with code 35 directly to its right, and
            // PSL always points at the 35 tile, so PSL - 1 is its partner; the completion step
            // below relies on this pairing. The tries go right, left, two rows down and two rows
            // up from the pad.
            if (TeleportPad == true && PowerStation == false)
            {
                // TPL < 9898 keeps TPL + 102 on the map, and TPL < 9901 below keeps TPL + 99 there.
                if (TPL > -1 && TPL < 9898 && PowerStation == false && PSL == -1)
                {
                    // Only the 35 tile's lower neighbour is checked. For example, TPL = 505 needs
                    // 506, 507 and 607 to be empty and then sets PSL = 507.
                    if (game.Map.Maps[TPL + 1, 0] == 0 && game.Map.Maps[TPL + 2, 0] == 0 && game.Map.Maps[TPL + 2 + 100, 0] == 0)
                    {
                        game.Map.Maps[(TPL + 1), 0] = 34;
                        game.Map.Maps[(TPL + 2), 0] = 35;
                        PSL = TPL + 2;
                        PS = TPL + 2;
                        game.Map.Maps[(PSL + 100), 0] = 25;
                    }

                }
                if (TPL > 1 && TPL < 9901 && PowerStation == false && PSL == -1)
                {
                    if (game.Map.Maps[TPL - 1, 0] == 0 && game.Map.Maps[TPL - 2, 0] == 0 && game.Map.Maps[TPL -1+ 100, 0] == 0)
                    {
                        game.Map.Maps[(TPL - 1), 0] = 35;
                        game.Map.Maps[(TPL - 2), 0] = 34;

                        PSL = TPL - 1;
                        PS = TPL - 1;

                        game.Map.Maps[(PSL + 100), 0] = 25;
                    }

                }
                if (TPL > -1 && TPL < 9700 && PowerStation == false && PSL == -1)
                {
                    if (game.Map.Maps[TPL + 200, 0] == 0 && game.Map.Maps[TPL + 199, 0] == 0 && game.Map.Maps[TPL + 300, 0] == 0)
                    {
                        game.Map.Maps[(TPL + 200), 0] = 35;

                        game.Map.Maps[(TPL + 199), 0] = 34;
                        PSL = TPL + 200;
                        PS = TPL + 200;

                        game.Map.Maps[(PSL + 100), 0] = 25;
                    }

                }
                if (TPL < 10000 && TPL > 300 && PowerStation == false && PSL == -1)
                {
                    if (game.Map.Maps[TPL - 200, 0] == 0 && game.Map.Maps[TPL - 201, 0] == 0 && game.Map.Maps[TPL - 100, 0] == 0)
                    {
                        game.Map.Maps[(TPL - 200), 0] = 35;

                        game.Map.Maps[(TPL - 201), 0] = 34;

                        PSL = TPL - 200;
                        PS = TPL - 200;

                        game.Map.Maps[(PSL + 100), 0] = 25;
                    }

                }
            }
            // The support station tries six spots around PSL in this order: two rows up; two rows
            // up and one left; two left; one row down and one left; two rows down; one right. Each
            // try writes 36 at the site and 25 one row below it, and the SSL == -1 guard keeps
            // only the first fit.
            if (PowerStation == true && SupportStation == false)
            {
                if (PSL - 200 > -1 && PowerStation == true && SupportStation == false && SSL == -1)
                {
                    if (game.Map.Maps[(PSL - 200), 0] == 0 && game.Map.Maps[PSL - 100, 0] == 0)
                    {
                        game.Map.Maps[(PSL - 200), 0] = 36;
                        game.Map.Maps[(PSL - 100), 0] = 25;
                        SSL = PSL - 200;
                        SS = PSL - 200;
                    }
                }
                if (PSL - 201 > -1 && PowerStation == true && SupportStation == false && SSL == -1)
                {
                    if (game.Map.Maps[(PSL - 201), 0] == 0 && game.Map.Maps[PSL - (201 - 100), 0] == 0)
                    {
                        game.Map.Maps[(PSL - 201), 0] = 36;
                        game.Map.Maps[(PSL - (201 - 100)), 0] = 25;
                        SSL = PSL - 201;
                        SS = PSL - 201;
                    }
                }
                // The last four tries also need their highest index to stay at or below 999. For
                // example, PSL = 850 passes the PSL + 98 and PSL + 101 checks but fails PSL + 199
                // and PSL + 300.
                if (PSL - 2 > -1 && PSL + 98 <= 999 && PowerStation == true && SupportStation == false && SSL == -1)
                {
                    if (game.Map.Maps[(PSL - 2), 0] == 0 && game.Map.Maps[PSL + 98, 0] == 0)
                    {
                        game.Map.Maps[(PSL - 2), 0] = 36;
                        game.Map.Maps[(PSL + 98), 0] = 25;
                        SSL = PSL - 2;
                        SS = PSL - 2;
                    }
                }
                if (PSL + 199 <= 999 && PowerStation == true && SupportStation == false && SSL == -1)
                {
                    if (game.Map.Maps[(PSL + 199), 0] == 0 && game.Map.Maps[PSL + 99, 0] == 0)
                    {
                        game.Map.Maps[(PSL + 99), 0] = 36;
                        game.Map.Maps[(PSL + 199), 0] = 25;
                        SSL = PSL + 99;
                        SS = PSL + 99;
                    }
                }
                if (PSL + 300 <= 999 && PowerStation == true && SupportStation == false && SSL == -1)
                {
                    if (game.Map.Maps[(PSL + 300), 0] == 0 && game.Map.Maps[PSL + 200, 0] == 0)
                    {
                        game.Map.Maps[(PSL + 200), 0] = 36;
                        game.Map.Maps[(PSL + 300), 0] = 25;
                        SSL = PSL + 200;
                        SS = PSL + 200;
                    }
                }
                if (PSL + 101 <= 999 && PowerStation == true && SupportStation == false && SSL == -1)
                {
                    if (game.Map.Maps[(PSL + 101), 0] == 0 && game.Map.Maps[PSL + 1, 0] == 0)
                    {
                        game.Map.Maps[(PSL + 1), 0] = 36;
                        game.Map.Maps[(PSL + 101), 0] = 25;
                        SSL = PSL + 1;
                        SS = PSL + 1;
                    }
                }
                

                }
            // A pending tool store site needs no ore: once the tile below it is 0, the site
            // becomes code 5 with 25 below it.
            if (TS != -1)
            {

                if (TS < 10000 && TS >= 0 && game.Map.Maps[(TS + 100), 0] == 0)
                {
                    game.Map.Maps[TS, 0] = 5;
                    game.Map.Maps[(TS + 100), 0] = 25;
                    TS = -1;
                }
            }
            // Each call recounts from zero over all 50000 ore rows, so the count reflects only the
            // table as it is now.
            if (TP != -1)
            {
                Boolean counted = false;
                Boolean marked = false;
                
                otelehave = 0;
                int i = 0;
                do
                {
                    if (game.crystalore.CrystalOres[i, 3] == TP)
                    {
                        if (game.crystalore.CrystalOres[i, 0] == 0)
                        {
                            otelehave++;
                        }
                    }
                    i++;
                    if (i == 50000)
                    {
                        counted = true;
                    }
                }
                while (!counted);
                
                if (oteleneed == otelehave)
                {
                    // On completion, every row at TP is set to 4 whatever its state. The tile then
                    // becomes 7, and TP goes back to -1 so that later calls stop counting, while
                    // TPL keeps the tile.
                    i = 0;
                    do
                    {
                        if (game.crystalore.CrystalOres[i, 3] == TP) {
                            game.crystalore.CrystalOres[i, 0] = 4;
                        }
                        i++;
                        if (i == 50000)
                        {
                            marked = true;
                        }
                    }
                    while (!marked);
                    game.Map.Maps[TP, 0] = 7;
                    game.Map.Maps[TP + 100, 0] = 25;
                    TP = -1;


                }
            }
            // The power station counts ore on both of its tiles, PS and its partner PS - 1, and
            // splits the rows into state 0 and state 1.
            if (PS != -1)
            {
                Boolean counted = false;
                Boolean marked = false;
                
                opowerhave = 0;
                cpowerhave = 0;
                int i = 0;
                do
                {
                    if (game.crystalore.CrystalOres[i, 3] == PS || game.crystalore.CrystalOres[i, 3] == PS - 1)
                    {
                        if (game.crystalore.CrystalOres[i, 0] == 0)
                        {
                            opowerhave++;
                        }
                        else if (game.crystalore.CrystalOres[i, 0] == 1)
                        {
                            cpowerhave++;
                        }
                    }
                    i++;
                    if (i == 50000)
                    {
                        counted = true;
                    }
                }
                while (!counted);
                if (cpowerneed == cpowerhave && opowerneed == opowerhave)
                {
                    i = 0;
                    do
                    {
                        if (game.crystalore.CrystalOres[i, 3] == PS || game.crystalore.CrystalOres[i, 3] == PS - 1)
                        {
                            game.crystalore.CrystalOres[i, 0] = 4;
                        }

                        i++;
                        if (i == 50000)
                        {
                            marked = true;
                        }
                    }
                    while (!marked);
                    // Both tiles change, PS to 11 and PS - 1 to 9; the 25 placed under PSL when
                    // the site was made is left as it is.
                    game.Map.Maps[PS, 0] = 11;
                    game.Map.Maps[PS - 1, 0] = 9;
                    PS = -1;

                }
            }
            // The support station counts only the rows on its single tile, SS.
            if (SS != -1)
            {
                Boolean counted = false;
                Boolean marked = false;
                
                osupporthave = 0;
                csupporthave = 0;

                int i = 0;
                do
                {
                    if (game.crystalore.CrystalOres[i, 3] == SS)
                    {
                        if (game.crystalore.CrystalOres[i, 0] == 0)
                        {
                            osupporthave++;
                        }
                        else if (game.crystalore.CrystalOres[i, 0] == 1)
                        {
                            csupporthave++;
                        }
                    }
                    i++;
                    if (i == 50000)
                    {
                        counted = true;
                    }
                }
                while (!counted);
                if (csupportneed == csupporthave && osupportneed == osupporthave)
                {
                    i = 0;
                    do
                    {
                        if (game.crystalore.CrystalOres[i, 3] == SS)
                        {
                            game.crystalore.CrystalOres[i, 0] = 4;
                        }

                        i++;
                        if (i == 50000)
                        {
                            marked = true;
                        }
                    }
                    while (!marked);
                    // Only SS itself is rewritten; the 25 below it was already written when the
                    // site was placed.
                    game.Map.Maps[SS, 0] = 13;

                    SS = -1;
                }
            }
        }
    }
}
