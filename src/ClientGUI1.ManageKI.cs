/*
 * Runs one planning pass for computer player nr. It counts the player's units by role. It then
 * walks the player's buildings to queue units, repairs and research, orders at most one new
 * building, hands idle workers to wood, food and mining, and may raise the player's rank. The
 * player record is taken from Player[nr] into P, written back before the helper methods are
 * called, and read again after them, so each stage sees the values the earlier helpers left.
 * Fields such as iMilit, soiler, harvester and iWindMill are recounted on every call. Many steps
 * run only on rounds where Round hits a modulus plus a per-player offset of 32 * nr, which spreads
 * the players' work over different rounds.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1 : Form
	{
		/// <summary>
		/// Takes the player index nr, which is used directly as an index into Player. Resource
		/// checks always come before the deduction, so stocks never drop below the tested amounts.
		/// Every queued unit goes to a building whose NextPeonTyp is PEON_NONE, so each building
		/// holds at most one unit in production.
		/// </summary>
		public void ManageKI(int nr)
		{
			int i;
			bool hasBarracks = false, hasMagicTower = false, hasHarbor = false, hasYard = false;
			bool hasStable = false, hasAlchemy = false, hasPub = false, hasMarket = false;
			int surr,surrx,surry;
			int x;
			int buildings = 0, townCenters = 0, dungeonTownCenters = 0, storages = 0, lumberCamps = 0;
			int dungeonMines = 0, gates = 0, manaMines = 0, knightHalls = 0;
			PlayerTyp P = (PlayerTyp)Player[nr];
			int workers = 0, dungeonWorkers = 0, loworkers = 0, builder = 0, lumberjacks = 0;
			int units = 0, marines = 0, marineWorkers = 0, healers = 0, stealthUnits = 0;
			int windows = 0, watchtowers = 0, scouts = 0;
			int temp, reserve, maxBuilders, share;

			// These counters are fields rather than locals. They are zeroed here so that each pass
			// counts from scratch instead of adding to the totals of the last call.
			soiler = 0;
			harvester = 0;
			iWindMill = 0;
			iMilit = 0;
			iMilitIdle = 0;
			iDungeonMilit = 0;
			// At rank 0 the alarm holds only while AlarmRound is still ahead of Round, and each
			// rank adds 32768 rounds. For example, rank 2 with AlarmRound 1000 gives 1000 + 65536,
			// so the alarm stays on through Round 66535.
			bool alarm = (P.AlarmRound + 32768 * P.Rank > Round);
			// TestPhase takes a new number before each stage of the pass, so its current value
			// shows the last stage entered.
			TestPhase = 44;
			for (x = 0; x < P.P.Count; x++) // Manage Units
			{
				ClientGUI1.Peon p = (ClientGUI1.Peon)P.P[x];
				ClientGUI1.PeonTyp pT = (ClientGUI1.PeonTyp)PT[p.Typ];
				if (p.Live > 0)
				{
					// A single wounded elite archer turns the alarm on for this pass, even when
					// AlarmRound has expired.
					if (p.Typ == ClientGUI1.PEON_ELITEARCHER && p.Live < p.MaxLive)
						alarm = true;
					if (!pT.bMarine && pT.bWorker)
					{
						loworkers++;
						switch (p.Typ)	//Auftragsmanagement
						{
							case ClientGUI1.PEON_PEON:
								// A plain peon counts as an idle worker only when it stands on its
								// destination and has no waypoints. Moving peons still count
								// toward loworkers.
								if ((p.DX == p.X) && (p.DY == p.Y) && p.WP.Count==0)
								{
									workers++;
									// Any x beyond MAX_Lab + 2 * Ocean is treated as dungeon land.
									// Idle workers there are counted both here and in workers.
									if (p.X > MAX_Lab + 2 * Ocean)
										dungeonWorkers++;
								}
							break;
							case 1:
								lumberjacks++;
							break;
							case ClientGUI1.PEON_BUILDER:
								builder++;
								// A builder in status 8 with no resource close by is turned back
								// into a plain peon with status 1. The changed peon must be stored
								// back into P.P[x] for the change to last.
								if (p.Status == 8)
									if (ResourceCloseBy(p.X,p.Y) < 0)
									{
										p.Status = 1;
										p.Typ = ClientGUI1.PEON_PEON;
										P.P[x] = p;
										if (DETAIL > 2) Report("KI" + nr + "Endless Builder stopped" + p.Name);
									}
							break;
							case ClientGUI1.PEON_SOILER:
								soiler++;
							break;
							case ClientGUI1.PEON_HARVESTER:
								harvester++;
							break;
						}
					}
					if (pT.bMarine)
					{
						marines++;
						if (pT.bWorker)
							marineWorkers++;
					}
					// Military means neither a worker nor a marine. Of these, only units with
					// Damage above zero that stand idle feed iMilitIdle, the count later used for
					// guarding, attacks and discovery.
					if (!pT.bWorker && !pT.bMarine)
					{
						iMilit++;//außer peon,builder,marine-militär
						if (p.X > MAX_Lab + 2 * Ocean)	//Militär im Dungeon
							iDungeonMilit++;
						if ((p.DX == p.X) && (p.DY == p.Y) && p.WP.Count==0 && pT.Damage > 0)
							iMilitIdle++;//Kampfeinheiten in BackOut
						if (p.Typ == 12)
							windows++;
						if (p.Typ == 73)
							watchtowers++;
						if (p.Typ == 13)
							scouts++;
						if (pT.bStealth)
							stealthUnits++;
					}
					units++;
					if (pT.bHealer)
						healers++;
				}
			}//for peons

			// KI : plane Ausstoß ------------------ Zieleinheiten erstellen

			temp = loworkers;
			// The ifs run in order and each later one overrides the earlier ones, so temp is half
			// of loworkers below 20, equal to it from 20 to 50, double above 50, triple above 75
			// and four times above 100. For example, 80 workers give 240, an alarm doubles that to
			// 480, and AlarmTyp 2 doubles it again to 960.
			if (loworkers < 20)
				temp = loworkers/2;
			if (loworkers > 50)
				temp = loworkers*2;
			if (loworkers > 75)
				temp = loworkers*3;
			if (loworkers > 100)
				temp = loworkers*4;

			// temp is the military target. Barracks, magic tower, yard, knight hall, stable,
			// alchemy and pub stop queuing units once iMilit reaches it, unless an alarm lets some
			// of them keep going.
			if (alarm)	// bei Angriff doppelter Ausstoß
				temp*=2;
			if (P.AlarmTyp == 2)
				temp*=2;
			TestPhase = 45;
			for (x = 0; x < P.T.Count; x++) // Manage TC/Camps/Mines
			{
				ClientGUI1.TC T = (ClientGUI1.TC)P.T[x];
				if (T.Live > 0)
				{
					ClientGUI1.TCTyp tCT = (ClientGUI1.TCTyp)TCT[T.Typ];
					ClientGUI1.PeonTyp pT;
					buildings++;

					// Adding the list index x staggers the repair checks. For example, at Round
					// 4094 only the building at index 2 is due, since 4096 % 2048 is 0.
					if (((Round+x) % 2048)==0)	// repair
						if (T.Live < tCT.MaxStructure)
						{
							SendWorker(nr,T.X,T.Y,ClientGUI1.PEON_BUILDER,ClientGUI1.BUILD_REPAIR);
							SendTo(nr,T.X + 2,T.Y,ClientGUI1.KI_WALKTO);
						}
					switch(T.Typ)
					{
						case ClientGUI1.TC_TOWNCENTER:// TownCenter
							// For 1000 rounds after an alarm the divisor drops to 2, which halves
							// the military count needed before more peons are made.
							int divisor = 4;
							if (P.AlarmRound + 1000 > Round)
								divisor = 2;
							if (T.NextPeonTyp == ClientGUI1.PEON_NONE && P.Status == 1)
							{
								// With 20 workers and divisor 4, the town center trains a new peon
								// only when there are more than 5 military units or food above
								// Rank * 1000. In both cases fewer than 10 idle peons must be
								// present.
								if (iMilit > loworkers / divisor || P.Food > P.Rank * 1000)
									if (workers < 10)
									{
										surr = ClientGUI1.PEON_PEON;
										switch(P.Rank)
										{
										case 0:
											if (RandNext(4) == 0)
												surr = 44 + Round % 2;
											break;
										case 1:
											if (RandNext(4) == 0)
												surr = 44 + Round % 2;
											break;
										case 2:
										case 3:
										case 4:
											if (RandNext(3) == 0)
												surr = 44 + Round % 2;
											break;
										case 5:
											if (RandNext(2) == 0)
												surr = 44 + Round % 2;
											if (RandNext(8) == 0 && !P.bKing)
												surr = 48;
											break;
										// The random checks run in order and a later hit replaces
										// an earlier one, so at rank 6 a hit for type 63 wins over
										// 48, and 48 wins over 44 or 45.
										case 6:
											if (RandNext(2) == 0)
												surr = 44 + Round % 2;
											if (RandNext(16) == 0 && !P.bKing)
												surr = 48;
											if (RandNext(8) == 0 && !P.bPrince)
												surr = 63;
											break;
										}
										pT = (ClientGUI1.PeonTyp)PT[surr];
										// The town center pays only food. Gold and iron are not
										// checked for its units.
										if (P.Food >= pT.CostFood && units < P.PeonsMax && P.Status == 1)
										{
											P.Food = P.Food-pT.CostFood;
											T.NextPeonTyp = surr;
											T.CountDown = pT.ProductionTime;
											P.T[x] = T;
											if (DETAIL > 0) Report("KI"+nr + " Create:" +pT.Name);
										}
									}
							}
							townCenters++;
							if (T.X > MAX_Lab+2*Ocean)	// TC im Dungeon
								dungeonTownCenters++;
						break;
						case 1:
							hasBarracks = true;
							// Unlike the town center, the barracks ignores the worker ratio and
							// keeps producing under alarm even past temp. For example, at rank 1
							// it picks type 8 when gold exceeds iron, otherwise type 16 or the
							// default 7 at random. Ranks above 6 keep type 7.
							if (T.NextPeonTyp == ClientGUI1.PEON_NONE && P.Status == 1 && (iMilit < temp || alarm))
							{
								surr = 7;
								switch (P.Rank)
								{
									case 0:
										if (P.Gold > P.Iron)
											surr = 8;
										break;
									case 1:
										if (P.Gold > P.Iron)
											surr = 8;
										else if (RandNext(2) == 0)
											surr = 16;
										break;
									case 2:
										if (RandNext(2) == 0)
											surr = 16;
										else
											surr = 23;
										break;
									case 3:
									case 4:
									case 5:
									case 6:
										if (RandNext(2) == 0)
											surr = 33;
										else
											surr = 23;
										break;
								}
								pT = (ClientGUI1.PeonTyp)PT[surr];
								if (P.Food >= pT.CostFood && P.Iron >= pT.CostIron && P.Gold >= pT.CostGold && units < P.PeonsMax && P.Status == 1)
								{
									P.Food = P.Food - pT.CostFood;
									P.Gold = P.Gold - pT.CostGold;
									P.Iron = P.Iron - pT.CostIron;
									T.NextPeonTyp = surr;
									T.CountDown = pT.ProductionTime;
									P.T[x] = T;
									if (DETAIL > 0) Report("KI" + nr + " Create:" + pT.Name);
								}
							}
						break;
						case 2:// Defence
							hasMagicTower = true;
							if (T.NextPeonTyp == ClientGUI1.PEON_NONE && P.Status == 1 && iMilit < temp)
							{
								// -1 marks that no unit was chosen. The window check runs after
								// the watchtower check, so a window choice replaces a watchtower
								// choice.
								surr = -1;
								if (P.Gold > P.Iron)
								{
									if (RandNext(2) == 0)
										if (watchtowers < iMilit / 15)
											surr = 73;
									if (RandNext(3) == 0)
										if (windows < iMilit / 25)
										{
											surr = 12;
										}
								}
								bool produce = true;
								if (P.Gold > P.Iron)
									switch (RandNext(3))
									{
										case 1:
											// Every matching type overwrites surr, so the highest
											// PT index whose white magic level equals the player's
											// wins. With no match, surr keeps the earlier choice.
											// Case 0 of the outer switch leaves that earlier
											// choice alone.
											for (i = 0; i < PT.Count; i++)
											{
												ClientGUI1.PeonTyp tempPT = (ClientGUI1.PeonTyp)PT[i];
												if (tempPT.bMagic && tempPT.MinBlackMagic == 0 && tempPT.MinWhiteMagic == P.WhiteMagic)
													surr = i;
											}
											break;
										case 2://Whitemagic forschen 
											if (P.WhiteMagic < P.Rank && P.WhiteMagic < 7)
											{
												produce = false;
												// The cost grows with the level. At WhiteMagic 2
												// this costs 150 gold and 15 power. produce is set
												// to false before the payment check, so a pass that
												// tries research queues no unit, even when the
												// player cannot pay.
												int costGold = 50 * (1 + P.WhiteMagic);
												int costPower = 5 + 5 * P.WhiteMagic;
												int costIron = 0;

												if (P.Iron >= costIron && P.Gold >= costGold && P.Power >= costPower)
												{
													P.Gold -= costGold;
													P.Iron -= costIron;
													P.Power -= costPower;
													P.WhiteMagic++;
													Report("KI" + nr + "WhiteMagic:" + P.WhiteMagic);
												}
											}
											else
												for (i = 0; i < PT.Count; i++)
												{
													ClientGUI1.PeonTyp tempPT = (ClientGUI1.PeonTyp)PT[i];
													if (tempPT.bMagic && tempPT.MinBlackMagic == 0 && tempPT.MinWhiteMagic == P.WhiteMagic)
														surr = i;
												}
											break;
									}
								else
								{
									// When iron is at least equal to gold, the tower follows the
									// black magic line instead. Its research is paid with iron, 50
									// * (1 + BlackMagic), in place of gold.
									switch (RandNext(2))
									{
										case 0:
											for (i = 0; i < PT.Count; i++)
											{
												ClientGUI1.PeonTyp tempPT = (ClientGUI1.PeonTyp)PT[i];
												if (tempPT.bMagic && tempPT.MinBlackMagic == P.BlackMagic && tempPT.MinWhiteMagic == 0)
													surr = i;
											}
											break;
										case 1: //Blackmagic forschen
											if (P.BlackMagic < P.Rank && P.BlackMagic < 7)
											{
												produce = false;
												int costGold = 0;
												int costPower = 5 + 5 * P.BlackMagic;
												int costIron = 50 * (1 + P.BlackMagic);
												if (P.Iron >= costIron && P.Gold >= costGold && P.Power >= costPower)
												{
													P.Gold -= costGold;
													P.Iron -= costIron;
													P.Power -= costPower;
													P.BlackMagic++;
													Report("KI" + nr + "BlackMagic:" + P.BlackMagic);
												}
											}
											else
												for (i = 0; i < PT.Count; i++)
												{
													ClientGUI1.PeonTyp tempPT = (ClientGUI1.PeonTyp)PT[i];
													if (tempPT.bMagic && tempPT.MinBlackMagic == P.BlackMagic && tempPT.MinWhiteMagic == 0)
														surr = i;
												}
											break;
									}	
								}
								// Type 12 is dropped when healers already exceed a tenth of the
								// military, and type 73 when watchtowers already do. A surr still
								// at -1 means nothing was chosen.
								if (surr == 12 && healers > iMilit / 10)
									produce = false;
								if (surr == 73 && watchtowers > iMilit / 10)
									produce = false;
								if (surr == -1)
									produce = false;
								if (produce)
								{
									pT = (ClientGUI1.PeonTyp)PT[surr];
									if (P.Food >= pT.CostFood && P.Iron >= pT.CostIron && P.Gold >= pT.CostGold && units < P.PeonsMax && P.Power >= pT.CostMagic)
									{
										P.Food = P.Food - pT.CostFood;
										P.Gold = P.Gold - pT.CostGold;
										P.Iron = P.Iron - pT.CostIron;
										P.Power = P.Power - pT.CostMagic;
										T.NextPeonTyp = surr;
										T.CountDown = pT.ProductionTime;
										P.T[x] = T;
										if (DETAIL > 0) Report("KI" + nr + " Create:" + pT.Name);
									}
								}
							}
						break;
						case 3:
							storages++;
						break;
						case 4:
							// Scouts are made only at rank 0, one more than a tenth of the
							// military. For example, 25 military units allow up to 2 scouts.
							if (T.NextPeonTyp == ClientGUI1.PEON_NONE && P.Status == 1 && scouts < iMilit / 10 + 1 && P.Rank == 0)
							{
								surr = 13;
								pT = (ClientGUI1.PeonTyp)PT[surr];
								if (P.Food >= pT.CostFood && units < P.PeonsMax && P.Status == 1)
								{
									P.Food = P.Food - pT.CostFood;
									T.NextPeonTyp = surr;
									T.CountDown = pT.ProductionTime;
									P.T[x] = T;
									if (DETAIL > 0) Report("KI" + nr + " Create:" + pT.Name);
								}
							}
						break;
						case 6:
							lumberCamps++;
						break;
						case 7:
							hasMarket = true;
						break;
						case 8:// Yard
							hasYard = true;
							if (T.NextPeonTyp == ClientGUI1.PEON_NONE && P.Status == 1 && iMilit < temp)
							{
								surr = 27;
								switch (P.iArcherResearched)
								{
									case 1:
										surr = 32;
										break;
									case 2:
										surr = 39;
										break;
									case 3:
										surr = 46;
										break;
								}
								pT = (ClientGUI1.PeonTyp)PT[surr];
								// Wood and gold must exceed the cost by 500, so queuing an archer
								// leaves at least 500 of each in stock.
								if (P.Wood >= pT.CostWood + 500 && P.Iron >= pT.CostIron && P.Gold >= pT.CostGold + 500 && units < P.PeonsMax && P.Power >= pT.CostMagic)
								{
									P.Wood = P.Wood - pT.CostWood;
									P.Gold = P.Gold - pT.CostGold;
									P.Iron = P.Iron - pT.CostIron;
									P.Power = P.Power - pT.CostMagic;

									T.NextPeonTyp = surr;
									T.CountDown = pT.ProductionTime;
									P.T[x] = T;
									if (DETAIL > 0) Report("KI" + nr + " Create:" + pT.Name);
								}
								// The archer upgrade needs a rank more than two above the current
								// level, and the upgrade index is 55 plus that level. For example,
								// rank 3 at level 0 buys UT[55], and rank 4 then allows UT[56].
								// This sits inside the idle-yard block, so it also needs iMilit
								// below temp.
								if (P.Rank > P.iArcherResearched + 2 && P.iArcherResearched < 3)
								{
									int Kind = 55 + P.iArcherResearched;
									ClientGUI1.UpgradeTyp uT = (ClientGUI1.UpgradeTyp)UT[Kind];
									if (P.Wood >= uT.CostWood && P.Gold >= uT.CostGold)
									{
										P.Wood -= uT.CostWood;
										P.Gold -= uT.CostGold;
										P.iArcherResearched++;
										Report("ArcherUpgrade" + uT.Name);
									}
								}
							}
						break;
						case 9: //Management Soiler, Harvester
							iWindMill++;
							// Each mill checks its neighbour tile once every 128 rounds, staggered
							// by its list index.
							if ((Round + x) % 128 == 0)
							{
								int nummer = (int)gameBoard[T.X + 2, T.Y].Ground;
								if (nummer >= 50000 && nummer < 60000)	//Res. ist daneben
								{
									// Ground values from 50000 to 59999 name a resource by offset.
									// For example, 50012 refers to RES[12]. Other values mean no
									// resource lies beside the mill.
									int index = nummer - 50000;
									ClientGUI1.Resource Res = (ClientGUI1.Resource)RES[index];
									switch (Res.Typ)
									{
										case GROUND_WAVE:
											// soiler and harvester are totals from the first loop,
											// but iWindMill grows as mills are met in P.T. An
											// earlier mill in the list therefore sees a smaller
											// limit, 2 at the first mill for soilers. With <=, one
											// more worker is sent even when the count equals the
											// limit.
											if (soiler <= iWindMill * 2)
											{
												SendWorker(nr, T.X + 2, T.Y, ClientGUI1.PEON_SOILER);
												Report("KI" + nr + " soiler");
											}
											break;
										case GROUND_MANA:	//Mana
											if (harvester <= iWindMill * 3)
											{
												SendWorker(nr, T.X + 2, T.Y, ClientGUI1.PEON_HARVESTER);
												Report("KI" + nr + " harvester");
											}
											break;
									}
								}
							}
						break;
						case 20:
							dungeonMines++;
						break;
						case 23:
							knightHalls++;
							if (T.NextPeonTyp == ClientGUI1.PEON_NONE && P.Status == 1 && (iMilit < temp || alarm))
							{
								surr = 30;
								switch (P.iKnightResearched)
								{
									case 1:
										surr = 40;
									break;
									case 2:
										surr = 47;
									break;
									case 3:
										surr = 52;
									break;
								}
								// When RandNext(2) returns 0, rank 4 takes type 41 in place of the
								// researched type, and rank 5 or higher ends on 53 because that
								// check runs last.
								if (RandNext(2)==0)
								{
									if (P.Rank >= 4)
										surr = 41;
									if (P.Rank >= 5)
										surr = 53;
								}
								pT = (ClientGUI1.PeonTyp)PT[surr];
								if (P.Wood >= pT.CostWood + 500 && P.Food >= pT.CostFood && P.Iron >= pT.CostIron + 500 && P.Gold >= pT.CostGold + 500 && units < P.PeonsMax && P.Power >= pT.CostMagic)
								{
									P.Wood = P.Wood-pT.CostWood;
									P.Food = P.Food-pT.CostFood;
									P.Gold = P.Gold-pT.CostGold;
									P.Iron = P.Iron-pT.CostIron;
									P.Power = P.Power - pT.CostMagic;

									T.NextPeonTyp = surr;
									T.CountDown = pT.ProductionTime;
									P.T[x] = T;
									if (DETAIL > 0) Report("KI"+nr + " Create:" +pT.Name);
								}
								//Schulung?
								//Elitekrieger
								if (P.Rank > P.iKnightResearched + 3 && P.iKnightResearched < 3)
								{
									int Kind = 59 + P.iKnightResearched;
									ClientGUI1.UpgradeTyp uT = (ClientGUI1.UpgradeTyp)UT[Kind];
									if (P.Iron >= uT.CostIron && P.Food >= uT.CostFood)
									{
										P.Iron = P.Iron-uT.CostIron;
										P.Food = P.Food-uT.CostFood;
										P.iKnightResearched++;
										Report("KnightUpgrade" + uT.Name);
									}
								}
							}
						break;
						case 30:// Stables
							hasStable = true;
							if (T.NextPeonTyp == ClientGUI1.PEON_NONE && P.Status == 1 && (iMilit < temp || alarm))
							{
								surr = 37;
								pT = (ClientGUI1.PeonTyp)PT[surr];
								if (P.Food >= pT.CostFood && P.Iron >= pT.CostIron + 500 && P.Gold >= pT.CostGold + 500 && units < P.PeonsMax && P.Power >= pT.CostMagic)
								{
									P.Food = P.Food - pT.CostFood;
									P.Gold = P.Gold - pT.CostGold;
									P.Iron = P.Iron - pT.CostIron;
									P.Power = P.Power - pT.CostMagic;
									T.NextPeonTyp = surr;
									T.CountDown = pT.ProductionTime;
									P.T[x] = T;
									Report("KIStable" + pT.Name);
								}
							}
						break;
						case 32:// Alchemy
							hasAlchemy = true;
							// Outside an alarm, alchemy units are ordered only on rounds that are
							// multiples of 2048. Stealth units stay below temp / 6 in any case, so
							// a temp of 30 allows at most 4.
							if ((T.NextPeonTyp == ClientGUI1.PEON_NONE && P.Status==1)
								&& ((iMilit < temp && Round % 2048 == 0) || alarm)
								&& stealthUnits < temp/6)
							{
								surr = 95;
								if (P.Rank >= 4) surr = 93;
								// The break leaves the switch, so this building orders nothing
								// while five units of the chosen type exist.
								if ((int)P.UnitCtr[surr] >= 5)	//nur 5
									break;
								pT = (ClientGUI1.PeonTyp)PT[surr];
								if (P.Food >= pT.CostFood && P.Iron >= pT.CostIron + 500 && P.Gold >= pT.CostGold + 500 && units < P.PeonsMax && P.Power >= pT.CostMagic)
								{
									P.Food = P.Food - pT.CostFood;
									P.Gold = P.Gold - pT.CostGold;
									P.Iron = P.Iron - pT.CostIron;
									P.Power = P.Power - pT.CostMagic;
									T.NextPeonTyp = surr;
									T.CountDown = pT.ProductionTime;
									P.T[x] = T;
									Report("KIAlchemy" + pT.Name);
								}
							}
						break;
						case 53:// Pub
							hasPub = true;
							if (T.NextPeonTyp == ClientGUI1.PEON_NONE && P.Status == 1 && iMilit < temp)
							{
								surr = -1;
								switch(P.Rank)
								{
									case 3:
										surr = 72;
									break;
									case 4:
										surr = 61;
									break;
									case 5:
										surr = 62;
									break;
									case 6:
									case 7:
										surr = 65;
									break;
								}
								// Ranks 0 to 2 leave surr at -1, so the pub orders nothing at
								// those ranks.
								if (surr>0)
								{
									pT = (ClientGUI1.PeonTyp)PT[surr];
									if (P.Wood >= pT.CostWood + 500 && P.Food >= pT.CostFood + 500 && P.Iron >= pT.CostIron + 500 && P.Gold >= pT.CostGold + 500 && units < P.PeonsMax && P.Power >= pT.CostMagic)
									{
										P.Wood = P.Wood-pT.CostWood;
										P.Food = P.Food-pT.CostFood;
										P.Gold = P.Gold-pT.CostGold;
										P.Iron = P.Iron-pT.CostIron;
										P.Power = P.Power - pT.CostMagic;

										T.NextPeonTyp = surr;
										T.CountDown = pT.ProductionTime;
										P.T[x] = T;
										Report("KIPub" + pT.Name);
									}
								}
							}
						break;
						case 54:// Harbor
							hasHarbor = true;
							// The harbor keeps building ships until marines reach a tenth of all
							// units or 5 + Rank, whichever is higher. For example, rank 2 with 40
							// units stops at 7 marines.
							if ((marines < units / 10 || marines < 5 + P.Rank) && T.NextPeonTyp == ClientGUI1.PEON_NONE)
							{
								surr = 66;
								switch (P.Rank)
								{
									case 2:
										if (RandNext(7) == 0) surr = 67;
										break;
									case 3:
										if (RandNext(6) == 0) surr = 68;
										break;
									case 4:
										if (RandNext(5) == 0) surr = 69;
										break;
									case 5:
									case 6:
										if (RandNext(4) == 0) surr = 70;
										break;
								}
								pT = (ClientGUI1.PeonTyp)PT[surr];
								if (P.Food >= pT.CostFood && P.Wood >= pT.CostWood && P.Iron >= pT.CostIron && P.Gold >= pT.CostGold && units < P.PeonsMax && P.Status == 1)
								{
									P.Food = P.Food-pT.CostFood;
									P.Wood = P.Wood-pT.CostWood;
									P.Gold = P.Gold-pT.CostGold;
									P.Iron = P.Iron-pT.CostIron;

									T.NextPeonTyp = surr;
									T.CountDown = pT.ProductionTime;
									// If the rally tile at DX, DY is taken, a free sea position is
									// searched from the harbor's own X, Y. The new rally point is
									// stored in T before T is written back.
									if (!FreePeon(T.DX,T.DY,false,true)) //Sammelpunkt belegt: 
									{
										int xx=T.X,yy=T.Y;
										if (FindFreeSeaPos(ref xx,ref yy))
										{
											T.DX = xx; T.DY = yy;
											Report("Neuer Auslagerpunkt");
										}
									}
									P.T[x] = T;
									if (DETAIL > 0) Report("KI" + nr + " Create:" +pT.Name);
								}
							}
						break;
						case 60:
						case 61:
						case 62:
						case 63:
							gates++;
						break;
						case 70:
							manaMines++;
						break;
					}
				}//lebendiges TC
			}//for TC restliche gebäude
			// P is written back so that the build and worker helpers below, which get only nr,
			// read the new stocks and production queues.
			Player[nr] = P;
			TestPhase = 46;
			// units / 10 is clamped to 4..5, then small armies override it. 30 units give 3,
			// raised to 4. 70 units give 7, cut to 5. 7 units give 2, and 3 units give 1. Idle
			// workers above this reserve are the ones free for building and jobs.
			reserve = units/10;
			if (reserve > 5) reserve = 5;
			if (reserve < 4) reserve = 4;
			if (units < 10) reserve = 2;
			if (units < 5) reserve = 1;

			// The builder cap is 2, 3 above 20 units and 4 above 50 units.
			maxBuilders = 2;
			if (units > 20)
				maxBuilders++;
			if (units > 50)
				maxBuilders++;
			surrx = P.x;
			surry = P.y;
			if (workers > reserve && builder < maxBuilders)
			{
				if (P.T.Count > 0)
				{
					// The build site defaults to the first building in P.T, or to P.x, P.y when
					// there are none. With several town centers, one of them is chosen at random.
					ClientGUI1.TC tempTC = (ClientGUI1.TC)P.T[0];
					surrx = tempTC.X;
					surry = tempTC.Y;
					if (townCenters > 1)
					{
						int pick;
						// pick is drawn from 0 to townCenters-1 and the loop stops once it passes
						// 0, so a pick of n takes the (n+1)th town centre of P.T as the site.
						for (pick = RandNext(townCenters), i = 0; (pick >= 0) && (i < P.T.Count); i++)
						{
							tempTC = (ClientGUI1.TC)P.T[i];
							if (tempTC.Typ == ClientGUI1.TC_TOWNCENTER)
							{
								pick--;
								surrx = tempTC.X;
								surry = tempTC.Y;
							}
						}
					}
				}
				TestPhase = 140;
				// Only the first condition that holds in this chain orders a building, so each
				// pass asks for at most one, in priority order. Gate type 60 + nr gives each
				// player its own gate type, matching the cases 60 to 63 counted above. For
				// example, 32 buildings want 2 gates, 1 dungeon mine and 1 lumber camp.
				if (bNomad && P.T.Count == 0) //Nomaden-TC bei Ausfall
					BuildKI(nr,surrx,surry,ClientGUI1.TC_TOWNCENTER,8);
				else if (gates < buildings / 16 && builder == 0)
					BuildKI(nr,surrx,surry,60 + nr,3,true);
				else if (dungeonMines < buildings / 32 && P.Rank >= 1)
					BuildKI(nr,surrx,surry,20,3);
				else if (lumberCamps < buildings / 48 + 1)
				{
					int wx=surrx,wy=surry;
					FindWood(nr,ref wx,ref wy);

					BuildKI(nr,wx,wy,6,4);
				}
				else
				{
					TestPhase = 14100;
					// When units are within 3 of PeonsMax, the rank alone picks what to build.
					// Ranks above 6 order nothing in this branch.
					if (units >= P.PeonsMax - 3)
					{
						switch (P.Rank)
						{
							case 0:
								BuildKI(nr, surrx, surry, 4, 3);
								break;
							case 1:
							case 2:
								BuildKI(nr, surrx, surry, 12, 3);
								break;
							case 3:
							case 4:
								BuildKI(nr, surrx, surry, 13, 3);
								break;
							case 5:
							case 6:
								BuildKI(nr, surrx, surry, 10, 3);
								break;
						}
					}
					else if (!hasBarracks || units > 50 && iMilit < 10)
						BuildKI(nr, surrx, surry, 1, 4);
					else if (!hasMagicTower)
						BuildKI(nr, surrx, surry, 2, 4);
					else if (storages < buildings / 10 && builder == 0)
					{
						int rx=surrx,ry=surry;
						switch (storages % 3)
						{
							case 0:
								FindStone(nr, ref rx, ref ry);
								break;
							case 1:
								FindGold(nr, ref rx, ref ry);
								break;
							case 2:
								FindIron(nr, ref rx, ref ry);
								break;
						}
						BuildStorageKI(nr, rx, ry, 3);
					}
					else if (P.Rank >= 1 && !hasHarbor)
						BuildKI(nr, surrx, surry, 54, 3);
					else if (P.Rank >= 1 && !hasAlchemy)
						BuildKI(nr,surrx,surry,32,3);
					else if (P.Rank >= 2 && iWindMill < P.Rank)
						BuildKI(nr, surrx, surry, 9, 3);
					else if (P.Rank >= 2 && !hasYard)
						BuildKI(nr, surrx, surry, 8, 3);
					else if (P.Rank >= 3 && !hasPub)
					{
						if (nr == 1)
							Report("Break");
						BuildKI(nr, surrx, surry, 53, 5);
					}
					else if (P.Rank >= 3 && knightHalls == 0)
						BuildKI(nr,surrx,surry,23,6);
					else if (P.Rank >= 4 && !hasStable)
						BuildKI(nr, surrx, surry, 30, 5);
					else if (P.Rank >= 5 && !hasMarket)
						BuildKI(nr, surrx, surry, 7, 4);
					else if (P.Rank >= 2 && dungeonTownCenters < 1 && dungeonWorkers > 2)
					{
						int px = 0;
						int py = 0;
						// Each player gets a fixed island spot in its own quadrant, shifted right
						// by MAX_Lab + Ocean into the dungeon range. With MAX_Lab 200 and Ocean
						// 20, player 0 gets size 50 and px 80, so the x passed is 300. That is
						// past the dungeon limit of 240 used above.
						int size = MAX_Lab / 4;// Größe der Inseln
						switch (nr)
						{
							case 0:
								px = Ocean + size + 10;
								py = Ocean + size + 10;
								break;
							case 1:
								px = Ocean + 3 * size - 10;
								py = Ocean + size + 10;
								break;
							case 2:
								px = Ocean + 3 * size - 10;
								py = Ocean + 3 * size - 10;
								break;
							case 3:
								px = Ocean + size + 10;
								py = Ocean + 3 * size - 10;
								break;
						}
						BuildTCKI(nr, px + MAX_Lab + Ocean, py, 4);
					}
					else if (P.Rank >= 2 && townCenters < P.Rank - 1)
						BuildTCKI(nr, surrx, surry, 4);
					else if (P.Rank >= 2 && P.Gold > 500 && P.Stone > 900 && GetNumTC(nr, 64) == 0)
						BuildKI(nr, surrx, surry, 64, 8);
					else if (Round % 8192 == 1024 && P.Wood < P.Rank * 1000 && P.Wood > 200 && lumberjacks > 9)
						BuildKI(nr,surrx,surry,21,1);
					else if (P.Rank == 0 || P.Rank == 2)
						BuildKI(nr,surrx,surry,5,2,true);
					else if (P.Rank == 1)
					{
						if (manaMines < P.T.Count / 10)
							BuildKI(nr,surrx,surry,70,2,true);
					}
					else if (P.Rank >= 3)
					{
						// At rank 3 and above, knight halls are added until they match the town
						// centers. After that, a magic tower is ordered only while Round is below
						// 5000.
						if (knightHalls < townCenters)
							BuildKI(nr,surrx,surry,23,4,true);
						else if (Round / 5000 == 0)
							BuildKI(nr,surrx,surry,2,4);
					}
				}
			}
			else
			{
				TestPhase = 141;
				// With too few idle workers and no builder, DropOut runs once every 1024 rounds,
				// on the round where Round % 1024 is 768.
				if (workers <= units / 20 && builder == 0
					&& loworkers > 1)
				{
					if ((Round % 1024) == 768)
						DropOut(nr);
				}
			}
			TestPhase = 142;
			// Guarding needs more than 5 + Rank idle fighters, at least 100 rounds since the last
			// alarm, and idle fighters above a quarter of the military. Rank 0 skips the count
			// tests. For example, rank 2 needs 8 idle fighters.
			if ((iMilitIdle > 5 + P.Rank && iMilitIdle>0) || (P.Rank == 0))
			{
				if (P.AlarmRound + 100 < Round)
				{
					TestPhase = 143;
					if (iMilitIdle > iMilit / 4 || P.Rank == 0)
						GuardKI(nr);
					TestPhase = 144;
				}
			}
			TestPhase = 47; // Manage Peons

			// P is reloaded because the build and guard helpers above work on Player[nr] itself.
			P = (ClientGUI1.PlayerTyp)Player[nr];

			workers = 0;
			loworkers = 0;
			builder = 0;
			soiler = 0;
			harvester = 0;
			lumberjacks = 0;
			int farmers, miners;
			farmers = 0;
			miners = 0;
			int stoneRes = 0, goldRes = 0, ironRes = 0;

			for (x = 0; x < P.P.Count; x++)
			{
				ClientGUI1.Peon pX = (ClientGUI1.Peon)P.P[x];
				ClientGUI1.PeonTyp pT = (ClientGUI1.PeonTyp)PT[pX.Typ];

				if (pX.Live > 0 && !pT.bMarine && pT.bWorker)
				{
					loworkers++;
					switch (pX.Typ)
					{
						case ClientGUI1.PEON_PEON:
							// Idle workers in the dungeon are counted apart, so they do not feed
							// the reserve; the dungeon town center rule above counts them in the
							// first loop.
							if ((pX.DX == pX.X) && (pX.DY == pX.Y) && pX.WP.Count == 0)
								if (pX.X > MAX_Lab + 2 * Ocean)
									dungeonWorkers++;
								else
									workers++;
							break;
						case 1:
							lumberjacks++;
							break;
						case 2:
							miners++;
							// Middle values from 50000 to 59999 name a RES entry by offset. A
							// miner on any other tile counts toward miners but toward none of the
							// three resource totals.
							if ((int)gameBoard[pX.ResX, pX.ResY].Middle >= 50000 && (int)gameBoard[pX.ResX, pX.ResY].Middle < 60000)
							{
								Resource res = (Resource)RES[(int)gameBoard[pX.ResX, pX.ResY].Middle - 50000];
								switch (res.Typ)
								{
									case 1:
										stoneRes++;
										break;
									case 2:
										goldRes++;
										break;
									case 3:
										ironRes++;
										break;
								}
							}
							break;
						case 3:
						case 5:
							farmers++;
							break;
						case 4:
							// A worker of type 4 facing a monster, marked by EnemyTribe -1, counts
							// as a farmer only when that monster's type is not aggressive.
							if (pX.EnemyTribe == -1)
							{
								ClientGUI1.MonsterTyp m = (ClientGUI1.MonsterTyp)Monster[pX.EnemyPeon];
								ClientGUI1.TMonsterTyp mT = (ClientGUI1.TMonsterTyp)MT[m.Typ];
								if (mT.bAgressive == false)
									farmers++;
							}
							break;
						case ClientGUI1.PEON_BUILDER:
							builder++;
							break;
						case ClientGUI1.PEON_SOILER:
							soiler++;
							break;
						case ClientGUI1.PEON_HARVESTER:
							harvester++;
							farmers++;
							break;
					}
				}
			}
			TestPhase = 48;

			// BEGIN Control Worker count
			if (nr == (Round / 32 % 4))
			{
				// This block runs only while (Round / 32) % 4 equals nr, so each player gets 32
				// rounds in turn and acts on every call in that window. For example, Round 100
				// gives 3, so player 3 acts. A player with buildings but no farmer always gets
				// food first.
				if (farmers == 0 && P.T.Count > 0)
					FoodKI(nr);
				else
					if (workers > reserve)
					{
						// Less wood means a smaller divisor and so more lumberjacks. For example,
						// 24 workers with 100 wood give share 3, so LumberKI is called while there
						// are fewer than 9 lumberjacks and wood is under 1000 + Rank * 500.
						share = 4;
						if (P.Wood < 200)
							share = 3;
						if (P.Wood > 500)
							share = 6;
						if (P.Wood > 1000)
							share = 8;

						if (lumberCamps > 0 && lumberjacks < 1 + loworkers / share && P.Status == 1 && P.Wood < 1000 + P.Rank * 500)
							LumberKI(nr);
						else
						{
							share = 4;
							if (workers > 5 && P.Food < 1000)
								share = 3;
							if (workers > 10 && P.Food < 2000)
								share = 2;
							if (P.Food > 3000)
								share = 4;

							// Food follows the same pattern. With 20 workers, 12 of them idle, and
							// 1500 food, share becomes 2, so FoodKI is called below 12 farmers.
							// Food above 3000 resets share to 4.
							if (farmers < 2 + loworkers / share && P.Food < 1500 + P.Rank * 1000)
								FoodKI(nr);
							else
								if (miners < 1 + loworkers / 3)
								{
									// Each resource is checked on its own, so one pass can call
									// several helpers. The last two checks give a second call,
									// toward 1 + loworkers / 12, to whichever of gold and iron is
									// lower.
									if (stoneRes < 1 + loworkers / 16)
										StoneKI(nr);
									if (goldRes < 1 + loworkers / 16)
										GoldKI(nr);
									if (ironRes < 1 + loworkers / 16)
										IronKI(nr);
									if (goldRes < 1 + loworkers / 12 && P.Gold < P.Iron)
										GoldKI(nr);
									if (ironRes < 1 + loworkers / 12 && P.Gold > P.Iron)
										IronKI(nr);
								}
						}
					}
				// Sea food is handled on every call inside the player's window, whatever the land
				// jobs did.
				SeaFoodKI(nr);
			}
			TestPhase = 49;
			P = (ClientGUI1.PlayerTyp)Player[nr];
			// UT[1 + Rank] holds the cost of the next rank. A rank-up needs more than 10 + Rank *
			// 10 units, for example 31 at rank 2, plus miners on both gold and iron.
			ClientGUI1.UpgradeTyp upRank = (ClientGUI1.UpgradeTyp)UT[1 + P.Rank];
			if (P.Rank < 6 && units > 10 + P.Rank*10)
			{
				if (goldRes > 0 && ironRes > 0)
				{
					if (farmers > 1 + P.Rank || P.Food >= upRank.CostFood)
					{
						bool one;
						one = (true);
						switch (P.Rank)
						{
							case 0:
								if (!hasMagicTower)
									one = (false);
								break;
							case 1:
								if (!hasHarbor)
									one = (false);
								if (marineWorkers < 7)
									one = (false);
								break;
							case 2:
								if (iWindMill < 2)
									one = (false);
								break;
							case 3:
								if (knightHalls == 0)
									one = (false);
								break;
							case 4:
								if (!hasStable)
									one = (false);
								break;
							case 5:
								if (!hasMarket)
									one = (false);
								break;
						}
						// temp still holds the military target worked out from the first loop's
						// worker count, so the army must reach half of it.
						if (iMilit < temp/2)//militärischer Druck
							one = (false);
						if (P.BuildingsInThisAge < 2)//mindestens 2 Gebäude dieses Zeitalter 
							one = (false);
						if (one)
						{
							if (P.Status != 2)
								Report("KI" + nr + " Zoom" + (P.Rank + 1) + "------------");
							// Status 2 blocks every unit order in the building loop, because each
							// of them needs Status 1. Stock then builds up until the rank can be
							// bought, or until a later pass finds a condition unmet and sets
							// Status back to 1.
							P.Status=2;
							if (upRank.CostFood <= P.Food && upRank.CostIron <= P.Iron && upRank.CostGold <= P.Gold)
							{
								P.Food = P.Food - upRank.CostFood;
								P.Gold = P.Gold - upRank.CostGold;
								P.Iron = P.Iron - upRank.CostIron;
								P.Rank = P.Rank + 1;
								// Each rank-up gives the first unit in P.P 2 more Veteran and 2
								// more Live.
								ClientGUI1.Peon tempPeon = (ClientGUI1.Peon)P.P[0];
								tempPeon.Veteran += 2;
								tempPeon.Live += 2;
								P.P[0] = tempPeon;
								Report("KI" + nr + " Level UP:" + P.Rank + "-------");
								P.BuildingsInThisAge = 0;
								P.Status = 1;
							}
						}
						else P.Status = 1;
					}
					else P.Status = 1;
				}
				else P.Status = 1;
			}//höher geht es eh nicht
			else P.Status = 1;
			Player[nr] = P;

			TestPhase = 50;
			if (Round % 1024 == 0)
			{
				// && binds tighter than ||, so bApokalypse alone starts an attack. Otherwise the
				// player needs rank above 5 and more than 9 + Rank * 5 idle fighters, checked once
				// every 1024 rounds.
				if (iMilitIdle > 9 + P.Rank * 5 && P.Rank > 5 || bApokalypse)
				{
					int attack=nr;
					switch (RandNext(2))
					{
						case 0:
							// Only the two neighbours are targeted. Player 2, for example, attacks
							// 3 or 1. The target must be activated, human and alive.
							attack = (nr + 1) % 4;
						break;
						case 1:
							attack = (nr + 3) % 4;
						break;
					}
					ClientGUI1.PlayerTyp tempPlayer = (ClientGUI1.PlayerTyp)Player[attack];
					if (tempPlayer.bActivated && !tempPlayer.bKI && tempPlayer.Live > 0)
					{
						Report("Tribe " + nr + " attacks " + attack);
						ClientGUI1.Peon tempPeon=(ClientGUI1.Peon)tempPlayer.P[0];
						// The attack goes ahead only when the target's first unit is outside the
						// dungeon x range.
						if (tempPeon.X < Ocean*2 + MAX_Lab)//nicht im Dungeon
						{
							SendUnit(nr,attack,0,10 + P.Rank*5);
							SendShipUnit(nr,attack,0,1 + P.Rank);
						}
					}
				}
			}
			P = (ClientGUI1.PlayerTyp)Player[nr];
			ClientGUI1.Peon pTemp;

			// BEGIN Regroup main force at king
			TestPhase = 52;
			pTemp = (ClientGUI1.Peon)P.P[0];
			// The first unit heads back to P.x, P.y while it is below full life, which is MaxLive
			// plus Veteran, but only when it stands still without waypoints, so a walk already
			// under way is not cut short.
			if (pTemp.Live < pTemp.MaxLive + pTemp.Veteran && StandStill(nr, 0) && pTemp.WP.Count == 0)	//Solange noch Leben geht es zurück und nicht mitten im Weg stehen
			{
				pTemp.DX = P.x;
				pTemp.DY = P.y;
				P.P[0] = pTemp;
				P = (ClientGUI1.PlayerTyp)Player[nr];
			}
			// END Regroup main force at king

			//Lady
			if (Round % 8192 == 0)
			{//Lady fährt zu randomTC
				// Every 8192 rounds, the first unit, while in status 1, moves next to a random
				// living building, unless there is an alarm or the building is of type 15 or 16.
				pTemp = (ClientGUI1.Peon)P.P[0];
				if (pTemp.Status == 1 && P.T.Count > 0 && alarm == false)
				{
					ClientGUI1.TC tempTC = (ClientGUI1.TC)P.T[RandNext(P.T.Count)];
					if (tempTC.Live > 0)
						if ((tempTC.Typ != 15) && (tempTC.Typ != 16))
						{
							pTemp.DX = tempTC.X + 2;
							pTemp.DY = tempTC.Y + 2;
							P.P[0] = pTemp;
							if (DETAIL > 1) Report("KI" + nr + " Lady move");
						}
				}
				// This research happens once per player, since the flag is set here. It turns
				// every living type 5 building into type 17 and changes its board tile to match.
				if (P.bTower2Researched == false && P.Rank >= 2 && P.Food > 300 && P.Stone > 250)
				{
					P.Food -= 300;
					P.Stone -= 250;
					P.bTower2Researched = true;
					for (x = 0; x < P.T.Count; x++)
					{
						ClientGUI1.TC tempTC = (ClientGUI1.TC)P.T[x];
						if (tempTC.Live > 0 && tempTC.Typ == 5)
						{
							ClientGUI1.TCTyp tC1 = (ClientGUI1.TCTyp)TCT[17];
							ClientGUI1.TCTyp tC2 = (ClientGUI1.TCTyp)TCT[5];

							gameBoard[tempTC.X, tempTC.Y].Middle = (ClientGUI1.TileIndex)tC1.Animation;
							tempTC.Typ = 17;
							// Live rises by the gap in maximum structure and is not refilled. For
							// example, a tower at 400 whose type goes from 500 to 800 maximum ends
							// at 700.
							tempTC.Live += tC1.MaxStructure - tC2.MaxStructure;
							P.T[x] = tempTC;
						}
					}
					Player[nr] = P;
				}
			}

			TestPhase = 53;
			//To Market
			if (Round % 128 == 32 * nr)
			{
				// Market trades happen on the round where Round % 128 equals 32 * nr, for example
				// rounds 64, 192 and so on for player 2, and only with a market.
				if (hasMarket)
				{
					P = (ClientGUI1.PlayerTyp)Player[nr];
					if (P.Food > P.Rank * 500 + 1000)
					{
						P.Food -= 100; //- NahrungsKosten
						// Each sale of 100 food brings FoodRate gold, and the rate then falls by
						// 1, never below 1. For example, 5, then 4, then 3. These rates are not
						// stored on P, so the drop carries into later sales.
						P.Gold += FoodRate;	//+Menge Gold
						if (FoodRate > 1)
							FoodRate--;
						if (DETAIL > 0) Report("KI" + nr + "Market:FoodSell");
					}
					if (P.Wood > P.Rank * 250 + 500)
					{
						P.Wood -= 100; //- HolzKosten
						P.Gold += WoodRate;	//+Menge Gold
						if (WoodRate > 1)
							WoodRate--;
						if (DETAIL > 0) Report("KI" + nr + "Market:WoodSell");
					}
					if (P.Gold > P.Rank * 250 + 500)
					{
						P.Gold -= 100;
						P.Iron += IronRate;
						if (IronRate > 1)
							IronRate--;
						if (DETAIL > 0) Report("KI" + nr + "Market:IronBuy");
					}
					Player[nr] = P;
				}
			}

			// to main group for discovery
			TestPhase = 51;
			// The offset of 16 keeps discovery off the player's market round. It runs only above
			// rank 3 and without an alarm.
			if (Round % 128 == 16 + 32 * nr && alarm == false && P.Rank > 3)
			{
				switch (RandNext(3))
				{
					case 0:
						if (P.Status == 1)
							if (P.Rank > 0)
								for (x = 0; x < iMilitIdle / 2; x++)
									Discover(nr);
						break;
					case 1:
						// Walks are ordered only after 5000 quiet rounds, and only when the tile
						// next to a randomly picked building or unit is free.
						if (P.AlarmRound + 5000 < Round && P.T.Count > 0)
						{
							ClientGUI1.TC tempTC = (ClientGUI1.TC)P.T[RandNext(P.T.Count)];
							if (tempTC.Live > 0 && FreePeon(tempTC.X + 2, tempTC.Y + 2, false, false))
							{
								SendTo(nr, tempTC.X + 2, tempTC.Y + 2, KI_WALKTO);
							}
						}
						break;
					case 2:
						if (P.AlarmRound + 5000 < Round)
						{
							ClientGUI1.Peon tempPeon = (ClientGUI1.Peon)(P.P[RandNext(P.P.Count)]);
							if (tempPeon.Live > 0 && FreePeon(tempPeon.X + 2, tempPeon.Y + 2, false, false))
							{
								SendTo(nr, tempPeon.X + 2, tempPeon.Y + 2, KI_WALKTO);
							}
						}
						break;
				}
			}//if Round....discovery

			// P is stored before the sea, yard and dungeon helpers run on their own staggered
			// rounds.
			Player[nr] = P;

			if (Round % 512 == 256 + 32 * nr && P.Rank > 0)
				SeaDiscover(nr);		//machen wir nachts wenn nichts los

			if (Round % 4096 == 512 + 32 * nr)
				YardKI(nr);

			// Dungeon discovery needs at least one military unit already in the dungeon, and it
			// runs once every 4096 rounds.
			if (iDungeonMilit > 0 && Round % 4096 == 2048 + 32 * nr && P.Status == 1)
				DungeonDiscover(nr);
		}

	}
}
