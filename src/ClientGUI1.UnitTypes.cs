/*
 * Builds the unit type table PT for this form as a list of PeonTyp values. Each entry holds
 * animation start and length pairs, movement, combat, cost, production building flags and a rank
 * range. One working variable, vil, is filled, appended with PT.Add, then edited for the next
 * unit. Up to Shapeshifter, any field a block leaves alone is inherited from earlier blocks. From
 * Boy on, each block starts from a new PeonTyp. After every entry is added, a final pass raises
 * each ProductionTime by half and reports each name with its list position, then the total count.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Media;
using System.Net.Sockets;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		//Create Peon types
		public void InitPeonTyp()
		{			
			// PT is replaced by a new empty ArrayList, so each call rebuilds the table from
			// nothing. Entries from an earlier call are dropped, and the final half-again increase
			// is applied once to fresh values rather than compounding. Entries stay in insertion
			// order, and that position is what the closing loop reports beside each name.
			// Inserting, removing or moving a block shifts the position of every entry after it.
			PT=new ArrayList();
			
			// Until the Boy block, vil is the only working value. Each block overwrites some
			// fields, calls PT.Add, and the next block edits the same variable. Any field a block
			// does not assign keeps what earlier blocks left in vil. Lumberjack, for example,
			// assigns no Faith, Range, CostFood or FightSound, so it is added with Faith 10, Range
			// 6, CostFood 50 and FightSound 7 from the Villager block.
			PeonTyp vil= new PeonTyp();

			// contempspeon is never changed, so every Creator assignment in this method casts 0 to
			// short and stores 0.
			int contempspeon=0;//temp creator peon

			//villager
			vil.Name="Villager";vil.MaxLive=10;vil.Faith=10;
			// Each animation is given as a start value plus a matching length field. Idle uses 900
			// with length 7 here, and Lumberjack through Fisherman keep this pair because they
			// never assign idle values.
			vil.IdleAnimation = 900;vil.IdleAnimationLength = 7;
			// The chained assignments give WalkAnimation and WalkAnimation2 the same value, and
			// likewise both lengths. The added terms (0*400) and (0*0) are zero, so both walks
			// start at 3360 with length 9.
			vil.WalkAnimation2 = vil.WalkAnimation = 3360+(0*400)+(0*0);vil.WalkAnimation2Length = vil.WalkAnimationLength = 9;																				  
			// FightAnimation is derived from WalkAnimation plus a zero term, so it must come after
			// the walk assignment. With WalkAnimation at 3360, FightAnimation is 3360 as well,
			// with length 9.
			vil.FightAnimation = vil.WalkAnimation + (0 * 0);vil.FightAnimationLength = 9;
			// AnimationTipping is computed as 3360 + 2497 = 5857. The later Villager, Boy and Girl
			// blocks store 5857 directly instead of deriving it.
			vil.AnimationTipping = vil.WalkAnimation+2497;vil.AnimationTippingLength = 8;												     	
			// HittedAnimationLenght is the length paired with HittedAnimation. Many blocks below
			// set it to 0 right after their Add, so a following unit that sets no hit animation is
			// stored with length 0 instead of inheriting one.
			vil.HittedAnimation=11093; vil.HittedAnimationLenght=7;
			// Range 6 is kept by Lumberjack, Miner and Picker, which never assign Range. Hunter
			// reassigns the same 6.
			vil.Range=6;
			// Speed is 1+(0), so both speeds are plain constants cast to short: 1 and 2. This
			// ProductionTime of 1000 is the value before the final pass, which stores 1000 + 500 =
			// 1500.
			vil.Speed=(short)(1+(0));vil.Speed2 = (short)(2);vil.Horizont = 10;vil.Stance=1;vil.ProductionTime=1000;vil.Creator=(short)(contempspeon);vil.bWorker=true;
			// CostFood is the only cost set for Villager. The other cost fields still hold what
			// new PeonTyp() gave, and the worker blocks through Builder leave every cost
			// untouched.
			vil.CostFood=50;
			// Damage 1, EndingRank 6 and FightSound 7 pass unchanged into every worker block
			// through Builder, since none of them assigns these fields.
			vil.Damage=1;vil.EndingRank=6;vil.FightSound=7;
			// PT.Add stores vil as it stands now, and the lines that follow turn the same variable
			// into Lumberjack.
			PT.Add(vil);

			// Lumberjack changes WalkAnimation but not FightAnimation or AnimationTipping. Those
			// keep 3360 and 5857, computed from the Villager walk value; the derivation is not
			// repeated for the new walk start.
			vil.Name="Lumberjack";vil.MaxLive=10;vil.WalkAnimation = 3480 + (0 * 400) + (0 * 0);vil.WalkAnimationLength = 8;
			// Work, Get and Put animations are first assigned here. Miner through Builder each
			// reassign all three, so none of them inherits Lumberjack's values.
			vil.WorkAnimation = 3150;vil.WorkAnimationLength = 13;
			// Unlike Villager, WalkAnimation2 differs from WalkAnimation here, 1140 against 3480,
			// each with length 8.
			vil.GetAnimation = 1020;vil.GetAnimationLength = 13;vil.WalkAnimation2 = 1140;vil.WalkAnimation2Length = 8;vil.PutAnimation = 1148;vil.PutAnimationLength = 7;
			// Stance 1, ProductionTime 1000, Creator 0 and bWorker true repeat what vil already
			// holds from the Villager block, so these assignments leave the stored entry the same.
			vil.Stance=1;vil.ProductionTime=1000;vil.Creator=(short)(contempspeon);vil.bWorker=true;
			PT.Add(vil);
						
			// Miner follows the Lumberjack layout: new walk, work, get, second-walk and put
			// values, with everything else inherited from Villager and Lumberjack.
			vil.Name="Miner";vil.MaxLive=10;vil.WalkAnimation = 2130 + (0 * 400) + (0 * 0);vil.WalkAnimationLength = 8;
			vil.WorkAnimation = 1650;vil.WorkAnimationLength = 13;
			// GetAnimation 1500 and PutAnimation 1358 set here are reused, as written values, by
			// the Picker block.
			vil.GetAnimation = 1500;vil.GetAnimationLength = 13;vil.WalkAnimation2 = 1350;vil.WalkAnimation2Length = 8;vil.PutAnimation = 1358;vil.PutAnimationLength = 7;
			vil.Stance=1;vil.ProductionTime=1000;vil.Creator=(short)(contempspeon);vil.bWorker=true;
			PT.Add(vil);
			
			// Picker keeps Range 6, Faith 10 and CostFood 50 from Villager, since its block
			// assigns none of them.
			vil.Name="Picker";vil.MaxLive=10;vil.WalkAnimation = 2010;vil.WalkAnimationLength = 8;
			vil.WorkAnimation = 1501;vil.WorkAnimationLength = 9;
			// WalkAnimation2 27900 is a much higher start than the other worker blocks use. Its
			// length 8 follows the same pattern as the rest.
			vil.GetAnimation = 1500;vil.GetAnimationLength = 13;vil.WalkAnimation2 = 27900;vil.WalkAnimation2Length = 8;vil.PutAnimation = 1358;vil.PutAnimationLength = 7;
			vil.Stance=1;vil.ProductionTime=1000;vil.Creator=(short)(contempspeon);vil.bWorker=true;
			PT.Add(vil);

			// Hunter is the only entry among the opening worker blocks that assigns fight, ranged
			// and reload values. That makes it the first ranged worker in the table.
			vil.Name="Hunter";vil.MaxLive=10;vil.WalkAnimation = 30;vil.WalkAnimationLength = 8;
			vil.WorkAnimation = 270;vil.WorkAnimationLength = 13;
			vil.GetAnimation = 270;vil.GetAnimationLength = 13;vil.WalkAnimation2 = 3727;vil.WalkAnimation2Length = 8;vil.PutAnimation = 3840;vil.PutAnimationLength = 7;
			// FightAnimation 150 with length 13 replaces the 3360 inherited from Villager. It is
			// not reset after the Add, so Fisherman and Builder are stored with FightAnimation 150
			// and length 13 as well.
			vil.FightAnimation = 150;vil.FightAnimationLength = 13;
			// This reassigns the same hit pair Villager set, 11093 with length 7. Fisherman and
			// Builder inherit it until the hit length is cleared after Builder.
			vil.HittedAnimation=11093; vil.HittedAnimationLenght=7;
			// bRanged true, ShotTyp 0 and MaxReload 50 turn on a ranged attack for this entry
			// only; Range stays 6.
			vil.Stance=1;vil.ProductionTime=1000;vil.Creator=(short)(contempspeon);vil.Range=6;vil.bWorker=true;vil.bRanged=true;vil.ShotTyp=0;vil.MaxReload=50;
			PT.Add(vil);
			// bRanged is cleared right after the Add, so Fisherman and later blocks are not stored
			// as ranged unless they set it again. ShotTyp 0 and MaxReload 50 are left in vil and
			// carry into Fisherman and Builder.
			vil.bRanged=false;

			// Fisherman uses PutAnimationLength 6, one frame shorter than the 7 used by the
			// earlier worker blocks.
			vil.Name="Fisherman";vil.MaxLive=10;vil.WalkAnimation = 3847;vil.WalkAnimationLength = 8;
			vil.WorkAnimation = 4050;vil.WorkAnimationLength = 13;
			vil.GetAnimation = 4050;vil.GetAnimationLength = 13;vil.WalkAnimation2 = 4170;vil.WalkAnimation2Length = 8;vil.PutAnimation = 4178;vil.PutAnimationLength = 6;
			// Range 5 set here is kept by Builder, which reassigns the same value.
			vil.Stance=1;vil.ProductionTime=1000;vil.Creator=(short)(contempspeon);vil.Range=5;vil.bWorker=true;
			PT.Add(vil);

			// Builder's WalkAnimation2 equals its WalkAnimation at 4290, and PutAnimation starts
			// at 10 with length 8.
			vil.Name="Builder";vil.MaxLive=10;vil.WalkAnimation = 4290;vil.WalkAnimationLength = 8;
			vil.WorkAnimation =4500;vil.WorkAnimationLength = 8;
			// Work and Get both start at 4500 with length 8, and CaveMan, SpearMan, Trapper and
			// Yellow Archer reuse 4500.
			vil.GetAnimation = 4500;vil.GetAnimationLength = 8;vil.WalkAnimation2 = 4290;vil.WalkAnimation2Length = 8;vil.PutAnimation = 10;vil.PutAnimationLength = 8;
			// Builder is the first block after Villager to assign an idle pair, 3369 with length
			// 6. CaveMan is the next to replace it.
			vil.IdleAnimation=3369;vil.IdleAnimationLength = 6;
			vil.Stance=1;vil.ProductionTime=1000;vil.Creator=(short)(contempspeon);vil.Range=5;vil.bWorker=true;
			PT.Add(vil);
			// Clearing the hit length after Builder keeps the inherited 11093 start from showing
			// with length 7 in a block that sets no hit values. CaveMan sets its own pair anyway.
			vil.HittedAnimationLenght=0;

			//cavemen
			vil.Name="CaveMan";vil.MaxLive=20;vil.WalkAnimation = 4950;vil.WalkAnimationLength = 8;
			// CaveMan's idle start is one above its walk start, 4951 against 4950, with length 2.
			// Several later combat units use the same walk-plus-one idle layout.
			vil.IdleAnimation = 4951;vil.IdleAnimationLength = 2;
			vil.WorkAnimation =4500;vil.WorkAnimationLength = 8;
			// WalkAnimation2 and its length are copied from the walk fields, so this copy must
			// come after WalkAnimation is assigned. The same two copy statements appear in most
			// combat blocks below.
			vil.GetAnimation = 4500;vil.GetAnimationLength = 8;vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.PutAnimation = 10;vil.PutAnimationLength = 8;
			// Speed2 4 is the top value used for this field in the table; the slowest units use 1.
			vil.Speed=(short)(1);vil.Speed2 = (short)(4);vil.Horizont = 10;
			// bWorker is cleared here, so CaveMan and later units are stored as non-workers unless
			// a block sets it again. ProductionTime 1200 becomes 1800 after the final pass.
			vil.Stance=2;vil.ProductionTime=1200;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;	
			// bBarracks marks this entry. CostWood and CostGold are not assigned, so they keep
			// what new PeonTyp() gave, as no earlier block changed them.
			vil.bBarracks=true;vil.CostFood=40;vil.CostIron=20;
			vil.FightAnimation = 5070;vil.FightAnimationLength = 11;
			// This AnimationTipping replaces the 5857 that Villager derived and every worker block
			// inherited.
			vil.AnimationTipping = 6420;vil.AnimationTippingLength = 11;
			vil.Damage=4;
			// ShotTyp 3 is set with bRanged false. EndingRank 2 replaces the 6 carried from
			// Villager, so CaveMan's rank range ends below every worker's.
			vil.ShotTyp=3;vil.bRanged=false;vil.MaxReload=40;vil.EndingRank=2;vil.FightSound=43;
			// CaveMan's own hit pair, 8110 with length 5, overwrites the 11093 start left from the
			// worker blocks.
			vil.HittedAnimation=8110; vil.HittedAnimationLenght=5;
			
			// bBarracks is cleared after the Add. This only matters for a following block that
			// does not set it, since SpearMan sets it true again.
			PT.Add(vil);vil.bBarracks=false;

			// Clearing the hit length again means a block that assigns no hit values is stored
			// with length 0 rather than CaveMan's 5.
			vil.HittedAnimationLenght=0;

			//spearmen
			vil.Name="SpearMan";vil.Speed2 = (short)(4);vil.MaxLive=20;vil.WalkAnimation = 4755;vil.WalkAnimationLength = 8;
			// SpearMan's fight pair, 5190 with length 11, is reused unchanged by the Burning Spear
			// block near the end.
			vil.FightAnimation = 5190;vil.FightAnimationLength = 11;
			vil.IdleAnimation = 4756;vil.IdleAnimationLength = 2;
			vil.WorkAnimation =4500;vil.WorkAnimationLength = 8;
			// Work and Get are the same 4500 values Builder used. The walk copy again follows the
			// WalkAnimation assignment.
			vil.GetAnimation = 4500;vil.GetAnimationLength = 8;vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.PutAnimation = 10;vil.PutAnimationLength = 8;
			// AnimationTipping 6300 with length 11 is reused by Burning Spear.
			vil.AnimationTipping = 6300;vil.AnimationTippingLength = 11;

			// SpearMan's hit pair, 11725 with length 5, is cleared to length 0 after the Add.
			vil.HittedAnimation=11725; vil.HittedAnimationLenght=5;

			// Speed 1 and Horizont 10 are reassigned even though vil already holds them from
			// CaveMan. Speed2 stays at the 4 set for SpearMan.
			vil.Speed=(short)(1);vil.Horizont = 10;
			// Range 8 together with bRanged true makes SpearMan a ranged barracks unit. Range is
			// cast to byte here; the largest Range in the table is 25, for Cannon, which fits.
			vil.Stance=1;vil.ProductionTime=1200;vil.Creator=(short)(contempspeon);vil.Range=(byte)8;vil.bWorker=false;
			// CostWood 0 and CostIron 0 are written explicitly, clearing the iron cost of 20 left
			// from CaveMan. The entry costs only food 40 and gold 20.
			vil.bBarracks=true;vil.CostWood=0;vil.CostGold=20;vil.CostIron=0;vil.CostFood=40;
			// ShotTyp 1 with MaxReload 60 is this unit's ranged setup. EndingRank 2 matches
			// CaveMan.
			vil.ShotTyp=1;vil.bRanged=true;vil.Damage=2;vil.MaxReload=60;vil.EndingRank=2;vil.FightSound=7;
			// After the Add, bRanged and bBarracks are cleared and EndingRank goes back to 6. That
			// is why white Knight, which assigns no EndingRank, is stored with 6.
			PT.Add(vil);vil.bRanged=false;vil.bBarracks=false;vil.EndingRank=6;

			// white Knight inherits HittedAnimation 11725 from SpearMan, but with length 0 because
			// of this reset.
			vil.HittedAnimationLenght=0;

			//Knights
			vil.Name="white Knight";vil.Faith = 5;vil.Speed2 = (short)(3);vil.MaxLive=30;vil.WalkAnimation = 4635;vil.WalkAnimationLength = 12;
			vil.IdleAnimation = 4636;vil.IdleAnimationLength = 2;
			// Tipping and fight starts follow a layout many magic units share. Tipping sits 15
			// below the walk start and fight 4 above tipping: 4635 − 15 = 4620, then 4620 + 4 =
			// 4624, both with length 4.
			vil.AnimationTipping = 4620;vil.AnimationTippingLength = 4;
			vil.FightAnimation = 4624;vil.FightAnimationLength = 4;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(1);vil.Horizont = 8;
			// Stance 2 and Range 1 are set, and ProductionTime 1500 becomes 2250 after the final
			// pass.
			vil.Stance=2;vil.ProductionTime=1500;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			// bMagic marks this entry, and CostMagic 5 is its first magic cost. Armor 2 is the
			// first nonzero armor in the table.
			vil.bMagic=true;vil.CostWood=0;vil.CostFood=0;vil.CostGold=20;vil.CostIron=0;vil.CostMagic=5;vil.Damage=5;vil.MaxReload=180;vil.Armor=2;
			// ShotTyp 2 is set with bRanged false, and MinWhiteMagic is written as 0.
			vil.ShotTyp=2;vil.bRanged=false;vil.MinWhiteMagic=0;vil.FightSound=66;
			// After the Add, bMagic, Armor and Damage are reset so they do not leak into Lady.
			// CostMagic stays 5 in vil until Lady writes 0.
			PT.Add(vil);vil.MinWhiteMagic=0;vil.bMagic=false;vil.Armor=0;vil.Damage=1;

			//Lady (10000 Glauben!)
			vil.Name="Lady";vil.Faith=10000;vil.Speed2 = (short)(4);vil.MaxLive=50;vil.WalkAnimation = 10725;vil.WalkAnimationLength = 12;
			// Lady assigns no FightAnimation or AnimationTipping. Her entry carries 4624 and 4620,
			// with length 4 each, from the white Knight block.
			vil.IdleAnimation = 10845;vil.IdleAnimationLength = 12;
			vil.PutAnimation = 10965;vil.PutAnimationLength = 12;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			// Lady's hit pair, 13314 with length 6, is cleared to length 0 after the Add.
			vil.HittedAnimation=13314; vil.HittedAnimationLenght=6;
			vil.Speed=(short)(1);vil.Horizont = 11;
			// ProductionTime 5000 becomes 7500 after the final pass. Range 8 is set with bRanged
			// left false.
			vil.Stance=1;vil.ProductionTime=5000;vil.Creator=(short)(contempspeon);vil.Range=(byte)8;vil.bWorker=false;
			// bHealer and Magic 20 mark this entry, Damage is 0, and the rank range runs from 0 to
			// 99.
			vil.CostWood=0;vil.CostFood=50;vil.CostGold=50;vil.CostIron=0;vil.CostMagic=0;vil.StartingRank=0;vil.EndingRank=99;vil.Damage=0;vil.Magic=20;vil.bHealer=true;
			// Magic, bHealer, Damage, StartingRank and the hit length are reset after the Add, so
			// blue Orc starts without healer values.
			PT.Add(vil);vil.HittedAnimationLenght=0;vil.Magic=0;vil.bHealer=false;vil.Damage=1;vil.StartingRank=0;

			//blue Orc
			vil.Name="blue Orc";vil.Faith = 5;vil.Speed2 = (short)(4);vil.MaxLive=25;vil.WalkAnimation = 6555;vil.WalkAnimationLength = 12;
			vil.IdleAnimation = 6556;vil.IdleAnimationLength = 2;
			// The same tipping and fight layout: 6555 − 15 = 6540, and 6540 + 4 = 6544.
			vil.AnimationTipping = 6540;vil.AnimationTippingLength = 4;
			vil.FightAnimation = 6544;vil.FightAnimationLength = 4;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(1);vil.Horizont = 10;
			vil.Stance=2;vil.ProductionTime=1500;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			// This entry costs iron 20 and magic 5; gold and food are written as 0. Armor 0 is
			// written explicitly.
			vil.bMagic=true;vil.CostWood=0;vil.CostFood=0;vil.CostGold=0;vil.CostIron=20;vil.CostMagic=5;vil.Damage=4;vil.Armor=0;
			// MinBlackMagic 0 is written here, mirroring MinWhiteMagic on the white Knight side.
			// MaxReload is 90.
			vil.ShotTyp=3;vil.bRanged=false;vil.MaxReload=90;vil.MinBlackMagic=0;vil.FightSound=65;
			// The reset after the Add puts bMagic, Armor and Damage back to false, 0 and 1.
			PT.Add(vil);vil.MinBlackMagic=0;vil.StartingRank=0;vil.bMagic=false;vil.Armor=0;vil.Damage=1;

			//Prophet
			vil.Name="Prophet";vil.Faith=20;vil.Speed2 = (short)(2);vil.MaxLive=50;vil.WalkAnimation = 7200;vil.WalkAnimationLength = 8;
			vil.IdleAnimation = 7450;vil.IdleAnimationLength = 5;
			// The chained assignments give GetAnimation and PutAnimation the same start, 7320, and
			// the same length, 9.
			vil.GetAnimation = vil.PutAnimation = 7320;vil.GetAnimationLength  = vil.PutAnimationLength = 9; 
			vil.AnimationTipping = 7440;vil.AnimationTippingLength = 10;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			// The hit pair 13194 with length 6 is reused by Gandalf.
			vil.HittedAnimation=13194; vil.HittedAnimationLenght=6;
			vil.Speed=(short)(1);vil.Horizont = 17;
			// Range 16 matches Golem and Troll and sits below only Balliste, Cannon, Merlin and
			// Priest. Horizont 17 is set alongside it.
			vil.Stance=1;vil.ProductionTime=5000;vil.Creator=(short)(contempspeon);vil.Range=(byte)16;vil.bWorker=false;
			// CostGold 350 and Magic 100 are set with bHealer and Damage 0.
			vil.CostWood=0;vil.CostFood=100;vil.CostGold=350;vil.CostIron=0;vil.CostMagic=0;vil.StartingRank=0;vil.EndingRank=99;vil.Damage=0;vil.Magic=100;vil.bHealer=true;
			// The reset after the Add clears the healer state and puts Damage back to 1.
			PT.Add(vil);vil.HittedAnimationLenght=0;vil.StartingRank=0;vil.Magic=0;vil.bHealer=false;vil.Damage=1;

			//Wolves
			vil.Name="Wolve";vil.Faith=1000;vil.MaxLive=6;vil.WalkAnimation = 6915;vil.WalkAnimationLength = 8;
			vil.IdleAnimation = 7035;vil.IdleAnimationLength = 11;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(2);vil.Speed2 = (short)(3);vil.Horizont = 9;
			// bBarracks is written false explicitly, though vil already holds false from the
			// CaveMan reset.
			vil.Stance=2;vil.ProductionTime=800;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;vil.bBarracks=false;
			vil.CostFood=40;vil.CostIron=0;vil.CostGold=0;
			vil.FightAnimation = 6795;vil.FightAnimationLength = 9;
			vil.AnimationTipping = 6804;vil.AnimationTippingLength = 5;
			vil.Damage=2;
			vil.ShotTyp=3;vil.bRanged=false;vil.MaxReload=20;
			// ShotTyp is assigned 3 and then 4. The later assignment wins, so the entry is stored
			// with ShotTyp 4 and FightSound 12.
			vil.ShotTyp=4;vil.FightSound=12;	
			PT.Add(vil);vil.bBarracks=false;

			//Trap-Tenders
			vil.Name="Trapper";vil.Faith=20;vil.MaxLive=25;vil.WalkAnimation = 7650;vil.WalkAnimationLength = 8;
			vil.IdleAnimation = 7651;vil.IdleAnimationLength = 2;
			vil.WorkAnimation = 7650;vil.WorkAnimationLength = 8;
			vil.GetAnimation = 4500;vil.GetAnimationLength = 8;vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.PutAnimation = 10;vil.PutAnimationLength = 8;
			vil.Speed=(short)(1);vil.Speed2 = (short)(4);vil.Horizont = 10;
			// Trapper is a non-worker at Stance 2 with Range 1, and its ProductionTime becomes
			// 1800 after the final pass.
			vil.Stance=2;vil.ProductionTime=1200;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			vil.bBarracks=true;vil.CostFood=40;vil.CostIron=20;vil.CostGold=0;
			vil.FightAnimation = 7770;vil.FightAnimationLength = 11;
			vil.AnimationTipping = 7890;vil.AnimationTippingLength = 11;
			vil.HittedAnimation=12205; vil.HittedAnimationLenght=5;
			vil.Damage=4;
			// Magic 10 and EndingRank 3 are set for Trapper only. Digger writes Magic 0, and
			// EndingRank is reset right after the Add.
			vil.ShotTyp=3;vil.bRanged=false;vil.MaxReload=35;vil.Magic=10;vil.EndingRank=3;vil.FightSound=43;	
			// EndingRank goes back to 6 after the Add, like the SpearMan reset.
			PT.Add(vil);vil.bBarracks=false;vil.EndingRank=6;

			vil.HittedAnimationLenght=0;

			//Digging Man
			vil.Name="Digger";vil.Faith=10;vil.MaxLive=10;vil.WalkAnimation = 8790;vil.WalkAnimationLength = 9;
			vil.WorkAnimation = 9000;vil.WorkAnimationLength = 9;
			// WalkAnimation2 equals WorkAnimation, 9000, and Get and Put share 9120, all with
			// length 9.
			vil.GetAnimation = 9120;vil.GetAnimationLength = 9;vil.WalkAnimation2 = 9000;vil.WalkAnimation2Length = 9;vil.PutAnimation = 9120;vil.PutAnimationLength = 9;
			vil.Damage=1;
			vil.Speed=(short)(1);vil.Speed2 = (short)(2);vil.Stance=1;vil.ProductionTime=1000;vil.Creator=(short)(contempspeon);vil.bWorker=true;
			// StartingRank 2 is the first nonzero starting rank in the table. Magic is cleared
			// from Trapper's 10.
			vil.StartingRank=2;vil.Magic=0;vil.Range=6;
			PT.Add(vil);

			//barbar
			vil.Name="Barbar";vil.MaxLive=40;vil.WalkAnimation = 9840;vil.WalkAnimationLength = 8;
			vil.IdleAnimation = 6094;vil.IdleAnimationLength = 2;
			// GetAnimation 12083 is assigned here even though bWorker stays false.
			vil.GetAnimation = 12083;vil.GetAnimationLength = 7;vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(1);vil.Speed2 = (short)(3);vil.Horizont = 10;
			vil.Stance=2;vil.ProductionTime=2000;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			vil.bBarracks=true;vil.CostFood=50;vil.CostIron=40;vil.CostGold=0;
			vil.FightAnimation = 9720;vil.FightAnimationLength = 11;
			// AnimationTipping starts at 6094, the same start as the idle pair set just above, but
			// with length 11.
			vil.AnimationTipping = 6094;vil.AnimationTippingLength = 11;
			vil.HittedAnimation=14889; vil.HittedAnimationLenght=5;
			vil.Damage=5;
			// ShotTyp 28, StartingRank 1 and EndingRank 3 give Barbar a rank range from 1 to 3.
			vil.ShotTyp=28;vil.bRanged=false;vil.MaxReload=40;vil.Magic=0;vil.StartingRank=1;vil.EndingRank=3;vil.FightSound=19;
			PT.Add(vil);vil.bBarracks=false;vil.HittedAnimationLenght=0;

			//Noble barbar
			vil.Name="Noble Barbar";vil.Faith=20;vil.Speed2 = (short)(3);vil.MaxLive=50;vil.WalkAnimation = 907;vil.WalkAnimationLength = 8;
			vil.IdleAnimation = 908;vil.IdleAnimationLength = 2;vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.HittedAnimation=15129; vil.HittedAnimationLenght=5;
			vil.Speed=(short)(1);vil.Horizont = 11;
			vil.Stance=2;vil.ProductionTime=2000;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			vil.bBarracks=true;vil.CostFood=50;vil.CostIron=40;vil.CostGold=0;
			vil.FightAnimation = 9960;vil.FightAnimationLength = 11;
			vil.AnimationTipping = 10080;vil.AnimationTippingLength = 8;
			vil.Damage=6;
			// EndingRank 4 extends this unit's rank range one step past Barbar's.
			vil.ShotTyp=15;vil.bRanged=false;vil.MaxReload=35;vil.Magic=0;vil.StartingRank=1;vil.EndingRank=4;vil.FightSound=19;
			// EndingRank goes back to 6 after the Add, and the hit length is cleared.
			PT.Add(vil);vil.bBarracks=false;vil.EndingRank=6;vil.HittedAnimationLenght=0;

			//white Archer
			vil.Name="white Archer";vil.Faith=5;vil.Speed2 = (short)(4);vil.MaxLive=20;vil.WalkAnimation = (10215);vil.WalkAnimationLength = 12;
			// IdleAnimation is computed as WalkAnimation + 1 = 10216, so it must follow the walk
			// assignment.
			vil.IdleAnimation = vil.WalkAnimation+1;vil.IdleAnimationLength = 2;
			// The tipping and fight layout again: 10215 − 15 = 10200, then 10204.
			vil.AnimationTipping = 10200;vil.AnimationTippingLength = 4;
			vil.FightAnimation = 10204;vil.FightAnimationLength = 4;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(1);vil.Horizont = 10;
			vil.Stance=1;vil.ProductionTime=1500;vil.Creator=(short)(contempspeon);vil.Range=(byte)9;vil.bWorker=false;
			vil.bMagic=true;vil.CostWood=0;vil.CostFood=0;vil.CostGold=30;vil.CostIron=0;vil.CostMagic=10;vil.Damage=5;vil.Armor=0;
			// MinWhiteMagic 1 is the first nonzero magic threshold. Golem, Unicorn, Phoenix, Djin
			// and Wizard raise it step by step to 7.
			vil.bRanged=true;vil.MaxReload=100;vil.MinBlackMagic=0;vil.MinWhiteMagic=1;
			vil.ShotTyp=5;vil.FightSound=58;
			// Only bRanged is cleared after the Add, so bMagic stays true into Manticore, which
			// sets it again.
			PT.Add(vil);vil.bRanged=false;


			//Manticore
			vil.Name="Manticore";vil.MaxLive=25;vil.WalkAnimation = (10365);vil.WalkAnimationLength = 12;
			// As with white Archer, idle is derived as 10365 + 1 = 10366. Tipping is 10350 and
			// fight 10354.
			vil.IdleAnimation = vil.WalkAnimation+1;vil.IdleAnimationLength = 2;
			vil.AnimationTipping = 10350;vil.AnimationTippingLength = 4;			
			vil.FightAnimation = 10354;vil.FightAnimationLength = 4;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			// Speed 2 is the first speed above 1 since the opening Villager block.
			vil.Speed=(short)(2);vil.Speed2 = (short)(3);vil.Horizont = 10;
			vil.Stance=1;vil.ProductionTime=1500;vil.Creator=(short)(contempspeon);vil.bWorker=false;
			vil.bMagic=true;vil.CostWood=0;vil.CostFood=0;vil.CostGold=0;vil.CostIron=30;vil.CostMagic=10;vil.Damage=4;vil.Range=8;vil.Armor=0;
			// MinBlackMagic 1 mirrors white Archer's MinWhiteMagic 1 on the other magic side.
			vil.ShotTyp=6;vil.bRanged=true;vil.MaxReload=90;vil.MinBlackMagic=1;vil.MinWhiteMagic=0;vil.FightSound=67;
			// bRanged and bMagic are cleared after the Add, so Farmer starts as a non-magic melee
			// value.
			PT.Add(vil);vil.bRanged=false;vil.bMagic=false;

			//Farmer = peasant
			vil.Name="Farmer";vil.MaxLive=10;vil.Faith=10;vil.WalkAnimation = 9240;vil.WalkAnimationLength = 8;
			vil.WorkAnimation = 9360;vil.WorkAnimationLength = 9;
			// Farmer and Harvester share WalkAnimation2 9600. Smith later reuses it too.
			vil.WalkAnimation2 = 9600;vil.WalkAnimation2Length = 8;vil.PutAnimation = 9240;vil.PutAnimationLength = 8;
			vil.GetAnimation = 8559;vil.GetAnimationLength = 9;
			vil.Damage=1;
			vil.Speed=(short)(1);vil.Speed2 = (short)(2);vil.Stance=1;vil.ProductionTime=1000;vil.Creator=(short)(contempspeon);vil.bWorker=true;
			// StartingRank 1 and Range 6 are set, and bWorker true is set on the line above.
			vil.StartingRank=1;vil.Range=6;
			PT.Add(vil);

			//Harvester
			vil.Name="Harvester";vil.MaxLive=10;vil.WalkAnimation = 9240;vil.WalkAnimationLength = 8;
			vil.WorkAnimation = 9480;vil.WorkAnimationLength = 8;
			// PutAnimation 10605 and GetAnimation 10485 are reused by Smith.
			vil.WalkAnimation2 = 9600;vil.WalkAnimation2Length = 8;vil.PutAnimation = 10605;vil.PutAnimationLength = 10;
			vil.GetAnimation = 10485;vil.GetAnimationLength = 13;
			vil.Damage=1;
			vil.Speed=(short)(1);vil.Speed2 = (short)(2);vil.Stance=1;vil.ProductionTime=1000;vil.Creator=(short)(contempspeon);vil.bWorker=true;
			vil.StartingRank=1;vil.Range=6;
			PT.Add(vil);

			//Villager
			vil.Name="Villager";vil.MaxLive=10;vil.WalkAnimation = 5565;vil.WalkAnimationLength = 9;
			vil.IdleAnimation = 4298;vil.IdleAnimationLength = 7;vil.AnimationTipping = 5857;vil.AnimationTippingLength = 8;//gathering animation
			// The speed, horizon, stance, production and worker values repeat those of the first
			// Villager.
			vil.Speed=(short)(1);vil.Speed2 = (short)(2);vil.Horizont = 10;vil.Stance=1;vil.ProductionTime=1000;vil.Creator=(short)(contempspeon);vil.bWorker=true;
			// Every cost field is written here, so the costs left by earlier blocks are cleared
			// and this entry costs only food 50.
			vil.CostFood=50;vil.CostGold=0;vil.CostIron=0;vil.CostMagic=0;vil.CostWood=0;vil.Damage=1;vil.Range=6;
			PT.Add(vil);

			//Vikings
			vil.Name="Viking";vil.MaxLive=25;vil.WalkAnimation = 11085;vil.WalkAnimationLength = 8;
			// WalkAnimation2 11595 differs from the walk start, unlike most combat units, which
			// copy it.
			vil.WalkAnimation2 = 11595;vil.WalkAnimation2Length = 8;
			vil.IdleAnimation = 11086;vil.IdleAnimationLength = 2;
			vil.FightAnimation = 11205;vil.FightAnimationLength = 11;
			vil.AnimationTipping = 11715;vil.AnimationTippingLength = 10;
			// The hit pair 729 with length 6 is set here. After the Add both the start and the
			// length are zeroed, not only the length.
			vil.HittedAnimation=729; vil.HittedAnimationLenght=6;
			vil.Speed=(short)(1);vil.Speed2 = (short)(4);vil.Horizont = 10;
			vil.Stance=2;vil.ProductionTime=1200;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			// Armor 1 and Damage 5 are set with bBarracks true.
			vil.bBarracks=true;vil.CostFood=40;vil.CostIron=20;vil.CostGold = 0;vil.Damage=5;vil.Armor = 1;			
			// StartingRank 2 and EndingRank 99 keep this unit available from rank 2 onward.
			vil.ShotTyp=3;vil.bRanged=false;vil.MaxReload=40;vil.Magic=0;vil.StartingRank=2;vil.EndingRank=99;vil.FightSound=19;
			// HittedAnimation itself is zeroed along with its length, so Noble Viking would
			// inherit no hit start if it set none; it sets 4958.
			PT.Add(vil);vil.bBarracks=false;vil.HittedAnimation=0;vil.HittedAnimationLenght=0;

			//Noble Vikings
			vil.Name="Noble Viking";vil.Faith=20;vil.MaxLive=30;vil.Speed2 = (short)(4);			
			vil.WalkAnimation = (12435);vil.WalkAnimationLength = 8;
			vil.WalkAnimation2 = (12315);vil.WalkAnimation2Length = 8;
			vil.IdleAnimation = (12436);vil.IdleAnimationLength = 2;
			vil.FightAnimation = 12195;vil.FightAnimationLength = 10;       
			vil.AnimationTipping = 12555;vil.AnimationTippingLength = 11;
			vil.Speed=(short)(1);vil.Horizont = 10;
			// Range 2 makes this one of the few melee units with reach above 1.
			vil.Stance=2;vil.ProductionTime=1200;vil.Creator=(short)(contempspeon);vil.Range=(byte)2;vil.bWorker=false;
			vil.bBarracks=true;vil.CostFood=40;vil.CostIron=20;vil.CostGold = 0;vil.Damage=6;vil.Armor = 1;			
			// ShotTyp 28 matches Barbar. The hit pair 4958 with length 7 is set at the end of this
			// line.
			vil.ShotTyp=28;vil.bRanged=false;vil.MaxReload=30;vil.Magic=0;vil.EndingRank=99;vil.FightSound=19;vil.HittedAnimation=4958; vil.HittedAnimationLenght=7;
			PT.Add(vil);vil.bBarracks=false;vil.HittedAnimationLenght=0;

			//Golem
			vil.Name="Golem";vil.Faith=5;vil.MaxLive=100;vil.WalkAnimation = (11340);vil.WalkAnimationLength = 12;
			vil.IdleAnimation = vil.WalkAnimation+1;vil.IdleAnimationLength = 2;
			// The tipping and fight layout: 11340 − 15 = 11325, then 11329.
			vil.AnimationTipping = 11325;vil.AnimationTippingLength = 4;			
			vil.FightAnimation = 11329;vil.FightAnimationLength = 4;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			// Speed2 1 is the lowest second speed in the table, shared with Troll.
			vil.Speed=(short)(1);vil.Speed2 = (short)(1);vil.Horizont = 16;
			vil.Stance=1;vil.ProductionTime=1500;vil.Creator=(short)(contempspeon);vil.bWorker=false;
			// Damage 25 with Range 16 and CostMagic 20 is set along with bMagic.
			vil.bMagic=true;vil.CostWood=0;vil.CostFood=0;vil.CostGold=50;vil.CostIron=0;vil.CostMagic=20;vil.Damage=25;vil.Range=16;vil.Armor=0;
			// MaxReload 200 and MinWhiteMagic 3 are set. Golem is added without any reset, since
			// Troll reassigns the same fields.
			vil.ShotTyp=7;vil.bRanged=true;vil.MaxReload=200;vil.MinBlackMagic=0;vil.MinWhiteMagic=3;vil.FightSound=64;	
			PT.Add(vil);

			//Troll
			vil.Name="Troll";vil.Faith=5;vil.MaxLive=90;vil.WalkAnimation = (11475);vil.WalkAnimationLength = 12;
			vil.IdleAnimation = vil.WalkAnimation+1;vil.IdleAnimationLength = 2;
			// Tipping 11475 − 15 = 11460 and fight 11464, following the same layout.
			vil.AnimationTipping = 11460;vil.AnimationTippingLength = 4;			
			vil.FightAnimation = 11464;vil.FightAnimationLength = 4;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(1);vil.Speed2 = (short)(1);vil.Horizont = 17;
			vil.Stance=1;vil.ProductionTime=1500;vil.Creator=(short)(contempspeon);vil.bWorker=false;
			vil.bMagic=true;vil.CostWood=0;vil.CostFood=0;vil.CostGold=0;vil.CostIron=50;vil.CostMagic=20;vil.Damage=22;vil.Range=16;vil.Armor=0;
			// MinBlackMagic 3 mirrors Golem's MinWhiteMagic 3.
			vil.ShotTyp=8;vil.bRanged=true;vil.MaxReload=180;vil.MinBlackMagic=3;vil.MinWhiteMagic=0;vil.FightSound=71;		
			// Only bMagic is cleared after the Add. bRanged stays true until the Yellow Archer
			// block sets it again and clears it.
			PT.Add(vil);vil.bMagic=false;

			//Yellow Archer
			vil.Name="Yellow Archer";vil.Faith=10;vil.MaxLive=20;
			vil.WalkAnimation = (12075);vil.WalkAnimationLength = 8;
			vil.FightAnimation = 12675;vil.FightAnimationLength = 13;
			vil.IdleAnimation = 3488;vil.IdleAnimationLength = 7;
			vil.WorkAnimation = 4500;vil.WorkAnimationLength = 8;
			vil.GetAnimation = 4500;vil.GetAnimationLength = 8;vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.PutAnimation = 10;vil.PutAnimationLength = 8;
			vil.AnimationTipping = 12795;vil.AnimationTippingLength = 11;
			// The hit pair 24728 with length 5 is cleared to length 0 after the Add.
			vil.HittedAnimation=24728; vil.HittedAnimationLenght=5;
			vil.Speed=(short)(1);vil.Speed2 = (short)(4);vil.Horizont = 14;
			vil.Stance=1;vil.ProductionTime=1400;vil.Creator=(short)(contempspeon);vil.Range=(byte)10;vil.bWorker=false;
			// CostWood 40 is the first wood cost in the table, alongside gold 20.
			vil.bBarracks=false;vil.CostWood=40;vil.CostGold=20;vil.CostIron=0;vil.CostFood=0;vil.CostMagic=0;vil.ShotTyp=0;vil.bRanged=true;
			// bArchery is set for the first time, with StartingRank 2, Damage 3 and MaxReload 100.
			vil.Damage=3;vil.MaxReload=100;vil.StartingRank=2;vil.EndingRank=99;vil.bArchery=true;vil.FightSound=7;
			PT.Add(vil);			
			// All production building flags are cleared after the Add, so Valkyrie starts with
			// none set.
			vil.HittedAnimationLenght=0;vil.bArchery=false;vil.bRanged=false;vil.bBarracks=false;vil.bMagic=false;

			//Valkyrie
			vil.Name="Valkyrie";vil.Faith=5;vil.MaxLive=25;vil.WalkAnimation = (12930);vil.WalkAnimationLength = 12;
			vil.IdleAnimation = vil.WalkAnimation+1;vil.IdleAnimationLength = 2;
			// Tipping 12930 − 15 = 12915 and fight 12919.
			vil.AnimationTipping = 12915;vil.AnimationTippingLength = 4;			
			vil.FightAnimation = 12919;vil.FightAnimationLength = 4;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(1);vil.Speed2 = (short)(4);vil.Horizont = 13;
			vil.Stance=1;vil.ProductionTime=1500;vil.Creator=(short)(contempspeon);vil.Range=(byte)9;vil.bWorker=false;
			// Armor 1 is set with CostGold 40 and CostMagic 15.
			vil.bMagic=true;vil.CostWood=0;vil.CostFood=0;vil.CostGold=40;vil.CostIron=0;vil.CostMagic=15;vil.Damage=6;vil.Armor = 1;
			// MinWhiteMagic 2 places Valkyrie between white Archer at 1 and Golem at 3.
			vil.bRanged=true;vil.MaxReload=200;vil.MinBlackMagic=0;vil.MinWhiteMagic=2;
			// bAir appears here for the first time. Valkyrie is added without clearing it, and
			// Banshee sets it again.
			vil.ShotTyp=9;vil.bAir=true;vil.FightSound=73;
			PT.Add(vil);			

			//Banshee
			vil.Name="Banshee";vil.Speed2 = (short)(3);vil.MaxLive=50;
			vil.WalkAnimation = (13065);vil.WalkAnimationLength = 12;
			vil.IdleAnimation = vil.WalkAnimation+1;vil.IdleAnimationLength = 2;
			// Tipping 13065 − 15 = 13050 and fight 13054.
			vil.AnimationTipping = 13050;vil.AnimationTippingLength = 4;			
			vil.FightAnimation = 13054;vil.FightAnimationLength = 4;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(2);vil.Horizont = 10;
			vil.Stance=1;vil.ProductionTime=1500;vil.Creator=(short)(contempspeon);vil.Range=(byte)3;vil.bWorker=false;
			// MaxReload 400 is the longest reload set so far, with Damage 8 and Range 3.
			vil.bMagic=true;vil.CostWood=0;vil.CostFood=0;vil.CostGold=0;vil.CostIron=40;vil.CostMagic=15;vil.Damage=8;vil.MaxReload=400;vil.Armor=0;
			// MinBlackMagic 2 mirrors Valkyrie's MinWhiteMagic 2.
			vil.bRanged=true;vil.MinBlackMagic=2;vil.MinWhiteMagic=0;
			vil.ShotTyp=10;vil.bAir=true;vil.FightSound=59;
			PT.Add(vil);			
			// This reset clears the building and air flags, but sets bCastle true ahead of the
			// Green Knight block, which sets it again. CostMagic goes back to 0.
			vil.bArchery=false;vil.bRanged=false;vil.bBarracks=false;vil.bMagic=false;vil.bCastle=true;vil.bAir=false;vil.CostMagic=0;

			//Green Knight
			vil.Name="Green Knight";vil.Faith=30;vil.MaxLive=60;
			vil.WalkAnimation = 13425;vil.WalkAnimationLength = 8;
			// WalkAnimation2 13545 is set separately from the walk start, 13425.
			vil.WalkAnimation2 = 13545;vil.WalkAnimation2Length = 8;
			vil.IdleAnimation = 13426;vil.IdleAnimationLength = 2;
			vil.FightAnimation = 13665;vil.FightAnimationLength = 13;
			vil.AnimationTipping = 13305;vil.AnimationTippingLength = 9;			
			vil.Speed=(short)(1);vil.Speed2 = (short)(2);vil.Horizont = 9;
			vil.Stance=2;vil.ProductionTime=2000;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			// Armor 3 is set with bCastle, and costs are food 50 and iron 80.
			vil.bCastle=true;vil.CostFood=50;vil.CostIron=80;vil.CostGold=0;vil.Damage=6;vil.Armor=3;			
			// StartingRank 3 and EndingRank 99 are set.
			vil.ShotTyp=15;vil.bRanged=false;vil.MaxReload=40;vil.Magic=0;vil.StartingRank=3;vil.EndingRank=99;vil.FightSound=19;
			// The hit pair 4632 with length 3 is set.
			vil.HittedAnimation=4632; vil.HittedAnimationLenght=3;
			// Every building and role flag is cleared after the Add, along with the hit length.
			PT.Add(vil);vil.HittedAnimationLenght=0;vil.bArchery=false;vil.bRanged=false;vil.bBarracks=false;vil.bMagic=false;vil.bCastle=false;vil.bAir=false;

			//Smith
			vil.Name="Smith";vil.Faith=10;vil.Armor=0;vil.MaxLive=10;
			vil.WalkAnimation = 3360;vil.WalkAnimationLength = 9;
			// WorkAnimation 13785 is unique to Smith. The walk, put and get values reuse the first
			// Villager and Harvester starts.
			vil.WorkAnimation = 13785;vil.WorkAnimationLength = 8;
			vil.WalkAnimation2 = 9600;vil.WalkAnimation2Length = 8;vil.PutAnimation = 10605;vil.PutAnimationLength = 10;
			vil.GetAnimation = 10485;vil.GetAnimationLength = 13;
			// Damage 0 is set, so Smith does no damage.
			vil.Damage=0;
			// ProductionTime 500 becomes 750 after the final pass.
			vil.Speed=(short)(1);vil.Speed2 = (short)(2);vil.Stance=1;vil.ProductionTime=500;vil.Creator=(short)(contempspeon);vil.bWorker=true;
			vil.StartingRank=1;
			PT.Add(vil);
			// This reset includes bWorker, so Green Archer starts as a non-worker.
			vil.bAir=false;vil.bArchery=false;vil.bRanged=false;vil.bBarracks=false;vil.bMagic=false;vil.bCastle=false;vil.bWorker=false;
			
			//Green Archer (Elv)
			vil.Name="Green Archer";vil.Faith=10;vil.MaxLive=20;
			// The chained assignments set both walk starts to 13905 and both lengths to 8.
			vil.WalkAnimation=vil.WalkAnimation2=13905;vil.WalkAnimationLength=vil.WalkAnimation2Length = 8;
			vil.FightAnimation = 14025;vil.FightAnimationLength = 13;
			vil.IdleAnimation = 4763;vil.IdleAnimationLength = 7;
			vil.AnimationTipping = 14145;vil.AnimationTippingLength = 11;
			vil.HittedAnimation=8559; vil.HittedAnimationLenght=5;
			vil.Speed=(short)(1);vil.Speed2 = (short)(4);vil.Horizont = 14;
			vil.Stance=1;vil.ProductionTime=1400;vil.Creator=(short)(contempspeon);vil.bWorker=false;
			// This repeats the Yellow Archer cost layout, wood 40 and gold 20, with ShotTyp 0 and
			// bRanged.
			vil.bBarracks=false;vil.CostWood=40;vil.CostGold=20;vil.CostIron=0;vil.CostFood=0;vil.CostMagic=0;vil.ShotTyp=0;vil.bRanged=true;vil.Armor=0;
			// Range 10 and StartingRank 3 are set, and MaxReload 95 is five below Yellow Archer's.
			vil.Range=10;vil.Damage=4;vil.MaxReload=95;vil.StartingRank=3;vil.EndingRank=99;vil.bArchery=true;vil.FightSound=7;			
			PT.Add(vil);		
			vil.HittedAnimationLenght=0;vil.bAir=false;vil.bArchery=false;vil.bRanged=false;vil.bBarracks=false;vil.bMagic=false;vil.bCastle=false;vil.bWorker=false;
			
			//Dwarf (Elv)
			vil.Name="Green Dwarf";vil.MaxLive=40;			
			vil.WalkAnimation=14265;vil.WalkAnimationLength = 8;
			// Idle is derived as 14265 + 1 = 14266.
			vil.IdleAnimation = vil.WalkAnimation+1;vil.IdleAnimationLength = 2;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(1);vil.Speed2 = (short)(3);vil.Horizont = 10;
			// Range 2 is set, and ProductionTime 1600 becomes 2400 after the final pass.
			vil.Stance=2;vil.ProductionTime=1600;vil.Creator=(short)(contempspeon);vil.Range=(byte)2;vil.bWorker=false;
			vil.bBarracks=true;vil.CostFood=50;vil.CostIron=40;vil.CostGold=0;
			vil.FightAnimation = 14385;vil.FightAnimationLength = 11;
			vil.AnimationTipping = 14505;vil.AnimationTippingLength = 10;
			vil.HittedAnimation=8799; vil.HittedAnimationLenght=5;
			vil.Damage=6;
			// Armor 2 is set with ShotTyp 28, as in the other heavy melee blocks.
			vil.ShotTyp=28;vil.bRanged=false;vil.MaxReload=40;vil.Armor=2;vil.Magic=0;vil.StartingRank=3;vil.EndingRank=99;vil.FightSound=19;
			PT.Add(vil);vil.HittedAnimationLenght=0;vil.bAir=false;vil.bArchery=false;vil.bRanged=false;vil.bBarracks=false;vil.bMagic=false;vil.bCastle=false;vil.bWorker=false;

			//Unicorn (Elv)
			vil.Name="Unicorn";vil.Faith=5;vil.MaxLive=35;vil.WalkAnimation = (14625);vil.WalkAnimationLength = 12;
			vil.IdleAnimation = vil.WalkAnimation+1;vil.IdleAnimationLength = 2;
			// Tipping 14625 − 15 = 14610 and fight 14614.
			vil.AnimationTipping = 14610;vil.AnimationTippingLength = 4;			
			vil.FightAnimation = 14614;vil.FightAnimationLength = 4;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(2);vil.Speed2 = (short)(3);vil.Horizont = 15;
			vil.Stance=1;vil.ProductionTime=1500;vil.Creator=(short)(contempspeon);vil.Range=(byte)11;vil.bWorker=false;
			vil.bMagic=true;vil.CostWood=0;vil.CostFood=0;vil.CostGold=50;vil.CostIron=0;vil.CostMagic=25;vil.Damage=9;vil.Armor=0;
			// MinWhiteMagic 4 is set with MaxReload 160.
			vil.bRanged=true;vil.MaxReload=160;vil.MinBlackMagic=0;vil.MinWhiteMagic=4;
			vil.ShotTyp=11;vil.FightSound=72;	
			PT.Add(vil);

			//Basilisk (Elv)
			vil.Name="Basilisk";vil.MaxLive=25;vil.WalkAnimation = (14760);vil.WalkAnimationLength = 12;
			vil.IdleAnimation = vil.WalkAnimation+1;vil.IdleAnimationLength = 2;
			// Tipping 14760 − 15 = 14745 and fight 14749.
			vil.AnimationTipping = 14745;vil.AnimationTippingLength = 4;			
			vil.FightAnimation = 14749;vil.FightAnimationLength = 4;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(1);vil.Speed2 = (short)(4);vil.Horizont = 15;
			vil.Stance=1;vil.ProductionTime=1500;vil.Creator=(short)(contempspeon);vil.Range=(byte)11;vil.bWorker=false;
			vil.bMagic=true;vil.CostWood=0;vil.CostFood=0;vil.CostGold=0;vil.CostIron=50;vil.CostMagic=25;vil.Damage=10;vil.Armor=0;
			// MinBlackMagic 4 mirrors Unicorn's white threshold.
			vil.bRanged=true;vil.MaxReload=160;vil.MinBlackMagic=4;vil.MinWhiteMagic=0;
			vil.ShotTyp=12;vil.FightSound=60;	
			PT.Add(vil);vil.bAir=false;vil.bArchery=false;vil.bRanged=false;vil.bBarracks=false;vil.bMagic=false;vil.bCastle=false;vil.bWorker=false;
			
			//Werewolve (Barbar)
			vil.Name="WerWolve";vil.Faith=5000;vil.MaxLive=9;vil.WalkAnimation = 6915;vil.WalkAnimationLength = 8;
			vil.IdleAnimation = 7035;vil.IdleAnimationLength = 11;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(2);vil.Speed2 = (short)(3);vil.Horizont = 9;
			vil.Stance=2;vil.ProductionTime=800;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;vil.bBarracks=false;
			// FightAnimation 14880 replaces the one Wolve used. Wolverine reuses it later.
			vil.CostFood=40;vil.CostIron=0;vil.CostGold=0;vil.CostMagic=0;vil.FightAnimation = 14880;vil.FightAnimationLength = 9;
			vil.AnimationTipping = 6804;vil.AnimationTippingLength = 5;			
			vil.Damage=3;
			vil.ShotTyp=3;vil.bRanged=false;vil.MaxReload=18;
			// ShotTyp is set 3 and then 4, and 4 is stored. bStealth and Magic 25 are set for this
			// entry.
			vil.ShotTyp=4;vil.StartingRank=1;vil.FightSound=12;vil.bStealth=true;vil.Magic=25;
				
			// Magic and bStealth are cleared after the Add, so later entries do not inherit
			// stealth.
			PT.Add(vil);vil.bBarracks=false;vil.Magic=0;vil.bStealth=false;

			// All building and role flags are cleared before Mounted Knight.
			vil.bAir=false;vil.bArchery=false;vil.bRanged=false;vil.bBarracks=false;vil.bMagic=false;vil.bCastle=false;vil.bWorker=false;
			//Mounted Knight (Green Orc)
			vil.Name="Mounted Knight";vil.Faith=30;vil.MaxLive=60;vil.WalkAnimation = 15240;vil.WalkAnimationLength = 12;
			vil.WalkAnimation2 = 15720;vil.WalkAnimation2Length = 12;
			vil.IdleAnimation = 15242;vil.IdleAnimationLength = 2;
			vil.FightAnimation = 15960;vil.FightAnimationLength = 10;
			vil.AnimationTipping = 15840;vil.AnimationTippingLength = 11;
			// Speed 2 is set here, where Full Plated Knight uses 1.
			vil.Speed=(short)(2);vil.Speed2 = (short)(3);vil.Horizont = 11;
			vil.Stance=2;vil.ProductionTime=2500;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			// bStable appears here for the first time, with food 80 and gold 80.
			vil.bStable=true;vil.CostFood=80;vil.CostIron=0;vil.CostGold=80;vil.CostMagic=0;vil.Damage=7;vil.Armor=3;			
			// StartingRank 4 is set, along with FightSound 115, also used by Gawain and Horse
			// Cart.
			vil.ShotTyp=15;vil.bRanged=false;vil.MaxReload=60;vil.Magic=0;vil.StartingRank=4;vil.EndingRank=99;vil.FightSound=115;
			PT.Add(vil);

			//full Plated knight (Green Orc)
			vil.Name="Full Plated Knight ";vil.MaxLive=60;vil.Faith=30;vil.WalkAnimation = 15240;vil.WalkAnimationLength = 12;
			vil.WalkAnimation2 = 15720;vil.WalkAnimation2Length = 12;
			vil.IdleAnimation = 15242;vil.IdleAnimationLength = 2;
			vil.FightAnimation = 15960;vil.FightAnimationLength = 10;
			vil.AnimationTipping = 15840;vil.AnimationTippingLength = 11;
			vil.Speed=(short)(1);vil.Speed2 = (short)(2);vil.Horizont = 9;
			// ProductionTime 1000 is set, lower than Mounted Knight's 2500.
			vil.Stance=2;vil.ProductionTime=1000;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			vil.bStable=true;vil.CostFood=80;vil.CostIron=0;vil.CostGold=80;vil.Damage=7;vil.Armor=3;			
			// StartingRank and EndingRank are both 99.
			vil.ShotTyp=15;vil.bRanged=false;vil.MaxReload=60;vil.Magic=0;vil.StartingRank=99;vil.EndingRank=99;vil.FightSound=19;
			// The hit pair 11847 with length 3 is reused by Full Plated Gawain.
			vil.HittedAnimation=11847; vil.HittedAnimationLenght=3;
			PT.Add(vil);vil.HittedAnimationLenght=0;vil.bAir=false;vil.bArchery=false;vil.bRanged=false;vil.bBarracks=false;vil.bMagic=false;vil.bCastle=false;vil.bWorker=false;vil.bStable=false;
			
			//red Archer
			vil.Name="Red Archer";vil.Faith=10;vil.MaxLive=20;
			vil.WalkAnimation=vil.WalkAnimation2=16080;vil.WalkAnimationLength=vil.WalkAnimation2Length = 8;
			vil.FightAnimation = 16800;vil.FightAnimationLength = 13;
			vil.IdleAnimation = 4508;vil.IdleAnimationLength = 7;
			vil.AnimationTipping = 16320;vil.AnimationTippingLength = 11;
			vil.HittedAnimation=3609; vil.HittedAnimationLenght=5;
			vil.Speed=(short)(1);vil.Speed2 = (short)(4);vil.Horizont = 14;
			vil.Stance=1;vil.ProductionTime=1400;vil.Creator=(short)(contempspeon);vil.Range=(byte)10;vil.bWorker=false;
			vil.bBarracks=false;vil.CostWood=40;vil.CostGold=20;vil.CostIron=0;vil.CostFood=0;vil.CostMagic=0;vil.ShotTyp=0;vil.bRanged=true;
			// StartingRank 4, Damage 5 and MaxReload 90 are set.
			vil.Damage=5;vil.MaxReload=90;vil.StartingRank=4;vil.EndingRank=99;vil.bArchery=true;vil.Armor=0;vil.FightSound=7;			
			PT.Add(vil);		
			vil.HittedAnimationLenght=0;vil.bAir=false;vil.bArchery=false;vil.bRanged=false;vil.bBarracks=false;vil.bMagic=false;vil.bCastle=false;vil.bWorker=false;vil.bStable=false;

			//red Knight (Green Orc)
			vil.Name="Red Knight";vil.Faith=30;vil.MaxLive=65;
			vil.WalkAnimation = 16440;vil.WalkAnimationLength = 8;
			vil.WalkAnimation2 = 16560;vil.WalkAnimation2Length = 8;
			vil.IdleAnimation = 16441;vil.IdleAnimationLength = 2;
			vil.FightAnimation = 16680;vil.FightAnimationLength = 13;
			vil.AnimationTipping = 16200;vil.AnimationTippingLength = 9;			
			vil.Speed=(short)(1);vil.Speed2 = (short)(2);vil.Horizont = 9;
			vil.Stance=2;vil.ProductionTime=2000;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			// Armor 4 is set, one above Green Knight's.
			vil.bCastle=true;vil.CostFood=50;vil.CostIron=80;vil.CostGold=0;vil.Damage=7;vil.Armor=4;			
			// StartingRank 4 is set, one above Green Knight's 3.
			vil.ShotTyp=15;vil.bRanged=false;vil.MaxReload=40;vil.Magic=0;vil.StartingRank=4;vil.EndingRank=99;vil.FightSound=19;
			// The hit pair 6552 with length 3 is set.
			vil.HittedAnimation=6552; vil.HittedAnimationLenght=3;
			PT.Add(vil);vil.HittedAnimationLenght=0;vil.bAir=false;vil.bArchery=false;vil.bRanged=false;vil.bBarracks=false;vil.bMagic=false;vil.bCastle=false;vil.bWorker=false;vil.bStable=false;

			//Ballista
			vil.Name="Balliste";vil.MaxLive=30;
			// The chained assignments set both walks to 5081 and both lengths to 1, so the walk
			// pair spans a single start.
			vil.WalkAnimation=vil.WalkAnimation2=5081;vil.WalkAnimationLength=vil.WalkAnimation2Length=1;
			vil.FightAnimation = 16920;vil.FightAnimationLength = 7;
			vil.IdleAnimation = 5081;vil.IdleAnimationLength = 1;
			vil.AnimationTipping = 5083;vil.AnimationTippingLength = 1;
			// Horizont 21 is set with both speeds at 1 and 2.
			vil.Speed=(short)(1);vil.Speed2 = (short)(2);vil.Horizont = 21;
			// Range 20 is set, and ProductionTime 3000 becomes 4500 after the final pass.
			vil.Stance=1;vil.ProductionTime=3000;vil.Creator=(short)(contempspeon);vil.Range=(byte)20;vil.bWorker=false;
			vil.bBarracks=false;vil.CostWood=120;vil.CostGold=50;vil.CostIron=0;vil.CostFood=0;vil.CostMagic=0;vil.ShotTyp=13;vil.bRanged=true;
			// bSiege appears here for the first time. Damage 10 and MaxReload 250 are set.
			vil.Damage=10;vil.Armor = 1;vil.MaxReload=250;vil.StartingRank=3;vil.EndingRank=99;vil.bSiege=true;vil.FightSound=8;			
			PT.Add(vil);			
			// bSiege and the other flags are cleared after the Add.
			vil.bSiege=false;vil.bAir=false;vil.bArchery=false;vil.bRanged=false;vil.bBarracks=false;vil.bMagic=false;vil.bCastle=false;vil.bWorker=false;vil.bStable=false;

			//Phoenix
			vil.Name="Phoenix";vil.Faith=5;vil.Speed = (short)(2);vil.Speed2 = (short)(3);vil.MaxLive=60;
			vil.WalkAnimation = (18165);vil.WalkAnimationLength = 12;
			vil.IdleAnimation = vil.WalkAnimation+1;vil.IdleAnimationLength = 2;
			// Tipping 18165 − 15 = 18150 and fight 18154.
			vil.AnimationTipping = 18150;vil.AnimationTippingLength = 4;			
			vil.FightAnimation = 18154;vil.FightAnimationLength = 4;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Horizont = 10;
			vil.Stance=1;vil.ProductionTime=1500;vil.Creator=(short)(contempspeon);vil.Range=(byte)3;vil.bWorker=false;
			// Damage 20 is set with CostMagic 30.
			vil.bMagic=true;vil.CostWood=0;vil.CostFood=0;vil.CostGold=60;vil.CostIron=0;vil.CostMagic=30;vil.Damage=20;vil.MaxReload=160;vil.Armor=0;
			// MinWhiteMagic 5 is set with bRanged and Range 3.
			vil.bRanged=true;vil.MinBlackMagic=0;vil.MinWhiteMagic=5;
			vil.ShotTyp=14;vil.bAir=true;vil.FightSound=68;
			PT.Add(vil);
			vil.bSiege=false;vil.bAir=false;vil.bArchery=false;vil.bRanged=false;vil.bBarracks=false;vil.bMagic=false;vil.bCastle=false;vil.bWorker=false;vil.bStable=false;

			//shape shifter (white dress)
			vil.Name="Shapeshifter";vil.MaxLive=20;
			vil.WalkAnimation = (18300);vil.WalkAnimationLength = 12;
			vil.IdleAnimation = vil.WalkAnimation+1;vil.IdleAnimationLength = 2;
			// Tipping 18300 − 15 = 18285 and fight 18289.
			vil.AnimationTipping = 18285;vil.AnimationTippingLength = 4;			
			vil.FightAnimation = 18289;vil.FightAnimationLength = 4;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(2);vil.Speed2 = (short)(3);vil.Horizont = 15;
			vil.Stance=1;vil.ProductionTime=1500;vil.Creator=(short)(contempspeon);vil.Range=(byte)14;vil.bWorker=false;
			// Damage 0 is set, with iron 60 and magic 30 as costs.
			vil.bMagic=true;vil.CostWood=0;vil.CostFood=0;vil.CostGold=0;vil.CostIron=60;vil.CostMagic=30;vil.Damage=0;vil.Armor=0;
			// MinBlackMagic 5 mirrors Phoenix's white threshold.
			vil.bRanged=true;vil.MaxReload=200;vil.MinBlackMagic=5;vil.MinWhiteMagic=0;
			vil.ShotTyp=3;vil.bAir=true;vil.Magic=0;vil.FightSound=69;
			// This is the last reset on the shared value. Every block after it replaces vil with a
			// new PeonTyp before assigning fields.
			PT.Add(vil);vil.CostMagic=0;vil.bAir=false;vil.bArchery=false;vil.bRanged=false;vil.bBarracks=false;vil.bMagic=false;vil.bCastle=false;vil.bWorker=false;vil.bStable=false;

			//boy (black dress & yellow coat)
			vil=new PeonTyp();
			// Boy starts from a new PeonTyp, so fields not assigned here keep what the fresh
			// instance holds rather than Shapeshifter's. Range, Armor and every cost except food
			// are among them.
			vil.Faith=5;vil.Name="Boy";vil.MaxLive=6;
			vil.IdleAnimation = 18322;vil.IdleAnimationLength = 8;
			// The walk start, 18315, comes before the idle start, 18322, in this block.
			vil.WalkAnimation2 = vil.WalkAnimation = 18315;vil.WalkAnimation2Length = vil.WalkAnimationLength = 8;
			// FightAnimation 3360 with length 9 and AnimationTipping 5857 with length 8 match the
			// values the first Villager derived.
			vil.FightAnimation = 3360;vil.FightAnimationLength = 9;
			vil.AnimationTipping = 5857;vil.AnimationTippingLength = 8;
			vil.HittedAnimation=11093; vil.HittedAnimationLenght=7;
			vil.Speed=(short)(1);vil.Speed2 = (short)(2);vil.Horizont = 7;
			// ProductionTime 500 becomes 750 after the final pass.
			vil.Stance=1;vil.ProductionTime=500;vil.Creator=(short)(contempspeon);vil.bWorker=false;
			vil.CostFood=25;
			// Damage 0, Magic 25 and EndingRank 99 are set, and StartingRank is not assigned.
			vil.Damage=0;vil.EndingRank=99;vil.Magic=25;
			PT.Add(vil);

			//girl (black dress & white coat)
			vil=new PeonTyp();
			// Girl matches Boy in every assigned field except the name and the walk and idle
			// starts.
			vil.Faith=5;vil.Name="Girl";vil.MaxLive=6;
			vil.IdleAnimation = 18442;vil.IdleAnimationLength = 8;
			vil.WalkAnimation2 = vil.WalkAnimation = 18435;vil.WalkAnimation2Length = vil.WalkAnimationLength = 8;
			vil.FightAnimation = 3360;vil.FightAnimationLength = 9;
			vil.AnimationTipping = 5857;vil.AnimationTippingLength = 8;
			vil.HittedAnimation=11093; vil.HittedAnimationLenght=7;
			vil.Speed=(short)(1);vil.Speed2 = (short)(2);vil.Horizont = 7;
			vil.Stance=1;vil.ProductionTime=500;vil.Creator=(short)(contempspeon);vil.bWorker=false;
			vil.CostFood=25;
			vil.Damage=0;vil.EndingRank=99;vil.Magic=25;
			PT.Add(vil);

			//Blue Archer
			vil=new PeonTyp();
			// Blue Archer writes Faith 10 and MaxLive 20 on a fresh PeonTyp.
			vil.Faith=10;vil.Name="Blue Archer";vil.MaxLive=20;
			vil.WalkAnimation2 = vil.WalkAnimation = 18555;vil.WalkAnimation2Length = vil.WalkAnimationLength = 8;
			// FightAnimation, AnimationTipping and HittedAnimation are each assigned twice in this
			// block. Only the later values are stored: fight 18675 with length 13, tipping 18795
			// with length 11, and hit 13553 with length 5.
			vil.FightAnimation = 3360;vil.FightAnimationLength = 9;
			vil.AnimationTipping = 5857;vil.AnimationTippingLength = 8;
			vil.HittedAnimation=11093; vil.HittedAnimationLenght=7;
			vil.FightAnimation = 18675;vil.FightAnimationLength = 13;
			// The idle pair 18563 with length 7 is reused by Robin Hood.
			vil.IdleAnimation = 18563;vil.IdleAnimationLength = 7;
			vil.AnimationTipping = 18795;vil.AnimationTippingLength = 11;
			vil.Speed=(short)(1);vil.Speed2 = (short)(4);vil.Horizont = 14;
			vil.Stance=1;vil.ProductionTime=1400;vil.Creator=(short)(contempspeon);vil.Range=(byte)10;vil.bWorker=false;
			vil.bBarracks=false;vil.CostWood=40;vil.CostGold=20;vil.CostIron=0;vil.CostFood=0;vil.CostMagic=0;vil.ShotTyp=0;vil.bRanged=true;
			// StartingRank 5, Damage 6 and MaxReload 85 are set.
			vil.Damage=6;vil.MaxReload=85;vil.StartingRank=5;vil.EndingRank=99;vil.bArchery=true;vil.Armor=0;vil.FightSound=7;
			vil.HittedAnimation=13553; vil.HittedAnimationLenght=5;
			PT.Add(vil);
			vil.HittedAnimationLenght=0;

			//blue Knight
			vil=new PeonTyp();
			// Blue Knight has MaxLive 70.
			vil.Faith=30;vil.Name="Blue Knight";vil.MaxLive=70;
			vil.WalkAnimation = 18915;vil.WalkAnimationLength = 8;
			vil.WalkAnimation2 = 19035;vil.WalkAnimation2Length = 8;
			vil.IdleAnimation = 18916;vil.IdleAnimationLength = 2;
			vil.FightAnimation = 20505;vil.FightAnimationLength = 13;
			vil.AnimationTipping = 19275;vil.AnimationTippingLength = 9;
			// The hit pair 7046 with length 3 is set.
			vil.HittedAnimation=7046; vil.HittedAnimationLenght=3;
			vil.Speed=(short)(1);vil.Speed2 = (short)(2);vil.Horizont = 9;
			vil.Stance=2;vil.ProductionTime=2000;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			// Armor 5 and Damage 8 are set.
			vil.bCastle=true;vil.CostFood=50;vil.CostIron=80;vil.CostGold=0;vil.Damage=8;vil.Armor=5;
			vil.ShotTyp=15;vil.bRanged=false;vil.MaxReload=40;vil.Magic=0;vil.StartingRank=5;vil.EndingRank=99;vil.FightSound=19;
			PT.Add(vil);vil.HittedAnimationLenght=0;
			
			//King
			vil=new PeonTyp();
			// King has MaxLive 100, with Speed2 3.
			vil.Faith=40;vil.Name="King";vil.Speed2 = (short)(3);vil.MaxLive=100;
			vil.WalkAnimation = (19395);vil.WalkAnimationLength = 9;
			vil.IdleAnimation = 19516;vil.IdleAnimationLength =  2;
			// PutAnimation 19515 sits one below the idle start, 19516.
			vil.PutAnimation = 19515;vil.PutAnimationLength = 7;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			// AnimationTipping and HittedAnimation both start at 1935. FightAnimation, set further
			// down, also uses 1935. Their lengths are 9, 3 and 1.
			vil.AnimationTipping = 1935;vil.AnimationTippingLength = 9;
			vil.HittedAnimation=1935; vil.HittedAnimationLenght=3;
			vil.Speed=(short)(1);vil.Horizont = 13;
			vil.Stance=1;vil.ProductionTime=3000;vil.Creator=(short)(contempspeon);vil.Range=(byte)10;vil.bWorker=false;
			// bHealer and Magic 100 are set with Damage 0 and Armor 2.
			vil.CostWood=0;vil.CostFood=50;vil.CostGold=100;vil.CostIron=0;vil.CostMagic=0;vil.StartingRank=5;vil.EndingRank=99;vil.Damage=0;vil.Armor=2;vil.Magic=100;vil.bHealer=true;
			// bSimpleTipping is set, as in the pirate and Prince blocks.
			vil.bSimpleTipping=true;
			vil.FightAnimation = 1935;vil.FightAnimationLength = 1;			
			PT.Add(vil);

			//dark Dwarf
			vil=new PeonTyp();
			// Dark Dwarf has MaxLive 50.
			vil.Name="Dark Dwarf";vil.Faith=20;vil.MaxLive=50;
			vil.WalkAnimation=(19522);vil.WalkAnimationLength=8;
			// Idle is derived as 19522 + 1 = 19523.
			vil.IdleAnimation = vil.WalkAnimation+1;vil.IdleAnimationLength = 2;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.HittedAnimation=7208; vil.HittedAnimationLenght=7;
			vil.Speed=(short)(1);vil.Speed2 = (short)(3);vil.Horizont = 10;
			// Range 3 is set with Stance 2.
			vil.Stance=2;vil.ProductionTime=1600;vil.Creator=(short)(contempspeon);vil.Range=(byte)3;vil.bWorker=false;
			vil.bBarracks=true;vil.CostFood=50;vil.CostIron=40;vil.CostGold=0;
			vil.FightAnimation = 19635;vil.FightAnimationLength = 11;
			vil.AnimationTipping = 19755;vil.AnimationTippingLength = 11;
			vil.Damage=7;
			// Armor 3 and StartingRank 5 are set.
			vil.ShotTyp=28;vil.bRanged=false;vil.MaxReload=35;vil.Armor = 3;vil.Magic=0;vil.StartingRank=5;vil.EndingRank=99;vil.FightSound=19;
			PT.Add(vil);vil.HittedAnimationLenght=0;

			//Djin instead of Warrior
			vil=new PeonTyp();
			// Djin has MaxLive 90.
			vil.Name="Djin";vil.Faith=5;vil.MaxLive=90;vil.WalkAnimation = (19890);vil.WalkAnimationLength = 12;
			vil.IdleAnimation = vil.WalkAnimation+1;vil.IdleAnimationLength = 2;
			// Tipping 19890 − 15 = 19875 and fight 19879.
			vil.AnimationTipping = 19875;vil.AnimationTippingLength = 4;			
			vil.FightAnimation = 19879;vil.FightAnimationLength = 4;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(2);vil.Speed2 = (short)(3);vil.Horizont = 15;
			vil.Stance=1;vil.ProductionTime=1500;vil.Creator=(short)(contempspeon);vil.Range=(byte)14;vil.bWorker=false;
			vil.bMagic=true;vil.CostWood=0;vil.CostFood=0;vil.CostGold=70;vil.CostIron=0;vil.CostMagic=35;vil.Damage=15;vil.Armor = 2;
			// MinWhiteMagic 6 is set with MaxReload 100.
			vil.bRanged=true;vil.MaxReload=100;vil.MinBlackMagic=0;vil.MinWhiteMagic=6;
			vil.ShotTyp=16;vil.bAir=true;vil.FightSound=61;
			PT.Add(vil);
			
			//Dragon instead of Arachnoid
			vil=new PeonTyp();
			// Dragon has MaxLive 110.
			vil.Name="Dragon";vil.Faith=5;vil.MaxLive=110;vil.WalkAnimation = (20025);vil.WalkAnimationLength = 12;
			vil.IdleAnimation = vil.WalkAnimation+1;vil.IdleAnimationLength = 2;
			// Tipping 20025 − 15 = 20010 and fight 20014.
			vil.AnimationTipping = 20010;vil.AnimationTippingLength = 4;			
			vil.FightAnimation = 20014;vil.FightAnimationLength = 4;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(2);vil.Speed2 = (short)(3);vil.Horizont = 14;
			vil.Stance=1;vil.ProductionTime=1500;vil.Creator=(short)(contempspeon);vil.Range=(byte)13;vil.bWorker=false;
			vil.bMagic=true;vil.CostWood=0;vil.CostFood=0;vil.CostGold=0;vil.CostIron=70;vil.CostMagic=35;vil.Damage=16;vil.Armor = 2;
			// MinBlackMagic 6 mirrors Djin's white threshold.
			vil.bRanged=true;vil.MaxReload=110;vil.MinBlackMagic=6;vil.MinWhiteMagic=0;
			vil.ShotTyp=17;vil.bAir=true;vil.FightSound=62;			
			PT.Add(vil);
			
			//Black Knight (Black Orc)
			vil=new PeonTyp();
			// Black Knight has Faith 75.
			vil.Name="Black Knight";vil.Faith=75;vil.MaxLive=60;
			vil.WalkAnimation = 20265;vil.WalkAnimationLength = 8;
			// WalkAnimation2 20145 is reused by Timelot, along with the rest of this animation
			// set.
			vil.WalkAnimation2 = 20145;vil.WalkAnimation2Length = 8;
			vil.IdleAnimation = 20266;vil.IdleAnimationLength = 2;
			vil.FightAnimation = 20385;vil.FightAnimationLength = 13;
			vil.AnimationTipping = 19155;vil.AnimationTippingLength = 9;
			vil.HittedAnimation=10089; vil.HittedAnimationLenght=3;			
			vil.Speed=(short)(1);vil.Speed2 = (short)(2);vil.Horizont = 9;
			vil.Stance=2;vil.ProductionTime=2000;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			// Armor 6 and Damage 9 are set.
			vil.bCastle=true;vil.CostFood=50;vil.CostIron=80;vil.CostGold=0;vil.Damage=9;vil.Armor=6;			
			// StartingRank 6 is set.
			vil.ShotTyp=15;vil.bRanged=false;vil.MaxReload=40;vil.Magic=0;vil.StartingRank=6;vil.EndingRank=99;vil.FightSound=19;
			PT.Add(vil);vil.HittedAnimationLenght=0;

			//Cannon (Black Orc)
			vil=new PeonTyp();
			// Cannon has MaxLive 30.
			vil.Name="Cannon";vil.Faith=10;vil.MaxLive=30;
			// The chained assignments set both walks to 6311 and both lengths to 1.
			vil.WalkAnimation=vil.WalkAnimation2=6311;vil.WalkAnimationLength=vil.WalkAnimation2Length=1;
			vil.FightAnimation = 20640;vil.FightAnimationLength = 7;
			vil.IdleAnimation = 6311;vil.IdleAnimationLength = 1;
			vil.AnimationTipping = 6313;vil.AnimationTippingLength = 1;
			// Horizont 31 is the largest in the table.
			vil.Speed=(short)(1);vil.Speed2 = (short)(2);vil.Horizont = 31;
			// Range 25 is the largest in the table.
			vil.Stance=1;vil.ProductionTime=3000;vil.Creator=(short)(contempspeon);vil.Range=(byte)25;vil.bWorker=false;
			vil.bBarracks=false;vil.CostWood=120;vil.CostGold=0;vil.CostIron=80;vil.CostFood=0;vil.CostMagic=0;vil.ShotTyp=18;vil.bRanged=true;
			// Damage 25 and MaxReload 500, the longest reload in the table, are set with bSiege.
			vil.Damage=25;vil.Armor=1;vil.MaxReload=500;vil.StartingRank=5;vil.EndingRank=99;vil.bSiege=true;vil.FightSound=42;			
			PT.Add(vil);

			//Wizzard (Black Orc)
			vil=new PeonTyp();
			// Wizard has MaxLive 60.
			vil.Name="Wizard";vil.Faith=5;vil.MaxLive=60;
			vil.WalkAnimation = (21015);vil.WalkAnimationLength = 12;
			vil.IdleAnimation = vil.WalkAnimation+1;vil.IdleAnimationLength = 2;
			// AnimationTipping is derived as WalkAnimation − 15 = 21015 − 15 = 21000, so this line
			// must follow the walk assignment.
			vil.AnimationTipping = vil.WalkAnimation-15;vil.AnimationTippingLength = 4;			
			// FightAnimation is derived as 21015 − 15 + 4 = 21004, keeping fight four starts after
			// tipping.
			vil.FightAnimation = vil.WalkAnimation-15+4;vil.FightAnimationLength = 4;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(1);vil.Speed2 = (short)(4);vil.Horizont = 20;
			vil.Stance=1;vil.ProductionTime=1500;vil.Creator=(short)(contempspeon);vil.Range=(byte)12;vil.bWorker=false;
			vil.bMagic=true;vil.CostWood=0;vil.CostFood=0;vil.CostGold=100;vil.CostIron=0;vil.CostMagic=50;vil.Damage=6;vil.Armor=0;
			// MinWhiteMagic 7 is the highest normal white threshold.
			vil.bRanged=true;vil.MaxReload=90;vil.MinBlackMagic=0;vil.MinWhiteMagic=7;			
			// bAir is written false explicitly, and Magic 100 is set.
			vil.ShotTyp=19;vil.bAir=false;vil.Magic=100;vil.FightSound=75;
			PT.Add(vil);

			//Wizzard2 (Black Orc)
			vil=new PeonTyp();
			// Sorceress has MaxLive 50.
			vil.Name="Sorceress";vil.Faith=5;vil.MaxLive=50;
			vil.WalkAnimation = (21150);vil.WalkAnimationLength = 12;
			vil.IdleAnimation = vil.WalkAnimation+1;vil.IdleAnimationLength = 2;
			// The same derivation gives 21150 − 15 = 21135 for tipping and 21139 for fight.
			vil.AnimationTipping = vil.WalkAnimation-15;vil.AnimationTippingLength = 4;			
			vil.FightAnimation = vil.WalkAnimation-15+4;vil.FightAnimationLength = 4;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(1);vil.Speed2 = (short)(4);vil.Horizont = 22;
			vil.Stance=1;vil.ProductionTime=1500;vil.Creator=(short)(contempspeon);vil.Range=(byte)11;vil.bWorker=false;
			vil.bMagic=true;vil.CostWood=0;vil.CostFood=0;vil.CostGold=0;vil.CostIron=100;vil.CostMagic=50;vil.Damage=7;vil.Armor=0;
			// MinBlackMagic 7 mirrors Wizard's white threshold.
			vil.bRanged=true;vil.MaxReload=110;vil.MinBlackMagic=7;vil.MinWhiteMagic=0;
			vil.ShotTyp=20;vil.bAir=false;vil.Magic=100;vil.FightSound=70;
			PT.Add(vil);

			//Water-Ele
			vil=new PeonTyp();
			// Water Element has Faith 40 and MaxLive 40.
			vil.Name="Water Element";vil.Faith=40;vil.MaxLive=40;
			vil.WalkAnimation = (21285);vil.WalkAnimationLength = 12;
			vil.IdleAnimation = vil.WalkAnimation+1;vil.IdleAnimationLength = 2;
			// Tipping 21285 − 15 = 21270 and fight 21274.
			vil.AnimationTipping = vil.WalkAnimation-15;vil.AnimationTippingLength = 4;			
			vil.FightAnimation = vil.WalkAnimation-15+4;vil.FightAnimationLength = 4;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(1);vil.Speed2 = (short)(4);vil.Horizont = 14;
			// ProductionTime 500 becomes 750 after the final pass.
			vil.Stance=1;vil.ProductionTime=500;vil.Creator=(short)(contempspeon);vil.Range=(byte)9;vil.bWorker=false;
			// Every cost is 0 for this entry.
			vil.bMagic=true;vil.CostWood=0;vil.CostFood=0;vil.CostGold=0;vil.CostIron=0;vil.CostMagic=0;vil.Damage=9;vil.Armor=0;
			// MinBlackMagic and MinWhiteMagic are both 99.
			vil.ShotTyp=21;vil.bRanged=true;vil.MaxReload=200;vil.MinBlackMagic=99;vil.MinWhiteMagic=99;vil.FightSound=74;
			PT.Add(vil);

			//Earth-Ele
			vil=new PeonTyp();
			// Earth Element has Faith 40 and MaxLive 50.
			vil.Name="Earth Element";vil.Faith=40;vil.MaxLive=50;
			vil.WalkAnimation = (21420);vil.WalkAnimationLength = 12;
			vil.IdleAnimation = vil.WalkAnimation+1;vil.IdleAnimationLength = 2;
			// Tipping 21420 − 15 = 21405 and fight 21409.
			vil.AnimationTipping = vil.WalkAnimation-15;vil.AnimationTippingLength = 4;			
			vil.FightAnimation = vil.WalkAnimation-15+4;vil.FightAnimationLength = 4;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(1);vil.Speed2 = (short)(3);vil.Horizont = 14;
			vil.Stance=1;vil.ProductionTime=500;vil.Creator=(short)(contempspeon);vil.Range=(byte)10;vil.bWorker=false;
			vil.bMagic=true;vil.CostWood=0;vil.CostFood=0;vil.CostGold=0;vil.CostIron=0;vil.CostMagic=0;vil.Damage=10;vil.Armor=2;
			// Both magic thresholds are 99, as for Water Element.
			vil.ShotTyp=22;vil.bRanged=true;vil.MaxReload=200;vil.MinBlackMagic=99;vil.MinWhiteMagic=99;vil.FightSound=64;
			PT.Add(vil);

			//Air-Ele (eigentliche Fire-Ele)
			vil=new PeonTyp();
			// Air Element has MaxLive 30.
			vil.Name="Air Element";vil.Faith=40;vil.MaxLive=30;
			vil.WalkAnimation = (21555);vil.WalkAnimationLength = 12;
			vil.IdleAnimation = vil.WalkAnimation+1;vil.IdleAnimationLength = 2;
			// Tipping 21555 − 15 = 21540 and fight 21544.
			vil.AnimationTipping = vil.WalkAnimation-15;vil.AnimationTippingLength = 4;			
			vil.FightAnimation = vil.WalkAnimation-15+4;vil.FightAnimationLength = 4;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(2);vil.Speed2 = (short)(3);vil.Horizont = 14;
			vil.Stance=1;vil.ProductionTime=500;vil.Creator=(short)(contempspeon);vil.Range=(byte)8;vil.bWorker=false;
			vil.bMagic=true;vil.CostWood=0;vil.CostFood=0;vil.CostGold=0;vil.CostIron=0;vil.CostMagic=0;vil.Damage=8;vil.Armor=0;
			vil.ShotTyp=23;vil.bRanged=true;vil.MaxReload=200;vil.MinBlackMagic=99;vil.MinWhiteMagic=99;
			// bAir is set for this element.
			vil.bAir=true;vil.FightSound=57;
			PT.Add(vil);

			//Fire-Ele (eigentliche Air-Ele)
			vil=new PeonTyp();
			// Fire Element has MaxLive 20.
			vil.Name="Fire Element";vil.Faith=40;vil.MaxLive=20;
			vil.WalkAnimation = (21690);vil.WalkAnimationLength = 12;
			vil.IdleAnimation = vil.WalkAnimation+1;vil.IdleAnimationLength = 2;
			// Tipping 21690 − 15 = 21675 and fight 21679.
			vil.AnimationTipping = vil.WalkAnimation-15;vil.AnimationTippingLength = 4;			
			vil.FightAnimation = vil.WalkAnimation-15+4;vil.FightAnimationLength = 4;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(2);vil.Speed2 = (short)(4);vil.Horizont = 14;
			vil.Stance=1;vil.ProductionTime=500;vil.Creator=(short)(contempspeon);vil.Range=(byte)6;vil.bWorker=false;
			vil.bMagic=true;vil.CostWood=0;vil.CostFood=0;vil.CostGold=0;vil.CostIron=0;vil.CostMagic=0;vil.Damage=10;vil.Armor=7;
			// Both thresholds are 99 and bAir is set. Armor 7 is set on the line above.
			vil.ShotTyp=24;vil.bRanged=true;vil.MaxReload=200;vil.MinBlackMagic=99;vil.MinWhiteMagic=99;vil.bAir=true;vil.FightSound=76;
			PT.Add(vil);

			//Vintner
			vil=new PeonTyp();
			// The Vintner block assigns Faith, Speed2, Horizont, CostFood and Damage before Name.
			// Order does not matter here, since nothing is derived from them.
			vil.Faith=10;vil.Speed2 = (short)(2);vil.Horizont = 10;
			vil.CostFood=50;
			vil.Damage=1;
			vil.Name="Vintner";vil.MaxLive=10;
			vil.WalkAnimation = (2010);vil.WalkAnimationLength = 8;
			vil.WorkAnimation = 21885;vil.WorkAnimationLength = 13;
			// Work and Get share 21885 with length 13. Put and the second walk start at 20887 and
			// 20880.
			vil.GetAnimation = 21885;vil.GetAnimationLength = 13;vil.WalkAnimation2 = 20880;vil.WalkAnimation2Length = 8;vil.PutAnimation = 20887;vil.PutAnimationLength = 8;
			// ProductionTime 500 becomes 750 after the final pass.
			vil.Speed=(short)(1);vil.Stance=1;vil.ProductionTime=500;vil.Creator=(short)(contempspeon);vil.bWorker=true;
			vil.FightSound=7;		
			PT.Add(vil);

			//Red Pirat
			vil=new PeonTyp();
			// Red Pirate has MaxLive 20.
			vil.Faith=10;vil.Name="Red Pirate";vil.Speed2 = (short)(4);vil.MaxLive=20;
			vil.WalkAnimation = (23820);vil.WalkAnimationLength = 9;
			vil.IdleAnimation = 23941;vil.IdleAnimationLength = 2;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(1);vil.Horizont = 11;
			// Stance 3 is used only by the pirate, Prince, Ninja and Bruce Lee blocks.
			vil.Stance=3;vil.ProductionTime=2000;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			// bPub is set with gold 40 as the only cost.
			vil.bPub=true;vil.CostFood=0;vil.CostIron=0;vil.CostGold=40;
			vil.FightAnimation = 23940;vil.FightAnimationLength = 13;
			vil.AnimationTipping = 24060;vil.AnimationTippingLength = 11;
			vil.HittedAnimation=13433; vil.HittedAnimationLenght=5;
			vil.Damage=8;
			// bSimpleTipping is set with StartingRank 4.
			vil.ShotTyp=15;vil.bRanged=false;vil.MaxReload=35;vil.Magic=0;vil.StartingRank=4;vil.EndingRank=99;vil.bSimpleTipping=true;vil.FightSound=19;
			PT.Add(vil);

			//Blue Pirat
			vil=new PeonTyp();
			// Blue Pirate has MaxLive 25.
			vil.Faith=10;vil.Name="Blue Pirate";vil.Speed2 = (short)(4);vil.MaxLive=25;
			vil.WalkAnimation = (24120);vil.WalkAnimationLength = 9;
			vil.IdleAnimation = 24241;vil.IdleAnimationLength = 2;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(1);vil.Horizont = 11;
			// ProductionTime 500 is lower than Red Pirate's 2000.
			vil.Stance=3;vil.ProductionTime=500;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			vil.bPub=true;vil.CostFood=0;vil.CostIron=0;vil.CostGold=60;
			vil.FightAnimation = 24240;vil.FightAnimationLength = 13;
			vil.AnimationTipping = 24360;vil.AnimationTippingLength = 11;
			vil.HittedAnimation=9848; vil.HittedAnimationLenght=4;
			// Damage 12 is set.
			vil.Damage=12;
			vil.ShotTyp=15;vil.bRanged=false;vil.MaxReload=35;vil.Magic=0;vil.StartingRank=5;vil.EndingRank=99;vil.bSimpleTipping=true;vil.FightSound=19;
			PT.Add(vil);

			//Prince= butler
			vil=new PeonTyp();
			// Prince has MaxLive 150.
			vil.Faith=60;vil.Name="Prince";vil.Speed2 = (short)(4);vil.MaxLive=150;
			vil.WalkAnimation = (24420);vil.WalkAnimationLength = 9;
			vil.IdleAnimation = 24421;vil.IdleAnimationLength = 2;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(1);vil.Horizont = 11;
			// bWorker and bPub are not assigned, so they keep the fresh instance's values.
			vil.Stance=3;vil.ProductionTime=6000;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;
			// Costs are food 450 and iron 175.
			vil.CostFood=450;vil.CostIron=175;vil.CostGold=0;
			vil.FightAnimation = 24540;vil.FightAnimationLength = 13;
			vil.AnimationTipping = 24660;vil.AnimationTippingLength = 11;
			vil.HittedAnimation=13913; vil.HittedAnimationLenght=5;
			vil.Damage=16;
			// StartingRank 6 is set with bSimpleTipping.
			vil.ShotTyp=15;vil.bRanged=false;vil.MaxReload=35;vil.Magic=0;vil.StartingRank=6;vil.EndingRank=99;vil.bSimpleTipping=true;vil.FightSound=19;
			PT.Add(vil);

			//Ninja Melee
			vil=new PeonTyp();
			// Ninja Melee has MaxLive 30.
			vil.Name="Ninja Melee";vil.Faith=10;vil.Speed2 = (short)(4);vil.MaxLive=30;
			vil.WalkAnimation = (24720);vil.WalkAnimationLength = 8;
			vil.IdleAnimation = 24721;vil.IdleAnimationLength = 2;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(1);vil.Horizont = 11;
			vil.Stance=3;vil.ProductionTime=750;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			vil.bPub=true;vil.CostFood=0;vil.CostIron=0;vil.CostGold=100;
			vil.FightAnimation = 24840;vil.FightAnimationLength = 13;
			vil.AnimationTipping = 25080;vil.AnimationTippingLength = 10;
			vil.Damage=16;
			// bStealth, Magic 50 and StartingRank 99 are set.
			vil.ShotTyp=15;vil.bRanged=false;vil.MaxReload=35;vil.Magic=50;vil.bStealth=true;vil.StartingRank=99;vil.EndingRank=99;vil.FightSound=19;
			vil.HittedAnimation=25090; vil.HittedAnimationLenght=5;
			
			PT.Add(vil);

			//Ninja
			vil=new PeonTyp();
			// Ninja differs from Ninja Melee only in Range 7, fight start 24960, ShotTyp 25,
			// Damage 7, FightSound 12 and StartingRank 6.
			vil.Name="Ninja";vil.Faith=10;vil.Speed2 = (short)(4);vil.MaxLive=30;
			vil.WalkAnimation = (24720);vil.WalkAnimationLength = 8;
			vil.IdleAnimation = 24721;vil.IdleAnimationLength = 2;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(1);vil.Horizont = 11;
			// Range 7 with bRanged false is set.
			vil.Stance=3;vil.ProductionTime=750;vil.Creator=(short)(contempspeon);vil.Range=(byte)7;vil.bWorker=false;
			vil.bPub=true;vil.CostFood=0;vil.CostIron=0;vil.CostGold=100;
			vil.FightAnimation = 24960;vil.FightAnimationLength = 13;
			vil.AnimationTipping = 25080;vil.AnimationTippingLength = 10;
			vil.Damage=7;
			vil.ShotTyp=25;vil.bRanged=false;vil.MaxReload=35;vil.Magic=50;vil.bStealth=true;vil.StartingRank=6;vil.EndingRank=99;vil.FightSound=12;
			vil.HittedAnimation=25090; vil.HittedAnimationLenght=5;
			PT.Add(vil);

			//Boat instead of Barbarian
			vil=new PeonTyp();
			// The Fishing boat block sets speed, horizon and cost fields before Name.
			vil.Faith=10;vil.Speed2 = (short)(2);vil.Horizont = 10;
			vil.CostWood=50;
			vil.Damage=1;
			vil.Name="Fishing boat";vil.MaxLive=10;
			// WalkAnimation 7781 has length 1.
			vil.WalkAnimation = (7781);vil.WalkAnimationLength = 1;
			vil.WorkAnimation = 16693;vil.WorkAnimationLength = 1;
			vil.GetAnimation = 7783;vil.GetAnimationLength = 1;vil.WalkAnimation2 = 25213;vil.WalkAnimation2Length = 1;vil.PutAnimation = 7783;vil.PutAnimationLength = 1;
			vil.FightAnimation = 7783;vil.FightAnimationLength = 1;
			// AnimationTippingLength 64 is set while the other lengths are 1. Every marine entry
			// uses this layout.
			vil.AnimationTipping = 7783;vil.AnimationTippingLength = 64;
			vil.HittedAnimation=7783; vil.HittedAnimationLenght=1;
			vil.IdleAnimation = 7783;vil.IdleAnimationLength = 1;
			// bMarine appears here for the first time.
			vil.bMarine=true;
			vil.Speed=(short)(1);vil.Stance=1;vil.ProductionTime=800;vil.Creator=(short)(contempspeon);vil.bWorker=true;
			vil.FightSound=7;
			vil.Range=5;
			// bWorker is written true a second time. bRanged with ShotTyp 0 and MaxReload 200 is
			// set.
			vil.bWorker=true;vil.bRanged=true;vil.ShotTyp=0;vil.MaxReload=200;
			// StartingRank 1 and EndingRank 99 are set.
			vil.StartingRank=1;vil.EndingRank=99;
			PT.Add(vil);						

			//viking ship
			vil=new PeonTyp();
			// Viking Boat has Speed2 3 and Horizont 10.
			vil.Faith=10;vil.Speed2 = (short)(3);vil.Horizont = 10;
			vil.CostWood=75;
			vil.CostIron=25;
			vil.Damage=2;
			vil.Name="Viking Boat";vil.MaxLive=30;
			// Both walk starts are 24853, but only WalkAnimationLength is set here;
			// WalkAnimation2Length is set a few statements later.
			vil.WalkAnimation2 = vil.WalkAnimation = 24853;vil.WalkAnimationLength = 1;
			// The chained assignment sets seven animation starts to 24613 in one statement.
			vil.IdleAnimation = vil.HittedAnimation = vil.AnimationTipping = vil.FightAnimation = vil.PutAnimation = vil.GetAnimation = vil.WorkAnimation = 24613;
			vil.WorkAnimationLength = 1;
			vil.GetAnimationLength = 1;vil.WalkAnimation2Length = 1;vil.PutAnimationLength = 1;
			vil.FightAnimationLength = 1;
			// AnimationTippingLength 64 is set, as for the Fishing boat.
			vil.AnimationTippingLength = 64;
			vil.HittedAnimationLenght=1;
			vil.IdleAnimationLength = 1;
			vil.bMarine=true;
			// bWorker is not assigned, so it keeps the fresh instance's value.
			vil.Speed=(short)(1);vil.Stance=1;vil.ProductionTime=1000;vil.Creator=(short)(contempspeon);
			vil.FightSound=7;
			vil.Range=8;
			vil.bRanged=true;vil.ShotTyp=1;vil.MaxReload=80;
			// MaxOnBoard 2 is the first capacity set in the table.
			vil.MaxOnBoard=2;
			// EndingRank 5 is set.
			vil.StartingRank=2;vil.EndingRank=5;
			PT.Add(vil);	

			//cravelle
			vil=new PeonTyp();
			// Caravelle has Horizont 14.
			vil.Faith=10;vil.Speed2 = (short)(3);vil.Horizont = 14;
			vil.CostWood=100;
			vil.CostGold=40;
			vil.Damage=3;
			vil.Name="Caravelle";vil.MaxLive=50;
			vil.WalkAnimation2 = vil.WalkAnimation = 12837;vil.WalkAnimationLength = 1;
			// Seven animation starts are set to 17652.
			vil.IdleAnimation = vil.HittedAnimation = vil.AnimationTipping = vil.FightAnimation = vil.PutAnimation = vil.GetAnimation = vil.WorkAnimation = 17652;
			vil.WorkAnimationLength = 1;
			vil.GetAnimationLength = 1;vil.WalkAnimation2Length = 1;vil.PutAnimationLength = 1;
			vil.FightAnimationLength = 1;vil.AnimationTippingLength = 64;
			vil.HittedAnimationLenght=1;
			vil.IdleAnimationLength = 1;
			vil.bMarine=true;
			// ProductionTime 1200 is set, and Creator follows on its own line.
			vil.Speed=(short)(1);vil.Stance=1;vil.ProductionTime=1200;
			vil.Creator=(short)(contempspeon);
			vil.FightSound=7;
			vil.Range=12;
			vil.bRanged=true;vil.ShotTyp=5;vil.MaxReload=150;
			// MaxOnBoard 4 is set.
			vil.MaxOnBoard=4;
			vil.StartingRank=3;vil.EndingRank=99;
			PT.Add(vil);

			// Cruiser
			vil=new PeonTyp();
			// Cruiser assigns Speed2 without the short cast other blocks use. A constant 4
			// converts implicitly.
			vil.Faith=10;vil.Speed2=4;vil.Horizont=11;
			vil.CostWood=100;vil.CostIron=40;
			vil.Damage=5;
			vil.Name="Cruiser";vil.MaxLive=50;
			vil.WalkAnimation2 = vil.WalkAnimation = 21027;vil.WalkAnimationLength = 1;
			// Seven animation starts are set to 21387.
			vil.IdleAnimation = vil.HittedAnimation = vil.AnimationTipping = vil.FightAnimation = vil.PutAnimation = vil.GetAnimation = vil.WorkAnimation = 21387;
			vil.WorkAnimationLength = 1;
			vil.GetAnimationLength = 1;vil.WalkAnimation2Length = 1;vil.PutAnimationLength = 1;
			vil.FightAnimationLength = 1;vil.AnimationTippingLength = 64;
			vil.HittedAnimationLenght=1;
			vil.IdleAnimationLength = 1;
			vil.bMarine=true;
			vil.Speed=1;vil.Stance=1;vil.ProductionTime=1400;vil.Creator=(short)(contempspeon);
			vil.FightSound=8;
			// ShotTyp 13 matches Balliste, BattleShip and Flying Dutchman.
			vil.Range=10;vil.bRanged=true;vil.ShotTyp=13;vil.MaxReload=80;
			// MaxOnBoard 6 is set.
			vil.MaxOnBoard=6;
			vil.StartingRank=4;vil.EndingRank=99;
			PT.Add(vil);

			// Battleship
			vil=new PeonTyp();
			// BattleShip has Horizont 18.
			vil.Faith=10;vil.Speed2=4;vil.Horizont=18;
			vil.CostWood=150;vil.CostGold=75;
			vil.Damage=8;
			vil.Name="BattleShip";vil.MaxLive=70;
			// Armor 1 is set.
			vil.Armor=1;
			vil.WalkAnimation2 = vil.WalkAnimation = 15851;vil.WalkAnimationLength = 1;
			// Seven animation starts are set to 18851, and Flying Dutchman reuses this value.
			vil.IdleAnimation = vil.HittedAnimation = vil.AnimationTipping = vil.FightAnimation = vil.PutAnimation = vil.GetAnimation = vil.WorkAnimation = 18851;
			vil.WorkAnimationLength = 1;
			vil.GetAnimationLength = 1;vil.WalkAnimation2Length = 1;vil.PutAnimationLength = 1;
			vil.FightAnimationLength = 1;vil.AnimationTippingLength = 64;
			vil.HittedAnimationLenght=1;
			vil.IdleAnimationLength = 1;
			vil.bMarine=true;
			vil.Speed=(short)(1);vil.Stance=1;vil.ProductionTime=1600;vil.Creator=(short)(contempspeon);
			vil.FightSound=8;
			vil.Range=16;vil.bRanged=true;vil.ShotTyp=13;vil.MaxReload=90;
			// MaxOnBoard 8 matches Flying Dutchman's.
			vil.MaxOnBoard=8;
			vil.StartingRank=5;vil.EndingRank=99;
			PT.Add(vil);

			// Trawler
			vil=new PeonTyp();
			// Trawler has MaxLive 20.
			vil.Faith=10;vil.Speed2 = (short)(3);vil.Horizont = 10;
			vil.CostWood=50;
			vil.Damage=1;
			vil.Name="Trawler";vil.MaxLive=20;
			vil.WalkAnimation2 = vil.WalkAnimation = 15267;vil.WalkAnimationLength = 1;
			// Seven animation starts are set to 14502.
			vil.IdleAnimation = vil.HittedAnimation = vil.AnimationTipping = vil.FightAnimation = vil.PutAnimation = vil.GetAnimation = vil.WorkAnimation = 14502;
			vil.WorkAnimationLength = 1;
			vil.GetAnimationLength = 1;vil.WalkAnimation2Length = 1;vil.PutAnimationLength = 1;
			vil.FightAnimationLength = 1;vil.AnimationTippingLength = 64;
			vil.HittedAnimationLenght=1;
			vil.IdleAnimationLength = 1;
			vil.bMarine=true;
			// Speed 2 is set without a cast.
			vil.Speed=2;vil.Stance=1;vil.ProductionTime=800;vil.Creator=(short)(contempspeon);
			// bWorker is set for Trawler.
			vil.bWorker=true;vil.FightSound=7;
			// Range 6 with ShotTyp 0 is set, as for the Fishing boat.
			vil.Range=6;vil.bRanged=true;vil.ShotTyp=0;vil.MaxReload=150;
			vil.StartingRank=3;vil.EndingRank=99;
			PT.Add(vil);

			//Wolveman (Barbar) aka theif
			vil=new PeonTyp();
			// Thief has MaxLive 15.
			vil.Faith=10;vil.Name="Thief";vil.Speed2 = (short)(3);vil.MaxLive=15;
			vil.WalkAnimation = (25200);vil.WalkAnimationLength = 8;
			vil.IdleAnimation = 25201;vil.IdleAnimationLength = 2;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(1);vil.Horizont = 11;
			// Range 5 and Stance 2 are set.
			vil.Stance=2;vil.ProductionTime=500;vil.Creator=(short)(contempspeon);vil.Range=(byte)5;vil.bWorker=false;
			vil.bPub=true;vil.CostFood=0;vil.CostIron=0;vil.CostGold=50;
			vil.FightAnimation = 25320;vil.FightAnimationLength = 13;
			vil.AnimationTipping = 25440;vil.AnimationTippingLength = 11;
			vil.HittedAnimation=25451;vil.HittedAnimationLenght=4;
			vil.Damage=3;
			// ShotTyp 27 with bRanged and bStealth is set.
			vil.ShotTyp=27;vil.bRanged=true;vil.MaxReload=35;vil.Magic=30;vil.StartingRank=3;vil.EndingRank=99;vil.FightSound=40;vil.bStealth=true;
			PT.Add(vil);

			//Priest
			vil=new PeonTyp();
			// Priest has MaxLive 10.
			vil.Faith=40;vil.Name="Priest";vil.Speed2 = (short)(2);vil.MaxLive=10;
			vil.WalkAnimation = (25725);vil.WalkAnimationLength = 8;
			// IdleAnimation is first set to 7450 and later to 25733 with length 6. The later pair
			// is stored.
			vil.IdleAnimation = 7450;vil.IdleAnimationLength = 5;
			// The chained assignment gives Fight, Get and Put the start 25605, and the next line
			// gives all three length 12.
			vil.FightAnimation = vil.GetAnimation = vil.PutAnimation = 25605;
			vil.FightAnimationLength  = vil.GetAnimationLength = vil.PutAnimationLength=12;
			vil.AnimationTipping = 25845;vil.AnimationTippingLength = 11;vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.HittedAnimation=25208; vil.HittedAnimationLenght=5;
			vil.IdleAnimation = 25733;vil.IdleAnimationLength = 6;
			vil.Speed=(short)(1);vil.Horizont = 20;
			// Range 18 and Horizont 20 are set.
			vil.Stance=1;vil.ProductionTime=1200;vil.Creator=(short)(contempspeon);vil.Range=(byte)18;vil.bWorker=false;
			// bPriest and Magic 20 are set, and bHealer follows on the next line.
			vil.CostWood=0;vil.CostFood=50;vil.CostGold=100;vil.CostIron=0;vil.CostMagic=0;vil.StartingRank=0;vil.Damage=1;vil.Magic=20;vil.bPriest=true;
			vil.bHealer=true;
			PT.Add(vil);

			//samson
			vil=new PeonTyp();
			// Samson has Faith 80.
			vil.Faith=80;
			vil.Name="Samson";vil.MaxLive=80;
			// Samson uses Trapper's walk, idle, work, get, put, fight, tipping and hit starts.
			vil.WalkAnimation = 7650;vil.WalkAnimationLength = 8;
			vil.IdleAnimation = 7651;vil.IdleAnimationLength = 2;
			vil.WorkAnimation = 7650;vil.WorkAnimationLength = 8;
			vil.GetAnimation = 4500;vil.GetAnimationLength = 8;vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.PutAnimation = 10;vil.PutAnimationLength = 8;
			vil.Speed=1;vil.Speed2 = 4;vil.Horizont = 13;
			vil.Stance=2;vil.ProductionTime=2000;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			vil.bBarracks=true;vil.CostFood=80;vil.CostIron=40;vil.CostGold=0;			
			vil.FightAnimation = 7770;vil.FightAnimationLength = 11;
			vil.AnimationTipping = 7890;vil.AnimationTippingLength = 11;
			vil.HittedAnimation=12205; vil.HittedAnimationLenght=5;
			// Damage 8 is set.
			vil.Damage=8;
			// EndingRank 4 is set, and StartingRank is not assigned.
			vil.ShotTyp=3;vil.bRanged=false;vil.MaxReload=35;vil.Magic=0;vil.EndingRank=4;vil.FightSound=43;			
			PT.Add(vil);

			//Merlin
			vil=new PeonTyp();
			// Merlin has Faith 100.
			vil.Faith=100;vil.Name="Merlin";vil.Speed2 = (short)(4);vil.MaxLive=20;
			vil.WalkAnimation = (25725);vil.WalkAnimationLength = 8;
			// IdleAnimation is assigned 7450 and then 25733. The later pair is stored.
			vil.IdleAnimation = 7450;vil.IdleAnimationLength = 5;
			vil.FightAnimation = vil.GetAnimation = vil.PutAnimation = 25605;
			vil.FightAnimationLength  = vil.GetAnimationLength = vil.PutAnimationLength=12;
			vil.AnimationTipping = 25845;vil.AnimationTippingLength = 11;vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.HittedAnimation=25208; vil.HittedAnimationLenght=5;
			vil.IdleAnimation = 25733;vil.IdleAnimationLength = 6;
			// Horizont 25 is set.
			vil.Speed=(short)(1);vil.Horizont = 25;
			// Range 23 is set.
			vil.Stance=1;vil.ProductionTime=1200;vil.Creator=(short)(contempspeon);vil.Range=(byte)23;vil.bWorker=false;
			// bPriest is set. Unlike the Priest block, no bHealer assignment is made.
			vil.CostWood=0;vil.CostFood=100;vil.CostGold=250;vil.CostIron=0;vil.CostMagic=0;vil.StartingRank=0;vil.Damage=1;vil.Magic=50;vil.bPriest=true;
			PT.Add(vil);			

			//Burning Spear
			vil=new PeonTyp();
			// Burning Spear has Faith 80 and MaxLive 30.
			vil.Faith=80;vil.Name="Burning Spear";vil.Speed2 = (short)(4);vil.MaxLive=30;
			vil.WalkAnimation = 4755;vil.WalkAnimationLength = 8;
			vil.FightAnimation = 5190;vil.FightAnimationLength = 11;
			vil.IdleAnimation = 4756;vil.IdleAnimationLength = 2;
			vil.WorkAnimation = 4500;vil.WorkAnimationLength = 8;
			vil.GetAnimation = 4500;vil.GetAnimationLength = 8;vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.PutAnimation = 10;vil.PutAnimationLength = 8;
			// Tipping 6300 with length 11 matches SpearMan.
			vil.AnimationTipping = 6300;vil.AnimationTippingLength = 11;
			vil.HittedAnimation=11725; vil.HittedAnimationLenght=5;
			vil.Speed=(short)(1);vil.Horizont = 13;
			// Range 8 is set.
			vil.Stance=1;vil.ProductionTime=1000;vil.Creator=(short)(contempspeon);vil.Range=(byte)8;vil.bWorker=false;
			vil.bBarracks=true;vil.CostWood=0;vil.CostGold=40;vil.CostIron=0;vil.CostFood=80;
			// EndingRank 3 is set with Damage 4.
			vil.ShotTyp=1;vil.bRanged=true;vil.Damage=4;vil.MaxReload=50;vil.EndingRank=3;vil.FightSound=7;
			PT.Add(vil);

			//Wolverine
			vil=new PeonTyp();
			// Wolverine has Faith 120.
			vil.Name="Wolverine";vil.Faith=120;vil.MaxLive=18;vil.WalkAnimation = 6915;vil.WalkAnimationLength = 8;
			vil.IdleAnimation = 7035;vil.IdleAnimationLength = 11;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(2);vil.Speed2 = (short)(3);vil.Horizont = 12;
			vil.Stance=2;vil.ProductionTime=800;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;vil.bBarracks=false;
			// Fight start 14880 matches WerWolve.
			vil.CostFood=100;vil.CostIron=0;vil.CostGold=0;vil.CostMagic=0;vil.FightAnimation = 14880;vil.FightAnimationLength = 9;
			vil.AnimationTipping = 6804;vil.AnimationTippingLength = 5;
			vil.Damage=5;
			vil.ShotTyp=3;vil.bRanged=false;vil.MaxReload=18;
			// ShotTyp is set to 3 and then 4, and 4 is stored. bStealth and Magic 50 are set.
			vil.ShotTyp=4;vil.StartingRank=1;vil.EndingRank=5;vil.FightSound=12;vil.bStealth=true;vil.Magic=50;
			PT.Add(vil);vil.bBarracks=false;

			//Conan
			vil=new PeonTyp();
			// Conan has MaxLive 100.
			vil.Name="Conan";vil.Faith=40;vil.Speed2 = (short)(4);vil.MaxLive=100;vil.WalkAnimation = 907;vil.WalkAnimationLength = 8;
			vil.IdleAnimation = 908;vil.IdleAnimationLength = 2;vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.HittedAnimation=15129; vil.HittedAnimationLenght=5;
			vil.Speed=(short)(1);vil.Horizont = 12;
			vil.Stance=2;vil.ProductionTime=1000;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			vil.bBarracks=true;vil.CostFood=100;vil.CostIron=80;vil.CostGold=0;
			vil.FightAnimation = 9960;vil.FightAnimationLength = 11;
			vil.AnimationTipping = 10080;vil.AnimationTippingLength = 8;
			// Damage 18 is set.
			vil.Damage=18;
			// EndingRank 4 is set.
			vil.ShotTyp=15;vil.bRanged=false;vil.MaxReload=35;vil.Magic=0;vil.StartingRank=1;vil.EndingRank=4;vil.FightSound=19;
			PT.Add(vil);vil.bBarracks=false;vil.EndingRank=6;vil.HittedAnimationLenght=0;

			//Timelot
			vil=new PeonTyp();
			// Timelot has MaxLive 120.
			vil.Name="Timelot";vil.Faith=60;vil.MaxLive=120;
			vil.WalkAnimation = 20265;vil.WalkAnimationLength = 8;
			vil.WalkAnimation2 = 20145;vil.WalkAnimation2Length = 8;
			vil.IdleAnimation = 20266;vil.IdleAnimationLength = 2;
			vil.FightAnimation = 20385;vil.FightAnimationLength = 13;
			vil.AnimationTipping = 19155;vil.AnimationTippingLength = 9;
			vil.HittedAnimation=10089; vil.HittedAnimationLenght=3;
			vil.Speed=(short)(1);vil.Speed2 = (short)(3);vil.Horizont = 11;
			vil.Stance=2;vil.ProductionTime=1400;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			// Armor 9 is set with costs of food 100 and iron 160.
			vil.bCastle=true;vil.CostFood=100;vil.CostIron=160;vil.CostGold=0;vil.Damage=15;vil.Armor=9;
			// StartingRank 6 is set.
			vil.ShotTyp=15;vil.bRanged=false;vil.MaxReload=40;vil.Magic=0;vil.StartingRank=6;vil.EndingRank=99;vil.FightSound=19;
			PT.Add(vil);

			//Robin Hood
			vil=new PeonTyp();
			// Robin Hood has MaxLive 30.
			vil.Faith=40;vil.Name="Robin Hood";vil.MaxLive=30;
			vil.WalkAnimation2 = vil.WalkAnimation = 18555;vil.WalkAnimation2Length = vil.WalkAnimationLength = 8;
			// As in the Blue Archer block, the fight, tipping and hit values are assigned twice.
			// The stored values are 18675 with length 13, 18795 with length 11, and 13553 with
			// length 5.
			vil.FightAnimation = 3360;vil.FightAnimationLength = 9;
			vil.AnimationTipping = 5857;vil.AnimationTippingLength = 8;
			vil.HittedAnimation=11093; vil.HittedAnimationLenght=7;
			vil.FightAnimation = 18675;vil.FightAnimationLength = 13;
			vil.IdleAnimation = 18563;vil.IdleAnimationLength = 7;
			vil.AnimationTipping = 18795;vil.AnimationTippingLength = 11;
			vil.Speed=(short)(1);vil.Speed2 = (short)(4);vil.Horizont = 15;
			// Range 12 and ProductionTime 500 are set.
			vil.Stance=1;vil.ProductionTime=500;vil.Creator=(short)(contempspeon);vil.Range=(byte)12;vil.bWorker=false;
			vil.bBarracks=false;vil.CostWood=80;vil.CostGold=40;vil.CostIron=0;vil.CostFood=0;vil.CostMagic=0;vil.ShotTyp=0;vil.bRanged=true;
			// Damage 10 and Armor 1 are set.
			vil.Damage=10;vil.MaxReload=75;vil.StartingRank=5;vil.EndingRank=99;vil.bArchery=true;vil.Armor=1;vil.FightSound=7;
			vil.HittedAnimation=13553; vil.HittedAnimationLenght=5;
			PT.Add(vil);

			//Worf
			vil=new PeonTyp();
			// Worf has MaxLive 150.
			vil.Name="Worf";vil.Faith=40;vil.MaxLive=150;
			vil.WalkAnimation=(19522);vil.WalkAnimationLength=8;
			vil.IdleAnimation = vil.WalkAnimation+1;vil.IdleAnimationLength = 2;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.HittedAnimation=7208; vil.HittedAnimationLenght=7;
			vil.Speed=(short)(1);vil.Speed2 = (short)(3);vil.Horizont = 10;
			// Range 4 is set.
			vil.Stance=2;vil.ProductionTime=500;vil.Creator=(short)(contempspeon);vil.Range=(byte)4;vil.bWorker=false;
			vil.bBarracks=true;vil.CostFood=100;vil.CostIron=80;vil.CostGold=0;
			vil.FightAnimation = 19635;vil.FightAnimationLength = 11;
			vil.AnimationTipping = 19755;vil.AnimationTippingLength = 11;
			vil.Damage=9;
			// bStealth and Magic 5 are set.
			vil.ShotTyp=28;vil.bRanged=false;vil.MaxReload=35;vil.Armor = 3;vil.Magic=5;vil.StartingRank=5;vil.EndingRank=99;vil.FightSound=19;vil.bStealth=true;
			PT.Add(vil);

			//Gawain
			vil=new PeonTyp();
			// Gawain has Faith 90 and MaxLive 120.
			vil.Name="Gawain";vil.Faith=90;vil.MaxLive=120;vil.WalkAnimation = 15240;vil.WalkAnimationLength = 12;
			vil.WalkAnimation2 = 15720;vil.WalkAnimation2Length = 12;
			vil.IdleAnimation = 15242;vil.IdleAnimationLength = 2;
			vil.FightAnimation = 15960;vil.FightAnimationLength = 10;
			vil.AnimationTipping = 15840;vil.AnimationTippingLength = 11;
			vil.Speed=(short)(2);vil.Speed2 = (short)(3);vil.Horizont = 13;
			vil.Stance=2;vil.ProductionTime=1000;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			// Costs are food 160 and gold 160, with Damage 14 and Armor 5.
			vil.bStable=true;vil.CostFood=160;vil.CostIron=0;vil.CostGold=160;vil.CostMagic=0;vil.Damage=14;vil.Armor=5;
			vil.ShotTyp=15;vil.bRanged=false;vil.MaxReload=50;vil.Magic=0;vil.StartingRank=4;vil.EndingRank=99;vil.FightSound=115;
			PT.Add(vil);

			//Gandalf
			vil=new PeonTyp();
			// Gandalf uses Prophet's animation starts.
			vil.Name="Gandalf";vil.Faith=40;vil.Speed2 = (short)(4);vil.MaxLive=30;vil.WalkAnimation = 7200;vil.WalkAnimationLength = 8;
			vil.IdleAnimation = 7450;vil.IdleAnimationLength = 5;
			vil.GetAnimation = vil.PutAnimation = 7320;vil.GetAnimationLength  = vil.PutAnimationLength = 9;
			vil.AnimationTipping = 7440;vil.AnimationTippingLength = 10;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.HittedAnimation=13194; vil.HittedAnimationLenght=6;
			vil.Speed=(short)(1);vil.Horizont = 13;
			vil.Stance=1;vil.ProductionTime=1500;vil.Creator=(short)(contempspeon);vil.Range=(byte)12;vil.bWorker=false;
			// Magic 200, CostGold 500, bHealer and bStealth are set.
			vil.CostWood=0;vil.CostFood=200;vil.CostGold=500;vil.CostIron=0;vil.CostMagic=0;vil.StartingRank=1;vil.Damage=0;vil.Magic=200;vil.bHealer=true;vil.bStealth=true;
			PT.Add(vil);

			//Flying Dutchman
			vil=new PeonTyp();
			// Flying Dutchman has Horizont 18.
			vil.Faith=20;vil.Speed2=3;vil.Horizont=18;
			vil.CostWood=300;vil.CostGold=150;
			vil.Damage=16;
			vil.Name="Flying Dutchman";vil.MaxLive=140;
			vil.Armor=1;
			vil.WalkAnimation2 = vil.WalkAnimation = 15851;vil.WalkAnimationLength = 1;
			// Seven animation starts are set to 18851, as for BattleShip.
			vil.IdleAnimation = vil.HittedAnimation = vil.AnimationTipping = vil.FightAnimation = vil.PutAnimation = vil.GetAnimation = vil.WorkAnimation = 18851;
			vil.WorkAnimationLength = 1;
			vil.GetAnimationLength = 1;vil.WalkAnimation2Length = 1;vil.PutAnimationLength = 1;
			vil.FightAnimationLength = 1;vil.AnimationTippingLength = 64;
			vil.HittedAnimationLenght=1;
			vil.IdleAnimationLength = 1;
			// bMarine and bAir are both set.
			vil.bMarine=true;vil.bAir=true;
			// Speed 2 is set, and ProductionTime 1800 becomes 2700 after the final pass.
			vil.Speed=(short)(2);vil.Stance=1;vil.ProductionTime=1800;vil.Creator=(short)(contempspeon);
			vil.FightSound=8;
			vil.Range=16;vil.bRanged=true;vil.ShotTyp=13;vil.MaxReload=90;
			// MaxOnBoard 8 is set with StartingRank 6.
			vil.MaxOnBoard=8;
			vil.StartingRank=6;vil.EndingRank=99;
			PT.Add(vil);

			//Bruce Lee
			vil=new PeonTyp();
			// Bruce Lee has MaxLive 30.
			vil.Name="Bruce Lee";vil.Faith=40;vil.Speed2 = (short)(4);vil.MaxLive=30;
			vil.WalkAnimation = (24720);vil.WalkAnimationLength = 8;
			vil.IdleAnimation = 24721;vil.IdleAnimationLength = 2;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(1);vil.Horizont = 13;
			// Range 7 is set, and ProductionTime 1500 becomes 2250 after the final pass.
			vil.Stance=3;vil.ProductionTime=1500;vil.Creator=(short)(contempspeon);vil.Range=(byte)7;vil.bWorker=false;
			vil.bPub=true;vil.CostFood=0;vil.CostIron=0;vil.CostGold=200;
			vil.FightAnimation = 24960;vil.FightAnimationLength = 13;
			vil.AnimationTipping = 25080;vil.AnimationTippingLength = 10;
			vil.Damage=15;
			// Magic 75 and MaxReload 30 are set.
			vil.ShotTyp=25;vil.bRanged=false;vil.MaxReload=30;vil.Magic=75;vil.bStealth=true;vil.StartingRank=6;vil.EndingRank=99;vil.FightSound=12;
			vil.HittedAnimation=25090; vil.HittedAnimationLenght=5;
			PT.Add(vil);

			//Freya
			vil=new PeonTyp();
			// Freya has Faith 40 and MaxLive 70.
			vil.Name="Freya";vil.Faith=40;vil.MaxLive=70;vil.Speed2 = (short)(4);
			vil.WalkAnimation = (12435);vil.WalkAnimationLength = 8;
			vil.WalkAnimation2 = (12315);vil.WalkAnimation2Length = 8;
			vil.IdleAnimation = (12436);vil.IdleAnimationLength = 2;
			vil.FightAnimation = 12195;vil.FightAnimationLength = 10;
			vil.AnimationTipping = 12555;vil.AnimationTippingLength = 11;
			vil.Speed=(short)(1);vil.Horizont = 12;
			// Range 5 is set.
			vil.Stance=2;vil.ProductionTime=1000;vil.Creator=(short)(contempspeon);vil.Range=(byte)5;vil.bWorker=false;
			vil.bBarracks=true;vil.CostFood=80;vil.CostIron=40;vil.CostGold = 0;vil.Damage=12;vil.Armor = 1;
			// MaxReload 20 and Damage 12 are set.
			vil.ShotTyp=28;vil.bRanged=false;vil.MaxReload=20;vil.Magic=0;vil.EndingRank=99;vil.FightSound=19;vil.HittedAnimation=4958; vil.HittedAnimationLenght=7;
			PT.Add(vil);

			//Sheep
			vil=new PeonTyp();
			// Sheep is the smallest block here. It assigns eight fields, and every other field,
			// including MaxLive, speeds, animations and Creator, keeps the fresh instance's
			// values. ProductionTime 5000 becomes 7500 after the final pass.
			vil.Name="Sheep";vil.ProductionTime=5000;vil.CostFood=50;vil.bStable=true;
			vil.Magic=0;vil.StartingRank=4;vil.EndingRank=99;vil.FightSound=15;
			PT.Add(vil);

			//Horse Cart
			vil=new PeonTyp();
			// Every animation in Horse Cart starts at 26100.
			vil.Name="Horse Cart";vil.Faith=20;vil.MaxLive=30;vil.WalkAnimation = 26100;vil.WalkAnimationLength = 4;
			vil.WalkAnimation2 = 26100;vil.WalkAnimation2Length = 4;
			vil.IdleAnimation = 26100;vil.IdleAnimationLength = 1;
			vil.FightAnimation = 26100;vil.FightAnimationLength = 4;
			vil.AnimationTipping = 26100;vil.AnimationTippingLength = 1;
			vil.Speed=(short)(2);vil.Speed2 = (short)(4);vil.Horizont = 11;
			// bStable and bCastle are both set.
			vil.Stance=2;vil.ProductionTime=2500;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;vil.bStable=true;vil.bCastle=true;
			vil.CostFood=80;vil.CostIron=0;vil.CostGold=0;vil.CostMagic=0;vil.CostWood=120;vil.Damage=0;vil.Armor=0;
			vil.ShotTyp=15;vil.bRanged=false;vil.MaxReload=50;vil.Magic=0;vil.StartingRank=3;vil.EndingRank=99;vil.FightSound=115;
			// MaxOnBoard 7 is set.
			vil.MaxOnBoard=7;
			PT.Add(vil);

			//Cart (Horse)
			vil=new PeonTyp();
			// Cart Horse has MaxLive 30.
			vil.Name="Cart Horse";vil.Faith=20;vil.MaxLive=30;vil.WalkAnimation = 26370;vil.WalkAnimationLength = 12;
			vil.WalkAnimation2 = 26370;vil.WalkAnimation2Length = 12;
			vil.IdleAnimation = 26372;vil.IdleAnimationLength = 2;
			vil.FightAnimation = 26370;vil.FightAnimationLength = 4;
			vil.AnimationTipping = 26374;vil.AnimationTippingLength = 4;
			vil.Speed=(short)(2);vil.Speed2 = (short)(4);vil.Horizont = 11;
			vil.Stance=2;vil.ProductionTime=2500;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;vil.bStable=true;
			vil.CostFood=80;vil.CostIron=0;vil.CostGold=0;vil.CostMagic=0;vil.CostWood=120;vil.Damage=0;vil.Armor=0;
			vil.ShotTyp=15;vil.bRanged=false;vil.MaxReload=50;vil.Magic=0;vil.StartingRank=3;vil.EndingRank=99;vil.FightSound=114;
			// MaxOnBoard 0 is written explicitly.
			vil.MaxOnBoard=0;
			PT.Add(vil);

			//Mushyman
			vil=new PeonTyp();
			// Mushyman has Faith 100.
			vil.Name="Mushyman";vil.Faith=100;vil.MaxLive=30;vil.Speed2 = (short)(3);
			vil.WalkAnimation = 22373;vil.WalkAnimationLength = 7;
			vil.WalkAnimation2 = 22373;vil.WalkAnimation2Length = 7;
			vil.IdleAnimation = 26108;vil.IdleAnimationLength = 7;
			vil.FightAnimation = 22254;vil.FightAnimationLength = 6;
			vil.AnimationTipping = 22014;vil.AnimationTippingLength = 6;
			vil.Speed=(short)(1);vil.Horizont = 10;
			vil.Stance=2;vil.ProductionTime=1000;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			vil.CostFood=0;vil.CostIron=0;vil.CostGold=0;vil.Damage=2;vil.Armor=0;
			// ShotTyp is set to 3 here and then 4 on the next line, so 4 is stored.
			vil.ShotTyp=3;vil.bRanged=false;vil.MaxReload=20;vil.Magic=0;vil.StartingRank=99;vil.EndingRank=99;vil.FightSound=12;
			vil.ShotTyp=4;
			// The hit pair 22135 with length 5 is set.
			vil.HittedAnimation=22135; vil.HittedAnimationLenght=5;
			PT.Add(vil);

			//Soldier
			vil=new PeonTyp();
			// Soldier has MaxLive 20.
			vil.Faith=10;vil.Name="Soldier";vil.MaxLive=20;
			vil.WalkAnimation2 = vil.WalkAnimation = 26970;vil.WalkAnimation2Length = vil.WalkAnimationLength = 8;
			vil.FightAnimation = 27090;vil.FightAnimationLength = 11;
			vil.AnimationTipping = 27210;vil.AnimationTippingLength = 9;
			vil.HittedAnimation=27219; vil.HittedAnimationLenght=6;
			vil.IdleAnimation = 27091;vil.IdleAnimationLength = 2;
			vil.Speed=(short)(1);vil.Speed2 = (short)(3);vil.Horizont = 10;
			vil.Stance=1;vil.ProductionTime=1500;vil.Creator=(short)(contempspeon);vil.Range=(byte)5;vil.bWorker=false;
			// ShotTyp 29 is set with iron 100 and food 40.
			vil.bBarracks=true;vil.CostWood=0;vil.CostGold=0;vil.CostIron=100;vil.CostFood=40;vil.CostMagic=0;vil.ShotTyp=29;vil.bRanged=true;
			// StartingRank 7 is set with Damage 20 and MaxReload 400.
			vil.Damage=20;vil.MaxReload=400;vil.StartingRank=7;vil.EndingRank=99;vil.Armor=0;vil.FightSound=116;
			PT.Add(vil);

			//full Plated Highlander (Green)
			vil=new PeonTyp();
			// Full Plated Gawain uses the Mounted Knight animation starts.
			vil.Name="Full Plated Gawain";vil.MaxLive=120;vil.Faith=60;vil.WalkAnimation = 15240;vil.WalkAnimationLength = 12;
			vil.WalkAnimation2 = 15720;vil.WalkAnimation2Length = 12;
			vil.IdleAnimation = 15242;vil.IdleAnimationLength = 2;
			vil.FightAnimation = 15960;vil.FightAnimationLength = 10;
			vil.AnimationTipping = 15840;vil.AnimationTippingLength = 11;
			vil.Speed=(short)(1);vil.Speed2 = (short)(2);vil.Horizont = 13;
			vil.Stance=2;vil.ProductionTime=1000;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			vil.bStable=true;vil.CostFood=80;vil.CostIron=0;vil.CostGold=80;vil.Damage=14;vil.Armor=3;			
			// StartingRank 99 is set.
			vil.ShotTyp=15;vil.bRanged=false;vil.MaxReload=50;vil.Magic=0;vil.StartingRank=99;vil.EndingRank=99;vil.FightSound=19;
			vil.HittedAnimation=11847; vil.HittedAnimationLenght=3;
			PT.Add(vil);

			//Vampire Bat
			vil=new PeonTyp();
			// Vampire Bat has MaxLive 30.
			vil.Faith=5;vil.Name="Vampire Bat";vil.Speed2 = (short)(3);vil.MaxLive=30;
			vil.WalkAnimation = 27735;vil.WalkAnimationLength = 10;
			vil.IdleAnimation = 27745;vil.IdleAnimationLength = 2;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			// Speed 4 is set.
			vil.Speed=(short)(4);vil.Horizont = 11;
			vil.Stance=2;vil.ProductionTime=2000;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			vil.CostFood=0;vil.CostIron=0;vil.CostGold=100;vil.CostMagic=10;
			vil.FightAnimation = 27735;vil.FightAnimationLength = 8;
			vil.AnimationTipping = 27745;vil.AnimationTippingLength = 3;
			vil.HittedAnimation=27745; vil.HittedAnimationLenght=5;
			vil.Damage=2;
			vil.ShotTyp=15;vil.bRanged=false;vil.MaxReload=50;vil.Magic=0;vil.StartingRank=4;vil.EndingRank=99;vil.FightSound=19;vil.bAir=true;
			// GetAnimation 27615 with length 11 matches Vampire.
			vil.GetAnimation = 27615;vil.GetAnimationLength = 11;
			PT.Add(vil);

			//Vampire
			vil=new PeonTyp();
			// Vampire has MaxLive 30.
			vil.Faith=5;vil.Name="Vampire";vil.Speed2 = (short)(3);vil.MaxLive=30;
			vil.WalkAnimation = 27375;vil.WalkAnimationLength = 8;
			vil.IdleAnimation = 27383;vil.IdleAnimationLength = 5;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.GetAnimation = 27615;vil.GetAnimationLength = 11;
			vil.Speed=(short)(1);vil.Horizont = 9;
			vil.Stance=2;vil.ProductionTime=2000;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			vil.CostFood=0;vil.CostIron=0;vil.CostGold=100;vil.CostMagic=10;
			vil.FightAnimation = 27495;vil.FightAnimationLength = 10;
			vil.AnimationTipping = 27743;vil.AnimationTippingLength = 6;
			vil.HittedAnimation=26978; vil.HittedAnimationLenght=6;
			// Damage 16 is set.
			vil.Damage=16;
			// ShotTyp 4 and bAir are set.
			vil.ShotTyp=4;vil.bRanged=false;vil.MaxReload=30;vil.Magic=0;vil.StartingRank=4;vil.EndingRank=99;vil.FightSound=56;vil.bAir=true;
			PT.Add(vil);

			//Crow
			vil=new PeonTyp();
			// Crow has MaxLive 1, the lowest in the table.
			vil.Faith=25;vil.Name="Crow";vil.Speed2 = (short)(4);vil.MaxLive=1;
			vil.WalkAnimation = 5400;vil.WalkAnimationLength = 15;
			vil.IdleAnimation = 3163;vil.IdleAnimationLength = 1;
			vil.WalkAnimation2 = vil.WalkAnimation;vil.WalkAnimation2Length = vil.WalkAnimationLength;
			vil.Speed=(short)(2);vil.Horizont = 10;
			// ProductionTime 100 becomes 150 after the final pass.
			vil.Stance=2;vil.ProductionTime=100;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			// CostMagic 1 is set.
			vil.CostFood=10;vil.CostIron=0;vil.CostGold=0;vil.CostMagic=1;
			vil.FightAnimation = 5403;vil.FightAnimationLength = 8;
			vil.AnimationTipping = 3164;vil.AnimationTippingLength = 1;
			vil.HittedAnimation=3164; vil.HittedAnimationLenght=1;
			vil.Damage=1;
			vil.ShotTyp=4;vil.bRanged=false;vil.MaxReload=50;vil.Magic=0;vil.StartingRank=1;vil.EndingRank=6;vil.FightSound=37;vil.bAir=true;
			PT.Add(vil);

			//Tank
			vil=new PeonTyp();
			// Tank has MaxLive 40.
			vil.Name="Tank";vil.MaxLive=40;vil.Faith=10;
			// Every animation starts at 11338 with length 1.
			vil.WalkAnimation = 11338;vil.WalkAnimationLength = 1;
			vil.WalkAnimation2 = 11338;vil.WalkAnimation2Length = 1;
			vil.IdleAnimation = 11338;vil.IdleAnimationLength = 1;
			vil.FightAnimation = 11338;vil.FightAnimationLength = 1;
			vil.AnimationTipping = 11338;vil.AnimationTippingLength = 1;
			vil.Speed=(short)(2);vil.Speed2 = (short)(3);vil.Horizont = 14;
			vil.Stance=2;vil.ProductionTime=2000;vil.Creator=(short)(contempspeon);vil.Range=(byte)13;vil.bWorker=false;
			// Armor 10 is set with bSiege.
			vil.bSiege=true;vil.CostFood=50;vil.CostIron=200;vil.CostGold=0;vil.Damage=30;vil.Armor=10;
			vil.ShotTyp=18;vil.bRanged=true;vil.MaxReload=400;vil.Magic=0;vil.StartingRank=7;vil.EndingRank=99;vil.FightSound=116;
			vil.HittedAnimation=11338; vil.HittedAnimationLenght=1;
			// Oil 2 is set.
			vil.Oil=2;
			PT.Add(vil);

			//TwinTank
			vil=new PeonTyp();
			// TwinTank differs from Tank in its animation start, iron 250 and MaxReload 250.
			vil.Name="TwinTank";vil.MaxLive=40;vil.Faith=10;
			vil.WalkAnimation = 10843;vil.WalkAnimationLength = 1;
			vil.WalkAnimation2 = 10843;vil.WalkAnimation2Length = 1;
			vil.IdleAnimation = 10843;vil.IdleAnimationLength = 1;
			vil.FightAnimation = 10843;vil.FightAnimationLength = 1;
			vil.AnimationTipping = 10843;vil.AnimationTippingLength = 1;
			vil.Speed=(short)(2);vil.Speed2 = (short)(3);vil.Horizont = 14;
			vil.Stance=2;vil.ProductionTime=2000;vil.Creator=(short)(contempspeon);vil.Range=(byte)13;vil.bWorker=false;
			vil.bSiege=true;vil.CostFood=50;vil.CostIron=250;vil.CostGold=0;vil.Damage=30;vil.Armor=10;
			vil.ShotTyp=18;vil.bRanged=true;vil.MaxReload=250;vil.Magic=0;vil.StartingRank=7;vil.EndingRank=99;vil.FightSound=116;
			vil.HittedAnimation=10843; vil.HittedAnimationLenght=1;
			vil.Oil=2;
			PT.Add(vil);

			//Cruise Missile
			vil=new PeonTyp();
			// Cruise Missile has Faith 100.
			vil.Name="Cruise Missile";vil.MaxLive=20;vil.Faith=100;
			vil.WalkAnimation = 27509;vil.WalkAnimationLength = 1;
			vil.WalkAnimation2 = 27509;vil.WalkAnimation2Length = 1;
			vil.IdleAnimation = 27509;vil.IdleAnimationLength = 1;
			vil.FightAnimation = 27509;vil.FightAnimationLength = 1;
			vil.AnimationTipping = 27509;vil.AnimationTippingLength = 1;
			// Both speeds are set to 4.
			vil.Speed=(short)(4);vil.Speed2 = (short)(4);vil.Horizont = 20;
			// ProductionTime 200 becomes 300 after the final pass.
			vil.Stance=1;vil.ProductionTime=200;vil.Creator=(short)(contempspeon);vil.Range=(byte)1;vil.bWorker=false;
			vil.CostFood=0;vil.CostIron=100;vil.CostGold=100;vil.Damage=2;vil.Armor=0;
			// ShotTyp 0 is set without bRanged.
			vil.ShotTyp=0;vil.MaxReload=50;vil.Magic=0;vil.StartingRank=7;vil.EndingRank=99;vil.FightSound=56;
			vil.HittedAnimation=27509; vil.HittedAnimationLenght=1;
			// Oil 2 and bAir are set.
			vil.Oil=2;vil.bAir=true;
			PT.Add(vil);

			//Grenadier
			vil=new PeonTyp();
			// Grenadier has MaxLive 20.
			vil.Faith=10;vil.Name="Grenadier";vil.MaxLive=20;
			vil.WalkAnimation2 = vil.WalkAnimation = 26970;vil.WalkAnimation2Length = vil.WalkAnimationLength = 8;
			// FightAnimation 28800 is set.
			vil.FightAnimation = 28800;vil.FightAnimationLength = 11;
			vil.AnimationTipping = 27210;vil.AnimationTippingLength = 9;
			vil.HittedAnimation=27219; vil.HittedAnimationLenght=6;
			vil.IdleAnimation = 27091;vil.IdleAnimationLength = 2;
			vil.Speed=(short)(1);vil.Speed2 = (short)(3);vil.Horizont = 10;
			vil.Stance=1;vil.ProductionTime=1500;vil.Creator=(short)(contempspeon);vil.Range=(byte)5;vil.bWorker=false;
			vil.bBarracks=true;vil.CostWood=0;vil.CostGold=0;vil.CostIron=100;vil.CostFood=40;vil.CostMagic=0;vil.ShotTyp=31;vil.bRanged=true;
			// Damage 50, the highest in the table, is set with FightSound 0.
			vil.Damage=50;vil.MaxReload=400;vil.StartingRank=99;vil.EndingRank=99;vil.Armor=0;vil.FightSound=0;
			PT.Add(vil);

			//production takes half as long again
			for(int i=0;i<PT.Count;i++)
			{
				// The entry at position i is read out of PT and cast back to PeonTyp.
				vil=(PeonTyp)PT[i];
				// The name and position are reported for each entry, so the two Villager entries
				// appear with different numbers.
				Report(vil.Name+": "+i);
				// ProductionTime is raised by half its value: 1000 becomes 1500, 1200 becomes 1800
				// and 750 becomes 1125. Since PT is rebuilt at the start of the method, this runs
				// once per entry per call.
				vil.ProductionTime+=vil.ProductionTime/2;
				// Writing vil back stores the raised ProductionTime at position i in PT.
				PT[i]=vil;
			}
			// The count is reported after the loop.
			Report(PT.Count+" Units loaded.");
		}
	}
}
