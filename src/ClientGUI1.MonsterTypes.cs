/*
 * Fills the shared MT list with one TMonsterTyp record per creature kind, in a fixed order, and
 * then reports each record's name with its index and the total count. A single working variable,
 * Temp, is filled field by field and handed to MT.Add. In the first part of the list Temp is
 * reused, so any field not set for an entry still holds what an earlier entry set in Temp. From
 * the tombstone loop on, every entry except Lamb starts from a new TMonsterTyp. Entries are only
 * appended, so an entry's index is its place in this sequence, and adding, removing or reordering
 * entries shifts every index after it.
 */
using System.Collections;

namespace Tribes
{
    public partial class ClientGUI1
    {
        /// <summary>
        /// Takes no input and returns nothing; its whole effect is the new contents of MT plus the
        /// Report calls at the end. The order of statements inside matters, because fields left
        /// unset roll forward from one reused entry to the next.
        /// </summary>
        public void InitMonsterTyp()
        {
            // Assigning a fresh ArrayList means a second call does not append duplicates onto the
            // old list; indices start again from 0.
            MT = new ArrayList();
            // Temp keeps this one object until the tombstone loop. The h and w set here are not
            // set again until the cave generators, so Rabbit, Sheep, Craw, Worluk, Wizard, Wolve,
            // Werbear and Minotaur are all added as 1 by 1.
            TMonsterTyp Temp = new TMonsterTyp();
            Temp.h = 1;
            Temp.w = 1;

            // Index 0. Rabbit sets only a few fields; every other field is whatever a new
            // TMonsterTyp starts with.
            Temp.Name = "Rabbit";
            Temp.Live = 2;
            Temp.Value = 5000;
            Temp.StartAggro = 28;
            Temp.FightSound = 12;
            MT.Add(Temp);

            // Index 1. Sheep changes Name, Live, Value and StartAggro only; FightSound is not set,
            // so Temp still holds 12 from Rabbit when it is added.
            Temp.Name = "Sheep";
            Temp.Live = 3;
            Temp.Value = 14000;
            Temp.StartAggro = 12;
            MT.Add(Temp);

            Temp.Name = "Craw";
            Temp.Live = 1;
            Temp.Value = 2000;
            Temp.StartAggro = 30;
            // bAir is on only for this Add and is cleared right after it; without that reset every
            // later reused entry, from Worluk on, would also be added with bAir set.
            Temp.bAir = true;
            MT.Add(Temp);
            Temp.bAir = false;

            // Index 3. DropRate gets its first value here, 100, and keeps it for Wizard.
            Temp.Name = "Worluk";
            Temp.Live = 5;
            Temp.Value = 3000;
            Temp.StartAggro = 20;
            Temp.DropRate = 100;
            MT.Add(Temp);

            // Index 4. Wizard sets the same Live, Value, StartAggro and DropRate as Worluk, so as
            // Temp stands at each Add the two entries differ only in Name.
            Temp.Name = "Wizard";
            Temp.Live = 5;
            Temp.Value = 3000;
            Temp.StartAggro = 20;
            Temp.DropRate = 100;
            MT.Add(Temp);

            // Index 5. Wolve is the first reused entry to set Damage, MaxReload, bAgressive and
            // the animation fields; these roll forward into later reused entries until
            // overwritten. FightSound still holds 12 from Rabbit.
            Temp.Name = "Wolve";
            Temp.Live = 4;
            // Values above 2 are set only on Rabbit, Sheep, Craw, Worluk, Wizard, Black Sheep,
            // Chicken, Chicken Fly, Egg and Rabbit of darkness; all other entries use 1 or, for
            // the three pirates, 2.
            Temp.Value = 1;
            Temp.StartAggro = 28;
            Temp.Damage = 2;
            Temp.MaxReload = 8;
            Temp.bAgressive = true;

            // Each Animation field is paired with a Length field, for Walk, Fight, Tipping and
            // Idle; later entries either set all eight or carry them over from Temp.
            Temp.AnimationWalk = 6915;
            Temp.AnimationWalkLength = 8;
            Temp.AnimationFight = 6795;
            Temp.AnimationFightLength = 9;
            Temp.AnimationTipping = 6804;
            Temp.AnimationTippingLength = 5;
            Temp.AnimationIdle = 7035;
            Temp.AnimationIdleLength = 11;
            // DropRate goes from the 100 carried over from Wizard down to 4 for this entry.
            Temp.DropRate = 4;
            MT.Add(Temp);

            // Index 6. Werbear overwrites all animation pairs and DropRate; FightSound is not set
            // and is still 12 at this Add.
            Temp.Name = "Werbear";
            Temp.Live = 20;
            Temp.Value = 1;
            Temp.Damage = 4;
            Temp.MaxReload = 7;
            Temp.bAgressive = true;
            Temp.StartAggro = 20;
            Temp.AnimationWalk = 5685;
            Temp.AnimationWalkLength = 9;
            Temp.AnimationFight =5850;
            Temp.AnimationFightLength = 7;
            Temp.AnimationTipping = 5970;
            Temp.AnimationTippingLength = 6;
            Temp.AnimationIdle = 6090;
            Temp.AnimationIdleLength = 4;
            Temp.DropRate = 25;
            MT.Add(Temp);


            // Index 7. Minotaur sets FightSound to 43, and Temp keeps 43 through every reused
            // entry up to Black Sheep, since none of them sets it again.
            Temp.Name = "Minotaur";
            Temp.Live = 40;
            Temp.Value = 1;
            Temp.Damage = 8;
            Temp.MaxReload = 7;
            Temp.bAgressive = true;
            Temp.StartAggro = 28;
            Temp.AnimationWalk = 5976;
            Temp.AnimationWalkLength = 8;
            Temp.AnimationFight = 7329;
            Temp.AnimationFightLength = 6;
            Temp.AnimationTipping = 6923;
            Temp.AnimationTippingLength = 6;
            Temp.AnimationIdle = 16331;
            Temp.AnimationIdleLength = 4;
            Temp.DropRate = 35;
            Temp.FightSound = 43;
            MT.Add(Temp);

             
            // Index 8. Damage is 0 while bAgressive stays true; MaxReload 10 and StartAggro 4 are
            // repeated for the three generator entries after it. All four animation pairs use the
            // same number, 571, each with length 1.
            Temp.Name = "Werbear Cave Generator";
            Temp.Live = 100;
            Temp.Value = 1;
            Temp.Damage = 0;
            Temp.MaxReload = 10;
            Temp.bAgressive = true;
            Temp.StartAggro = 4;
            Temp.AnimationWalk = 571;
            Temp.AnimationWalkLength = 1;
            Temp.AnimationFight = 571;
            Temp.AnimationFightLength = 1;
            Temp.AnimationTipping = 571;
            Temp.AnimationTippingLength = 1;
            Temp.AnimationIdle = 571;
            Temp.AnimationIdleLength = 1;
            // bImmobile set here stays true in Temp through the next three generator entries and
            // is cleared only after Generator B II.
            Temp.bImmobile = true;
            // h becomes 2 and w stays 1; Generator II and Generator B do not set h or w, so they
            // are added as 2 by 1 as well.
            Temp.h = 2;
            Temp.w = 1;
            Temp.DropRate = 50;
            MT.Add(Temp);

            // Index 9. Differs from index 8 only in Name and in the shared animation number, 573
            // instead of 571; DropRate stays 50.
            Temp.Name = "Werbear Cave Generator II";
            Temp.Live = 100;
            Temp.Value = 1;
            Temp.Damage = 0;
            Temp.MaxReload = 10;
            Temp.bAgressive = true;
            Temp.StartAggro = 4;
            Temp.AnimationWalk = 573;
            Temp.AnimationWalkLength = 1;
            Temp.AnimationFight = 573;
            Temp.AnimationFightLength = 1;
            Temp.AnimationTipping = 573;
            Temp.AnimationTippingLength = 1;
            Temp.AnimationIdle = 573;
            Temp.AnimationIdleLength = 1;
            Temp.bImmobile = true;
            Temp.DropRate = 50;
            MT.Add(Temp);

            // Index 10. Uses 572 for all four animation pairs and raises DropRate to 75.
            Temp.Name = "Werbear Cave Generator B";
            Temp.Live = 100;
            Temp.Value = 1;
            Temp.Damage = 0;
            Temp.MaxReload = 10;
            Temp.bAgressive = true;
            Temp.StartAggro = 4;
            Temp.AnimationWalk = 572;
            Temp.AnimationWalkLength = 1;
            Temp.AnimationFight = 572;
            Temp.AnimationFightLength = 1;
            Temp.AnimationTipping = 572;
            Temp.AnimationTippingLength = 1;
            Temp.AnimationIdle = 572;
            Temp.AnimationIdleLength = 1;
            Temp.bImmobile = true;
            Temp.DropRate = 75;
            MT.Add(Temp);

            // Index 11. Same as index 10 apart from Name and the animation number 574; its w = 1
            // and h = 2 repeat what Temp already holds.
            Temp.Name = "Werbear Cave Generator B II";
            Temp.Live = 100;
            Temp.Value = 1;
            Temp.Damage = 0;
            Temp.MaxReload = 10;
            Temp.bAgressive = true;
            Temp.StartAggro = 4;
            Temp.AnimationWalk = 574;
            Temp.AnimationWalkLength = 1;
            Temp.AnimationFight = 574;
            Temp.AnimationFightLength = 1;
            Temp.AnimationTipping = 574;
            Temp.AnimationTippingLength = 1;
            Temp.AnimationIdle = 574;
            Temp.AnimationIdleLength = 1;
            Temp.bImmobile = true;
            Temp.DropRate = 75;
            Temp.w = 1;
            Temp.h = 2;
            MT.Add(Temp);
            // These three resets return Temp to a mobile 1 by 1 shape, so White Werbear and the
            // reused entries after it are not added as immobile 2 by 1.
            Temp.bImmobile = false;
            Temp.h = 1;
            Temp.w = 1;

            // Index 12. FightSound is not set, so it is added with 43 from Minotaur.
            Temp.Name = "White Werbear";
            Temp.Live = 30;
            Temp.Value = 1;
            Temp.Damage = 6;
            Temp.MaxReload = 7;
            Temp.bAgressive = true;
            Temp.StartAggro = 24;
            Temp.AnimationWalk = 8100;
            Temp.AnimationWalkLength = 9;
            Temp.AnimationFight = 7658;
            Temp.AnimationFightLength = 7;
            Temp.AnimationTipping = 5575;
            Temp.AnimationTippingLength = 5;
            Temp.AnimationIdle = 5695;
            Temp.AnimationIdleLength = 4;
            Temp.DropRate = 30;
            MT.Add(Temp);

            // Index 13. Black Sheep sets Damage 0 and bAgressive false but no animation fields,
            // MaxReload or FightSound, so it is added with White Werbear's eight animation values,
            // MaxReload 7 and FightSound 43.
            Temp.Name = "Black Sheep";
            Temp.Live = 3;
            Temp.Value = 15000;
            Temp.StartAggro = 13;
            Temp.Damage = 0;
            Temp.bAgressive = false;
            Temp.DropRate = 10;
            MT.Add(Temp);

            // Index 14. Ghost is the first entry to set Armor, here 3; Dino sets it again before
            // its own Add.
            Temp.Name = "Ghost";
            Temp.Live = 60;
            Temp.Armor = 3;
            Temp.Value = 1;
            Temp.Damage = 9;
            Temp.MaxReload = 15;
            Temp.bAgressive = true;
            Temp.StartAggro = 32;
            Temp.AnimationWalk = 15001;
            Temp.AnimationWalkLength = 3;
            Temp.AnimationFight = 15000;
            Temp.AnimationFightLength = 13;
            Temp.AnimationTipping = 15120;
            Temp.AnimationTippingLength = 9;
            Temp.AnimationIdle = 15120;
            Temp.AnimationIdleLength = 3;
            Temp.DropRate = 35;
            Temp.FightSound = 23;
            // bTelePort is on only for this Add and is cleared on the next line, keeping it out of
            // Dino and the later reused entries.
            Temp.bTelePort = true;
            MT.Add(Temp);
            Temp.bTelePort = false;


            // Index 15. Dino sets Armor to 1, replacing the 3 left from Ghost.
            Temp.Name = "Dino";
            Temp.Live = 100;
            Temp.Armor = 1;
            Temp.Value = 1;
            Temp.Damage = 10;
            Temp.MaxReload = 15;
            Temp.bAgressive = true;
            Temp.StartAggro = 8;
            Temp.AnimationWalk = 17175;
            Temp.AnimationWalkLength = 7;
            Temp.AnimationFight = 17415;
            Temp.AnimationFightLength = 7;
            Temp.AnimationTipping = 17775;
            Temp.AnimationTippingLength = 6;
            Temp.AnimationIdle = 17423;
            Temp.AnimationIdleLength = 3;
            Temp.DropRate = 50;
            // The 2 by 2 size applies only to Dino; the two lines after the Add put w and h back
            // to 1 before Archeopterix.
            Temp.w = 2;
            Temp.h = 2;
            Temp.FightSound = 56;
            MT.Add(Temp);
            Temp.w = 1;
            Temp.h = 1;

            // Armor, bStealth and bTelePort are reset first, and Armor is then set to 1 a few
            // lines down, so Archeopterix is added with Armor 1, not 0.
            Temp.Armor = 0;
            Temp.bStealth = false;
            Temp.bTelePort = false;
            // Index 16. Archeopterix sets no animation fields or FightSound, so it is added with
            // Dino's animation values and FightSound 56.
            Temp.Name = "Archeopterix";
            Temp.Live = 3;
            Temp.Value = 1;
            Temp.StartAggro = 25;
            Temp.bAir = true;
            Temp.bAgressive = true;
            Temp.Armor = 1;
            Temp.Damage = 2;
            Temp.MaxReload = 10;
            Temp.DropRate = 10;
            MT.Add(Temp);

            // bAir and the size are cleared after this last reused entry.
            Temp.bAir = false;
            Temp.w = 1;
            Temp.h = 1;

            Temp.Armor = 0;
            Temp.bStealth = false;
            Temp.bTelePort = false;
            // Six tombstone entries, indices 17 to 22. Each pass makes its own TMonsterTyp, so no
            // field rolls over from Archeopterix or from the pass before. For i = 0 the values are
            // Live 50, MaxReload 1000, animation 624 and DropRate 20; for i = 5 they are Live 100,
            // MaxReload 500, animation 629 and DropRate 70.
            for (int i = 0; i < 6; i++)
            {
                Temp = new TMonsterTyp();
                // i counts from zero, so the names run from "Tombstone 1" to "Tombstone 6".
                Temp.Name = "Tombstone " + (1 + i);
                Temp.Live = 50 + i * 10;
                Temp.Value = 1;
                Temp.Damage = 0;
                // MaxReload falls by 100 per pass, from 1000 at i = 0 to 500 at i = 5, while Live
                // rises by 10 per pass.
                Temp.MaxReload = 1000 - i * 100;
                Temp.bAgressive = true;
                Temp.StartAggro = 4;
                // The chained assignment gives all four animation fields 623 + i + 1, for example
                // 626 when i = 2.
                Temp.AnimationIdle = Temp.AnimationTipping = Temp.AnimationFight = Temp.AnimationWalk = 623 + i + 1;
                Temp.AnimationWalkLength = 1;
                Temp.AnimationFightLength = 1;
                Temp.AnimationTippingLength = 1;
                Temp.AnimationIdleLength = 1;
                Temp.h = 2;
                Temp.w = 1;
                // For i == 3, named "Tombstone 4", the value just set is replaced by 13453 with
                // length 16 for every pair, and the entry becomes 2 by 2 instead of 2 by 1. Its
                // Live 80, MaxReload 700 and DropRate 50 still follow the loop formulas.
                if (i == 3)
                {
                    Temp.AnimationIdle = Temp.AnimationTipping = Temp.AnimationFight = Temp.AnimationWalk = 13453;
                    Temp.AnimationWalkLength = 16;
                    Temp.AnimationFightLength = 16;
                    Temp.AnimationTippingLength = 16;
                    Temp.AnimationIdleLength = 16;
                    Temp.w = 2;
                    Temp.h = 2;
                }
                Temp.bImmobile = true;
                Temp.DropRate = 20 + i * 10;
                Temp.FightSound = 12;
                MT.Add(Temp);
            }
            // Index 23. From here every entry except Lamb starts with a new TMonsterTyp, so fields
            // not set below keep the type's starting values rather than those of the previous
            // entry.
            Temp = new TMonsterTyp();
            Temp.Name = "Sword Skeleton";
            Temp.Live = 30;
            Temp.Value = 1;
            Temp.Damage = 7;
            // MaxReload is assigned again as 15 further down; the later value is the one Temp
            // holds at the Add.
            Temp.MaxReload = 10;
            Temp.bAgressive = true;
            Temp.StartAggro = 18;
            Temp.AnimationWalk = 22005;
            Temp.AnimationWalkLength = 9;
            Temp.AnimationFight = 22125;
            Temp.AnimationFightLength = 10;
            Temp.AnimationTipping = 22245;
            Temp.AnimationTippingLength = 9;
            Temp.AnimationIdle = 22126;
            Temp.AnimationIdleLength = 2;
            Temp.DropRate = 20;
            Temp.w = 1;
            Temp.h = 1;
            Temp.Armor = 1;
            Temp.MaxReload = 15;
            Temp.FightSound = 19;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            // Index 24. Bow Skeleton is the first entry with bRanged set; it has no ShotTyp set.
            Temp.Name = "Bow Skeleton";
            Temp.Live = 20;
            Temp.Value = 1;
            Temp.Damage = 6;
            Temp.bAgressive = true;
            Temp.StartAggro = 14;
            Temp.AnimationWalk = 22365;
            Temp.AnimationWalkLength = 8;
            Temp.AnimationFight = 22485;
            Temp.AnimationFightLength = 13;
            Temp.AnimationTipping = 22605;
            Temp.AnimationTippingLength = 9;
            Temp.AnimationIdle = 22366;
            Temp.AnimationIdleLength = 2;
            Temp.DropRate = 25;
            Temp.w = 1;
            Temp.h = 1;
            Temp.Armor = 1;
            Temp.MaxReload = 15;
            Temp.bRanged = true;
            Temp.FightSound = 7;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            // Index 25. Boss Skeleton has the highest Damage among the skeletons, 14, and Armor 2.
            Temp.Name = "Boss Skeleton";
            Temp.Live = 40;
            Temp.Value = 1;
            Temp.Damage = 14;
            Temp.bAgressive = true;
            Temp.StartAggro = 22;
            Temp.AnimationWalk = 22725;
            Temp.AnimationWalkLength = 8;
            Temp.AnimationFight = 22845;
            Temp.AnimationFightLength = 8;
            Temp.AnimationTipping = 22733;
            Temp.AnimationTippingLength = 7;
            Temp.AnimationIdle = 22614;
            Temp.AnimationIdleLength = 4;
            Temp.DropRate = 40;
            Temp.w = 1;
            Temp.h = 1;
            Temp.Armor = 2;
            Temp.MaxReload = 15;
            Temp.FightSound = 20;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            // Index 26. Lava Golem is the first entry with a ShotTyp, 26, and pairs it with
            // bRanged.
            Temp.Name = "Lava Golem";
            Temp.Live = 80;
            Temp.Value = 1;
            Temp.Damage = 28;
            Temp.bAgressive = true;
            Temp.StartAggro = 8;
            Temp.AnimationWalk = 22965;
            Temp.AnimationWalkLength = 8;
            Temp.AnimationFight = 23085;
            Temp.AnimationFightLength = 13;
            Temp.AnimationTipping = 23213;
            Temp.AnimationTippingLength = 15;
            Temp.AnimationIdle = 23086;
            Temp.AnimationIdleLength = 1;
            Temp.DropRate = 65;
            Temp.w = 1;
            Temp.h = 1;
            Temp.Armor = 4;
            Temp.MaxReload = 30;
            Temp.FightSound = 43;
            Temp.ShotTyp = 26;
            Temp.bRanged = true;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            // Index 27. The Name ends with a space, and Report prints it exactly as written. The
            // entry is immobile and 2 by 1, uses 654 for all four animation pairs, and has Live
            // 500 with MaxReload 200.
            Temp.Name = "Statue ";
            Temp.Live = 500;
            Temp.Value = 1;
            Temp.Damage = 1;
            Temp.MaxReload = 200;
            Temp.bAgressive = true;
            Temp.StartAggro = 16;
            Temp.AnimationIdle = Temp.AnimationTipping = Temp.AnimationFight = Temp.AnimationWalk = 654;
            Temp.AnimationWalkLength = 1;
            Temp.AnimationFightLength = 1;
            Temp.AnimationTippingLength = 1;
            Temp.AnimationIdleLength = 1;
            Temp.bImmobile = true;
            Temp.Armor = 0;
            Temp.h = 2;
            Temp.w = 1;
            Temp.DropRate = 100;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            // Index 28. Wyvern is the only entry that combines bAir, bRanged and a 2 by 2 size; it
            // shares ShotTyp 26 with Lava Golem.
            Temp.Name = "Wyvern";
            Temp.Live = 250;
            Temp.Value = 1;
            Temp.Damage = 20;
            Temp.bAgressive = true;
            Temp.StartAggro = 16;
            Temp.bAir = true;
            Temp.AnimationWalk = 23355;
            Temp.AnimationWalkLength = 7;
            Temp.AnimationFight = 23595;
            Temp.AnimationFightLength = 7;
            Temp.AnimationTipping = 12338;
            Temp.AnimationTippingLength = 3;
            Temp.AnimationIdle = 12338;
            Temp.AnimationIdleLength = 3;
            Temp.DropRate = 80;
            Temp.w = 2;
            Temp.h = 2;
            Temp.Armor = 2;
            Temp.MaxReload = 15;
            Temp.FightSound = 54;
            Temp.ShotTyp = 26;
            Temp.bRanged = true;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            // Index 29. WerWolve reuses Wolve's walk, tipping and idle numbers and lengths (6915,
            // 6804, 7035) and differs in the fight animation, 14880.
            Temp.Name = "WerWolve";
            Temp.Live = 9;
            Temp.Value = 1;
            Temp.StartAggro = 32;
            Temp.Damage = 3;
            Temp.MaxReload = 8;
            Temp.bAgressive = true;
            Temp.AnimationWalk = 6915;
            Temp.AnimationWalkLength = 8;
            Temp.AnimationFight = 14880;
            Temp.AnimationFightLength = 9;
            Temp.AnimationTipping = 6804;
            Temp.AnimationTippingLength = 5;
            Temp.AnimationIdle = 7035;
            Temp.AnimationIdleLength = 11;
            Temp.DropRate = 8;
            Temp.h = 1;
            Temp.w = 1;
            Temp.FightSound = 12;
            MT.Add(Temp);


            Temp = new TMonsterTyp();
            // Index 30. bSimpleTipping is set for Red Pirate and Blue Pirate but not for Pirate
            // Captain.
            Temp.Name = "Red Pirate";
            Temp.Live = 20;
            Temp.Value = 2;
            Temp.Damage = 8;
            Temp.MaxReload = 7;
            Temp.bAgressive = true;
            Temp.StartAggro = 28;
            Temp.AnimationWalk = 23820;
            Temp.AnimationWalkLength = 9;
            Temp.AnimationFight = 23940;
            Temp.AnimationFightLength = 13;
            Temp.AnimationTipping = 24060;
            Temp.AnimationTippingLength = 11;
            Temp.AnimationIdle = 23941;
            Temp.AnimationIdleLength = 2;
            Temp.DropRate = 40;
            Temp.h = 1;
            Temp.w = 1;
            Temp.FightSound = 21;
            Temp.bSimpleTipping = true;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            // Index 31. Blue Pirate uses 24360 for both its tipping and idle animations, with
            // lengths 11 and 3.
            Temp.Name = "Blue Pirate";
            Temp.Live = 25;
            Temp.Value = 2;
            Temp.Damage = 12;
            Temp.MaxReload = 7;
            Temp.bAgressive = true;
            Temp.StartAggro = 28;
            Temp.AnimationWalk = 24120;
            Temp.AnimationWalkLength = 9;
            Temp.AnimationFight = 24240;
            Temp.AnimationFightLength = 13;
            Temp.AnimationTipping = 24360;
            Temp.AnimationTippingLength = 11;
            Temp.AnimationIdle = 24360;
            Temp.AnimationIdleLength = 3;
            Temp.DropRate = 45;
            Temp.h = 1;
            Temp.w = 1;
            Temp.FightSound = 20;
            Temp.bSimpleTipping = true;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            // Index 32. Pirate Captain is the strongest of the three pirates, with Live 40 and
            // Damage 16.
            Temp.Name = "Pirate Captain";
            Temp.Live = 40;
            Temp.Value = 2;
            Temp.Damage = 16;
            Temp.MaxReload = 7;
            Temp.bAgressive = true;
            Temp.StartAggro = 28;
            Temp.AnimationWalk = 24420;
            Temp.AnimationWalkLength = 9;
            Temp.AnimationFight = 24540;
            Temp.AnimationFightLength = 13;
            Temp.AnimationTipping = 24660;
            Temp.AnimationTippingLength = 11;
            Temp.AnimationIdle = 24660;
            Temp.AnimationIdleLength = 2;
            Temp.DropRate = 55;
            Temp.h = 1;
            Temp.w = 1;
            Temp.FightSound = 20;
            MT.Add(Temp);


            Temp = new TMonsterTyp();
            // Index 33. Pirate Ship is the largest entry at 3 by 3, and it is both immobile and
            // ranged, with no ShotTyp set.
            Temp.Name = "Pirate Ship";
            Temp.Live = 50;
            Temp.Value = 1;
            Temp.Damage = 8;
            Temp.MaxReload = 100;
            Temp.bAgressive = true;
            Temp.StartAggro = 8;
            Temp.AnimationWalk = 9912;
            Temp.AnimationWalkLength = 1;
            Temp.AnimationFight = 9912;
            Temp.AnimationFightLength = 1;
            Temp.AnimationTipping = 9912;
            Temp.AnimationTippingLength = 1;
            Temp.AnimationIdle = 9912;
            Temp.AnimationIdleLength = 1;
            Temp.DropRate = 75;
            // h and w of 3 make this the only entry wider or taller than 2.
            Temp.h = 3;
            Temp.w = 3;
            Temp.FightSound = 7;
            Temp.bRanged = true;
            Temp.bImmobile = true;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            // Index 34. small nest is immobile and 1 by 1 with MaxReload 2000; big nest, index 35,
            // is 2 by 2 with MaxReload 10000.
            Temp.Name = "small nest";
            Temp.Live = 20;
            Temp.Value = 1;
            Temp.Damage = 5;
            Temp.MaxReload = 2000;
            Temp.bAgressive = true;
            Temp.StartAggro = 4;
            Temp.AnimationWalk = 134;
            Temp.AnimationWalkLength = 1;
            Temp.AnimationFight = 134;
            Temp.AnimationFightLength = 1;
            Temp.AnimationTipping = 134;
            Temp.AnimationTippingLength = 1;
            Temp.AnimationIdle = 134;
            Temp.AnimationIdleLength = 1;
            Temp.bImmobile = true;
            Temp.h = 1;
            Temp.w = 1;
            Temp.DropRate = 50;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            Temp.Name = "big nest";
            Temp.Live = 40;
            Temp.Value = 1;
            Temp.Damage = 5;
            Temp.MaxReload = 10000;
            Temp.bAgressive = true;
            Temp.StartAggro = 4;
            Temp.AnimationWalk = 2652;
            Temp.AnimationWalkLength = 1;
            Temp.AnimationFight = 2652;
            Temp.AnimationFightLength = 1;
            Temp.AnimationTipping = 2652;
            Temp.AnimationTippingLength = 1;
            Temp.AnimationIdle = 2652;
            Temp.AnimationIdleLength = 1;
            Temp.bImmobile = true;
            Temp.h = 2;
            Temp.w = 2;
            Temp.DropRate = 50;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            // Index 36. Ballfish has DropRate 0.
            Temp.Name = "Ballfish";
            Temp.Live = 10;
            Temp.Value = 1;
            Temp.Damage = 1;
            Temp.MaxReload = 5;
            Temp.bAgressive = true;
            Temp.StartAggro = 28;
            Temp.AnimationWalk = 14273;
            Temp.AnimationWalkLength = 7;
            Temp.AnimationFight = 2018;
            Temp.AnimationFightLength = 10;
            Temp.AnimationTipping = 2139;
            Temp.AnimationTippingLength = 1;
            Temp.AnimationIdle = 14275;
            Temp.AnimationIdleLength = 2;
            Temp.DropRate = 0;
            Temp.h = 1;
            Temp.w = 1;
            Temp.FightSound = 56;
            // bMarine is set only on Ballfish and on the two Strudel entries.
            Temp.bMarine = true;
            MT.Add(Temp);

            // Index 37. Two chained assignments, each split across four lines, set the animation
            // pairs: all four fields get 2138 and all four lengths get 1.
            Temp = new TMonsterTyp();
            Temp.h = 1;
            Temp.w = 1;
            Temp.Name = "Young Rabbit";
            Temp.Live = 1;
            Temp.Value = 1;
            Temp.StartAggro = 8;
            Temp.FightSound = 12;
            Temp.AnimationFight = 
            Temp.AnimationIdle = 
            Temp.AnimationTipping = 
            Temp.AnimationWalk = 2138;
            Temp.AnimationFightLength = 
            Temp.AnimationIdleLength = 
            Temp.AnimationTippingLength = 
            Temp.AnimationWalkLength = 1;
            MT.Add(Temp);

            // Index 38. Lamb does not make a new TMonsterTyp, so it builds on Temp as Young Rabbit
            // left it: h, w, Value 1 and FightSound 12 stay in place.
            Temp.Name = "Lamb";
            Temp.Live = 1;
            Temp.Value = 1;
            Temp.StartAggro = 4;
            Temp.AnimationFight = 
            Temp.AnimationIdle = 
            Temp.AnimationTipping = 
            Temp.AnimationWalk = 16448;
            // The chain just above first gives all four fields 16448; this line changes only
            // AnimationIdle, to 16568, so the other three keep 16448. All four lengths then become
            // 7.
            Temp.AnimationIdle = 16568;
            Temp.AnimationFightLength = 
            Temp.AnimationIdleLength = 
            Temp.AnimationTippingLength = 
            Temp.AnimationWalkLength = 7;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            // Index 39. Immobile, ranged and 2 by 1, with Live 40 and MaxReload 100.
            Temp.Name = "Marterpfahl";
            Temp.Live = 40;
            Temp.Value = 1;
            Temp.Damage = 8;
            Temp.MaxReload = 100;
            Temp.bAgressive = true;
            Temp.StartAggro = 8;
            Temp.AnimationWalk = 579;
            Temp.AnimationWalkLength = 1;
            // Fight, tipping and idle are derived from AnimationWalk: with 579 this gives fight
            // and tipping 580 and idle 581.
            Temp.AnimationFight = Temp.AnimationWalk + 1;
            Temp.AnimationFightLength = 1;
            Temp.AnimationTipping = Temp.AnimationWalk + 1;
            Temp.AnimationTippingLength = 1;
            Temp.AnimationIdle = Temp.AnimationWalk + 2;
            Temp.AnimationIdleLength = 1;
            Temp.DropRate = 50;
            Temp.h = 2;
            Temp.w = 1;
            Temp.FightSound = 8;
            // ShotTyp 13 differs from the 26 used by Lava Golem and Wyvern.
            Temp.ShotTyp = 13;
            Temp.bRanged = true;
            Temp.bImmobile = true;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            // Index 40. Mouse is bAgressive but has Damage 0.
            Temp.Name = "Mouse";
            Temp.Live = 1;
            Temp.Value = 1;
            Temp.Damage = 0;
            Temp.MaxReload = 7;
            Temp.bAgressive = true;
            Temp.StartAggro = 32;
            Temp.AnimationWalk = 26228;
            Temp.AnimationWalkLength = 7;
            Temp.AnimationFight = 19404;
            Temp.AnimationFightLength = 6;
            Temp.AnimationTipping = 19406;
            Temp.AnimationTippingLength = 4;
            Temp.AnimationIdle = 19404;
            Temp.AnimationIdleLength = 6;
            Temp.DropRate = 1;
            Temp.h = 1;
            Temp.w = 1;
            Temp.FightSound = 12;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            // Index 41. The four Pirate Camp entries, indices 41 to 44, differ only in Name and in
            // the number held by TempI.
            Temp.Name = "Pirate Camp1";
            Temp.Live = 40;
            Temp.Value = 1;
            Temp.Damage = 5;
            Temp.MaxReload = 200;
            Temp.bAgressive = true;
            Temp.StartAggro = 8;
            // TempI is a local helper that writes one number into all four animation fields; it is
            // reassigned for each camp, giving 2672, 2674, 2676 and 2678.
            int TempI=2672;Temp.AnimationWalk = TempI;
            Temp.AnimationWalkLength = 1;
            Temp.AnimationFight =TempI;
            Temp.AnimationFightLength = 1;
            Temp.AnimationTipping =TempI;
            Temp.AnimationTippingLength = 1;
            Temp.AnimationIdle = TempI;
            Temp.AnimationIdleLength = 1;
            Temp.bImmobile = true;
            Temp.h = 2;
            Temp.w = 2;
            Temp.DropRate = 80;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            Temp.Name = "Pirate Camp2";
            Temp.Live = 40;
            Temp.Value = 1;
            Temp.Damage = 5;
            Temp.MaxReload = 200;
            Temp.bAgressive = true;
            Temp.StartAggro = 8;
            TempI=2674;Temp.AnimationWalk =TempI ;
            Temp.AnimationWalkLength = 1;
            Temp.AnimationFight =TempI;
            Temp.AnimationFightLength = 1;
            Temp.AnimationTipping =TempI;
            Temp.AnimationTippingLength = 1;
            Temp.AnimationIdle = TempI;
            Temp.AnimationIdleLength = 1;
            Temp.bImmobile = true;
            Temp.h = 2;
            Temp.w = 2;
            Temp.DropRate = 80;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            Temp.Name = "Pirate Camp3";
            Temp.Live = 40;
            Temp.Value = 1;
            Temp.Damage = 5;
            Temp.MaxReload = 200;
            Temp.bAgressive = true;
            Temp.StartAggro = 8;
            TempI=2676;Temp.AnimationWalk = TempI;
            Temp.AnimationWalkLength = 1;
            Temp.AnimationFight = TempI;
            Temp.AnimationFightLength = 1;
            Temp.AnimationTipping = TempI;
            Temp.AnimationTippingLength = 1;
            Temp.AnimationIdle =TempI ;
            Temp.AnimationIdleLength = 1;
            Temp.bImmobile = true;
            Temp.h = 2;
            Temp.w = 2;
            Temp.DropRate = 80;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            Temp.Name = "Pirate Camp4";
            Temp.Live = 40;
            Temp.Value = 1;
            Temp.Damage = 5;
            Temp.MaxReload = 200;
            Temp.bAgressive = true;
            Temp.StartAggro = 8;
            TempI=2678;Temp.AnimationWalk = TempI;
            Temp.AnimationWalkLength = 1;
            Temp.AnimationFight = TempI;
            Temp.AnimationFightLength = 1;
            Temp.AnimationTipping = TempI;
            Temp.AnimationTippingLength = 1;
            Temp.AnimationIdle = TempI;
            Temp.AnimationIdleLength = 1;
            Temp.bImmobile = true;
            Temp.h = 2;
            Temp.w = 2;
            Temp.DropRate = 80;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            // Index 45. Spider has Armor 1 and no FightSound set.
            Temp.Name = "Spider";
            Temp.Live = 5;
            Temp.Value = 1;
            Temp.StartAggro = 8;
            Temp.Damage = 3;
            Temp.MaxReload = 8;
            Temp.bAgressive = true;
            Temp.AnimationWalk = 22973;
            Temp.AnimationWalkLength = 7;
            Temp.AnimationFight = 22853;
            Temp.AnimationFightLength = 7;
            Temp.AnimationTipping = 20273;
            Temp.AnimationTippingLength = 5;
            Temp.AnimationIdle = 22854;
            Temp.AnimationIdleLength = 2;
            Temp.DropRate = 6;
            Temp.h = 1;
            Temp.w = 1;
            Temp.Armor = 1;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            // Index 46. Two entries share the Name "Strudel", 46 and 47, so Name alone does not
            // identify one record; they differ in animation number and lengths.
            Temp.Name = "Strudel";
            Temp.Live = 1000;
            Temp.Value = 1;
            Temp.Damage = 10;
            Temp.MaxReload = 5;
            Temp.bAgressive = false;
            Temp.StartAggro = 8;
            Temp.AnimationWalk = 26340;
            Temp.AnimationWalkLength = 8;
            Temp.AnimationFight = 26340;
            Temp.AnimationFightLength = 8;
            Temp.AnimationTipping = 26340;
            Temp.AnimationTippingLength = 8;
            Temp.AnimationIdle = 26340;
            Temp.AnimationIdleLength = 8;
            Temp.DropRate = 10;
            Temp.h = 1;
            Temp.w = 1;
            Temp.FightSound = 56;
            Temp.bMarine = true;
            // bNoDir is set only on the two Strudel entries.
            Temp.bNoDir=true;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            Temp.Name = "Strudel";
            Temp.Live = 1000;
            Temp.Value = 1;
            Temp.Damage = 10;
            Temp.MaxReload = 5;
            Temp.bAgressive = false;
            Temp.StartAggro = 8;
            Temp.AnimationWalk = 26355;
            Temp.AnimationWalkLength = 8;
            Temp.AnimationFight = 26355;
            Temp.AnimationFightLength = 10;
            Temp.AnimationTipping = 26355;
            Temp.AnimationTippingLength = 1;
            Temp.AnimationIdle = 26355;
            Temp.AnimationIdleLength = 2;
            Temp.DropRate = 10;
            Temp.h = 1;
            Temp.w = 1;
            Temp.FightSound = 56;
            Temp.bMarine = true;
            Temp.bNoDir=true;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            // Index 48. Chicken has Damage 0 and bAgressive false; Chicken Fly, index 49, differs
            // by bAir, StartAggro 24 and its walk, fight and idle numbers.
            Temp.Name = "Chicken";
            Temp.Live = 2;
            Temp.Value = 4000;
            Temp.StartAggro = 6;
            Temp.Damage = 0;
            Temp.MaxReload = 8;

            Temp.bAgressive = false;
            Temp.AnimationWalk = 24429;
            Temp.AnimationWalkLength = 6;
            Temp.AnimationFight = 24429;
            Temp.AnimationFightLength = 6;
            Temp.AnimationTipping = 14156;
            Temp.AnimationTippingLength = 4;
            Temp.AnimationIdle = 20153;
            Temp.AnimationIdleLength = 5;
            Temp.DropRate = 1;
            Temp.h = 1;
            Temp.w = 1;
            Temp.Armor = 0;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            Temp.Name = "Chicken Fly";
            Temp.Live = 2;
            Temp.Value = 4000;
            Temp.StartAggro = 24;
            Temp.Damage = 0;
            Temp.MaxReload = 8;

            Temp.bAgressive = false;
            Temp.bAir = true;
            Temp.AnimationWalk = 11216;
            Temp.AnimationWalkLength = 4;
            Temp.AnimationFight = 11216;
            Temp.AnimationFightLength = 4;
            Temp.AnimationTipping = 14156;
            Temp.AnimationTippingLength = 4;
            Temp.AnimationIdle = 11216;
            Temp.AnimationIdleLength = 4;
            Temp.DropRate = 1;
            Temp.h = 1;
            Temp.w = 1;
            Temp.Armor = 0;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            // Index 50. Like Strudel, "dragonfly" appears twice, at 50 and 51; the second has
            // StartAggro 27 and different walk, fight and tipping numbers.
            Temp.Name = "dragonfly";
            Temp.Live = 1;
            Temp.Value = 1;
            Temp.StartAggro = 28;
            Temp.Damage = 0;
            Temp.MaxReload = 8;
            Temp.bAgressive = false;
            Temp.bAir = true;
            Temp.AnimationWalk = 16209;
            Temp.AnimationWalkLength = 2;
            Temp.AnimationFight = 16209;
            Temp.AnimationFightLength = 2;
            Temp.AnimationTipping = 16209;
            Temp.AnimationTippingLength = 2;
            Temp.AnimationIdle = 16088;
            Temp.AnimationIdleLength = 2;
            Temp.DropRate = 1;
            Temp.h = 1;
            Temp.w = 1;
            Temp.Armor = 0;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            Temp.Name = "dragonfly";
            Temp.Live = 1;
            Temp.Value = 1;
            Temp.StartAggro = 27;
            Temp.Damage = 0;
            Temp.MaxReload = 8;
            Temp.bAgressive = false;
            Temp.bAir = true;
            Temp.AnimationWalk = 14038;
            Temp.AnimationWalkLength = 2;
            Temp.AnimationFight = 16088;
            Temp.AnimationFightLength = 2;
            Temp.AnimationTipping = 14038;
            Temp.AnimationTippingLength = 2;
            Temp.AnimationIdle = 16088;
            Temp.AnimationIdleLength = 2;
            Temp.DropRate = 1;
            Temp.h = 1;
            Temp.w = 1;
            Temp.Armor = 0;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            // Index 52. All four of Egg's animation fields use 404; tipping has length 4 while the
            // other three have length 1.
            Temp.Name = "Egg";
            Temp.Live = 1;
            Temp.Value = 2000;
            Temp.StartAggro = 16;
            Temp.Damage = 0;
            Temp.MaxReload = 8;
            Temp.bAgressive = false;
            Temp.AnimationWalk = 404;
            Temp.AnimationWalkLength = 1;
            Temp.AnimationFight = 404;
            Temp.AnimationFightLength = 1;
            Temp.AnimationTipping = 404;
            Temp.AnimationTippingLength = 4;
            Temp.AnimationIdle = 404;
            Temp.AnimationIdleLength = 1;
            Temp.DropRate = 0;
            Temp.h = 1;
            Temp.w = 1;
            Temp.Armor = 0;
            Temp.bImmobile = false;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            Temp.h = 1;
            Temp.w = 1;
            // Index 53. No animation fields are set, so they keep whatever a new TMonsterTyp
            // starts with. Its Armor of 50 and StartAggro of 48 are the highest in the list, and
            // its Live of 1000 matches the Strudel entries.
            Temp.Name = "Rabbit of darkness";
            Temp.Live = 1000;
            Temp.Value = 50000;
            Temp.Armor = 50;
            Temp.StartAggro = 48;
            Temp.FightSound = 12;
            Temp.bImmobile = false;
            Temp.DropRate = 100;
            Temp.Damage = 100;
            Temp.MaxReload = 4;
            Temp.bAgressive = true;
            MT.Add(Temp);

            Temp = new TMonsterTyp();
            // Index 54, the last entry. Its StartAggro of 1 is the lowest in the list.
            Temp.Name="Net";
            Temp.h=1;
            Temp.w=1;
            Temp.Live=2;
            Temp.Value=1;
            Temp.Armor=0;
            Temp.StartAggro=1;

			Temp.FightSound=12;
            Temp.bImmobile=false;
            Temp.DropRate=0;
            Temp.Damage=1;
            Temp.MaxReload=8;
            Temp.bAgressive=true;
			Temp.AnimationWalk = 3614;
			Temp.AnimationWalkLength = 1;
			Temp.AnimationFight = 3614;
			Temp.AnimationFightLength = 1;
			Temp.AnimationTipping = 4063;
			Temp.AnimationTippingLength = 8;
			Temp.AnimationIdle = 3614;
			Temp.AnimationIdleLength = 1;

            MT.Add(Temp);

            // Runs only after every entry has been added, so each name is reported with its final
            // index; with the entries above, the output runs from "Rabbit: 0" to "Net: 54".
            for (int i = 0; i < MT.Count; i++)
            {
				// Only TMonsterTyp values are added to MT above, so this cast succeeds for each
				// element.
				Temp = (TMonsterTyp) MT[i];
                Report(Temp.Name + ": " + i);
            }
            // With the 55 entries built above, this reports "55 Creatures loaded."
            Report(MT.Count + " Creatures loaded.");
        }
    }

}
