/*
 * Builds the client's table of building types in the TCT list. InitTCTyp fills one TCTyp at a time
 * with hit points, sight, weapon, housing, size, build time, animation, cost, rank bounds and
 * flags, appends it, then starts the next entry from a fresh TCTyp. An entry's position in TCT is
 * the number the closing loop reports beside its name, so the order of the Add calls is part of
 * the data. Several names repeat for variants that differ mainly in Animation, so Name alone does
 * not identify an entry. After the last Add the method walks the list once, reporting each name
 * with its index, and then the total.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Media;

namespace Tribes {
    public partial class ClientGUI1 : Form {
        /// <summary>
        /// Runs straight through with no branching or input: each block creates a TCTyp, sets only
        /// the fields it names, and appends it to TCT. A field a block leaves unset keeps whatever
        /// a newly built TCTyp holds. When copying a block as a template for a new building, check
        /// which fields the source never touched, such as StartingRank in Barracks or CostStone in
        /// many entries, because the copy inherits those gaps too.
        /// </summary>
        public void InitTCTyp() {
            // A new list is assigned rather than the old one being cleared. A second call
            // therefore rebuilds every entry from scratch, and any code still holding the previous
            // ArrayList reference keeps reading the previous contents.
            TCT = new ArrayList();
            // Entry 0 is filled through this first instance; it is the only block that starts from
            // the declaration instead of a reassignment of t.
            TCTyp t = new TCTyp();

            // MaxStructure values in this table run from 10 (Stonepath and Mine) up to 1400
            // (Camelot). The Towncenter's 500 is shared with Castle, Fortress, KeepTower,
            // Skyscraper and both Rigged Wall entries.
            t.MaxStructure = 500;
            t.Name = "Towncenter";
            // Horizont is 10 for many of the larger buildings. The smallest value is 1, on the
            // wall pieces, Stonepath and Mine, and the largest is 200, on Great Light.
            t.Horizont = 10;
            t.Attack = 0;
            t.Range = 0;
            // MaxReload is 10 even though Attack and Range are 0; most unarmed entries carry the
            // same 10. Hotel, Skyscraper and the four Banner entries set it to 0, and Oil Pump and
            // Rocket Base set 70 without any Attack.
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 8;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            // w and h give the size in the units the rest of the game uses. 2 by 2 is the common
            // case, and 1 by 1 is used for wall and palisade pieces, Well, Scarecrow, Toilet,
            // Lantern, Stonepath, Mine and Rocket Base. The largest sizes are Dom and free at 7 by
            // 4 and Skyscraper at 3 by 8.
            t.h = 2;
            // ProductionTime values range from 19 for wall and palisade pieces to 1500 for
            // Camelot. The Towncenter's 200 is shared with Market, Stable, Pub, Dock and Oil Pump.
            t.ProductionTime = 200;
            //animation
            t.Animation = 2302;
            // Towncenter writes the same literal into Animation and AnimationSelect. Later blocks
            // copy Animation instead, so only one number needs changing there. Toilet is the
            // single entry where the two fields hold different values.
            t.AnimationSelect = 2302;
            //cost
            t.CostWood = 250;
            // Costs are split across CostWood, CostStone, CostGold and CostIron, and Towncenter
            // needs 250 wood plus 50 stone. A block that omits one of these fields leaves it at
            // the fresh-instance value rather than writing an explicit 0.
            t.CostStone = 50;
            // Towncenter is one of three entries with bResourceBuilding true; Storage Hut and
            // Storage Tent are the others. Each of the three also writes bWoodBuilding false
            // explicitly.
            t.bResourceBuilding = true;
            t.bWoodBuilding = false;
            // bFullBuilding is true here. Entries further down that set it false include Storage
            // Tent, Tent, every wall, palisade and gate piece, Well, Growing Fir, Scarecrow,
            // Toilet, BookStore, Grape Vine, Lantern, Stonepath, Mine, the Banners and Rocket
            // Base.
            t.bFullBuilding = true;
            //rank
            t.StartingRank = 2;
            // EndingRank 99 is the upper value most entries use. The exceptions are Hut at 6,
            // Small House at 7, both Palisades at 2 and the six Rigged Wall pieces at 5.
            t.EndingRank = 99;
            // FlagTyp takes only the values 0 to 3 in this table. Here 1 appears, as it does on
            // Dock and nowhere else; 2 appears on entries such as Barracks, Archery, Castle and
            // Siege Shop; and 3 appears only on the four entries marked bHoly.
            t.FlagTyp = 1;
            // ToolTip is a free-standing string that is not derived from MaxPopulation or any
            // other field. Changing the 8 above leaves this text still saying 8, so both must be
            // edited together.
            t.ToolTip = "workers , room for 8 people";
            // bWonder is written false explicitly here and on Laser Cannon, Oil Pump and Rocket
            // Base. The six entries that set it true are Camelot, Great Gate, Great Light,
            // Skyscraper, Great Dragon and Golden Well.
            t.bWonder = false;
            // MaxFood is assigned in only two blocks: 1000 here and 500 on Storage Hut.
            t.MaxFood = 1000;

            // Add appends at the end, so Towncenter becomes index 0 and the closing loop reports
            // it as "Towncenter: 0". Inserting a block anywhere above another block shifts that
            // later entry's index by one.
            TCT.Add(t);
            t.FlagTyp = 0;


            // Each entry begins by reassigning t to a new TCTyp before any field is touched, and
            // every following block opens the same way.
            t = new TCTyp();
            // Barracks, index 1, sets neither StartingRank nor CostStone, so both keep the values
            // of a fresh TCTyp. Its cost is stated only as 225 wood.
            t.MaxStructure = 400;
            t.Name = "Barracks";
            t.Horizont = 10;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 150;
            //animation
            t.Animation = 2306;
            // Copying Animation here works only because Animation was assigned on the line above.
            // Moving this line earlier would copy the fresh-instance value instead of 2306.
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 225;
            t.bFullBuilding = true;
            t.bResourceBuilding = false;
            t.bWoodBuilding = false;
            //rank
            t.EndingRank = 99;
            // FlagTyp 2 is shared by eleven entries: Barracks, Archery, Castle, Stable, Alchemy
            // Hut, Fortress, Camelot, Pub, Great Dragon, Rocket Base and Siege Shop.
            t.FlagTyp = 2;
            t.ToolTip = "light and medium Infantry";
            TCT.Add(t);
            t = new TCTyp();
            // Chapel, index 2, has the highest MaxStructure, 600, among the early non-wall
            // buildings, and costs 150 wood plus 100 stone.
            t.MaxStructure = 600;
            t.Name = "Chapel";
            t.Horizont = 10;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 225;
            //animation
            t.Animation = 2300;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 150;
            t.CostStone = 100;
            t.bFullBuilding = true;
            t.bResourceBuilding = false;
            // Chapel is the first of four entries with bHoly true; Tempel, Dom and free are the
            // others. All four pair it with FlagTyp 3, and no other entry uses FlagTyp 3.
            t.bHoly = true;
            //rank
            t.EndingRank = 99;
            t.FlagTyp = 3;
            t.ToolTip = "magic units , build on powerpoint";
            TCT.Add(t);

            t.bHoly = false;
            t = new TCTyp();
            // Storage Hut, index 3, is the second resource building. It is the only other entry
            // besides Towncenter that sets MaxFood, at 500, half the Towncenter's value, and it
            // has the lower Horizont of 8.
            t.MaxStructure = 250;
            t.Name = "Storage Hut";
            t.Horizont = 8;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 75;
            //animation
            t.Animation = 2336;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 75;
            t.bResourceBuilding = true;
            t.bWoodBuilding = false;
            t.bFullBuilding = true;
            //rank
            t.EndingRank = 99;
            t.FlagTyp = 0;
            t.ToolTip = "gather point ,economic upgrades";
            t.MaxFood = 500;
            TCT.Add(t);
            t = new TCTyp();
            // Hut, index 4, houses 4 and costs 50 wood. It sets EndingRank 6, one below Small
            // House's 7, and leaves StartingRank unset.
            t.MaxStructure = 100;
            t.Name = "Hut";
            t.Horizont = 6;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 4;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 50;
            //animation
            t.Animation = 2270;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 50;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank
            t.EndingRank = 6;
            t.FlagTyp = 0;
            t.ToolTip = "room for 4 people, Wolves";
            TCT.Add(t);

            t = new TCTyp();
            // LightTower, index 5, is the first entry with a non-zero Attack. It pairs Attack 5
            // and Range 15 with ShotTyp 1 and a MaxReload of 20, where the unarmed entries mostly
            // use 10.
            t.MaxStructure = 200;
            t.Name = "LightTower";
            t.Horizont = 17;
            t.Attack = 5;
            t.Range = 15;
            t.MaxReload = 20;
            // ShotTyp is set only where a block names it. The values used in this table are 0, 1,
            // 13, 18 and 30. Several entries with Attack 0 still set one, among them Stable, Great
            // Gate, Great Light, Great Dragon and Oil Pump.
            t.ShotTyp = 1;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 150;
            //animation
            t.Animation = 2304;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 0;
            t.CostStone = 150;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank
            t.EndingRank = 99;
            t.ToolTip = "tower upgrades";
            TCT.Add(t);
            t = new TCTyp();
            t.MaxStructure = 300;
            // SawMill, index 6, costs 100 wood and has a Horizont of 6.
            t.Name = "SawMill";
            t.Horizont = 6;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 100;
            //animation
            t.Animation = 2330;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 100;
            t.bResourceBuilding = false;
            // SawMill is the only entry in the table with bWoodBuilding true; every other block
            // either leaves it unset or writes false.
            t.bWoodBuilding = true;
            t.bFullBuilding = true;
            //rank
            t.EndingRank = 99;
            t.ToolTip = "wood gatherpoint & upgrades";
            TCT.Add(t);

            t = new TCTyp();
            t.MaxStructure = 200;
            // Market, index 7, sets StartingRank 5 and costs 150 wood, with CostStone written as
            // 0.
            t.Name = "Market";
            t.Horizont = 11;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 200;
            //animation
            t.AnimationSelect = t.Animation = 2454;
            //cost
            t.CostWood = 150;
            t.CostStone = 0;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank
            t.StartingRank = 5;
            t.EndingRank = 99;
            t.ToolTip = "trade ressources";
            TCT.Add(t);


            t = new TCTyp();
            t.MaxStructure = 400;
            // Archery, index 8, has Range 8 with Attack 0. It is the only entry here with a
            // non-zero Range and a zero Attack, and it sets no ShotTyp.
            t.Name = "Archery";
            t.Horizont = 10;
            t.Attack = 0;
            t.Range = 8;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 150;
            //animation
            t.Animation = 2634;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 225;
            t.bFullBuilding = true;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 2;
            t.EndingRank = 99;
            t.FlagTyp = 2;
            t.ToolTip = "ranged units";
            TCT.Add(t);

            t = new TCTyp();
            t.MaxStructure = 200;
            // WindMill, index 9, has a short ProductionTime of 90 and costs 175 wood, with
            // StartingRank 2 and FlagTyp 0.
            t.Name = "WindMill";
            t.Horizont = 10;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 90;
            //animation
            t.Animation = 2536;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 175;
            t.bFullBuilding = true;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 2;
            t.EndingRank = 99;
            t.FlagTyp = 0;
            t.ToolTip = "regenerative food. grain upgrades";
            TCT.Add(t);


            t = new TCTyp();
            t.MaxStructure = 250;
            // Big House, index 10, holds MaxPopulation 10. Across the table the housing values are
            // 1 (Alchemy Hut), 2 (Tent, Pub), 4 (Hut), 6 (Small House), 8 (Towncenter, Medium
            // House), 10 here, 40 (Hotel), 50 (Great Gate, Great Light) and 200 (Skyscraper).
            t.Name = "Big House";
            t.Horizont = 7;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 10;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 100;
            //animation
            t.Animation = 2268;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 125;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank
            t.StartingRank = 4;
            t.EndingRank = 99;
            t.ToolTip = "room for 10 people";
            TCT.Add(t);


            t = new TCTyp();
            t.MaxStructure = 300;
            // Smith, index 11, starts at rank 3 and costs 200 wood, with a ProductionTime of 150.
            t.Name = "Smith";
            t.Horizont = 10;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 150;
            //animation
            t.Animation = 2636;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 200;
            t.bFullBuilding = true;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 3;
            t.EndingRank = 99;
            t.ToolTip = "military upgrades, Mahic Weapons";
            TCT.Add(t);

            t = new TCTyp();
            t.MaxStructure = 150;
            // Small House, index 12, is bounded by StartingRank 1 and EndingRank 7. It is one of
            // only four ordinary entries, together with Hut and the two Palisades, whose
            // EndingRank is below 99 outside the wall pieces.
            t.Name = "Small House";
            t.Horizont = 5;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 6;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 50;
            //animation
            t.Animation = 2266;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 75;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank
            t.StartingRank = 1;
            t.EndingRank = 7;
            t.ToolTip = "room for 6 people";
            TCT.Add(t);


            t = new TCTyp();
            t.MaxStructure = 200;
            // Medium House, index 13, houses 8 for 100 wood from rank 3, matching the Towncenter's
            // MaxPopulation.
            t.Name = "Medium House";
            t.Horizont = 6;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 8;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 75;
            //animation
            t.Animation = 2392;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 100;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank
            t.StartingRank = 3;
            t.EndingRank = 99;
            t.ToolTip = "room for 8 people";
            TCT.Add(t);
            t = new TCTyp();
            t.MaxStructure = 400;
            // Tempel, index 14, repeats Chapel's bHoly and FlagTyp 3. It costs 50 wood and 100
            // stone against Chapel's 150 and 100, writes StartingRank 0 explicitly, and has
            // MaxStructure 400 instead of 600.
            t.Name = "Tempel";
            t.Horizont = 10;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 125;
            //animation
            t.Animation = 2416;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 50;
            t.CostStone = 100;
            t.bFullBuilding = true;
            t.bResourceBuilding = false;
            t.bHoly = true;
            t.StartingRank = 0;
            t.EndingRank = 99;
            t.FlagTyp = 3;
            t.ToolTip = "magic units, build on powerpoint in Dungeon";
            TCT.Add(t);

            t.bHoly = false;
            t.FlagTyp = 0;
            t = new TCTyp();
            // Storage Tent, index 15, is a resource building like Storage Hut but with
            // bFullBuilding false and MaxStructure 50, and it sets no MaxFood. StartingRank and
            // EndingRank are both 99; Tent, Dom and free are the only other entries with that 99
            // to 99 pair.
            t.MaxStructure = 50;
            t.Name = "Storage Tent";
            t.Horizont = 7;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 75;
            //animation
            t.Animation = 2514;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 75;
            t.bResourceBuilding = true;
            t.bWoodBuilding = false;
            t.bFullBuilding = false;
            //rank
            t.StartingRank = 99;
            t.EndingRank = 99;
            t.ToolTip = "gather point";
            TCT.Add(t);

            t = new TCTyp();
            // Tent, index 16, houses 2 with bFullBuilding false, MaxStructure 50 and the same 99
            // to 99 rank pair as Storage Tent.
            t.MaxStructure = 50;
            t.Name = "Tent";
            t.Horizont = 4;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 2;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 50;
            //animation
            t.Animation = 2516;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 50;
            t.bResourceBuilding = false;
            t.bFullBuilding = false;
            //rank
            t.StartingRank = 99;
            t.EndingRank = 99;
            t.ToolTip = "room for 2 people";
            TCT.Add(t);

            t = new TCTyp();
            // WatchTower, index 17, has Attack 10, Range 17 and ShotTyp 13, the same ShotTyp that
            // Castle, Fortress and Camelot use. It costs 150 stone with CostWood written as 0.
            t.MaxStructure = 300;
            t.Name = "WatchTower";
            t.Horizont = 18;
            t.Attack = 10;
            t.Range = 17;
            t.MaxReload = 20;
            t.ShotTyp = 13;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 175;
            //animation
            t.Animation = 2308;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 0;
            t.CostStone = 150;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank
            t.StartingRank = 2;
            t.EndingRank = 99;
            t.ToolTip = "tower upgrades";
            TCT.Add(t);


            t = new TCTyp();
            // Palisades appears twice, at index 18 and 19. The two blocks are identical except for
            // Animation, which is 2296 here and 2298 in the next block, so Name cannot tell them
            // apart; only position and Animation can.
            t.MaxStructure = 100;
            t.Name = "Palisades";
            t.Horizont = 3;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 1;
            // 19 is the shortest ProductionTime in the table, shared by the Palisades and all
            // twelve Rigged and Decorated wall and corner pieces.
            t.ProductionTime = 19;
            //animation
            t.Animation = 2296;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 2;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 0;
            t.EndingRank = 2;
            t.ToolTip = "wooden defense";
            TCT.Add(t);
            t = new TCTyp();
            t.MaxStructure = 100;
            t.Name = "Palisades";
            t.Horizont = 3;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 1;
            t.ProductionTime = 19;
            //animation
            t.Animation = 2298;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 2;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 0;
            t.EndingRank = 2;
            t.ToolTip = "wooden defense";
            TCT.Add(t);
            t = new TCTyp();
            t.MaxStructure = 100;
            // Well, index 20, is 1 by 1 and costs 10 wood plus 25 stone, with StartingRank 1.
            t.Name = "Well";
            t.Horizont = 10;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 1;
            t.ProductionTime = 20;
            //animation
            t.Animation = 39;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 10;
            t.CostStone = 25;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 1;
            t.EndingRank = 99;
            t.ToolTip = "slowly increases health AE";
            TCT.Add(t);
            t = new TCTyp();
            t.MaxStructure = 100;
            // Growing Fir, index 21, costs 4 wood and is 2 by 2 with bFullBuilding false.
            t.Name = "Growing Fir";
            t.Horizont = 3;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 50;
            //animation
            t.Animation = 2911;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 4;
            t.CostStone = 0;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 1;
            t.EndingRank = 99;
            t.ToolTip = "regenerative wood";
            TCT.Add(t);
            t = new TCTyp();
            t.MaxStructure = 100;
            // Scarecrow, index 22, has the smallest non-wall Horizont, 2, matched only by Grape
            // Vine, and costs 8 wood.
            t.Name = "Scarecrow";
            t.Horizont = 2;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 1;
            t.ProductionTime = 20;
            //animation
            t.Animation = 8911;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 8;
            t.CostStone = 0;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 2;
            t.EndingRank = 99;
            t.ToolTip = "prohibits crows from grain";
            TCT.Add(t);
            t = new TCTyp();
            // Castle, index 23, is 4 by 4 and armed with Attack 30, Range 15 and ShotTyp 13, yet
            // keeps MaxReload 10. The towers use 20, or 18 for KeepTower.
            t.MaxStructure = 500;
            t.Name = "Castle";
            t.Horizont = 17;
            t.Attack = 30;
            t.Range = 15;
            t.ShotTyp = 13;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 4;
            t.h = 4;
            t.ProductionTime = 300;
            //animation
            t.Animation = 8296;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 400;
            t.CostStone = 200;
            t.StartingRank = 3;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank

            t.EndingRank = 99;
            t.FlagTyp = 2;
            t.ToolTip = "heavy infantry, siege";
            TCT.Add(t);

            t = new TCTyp();
            // Rigged Wall has two variants, at index 24 and 25, with Animation 42 and 44. Four
            // Rigged Wall Corner variants follow at 26 to 29. All six share StartingRank 2,
            // EndingRank 5, Horizont 1 and a stone-only cost.
            t.MaxStructure = 500;
            t.Name = "Rigged Wall";
            t.Horizont = 1;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 1;
            t.ProductionTime = 19;
            //animation
            t.Animation = 42;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostStone = 5;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 2;
            t.EndingRank = 5;
            t.FlagTyp = 0;
            t.ToolTip = "stone defense";
            TCT.Add(t);
            t = new TCTyp();
            t.MaxStructure = 500;
            t.Name = "Rigged Wall";
            t.Horizont = 1;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 1;
            t.ProductionTime = 19;
            //animation
            t.Animation = 44;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostStone = 5;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 2;
            t.EndingRank = 5;
            t.ToolTip = "stone defense";
            TCT.Add(t);
            t = new TCTyp();
            // Each corner has MaxStructure 600 against 500 for the straight pieces and costs 6
            // stone instead of 5. The four corners differ only in Animation: 88, 89, 90 and 99.
            t.MaxStructure = 600;
            t.Name = "Rigged Wall Corner";
            t.Horizont = 1;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 1;
            t.ProductionTime = 19;
            //animation
            t.Animation = 88;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostStone = 6;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 2;
            t.EndingRank = 5;
            t.ToolTip = "stone defense";
            TCT.Add(t);
            t = new TCTyp();
            t.MaxStructure = 600;
            t.Name = "Rigged Wall Corner";
            t.Horizont = 1;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 1;
            t.ProductionTime = 19;
            //animation
            t.Animation = 89;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostStone = 6;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 2;
            t.EndingRank = 5;
            t.ToolTip = "stone defense";
            TCT.Add(t);
            t = new TCTyp();
            t.MaxStructure = 600;
            t.Name = "Rigged Wall Corner";
            t.Horizont = 1;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 1;
            t.ProductionTime = 19;
            //animation
            t.Animation = 90;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostStone = 6;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 2;
            t.EndingRank = 5;
            t.ToolTip = "stone defense";
            TCT.Add(t);
            t = new TCTyp();
            t.MaxStructure = 600;
            t.Name = "Rigged Wall Corner";
            t.Horizont = 1;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 1;
            t.ProductionTime = 19;
            //animation
            t.Animation = 99;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostStone = 6;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 2;
            t.EndingRank = 5;
            t.ToolTip = "stone defense";
            TCT.Add(t);


            t = new TCTyp();
            // Stable, index 30, sets ShotTyp 1 but has Attack 0 and Range 0. It is 4 by 4 and
            // costs 300 wood with CostStone written as 0.
            t.MaxStructure = 300;
            t.Name = "Stable";
            t.Horizont = 10;
            t.Attack = 0;
            t.Range = 0;
            t.ShotTyp = 1;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 4;
            t.h = 4;
            t.ProductionTime = 200;
            //animation
            t.Animation = 8416;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 300;
            t.CostStone = 0;
            t.StartingRank = 4;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank
            t.EndingRank = 99;
            t.FlagTyp = 2;
            t.ToolTip = "horse knight";
            TCT.Add(t);
            t = new TCTyp();
            // GuardTower, index 31, has Attack 25, Range 19, Horizont 21 and ShotTyp 18. It costs
            // 175 stone from rank 4.
            t.MaxStructure = 400;
            t.Name = "GuardTower";
            t.Horizont = 21;
            t.Attack = 25;
            t.Range = 19;
            t.MaxReload = 20;
            t.ShotTyp = 18;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 175;
            //animation
            t.Animation = 2658;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 0;
            t.CostStone = 175;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank
            t.StartingRank = 4;
            t.EndingRank = 99;
            t.ToolTip = "tower upgrades";
            TCT.Add(t);
            t = new TCTyp();
            // Alchemy Hut, index 32, is the only entry with MaxPopulation 1, and it is also marked
            // FlagTyp 2.
            t.MaxStructure = 150;
            t.Name = "Alchemy Hut";
            t.Horizont = 7;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 1;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 125;
            //animation
            t.Animation = 2390;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 125;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank
            t.StartingRank = 1;
            t.EndingRank = 99;
            t.ToolTip = "potions and creatures , room for 1";
            t.FlagTyp = 2;
            TCT.Add(t);

            t = new TCTyp();
            // Toilet, index 33, is 1 by 1, costs 20 wood and has MaxStructure 50.
            t.MaxStructure = 50;
            t.Name = "Toilet";
            t.Horizont = 10;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 1;
            t.ProductionTime = 40;
            //animation
            t.Animation = 132;
            // AnimationSelect is Animation + 1, here 132 + 1 = 133. Every other entry gives both
            // fields the same value, so changing Animation here also moves AnimationSelect.
            t.AnimationSelect = t.Animation + 1;
            //cost
            t.CostWood = 20;
            t.CostStone = 0;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 0;
            t.EndingRank = 99;
            t.ToolTip = "improves room by 25% AE";
            TCT.Add(t);
            t = new TCTyp();
            // BookStore, index 34, has MaxStructure 40, one of the lowest, and a ProductionTime of
            // 20 despite being 2 by 2.
            t.MaxStructure = 40;
            t.Name = "BookStore";
            t.Horizont = 3;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 20;
            //animation
            t.Animation = 2660;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 40;
            t.CostStone = 0;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 4;
            t.EndingRank = 99;
            t.ToolTip = "improves upgrading by 25% AE";
            TCT.Add(t);


            t = new TCTyp();
            // Fortress, index 35, follows Castle's block with Attack 40 against 30, Range 12
            // against 15, Horizont 13 against 17, MaxReload 20 against 10, ProductionTime 450
            // against 300 and StartingRank 5 against 3. Costs, size, ShotTyp, FlagTyp and ToolTip
            // match Castle.
            t.MaxStructure = 500;
            t.Name = "Fortress";
            t.Horizont = 13;
            t.Attack = 40;
            t.Range = 12;
            t.ShotTyp = 13;
            t.MaxReload = 20;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 4;
            t.h = 4;
            t.ProductionTime = 450;
            //animation
            t.Animation = 8300;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 400;
            t.CostStone = 200;
            t.StartingRank = 5;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank

            t.EndingRank = 99;
            t.FlagTyp = 2;
            t.ToolTip = "heavy infantry, siege";
            TCT.Add(t);
            t = new TCTyp();
            // Decorated Wall has two variants, at index 36 and 37, with Animation 399 and 400.
            // Four corners follow at 38 to 41 (401 to 404) and two gates at 42 and 43. All eight
            // start at rank 5 with EndingRank 99, unlike the Rigged pieces that stop at 5.
            t.MaxStructure = 800;
            t.Name = "Decorated Wall";
            t.Horizont = 1;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 1;
            t.ProductionTime = 19;
            //animation
            t.Animation = 399;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostStone = 5;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 5;
            t.EndingRank = 99;
            t.FlagTyp = 0;
            t.ToolTip = "stone defense";
            TCT.Add(t);
            t = new TCTyp();
            t.MaxStructure = 800;
            t.Name = "Decorated Wall";
            t.Horizont = 1;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 1;
            t.ProductionTime = 19;
            //animation
            t.Animation = 400;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostStone = 5;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 5; t.EndingRank = 99;
            t.ToolTip = "stone defense";
            TCT.Add(t);
            t = new TCTyp();
            // The corners raise MaxStructure to 900 from the straight pieces' 800 and cost 6 stone
            // instead of 5, mirroring the Rigged Wall corners' one-stone step.
            t.MaxStructure = 900;
            t.Name = "Decorated Wall Corner";
            t.Horizont = 1;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 1;
            t.ProductionTime = 19;
            //animation
            t.Animation = 401;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostStone = 6;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 5;
            t.EndingRank = 99;
            t.ToolTip = "stone defense";
            TCT.Add(t);
            t = new TCTyp();
            t.MaxStructure = 900;
            t.Name = "Decorated Wall Corner";
            t.Horizont = 1;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 1;
            t.ProductionTime = 19;
            //animation
            t.Animation = 402;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostStone = 6;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 5; t.EndingRank = 99;
            t.ToolTip = "stone defense";
            TCT.Add(t);
            t = new TCTyp();
            t.MaxStructure = 900;
            t.Name = "Decorated Wall Corner";
            t.Horizont = 1;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 1;
            t.ProductionTime = 19;
            //animation
            t.Animation = 403;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostStone = 6;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 5; t.EndingRank = 99;
            t.ToolTip = "stone defense";
            TCT.Add(t);
            t = new TCTyp();
            t.MaxStructure = 900;
            t.Name = "Decorated Wall Corner";
            t.Horizont = 1;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 1;
            t.ProductionTime = 19;
            //animation
            t.Animation = 404;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostStone = 6;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 5; t.EndingRank = 99;
            t.ToolTip = "stone defense";
            TCT.Add(t);
            t = new TCTyp();
            t.MaxStructure = 1000;
            // Decorated Wall Gate is 2 by 2 with Horizont 10, unlike the 1 by 1 wall pieces with
            // Horizont 1. It costs 50 stone, takes 99 ProductionTime and has MaxStructure 1000.
            t.Name = "Decorated Wall Gate";
            t.Horizont = 10;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 99;
            //animation
            t.Animation = 2396;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostStone = 50;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 5;
            t.EndingRank = 99;
            t.ToolTip = "stone defense";
            TCT.Add(t);


            t = new TCTyp();
            t.MaxStructure = 1000;
            // The second gate differs from the first only in Animation, 2426 against 2396.
            t.Name = "Decorated Wall Gate";
            t.Horizont = 10;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 99;
            //animation
            t.Animation = 2426;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostStone = 50;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 5;
            t.EndingRank = 99;
            t.ToolTip = "stone defense";
            TCT.Add(t);


            // Keeptower
            t = new TCTyp();
            // KeepTower, index 44, is the only 2 by 4 entry. It has Range 23 and Horizont 25, the
            // largest among the stone towers, and MaxReload 18.
            t.MaxStructure = 500;
            t.Name = "KeepTower";
            t.Horizont = 25;
            t.Attack = 25;
            t.Range = 23;
            t.MaxReload = 18;
            t.ShotTyp = 18;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 4;
            // Animation is set before ProductionTime in this block. That order does not matter,
            // but Animation must still be assigned before AnimationSelect copies it two lines
            // later.
            t.Animation = 8364;
            t.ProductionTime = 175;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 0;
            t.CostStone = 150;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank
            t.StartingRank = 6;
            t.EndingRank = 99;
            t.ToolTip = "tower upgrades";
            TCT.Add(t);


            t = new TCTyp();
            t = new TCTyp();
            // Grape Press, index 45, costs 150 wood and starts at rank 6, like the Grape Vine and
            // the mines after it.
            t.MaxStructure = 200;
            t.Name = "Grape Press";
            t.Horizont = 6;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 150;
            //animation
            t.Animation = 2664;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 150;
            t.bFullBuilding = true;
            t.bResourceBuilding = false;
            //rank

            t.StartingRank = 6;
            t.EndingRank = 99;
            t.ToolTip = "grapes add to food & power";
            TCT.Add(t);
            t = new TCTyp();
            t.MaxStructure = 100;
            // Grape Vine, index 46, is 1 by 2 with Horizont 2 and costs 50 wood.
            t.Name = "Grape Vine";
            t.Horizont = 2;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 2;
            t.ProductionTime = 50;
            //animation
            t.Animation = 7636;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 50;
            t.CostStone = 0;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 6;
            t.EndingRank = 99;
            t.ToolTip = "regenerative food & mana";
            TCT.Add(t);

            t = new TCTyp();
            t.MaxStructure = 250;
            // The three entries at index 47 to 49 share size, cost (150 wood and 100 stone),
            // MaxStructure 250, rank 6 to 99 and bMine true. They differ only in Name, Animation
            // and ProductionTime, which is 1000 here, 800 for Gold Mine and 600 for Stone Mine.
            t.Name = "Iron Mine";
            t.Horizont = 4;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 1000;
            //animation
            t.Animation = 2456;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 150;
            t.CostStone = 100;
            t.bFullBuilding = true;
            t.bResourceBuilding = false;
            //rank

            t.StartingRank = 6;
            t.EndingRank = 99;
            // bMine is set on only these three entries.
            t.bMine = true;
            t.ToolTip = "deep core mining";
            TCT.Add(t);
            t = new TCTyp();
            t.MaxStructure = 250;
            t.Name = "Gold Mine";
            t.Horizont = 4;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 800;
            //animation
            t.Animation = 2486;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 150;
            t.CostStone = 100;
            t.bFullBuilding = true;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 6;
            t.EndingRank = 99;
            t.bMine = true;
            t.ToolTip = "deep core mining";
            TCT.Add(t);

            t = new TCTyp();
            t.MaxStructure = 250;
            t.Name = "Stone Mine";
            t.Horizont = 4;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 600;
            //animation
            t.Animation = 2696;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 150;
            t.CostStone = 100;
            t.bFullBuilding = true;
            t.bResourceBuilding = false;
            t.bMine = true;
            //rank
            t.StartingRank = 6;
            t.EndingRank = 99;
            t.ToolTip = "deep core mining";
            TCT.Add(t);


            t = new TCTyp();
            // Lantern, index 50, has MaxStructure 20 but Horizont 20, tied with Skyscraper, and
            // costs 10 wood.
            t.MaxStructure = 20;
            t.Name = "Lantern";
            t.Horizont = 20;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 1;
            t.ProductionTime = 40;
            //animation
            t.Animation = 578;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 10;
            t.CostStone = 0;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 5;
            t.EndingRank = 99;
            t.ToolTip = "light into the darkness";
            TCT.Add(t);

            t = new TCTyp();
            // Camelot, index 51, has the largest MaxStructure (1400), ProductionTime (1500) and
            // CostStone (1400) in the table. Its Attack of 70 is second only to Laser Cannon's 80.
            t.MaxStructure = 1400;
            t.Name = "Camelot";
            t.Horizont = 14;
            t.Attack = 70;
            t.Range = 13;
            t.ShotTyp = 13;
            t.MaxReload = 20;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 4;
            t.h = 4;
            t.ProductionTime = 1500;
            //animation
            t.Animation = 8304; t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 400;
            t.CostStone = 1400;
            t.StartingRank = 5;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank
            t.EndingRank = 99;
            t.ToolTip = "Wonder, Kights of the Table";
            t.FlagTyp = 2;
            t.bWonder = true;
            TCT.Add(t);



            t = new TCTyp();
            // Great Gate, index 52, is a wonder with MaxPopulation 50 and ShotTyp 13 but Attack 0.
            // It costs 100 wood and 800 stone from rank 4.
            t.MaxStructure = 800;
            t.Name = "Great Gate";
            t.Horizont = 16;
            t.Attack = 0;
            t.Range = 0;
            t.ShotTyp = 13;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 50;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 4;
            t.h = 4;
            t.ProductionTime = 1200;
            //animation
            t.Animation = 8476;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 100;
            t.CostStone = 800;
            t.StartingRank = 4;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank


            t.EndingRank = 99;
            t.FlagTyp = 0;
            t.ToolTip = "Wonder, improves working speed";
            t.bWonder = true;
            TCT.Add(t);


            t = new TCTyp();
            // Pub, index 53, houses 2, is marked FlagTyp 2 and costs 150 wood plus 100 stone.
            t.MaxStructure = 200;
            t.Name = "Pub";
            t.Horizont = 11;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 2;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 200;
            //animation
            t.Animation = 2386;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 150;
            t.CostStone = 100;
            t.bFullBuilding = true;
            t.bResourceBuilding = false;
            t.bWoodBuilding = false;
            //rank

            t.StartingRank = 3;
            t.EndingRank = 99;
            t.FlagTyp = 2;
            t.ToolTip = "offensive mercenaries, Health AE";
            TCT.Add(t);


            t = new TCTyp();
            t.MaxStructure = 200;
            // Dock, index 54, is 4 by 4 and costs 275 wood. It shares FlagTyp 1 only with
            // Towncenter.
            t.Name = "Dock";
            t.Horizont = 11;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 4;
            t.h = 4;
            t.ProductionTime = 200;
            //animation
            t.AnimationSelect = t.Animation = 8484;
            //cost
            t.CostWood = 275;
            t.CostStone = 0;
            t.bFullBuilding = true;
            t.bResourceBuilding = false;
            t.bWoodBuilding = false;
            //rank
            t.StartingRank = 1;
            t.EndingRank = 99;
            t.FlagTyp = 1;
            t.ToolTip = "Marine Units";
            TCT.Add(t);



            t = new TCTyp();
            // Great Light, index 55, has Horizont 200, far above the next largest, Laser Cannon's
            // 52. It houses 50, like Great Gate.
            t.MaxStructure = 900;
            t.Name = "Great Light";
            t.Horizont = 200;
            t.Attack = 0;
            t.Range = 0;
            t.ShotTyp = 13;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 50;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 4;
            t.h = 4;
            t.ProductionTime = 1200;
            //animation
            t.Animation = 8536;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostGold = 200;
            t.CostStone = 600;
            t.StartingRank = 3;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank
            t.EndingRank = 99;
            t.FlagTyp = 0;
            t.ToolTip = "Wonder. Reveals huge area";
            t.bWonder = true;
            TCT.Add(t);
            t = new TCTyp();
            t.MaxStructure = 250;
            // Hotel, index 56, is 4 by 4, houses 40 and sets MaxReload 0.
            t.Name = "Hotel";
            t.Horizont = 7;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 0;
            //people
            t.MaxPopulation = 40;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 4;
            t.h = 4;
            t.ProductionTime = 100;
            //animation
            t.Animation = 8540;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 250;
            t.CostStone = 200;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank
            t.StartingRank = 5;
            t.EndingRank = 99;
            t.ToolTip = "Room for 40 people";
            TCT.Add(t);




            t = new TCTyp();
            // Stonepath, index 57, has MaxStructure 10 and costs 1 stone, the cheapest entry, from
            // rank 0.
            t.MaxStructure = 10;
            t.Name = "Stonepath";
            t.Horizont = 1;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 1;
            t.ProductionTime = 20;
            //animation
            t.Animation = 2; t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 0;
            t.CostStone = 1;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 0;
            t.EndingRank = 99;
            t.ToolTip = "Improves walking speed";
            TCT.Add(t);
            t = new TCTyp();
            t.MaxStructure = 10;
            // Mine, index 58, is a separate entry from the three bMine buildings. It does not set
            // bMine and is paid with CostIron 10 alone, with CostWood and CostStone written as 0.
            t.Name = "Mine";
            t.Horizont = 1;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 1;
            t.ProductionTime = 40;
            //animation
            t.Animation = 3; t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 0;
            // CostIron appears on four entries: Mine (10), Laser Cannon (500), Oil Pump (100) and
            // Rocket Base (100).
            t.CostStone = 0; t.CostIron = 10;
            t.bFullBuilding = false;
            t.bResourceBuilding = false;
            //rank
            t.StartingRank = 4; t.EndingRank = 99;
            t.ToolTip = "Detonates if enemie unit closeby";
            TCT.Add(t);
            t = new TCTyp();
            // Skyscraper, index 59, is 3 by 8 with MaxPopulation 200, the largest in the table. At
            // StartingRank 7 it shares the highest start below 99 with Laser Cannon, Oil Pump and
            // Rocket Base.
            t.MaxStructure = 500;
            t.Name = "Skyscraper";
            t.Horizont = 20;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 0;
            //people
            t.MaxPopulation = 200;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 3;
            t.h = 8;
            t.ProductionTime = 1400;
            //animation
            t.Animation = 8368;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 150;
            t.CostStone = 1000;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank
            t.StartingRank = 7;
            t.EndingRank = 99;
            t.ToolTip = "Room for 200 people  Wonder";
            t.bWonder = true;
            TCT.Add(t);
            t = new TCTyp();
            // Four Banner entries at index 60 to 63 differ only in Animation, which is 868, 718,
            // 865 and 715. Each is 1 by 2, costs 25 wood, has MaxReload 0 and runs from rank 0 to
            // 99.
            t.MaxStructure = 50;
            t.Name = "Banner";
            t.Horizont = 10;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 0;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 2;
            t.ProductionTime = 50;
            //animation
            t.Animation = 868;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 25;
            t.CostStone = 0;
            t.bResourceBuilding = false;
            t.bFullBuilding = false;
            t.StartingRank = 0;
            t.EndingRank = 99;
            t.ToolTip = "Protects from Magic";
            TCT.Add(t);

            t = new TCTyp();
            t.MaxStructure = 50;
            t.Name = "Banner";
            t.Horizont = 10;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 0;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 2;
            t.ProductionTime = 50;
            //animation
            t.Animation = 718;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 25;
            t.CostStone = 0;
            t.bResourceBuilding = false;
            t.bFullBuilding = false;
            t.StartingRank = 0;
            t.EndingRank = 99;
            t.ToolTip = "Protects from Magic";
            TCT.Add(t);

            t = new TCTyp();
            t.MaxStructure = 50;
            t.Name = "Banner";
            t.Horizont = 10;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 0;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 2;
            t.ProductionTime = 50;
            //animation
            t.Animation = 865;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 25;
            t.CostStone = 0;
            t.bResourceBuilding = false;
            t.bFullBuilding = false;
            t.StartingRank = 0;
            t.EndingRank = 99;
            t.ToolTip = "Protects from Magic";
            TCT.Add(t);

            t = new TCTyp();
            t.MaxStructure = 50;
            t.Name = "Banner";
            t.Horizont = 10;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 0;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 2;
            t.ProductionTime = 50;
            //animation
            t.Animation = 715;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 25;
            t.CostStone = 0;
            t.bResourceBuilding = false;
            t.bFullBuilding = false;
            t.StartingRank = 0;
            t.EndingRank = 99;
            t.ToolTip = "Protects from Magic";
            TCT.Add(t);

            t = new TCTyp();
            // Great Dragon, index 64, is a 4 by 4 wonder with ShotTyp 13 and Attack 0. Its
            // StartingRank of 2 is the lowest of the six wonders except Golden Well's 1.
            t.MaxStructure = 300;
            t.Name = "Great Dragon";
            t.Horizont = 8;
            t.Attack = 0;
            t.Range = 0;
            t.ShotTyp = 13;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 4;
            t.h = 4;
            t.ProductionTime = 1000;
            //animation
            t.Animation = 8544;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostGold = 500;
            t.CostStone = 900;
            t.StartingRank = 2;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank
            t.EndingRank = 99;
            t.ToolTip = "Wonder, Generates Mana";
            t.FlagTyp = 2;
            t.bWonder = true;
            TCT.Add(t);
            t = new TCTyp();
            // Laser Cannon, index 65, has the highest Attack (80) and Range (50) in the table,
            // with MaxReload 70 and ShotTyp 30. CostWood is never set.
            t.MaxStructure = 100;
            t.Name = "Laser Cannon";
            t.Horizont = 52;
            t.Attack = 80;
            t.Range = 50;
            t.ShotTyp = 30;
            t.MaxReload = 70;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 500;
            //animation
            t.Animation = 26578;
            t.AnimationSelect = t.Animation;
            //cost

            t.CostStone = 100; t.CostIron = 500;
            t.StartingRank = 7;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank

            t.EndingRank = 99;
            t.ToolTip = "Futuristic Long Range Weapon";
            t.FlagTyp = 0;
            t.bWonder = false;
            TCT.Add(t);

            t = new TCTyp();
            // Oil Pump, index 66, sets the same ShotTyp 30 and MaxReload 70 as Laser Cannon while
            // its Attack and Range are 0.
            t.MaxStructure = 50;
            t.Name = "Oil Pump";
            t.Horizont = 5;
            t.Attack = 0;
            t.Range = 0;
            t.ShotTyp = 30;
            t.MaxReload = 70;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 200;
            //animation
            t.Animation = 2518;
            t.AnimationSelect = t.Animation;
            //cost

            t.CostStone = 10;
            t.CostIron = 100;
            t.StartingRank = 7;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank

            t.EndingRank = 99;
            t.ToolTip = "Oil is needed by tanks";
            t.FlagTyp = 0;
            t.bWonder = false;
            TCT.Add(t);
            t = new TCTyp();
            // Rocket Base, index 67, writes ShotTyp 0 explicitly, is 1 by 1 with bFullBuilding
            // false, and is marked FlagTyp 2 from rank 7.
            t.MaxStructure = 80;
            t.Name = "Rocket Base";
            t.Horizont = 4;
            t.Attack = 0;
            t.Range = 0;
            t.ShotTyp = 0;
            t.MaxReload = 70;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 1;
            t.h = 1;
            t.ProductionTime = 250;
            //animation
            t.Animation = 145;
            t.AnimationSelect = t.Animation;
            //cost

            t.CostStone = 100; t.CostIron = 100;
            t.StartingRank = 7;
            t.bResourceBuilding = false;
            t.bFullBuilding = false;
            //rank
            t.EndingRank = 99;
            t.ToolTip = "produces Rockets";
            t.FlagTyp = 2;
            t.bWonder = false;
            TCT.Add(t);


            t = new TCTyp();
            // Siege Shop, index 68, is 4 by 4, costs 300 wood with CostStone written as 0, and is
            // marked FlagTyp 2.
            t.MaxStructure = 300;
            t.Name = "Siege Shop";
            t.Horizont = 10;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 4;
            t.h = 4;
            t.ProductionTime = 300;
            //animation
            t.AnimationSelect = t.Animation = 8356;
            //cost
            t.CostWood = 300;
            t.CostStone = 0;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank
            t.StartingRank = 3;
            t.EndingRank = 99;
            t.ToolTip = "Siege Weapons";
            t.FlagTyp = 2;
            TCT.Add(t);

            t = new TCTyp();
            // Golden Well, index 69, is the wonder with the lowest StartingRank, 1. It is 2 by 2
            // with Horizont 3 and costs 100 gold plus 400 stone.
            t.MaxStructure = 200;
            t.Name = "Golden Well";
            t.Horizont = 3;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 600;
            //animation
            t.AnimationSelect = t.Animation = 2276;
            //cost
            t.CostGold = 100;
            t.CostStone = 400;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank
            t.StartingRank = 1;
            t.EndingRank = 99;
            t.bWonder = true;
            t.ToolTip = "Wonder, Generates Food";
            TCT.Add(t);


            t = new TCTyp();
            // Defense, index 70, has MaxReload 7, the lowest non-zero reload among the armed
            // entries, with Attack 5, Range 10 and ShotTyp 1.
            t.MaxStructure = 150;
            t.Name = "Defense";
            t.Horizont = 11;
            t.Attack = 5;
            t.Range = 10;
            t.MaxReload = 7;
            t.ShotTyp = 1;
            //people
            t.MaxPopulation = 0;
            //magic
            t.MaxMagic = 0;
            //Size.
            t.w = 2;
            t.h = 2;
            t.ProductionTime = 100;
            //animation
            t.Animation = 2278;
            t.AnimationSelect = t.Animation;
            //cost
            t.CostWood = 50;
            t.CostStone = 100;
            t.bResourceBuilding = false;
            t.bFullBuilding = true;
            //rank
            t.StartingRank = 1;
            t.EndingRank = 99;
            t.ToolTip = "battlefield defense tower";
            TCT.Add(t);

            t = new TCTyp();
            // Dom, index 71, is 7 by 4 with bHoly true and FlagTyp 3. Its StartingRank and
            // EndingRank are both 99, and unlike the other blocks it carries no section comments.
            t.MaxStructure = 900;
            t.Name = "Dom";
            t.Horizont = 12;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            t.MaxPopulation = 0;
            t.MaxMagic = 0;
            t.w = 7;
            t.h = 4;
            t.ProductionTime = 500;
            t.Animation = 8424;
            t.AnimationSelect = t.Animation;
            t.CostWood = 250;
            t.CostStone = 600;
            t.bFullBuilding = true;
            t.bResourceBuilding = false;
            t.bHoly = true;
            t.StartingRank = 99;
            t.EndingRank = 99;
            t.FlagTyp = 3;

            t.ToolTip = "magic units , build on powerpoint";
            TCT.Add(t);


            t.bHoly = false;
            t.FlagTyp = 0;
            t = new TCTyp();
            // The entry named free, index 72, repeats Dom's block field for field except Name, so
            // the two differ only by name and position.
            t.MaxStructure = 900;
            t.Name = "free";
            t.Horizont = 12;
            t.Attack = 0;
            t.Range = 0;
            t.MaxReload = 10;
            t.MaxPopulation = 0;
            t.MaxMagic = 0;
            t.w = 7;
            t.h = 4;
            t.ProductionTime = 500;
            t.Animation = 8424;
            t.AnimationSelect = t.Animation;
            t.CostWood = 250;
            t.CostStone = 600;
            t.bFullBuilding = true;
            t.bResourceBuilding = false;
            t.bHoly = true;
            t.StartingRank = 99;
            t.EndingRank = 99;
            t.FlagTyp = 3;

            t.ToolTip = "magic units , build on powerpoint";
            TCT.Add(t);
            // Walks TCT in insertion order and passes Report a string of the form name, colon,
            // index, such as "Towncenter: 0" or "Banner: 60". Duplicated names appear with their
            // distinct indices, which is the only place this method shows them apart.
            for (int i = 0; i < TCT.Count; i++) {
                // ArrayList stores object, so each element is cast back to TCTyp. The cast throws
                // InvalidCastException if anything other than a TCTyp has been added.
                TCTyp tct = (TCTyp)TCT[i];
                Report(tct.Name + ": " + i);
            }
            // Reports the final count as "73 Buildings loaded." for the entries above. The count
            // grows by one per Add, so adding or removing a block changes both this number and the
            // indices of every later entry.
            Report(TCT.Count + " Buildings loaded.");
        }
    }
}
