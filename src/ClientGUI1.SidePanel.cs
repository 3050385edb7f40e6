/*
 * Fills the side panel from the local player's record, Player[plnr], and picks its content from
 * PeonSelected and TCSelected. lst_Game is shared by all views. Its rows are either rebuilt or
 * patched in place, and the cache fields LastShowPeonTyp, LastShowTCTyp, OldTCSelected,
 * LastShowPeonNr, lastVeteran and bLastOnlyWorker record what it holds now. Each view writes
 * sentinels into the other views' cache fields, so switching views forces a rebuild. Row Tags say
 * what a click means: a unit, passenger or carried-item index, a building, a group, a production
 * code or a building action. The building and unit blocks are tested separately, so with both
 * selections set both run, the unit view last.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Text.RegularExpressions;
namespace Tribes
{
	public partial class ClientGUI1 : Form
	{
		/// <summary>
		/// Refreshes the side panel for the current selection. It handles three cases: nothing
		/// selected (list of own units, groups and buildings), a building selected (what it can
		/// produce, plus its queue and progress) or units selected (one unit or a group). Any
		/// exception is reported together with the stage reached in s.
		/// </summary>
		private void ShowPeon()
		{
			// Stage marker: 0 is set-up, 1 the no-selection view, 2 the building view, 3 the unit
			// view. The catch at the end reports it so a failure can be placed.
			int s = 0;
			try
			{
				// Stored before the bFull early return, so the round of the last call is recorded
				// even when the panel itself is not refreshed.
				this.LastShowPeonRound = this.Round;
				// The go-now button survives only rounds 0 and 1. From round 2 on, every call
				// hides it if it is still showing.
				if (this.Round > 1 && this.cmd_GoNow.Visible)
				{
					this.cmd_GoNow.Hide();
				}
				// The go-now button is hidden before this check, so it disappears even while the
				// panel itself is not refreshed.
				if (this.bFull)
				{
					// Leaving here keeps s at 0, so nothing below runs and no list or cache field
					// changes for this call.
					return;
				}
				// e is the local player's own record; every unit and building index below refers
				// to its P and T lists.
				ClientGUI1.PlayerTyp e = (ClientGUI1.PlayerTyp)this.Player[(int)this.plnr];
				// From here on a failure is reported as stage 1 or later. The player record e has
				// been read successfully by this point.
				s = 1;

				//no selection
				if (this.PeonSelected == -1 && this.TCSelected == -1)
				{
					// Clearing this makes the worker build list in the group view rebuild the next
					// time a group of workers is selected, because lst_Game is about to be filled
					// with overview rows.
					this.bLastOnlyWorker = false;
					// Each detail control is hidden only when it is showing. Hide on an already
					// hidden control does no harm, so the check only saves a call on every
					// refresh.
					if (this.progressBar1.Visible)
					{
						this.progressBar1.Hide();
					}
					if (this.pic_Veteran.Visible)
					{
						this.pic_Veteran.Hide();
					}
					if (this.pic_Typ.Visible)
					{
						this.pic_Typ.Hide();
					}
					if (this.pic_LifeBar.Visible)
					{
						this.pic_LifeBar.Hide();
					}
					if (this.cmd_Group.Visible)
					{
						this.cmd_Group.Hide();
					}
					if (this.lst_OrderList.Visible)
					{
						this.lst_OrderList.Hide();
					}
					// Formation and distance belong to a selected group and are hidden
					// unconditionally in this view.
					this.cb_Formation.Hide();
					this.trackBar_Distance.Hide();
					// button2 appears from round 1 on while nothing is selected. The building and
					// unit views hide it again.
					if (this.Round > 0 && !this.button2.Visible)
					{
						this.button2.Show();
					}
					// The detail labels are blanked because this view shows no single object. lbl1
					// is cleared separately after the row count is known.
					this.lbl_Typ.Text = "";
					this.lbl2.Text = "";
					this.lbl3.Text = "";
					this.lbl4.Text = "";
					this.lbl5.Text = "";
					this.lbl_OnBoard.Text = "";
					this.lbl_Mana.Text = "";

					// im becomes the number of rows this view needs: living units, listed
					// buildings and groups. It is compared with lst_Game's row count below.
					int im = 0;
					// The radar is redrawn on every call of this view, whether the list below is
					// rebuilt or only updated.
					ShowRadar();

					// Counts the rows the no-selection list should hold. If this differs from
					// lst_Game's row count, the list is rebuilt; otherwise rows are updated in
					// place.
					for (int h = 0; h < e.P.Count; h++)
					{
						// e.P holds boxed Peon values, so each entry is cast before its fields are
						// read.
						ClientGUI1.Peon peon = (ClientGUI1.Peon)e.P[h];
						// Units of type 88 are left out of this count.
						if (peon.Live > 0 && peon.Typ != 88)
						{
							im++;
						}
					}
					// Buildings are counted with the same test the rebuild uses when it adds
					// building rows, so the two totals match.
					for (int k = 0; k < e.T.Count; k++)
					{
						ClientGUI1.TC tc = (ClientGUI1.TC)e.T[k];
						// TCT is indexed by the building's type byte, which is cast to int for the
						// lookup.
						ClientGUI1.TCTyp tctyp = (ClientGUI1.TCTyp)this.TCT[(int)tc.Typ];
						// Only buildings whose type has w greater than 1 appear in the list, here
						// and in both list loops below.
						if (tc.Live > 0 && tctyp.w > 1)
						{
							im++;
						}
					}
					// Each group adds one row, however many units it holds.
					im += this.Group.Count;
					// lbl1 is cleared on every refresh of this view, whether the list is rebuilt
					// or not.
					this.lbl1.Text = "";

					// LastShowPeonTyp is -2 only when this overview was the last thing shown. Any
					// other value, or a row-count mismatch, means the rows no longer line up, so
					// the list is rebuilt from scratch.
					if (this.LastShowPeonTyp != -2 || this.lst_Game.Items.Count != im)
					{
						// The whole list is cleared and refilled in a fixed order: groups, then
						// units by category pass, then buildings. The in-place branch relies on
						// that order.
						this.lst_Game.Items.Clear();
						for (int t = 0; t < this.Group.Count; t++)
						{
							// Group rows come first. Their Tag 60000 + t keeps them apart from
							// unit rows (tag = unit index) and building rows (negative tags). The
							// image is the third-last in img_Typ48.
							ListViewItem listViewItem = this.lst_Game.Items.Add("Group " + (1 + t), this.img_Typ48.Images.Count - 3);
							listViewItem.Tag = 60000 + t;
							ArrayList arrayList = (ArrayList)this.Group[t];
							// A one-unit group reads "One unit". Any other count, zero included,
							// is shown as a number followed by "units".
							if (arrayList.Count == 1)
							{
								listViewItem.SubItems.Add("One unit");
							}
							else
							{
								listViewItem.SubItems.Add("" + arrayList.Count + " units");
							}
						}


						// Seven passes sort units into categories: 0 healers, 1 priests, 2 land
						// fighters, 3 land workers, 4 ships, 5 working ships, 6 types 44 and 45.
						// The in-place update below depends on this exact order.
						for (int x = 0; x < 7; x++)
						{
							// Within each pass units keep their order in e.P, so rows of one
							// category appear in ascending unit index.
							for (int y = 0; y < e.P.Count; y++)
							{
								// The try wraps one unit only, so an exception for one entry is
								// reported and the remaining units and passes still get their
								// rows.
								try
								{
									// flag records whether this unit belongs to the current pass.
									// It starts false, so a unit matching no category is skipped
									// in that pass.
									bool flag = false;
									ClientGUI1.Peon peon2 = (ClientGUI1.Peon)e.P[y];
									ClientGUI1.PeonTyp peontyp = (ClientGUI1.PeonTyp)this.PT[(int)peon2.Typ];
									switch (x)
									{
										case 0:
											if (peontyp.bHealer)
											{
												flag = true;
											}
											break;
										case 1:
											if (peontyp.bPriest)
											{
												flag = true;
											}
											break;
										case 2:
											// Pass 2 takes units whose type has none of the
											// healer, priest, marine or worker flags set.
											if (!peontyp.bHealer && !peontyp.bPriest && !peontyp.bMarine && !peontyp.bWorker)
											{
												flag = true;
											}
											break;
										// Pass 3 takes every land worker, whether or not the type
										// also carries the healer or priest flag.
										case 3:
											if (!peontyp.bMarine && peontyp.bWorker)
											{
												flag = true;
											}
											break;
										case 4:
											// Pass 4 takes marine types that are neither workers,
											// healers nor priests. Pass 5 is the same with the
											// worker flag set.
											if (!peontyp.bHealer && !peontyp.bPriest && peontyp.bMarine && !peontyp.bWorker)
											{
												flag = true;
											}
											break;
										case 5:
											if (!peontyp.bHealer && !peontyp.bPriest && peontyp.bMarine && peontyp.bWorker)
											{
												flag = true;
											}
											break;
										case 6:
											if (peon2.Typ == 44 || peon2.Typ == 45)
											{
												flag = true;
											}
											break;
									}
									// Types 44 and 45 are kept out of passes 0 to 5 so that they
									// appear only in the last pass.
									if (x < 6)
									{
										if (peon2.Typ == 44 || peon2.Typ == 45)
										{
											flag = false;
										}
									}
									// Dead units keep their slot in e.P but get no row, so the
									// number in the row text, 1 + index, can skip values.
									if (peon2.Live > 0)
									{
										if (flag)
										{
											// The row text starts with the type name. The unit's
											// index + 1 is appended when the row is added.
											string text = peontyp.Name;
											if (peon2.Typ == 10)
											{
												// Unit type 10 is named with the rank title and the
												// player's name instead of its type name.
												text = Title[(int)e.Rank] + " " + txt_Name.Text;
											}
											// The image index is the unit type itself, so the
											// first PT.Count images of the list belong to unit
											// types in PT order. Building images follow at
											// PT.Count + type.
											int num = peon2.Typ;
											// Type 0 units at even indices use image 22, so two
											// looks alternate across the list.
											if (peon2.Typ == 0 && y % 2 == 0)
											{
												num = 22;
											}
											// Items.Add with a text and an image index creates the
											// row and returns it, so the tag, sub-item and colours
											// can be set next.
											ListViewItem listViewItem2 = this.lst_Game.Items.Add(text + " " + (1 + y), num);
											// The tag is the unit's index in e.P; a click handler
											// can select the unit from it.
											listViewItem2.Tag = y;
											// The default status word comes from the type's
											// movement: walking, cruising for marine types, flying
											// for air types.
											string text2 = "Walking";
											if (peontyp.bMarine)
											{
												text2 = "cruising";
											}
											// Air is checked after marine, so a type with both
											// flags is shown as flying.
											if (peontyp.bAir)
											{
												text2 = "Flying";
											}
											// Status 18 (on board) wins over everything. Statuses
											// 12 and 13 come next, then the standing-still states.
											if (peon2.Status == 18)
											{
												text2 = "On Board";
											}
											else if (peon2.Status == 12 || peon2.Status == 13)
											{
												if (peontyp.bWorker)
												{
													text2 = "hunting";
												}
												else
												{
													text2 = "fighting";
												}
											}
											else if (this.StandStill((int)this.plnr, y))
											{
												// Status 1 while standing still gives waiting,
												// guarding or talking. For marine types "at anchor"
												// then overwrites whichever was chosen.
												if (peon2.Status == 1)
												{
													if (peon2.Typ == 0)
													{
														text2 = "waiting";
													}
													else if (peontyp.Damage > 0)
													{
														text2 = "guarding";
													}
													else
													{
														text2 = "talking";
													}
													if (peontyp.bMarine)
													{
														text2 = "at anchor";
													}
												}
												else if (peontyp.bWorker)
												{
													switch (peon2.Typ)
													{
														case 1:
															text2 = "chucking";
															break;
														case 2:
															text2 = "mining";
															break;
														case 3:
															text2 = "picking";
															break;
														case 4:
															text2 = "hunting";
															break;
														case 5:
															text2 = "fishing";
															break;
														case 6:
															text2 = "building";
															break;
														case 20:
															text2 = "soiling";
															break;
														case 21:
															text2 = "harvesting";
															break;
														default:
															text2 = "working";
															break;
													}
												}
											}
											// The status word is the row's second column. The
											// in-place branch later reaches it as SubItems[1].
											listViewItem2.SubItems.Add(text2);
											// Row background turns redder as life drops. Example:
											// Live 30, MaxLive 40, Veteran 0 gives 255 - 30*255/40
											// = 255 - 191 = 64. Live above the maximum would go
											// negative, so the value is clamped at 0.
											int num2 = 255 - peon2.Live * 255 / (peon2.MaxLive + peon2.Veteran);
											if (num2 < 0)
											{
												num2 = 0;
											}
											// Items[listViewItem2.Index] is the row just added;
											// its red channel darkens toward black as life rises.
											// A full-life unit gets 0, a black row.
											this.lst_Game.Items[listViewItem2.Index].BackColor = Color.FromArgb(num2, 0, 0);
											// Units past MAX_Lab + 2*Ocean on the x axis are
											// greyed out. The same boundary decides between
											// building types 2 and 14 further down.
											if (peon2.X > MAX_Lab + 2 * Ocean)
											{
												this.lst_Game.Items[listViewItem2.Index].ForeColor = Color.Gray;
											}
										}
									}
								}
								catch (Exception ex)
								{
									// The message carries only the exception text. The loop then
									// moves on to the next unit in the same pass.
									this.Report("ShowPeon:" + ex.Message);
								}
							}
						}
						// Building rows are added last, after every unit pass. In-place updates
						// walk them only to keep the row count in step.
						for (int aj = 0; aj < e.T.Count; aj++)
						{
							ClientGUI1.TC tc2 = (ClientGUI1.TC)e.T[aj];
							ClientGUI1.TCTyp tctyp2 = (ClientGUI1.TCTyp)this.TCT[(int)tc2.Typ];
							if (tc2.Live > 0 && tctyp2.w > 1)
							{
								// A building row's image is PT.Count + type, past all unit images.
								// Its text is the type name and the building's index + 1.
								ListViewItem listViewItem3 = this.lst_Game.Items.Add(tctyp2.Name + " " + (1 + aj), this.PT.Count + (int)tc2.Typ);
								// Building rows are tagged -aj-1, so building 0 becomes -1 and
								// never clashes with unit index 0.
								listViewItem3.Tag = -aj - 1;
							}
						}
						// These sentinels record that the overview is on screen. The building and
						// unit views then see a type change and rebuild their own lists.
						this.LastShowPeonTyp = -2;
						this.LastShowTCTyp = -1000;
					}
					else
					{
						// In-place update. Unit rows start after the group rows, and num3 walks
						// the list in the same pass order used by the rebuild, so row num3 belongs
						// to the current unit.
						int num3 = this.Group.Count;
						for (int ao = 0; ao < 7; ao++)
						{
							for (int ap = 0; ap < e.P.Count; ap++)
							{
								bool flag2 = false;
								ClientGUI1.Peon peon3 = (ClientGUI1.Peon)e.P[ap];
								ClientGUI1.PeonTyp peontyp2 = (ClientGUI1.PeonTyp)this.PT[(int)peon3.Typ];
								// The expected row text is built before the category test so it
								// can be compared with the row that sits at position num3.
								string text3 = peontyp2.Name + " " + (1 + ap);
								if (peon3.Typ == 10)
								{
									text3 = Title[(int)e.Rank] + " " + txt_Name.Text;
								}
								switch (ao)
								{
									case 0:
										if (peontyp2.bHealer)
										{
											flag2 = true;
										}
										break;
									case 1:
										if (peontyp2.bPriest)
										{
											flag2 = true;
										}
										break;
									case 2:
										if (!peontyp2.bHealer && !peontyp2.bPriest && !peontyp2.bMarine && !peontyp2.bWorker)
										{
											flag2 = true;
										}
										break;
									case 3:
										if (!peontyp2.bMarine && peontyp2.bWorker)
										{
											flag2 = true;
										}
										break;
									case 4:
										if (!peontyp2.bHealer && !peontyp2.bPriest && peontyp2.bMarine && !peontyp2.bWorker)
										{
											flag2 = true;
										}
										break;
									case 5:
										if (!peontyp2.bHealer && !peontyp2.bPriest && peontyp2.bMarine && peontyp2.bWorker)
										{
											flag2 = true;
										}
										break;
									case 6:
										if (peon3.Typ == 44 || peon3.Typ == 45)
										{
											flag2 = true;
										}
										break;
								}
								if (ao < 6)
								{
									if (peon3.Typ == 44 || peon3.Typ == 45)
									{
										flag2 = false;
									}
								}
								// This test matches the one used to count im, so only rows counted
								// there are matched and advanced over here.
								if (peon3.Live > 0 && peon3.Typ != 88)
								{
									if (flag2)
									{
										// Guard against the list being shorter than expected. num3
										// still advances so the order stays in step.
										if (num3 < this.lst_Game.Items.Count)
										{
											// Text, image, status and colour are each written only
											// when they differ from what the row shows, so
											// unchanged rows are left as they are on every
											// refresh.
											if (this.lst_Game.Items[num3].Text != text3)
											{
												this.lst_Game.Items[num3].Text = text3;
											}
											// Same image rule as the rebuild: type 0 at an even
											// index uses image 22, otherwise the unit type.
											int num4 = peon3.Typ;
											if (peon3.Typ == 0 && ap % 2 == 0)
											{
												num4 = 22;
											}
											if (this.lst_Game.Items[num3].ImageIndex != num4)
											{
												this.lst_Game.Items[num3].ImageIndex = num4;
											}
											string a = "walking";
											if (peontyp2.bMarine)
											{
												a = "cruising";
											}
											if (peontyp2.bAir)
											{
												a = "flying";
											}
											if (peon3.Status == 18)
											{
												a = "On Board";
											}
											else if (peon3.Status == 12 || peon3.Status == 13)
											{
												if (peontyp2.bWorker)
												{
													a = "hunting";
												}
												else
												{
													a = "fighting";
												}
											}
											else if (this.StandStill((int)this.plnr, ap))
											{
												if (peon3.Status == 1)
												{
													if (peon3.Typ == 0)
													{
														a = "waiting";
													}
													else if (peontyp2.Damage > 0)
													{
														a = "guarding";
													}
													else
													{
														a = "talking";
													}
													if (peontyp2.bMarine)
													{
														a = "at anchor";
													}
												}
												else if (peontyp2.bWorker)
												{
													switch (peon3.Typ)
													{
														case 1:
															a = "chucking";
															break;
														case 2:
															a = "mining";
															break;
														case 3:
															a = "picking";
															break;
														case 4:
															a = "hunting";
															break;
														case 5:
															a = "fishing";
															break;
														case 6:
															a = "building";
															break;
														case 20:
															a = "soiling";
															break;
														case 21:
															a = "harvesting";
															break;
														default:
															a = "working";
															break;
													}
												}
											}
											// SubItems[1] is the status column added in the
											// rebuild. Index 0 is the row text itself.
											if (this.lst_Game.Items[num3].SubItems[1].Text != a)
											{
												this.lst_Game.Items[num3].SubItems[1].Text = a;
											}
											// Same red shading as in the rebuild, for example Live
											// 10 of MaxLive 40 with Veteran 0 gives 255 - 63 =
											// 192.
											int num5 = 255 - peon3.Live * 255 / (peon3.MaxLive + peon3.Veteran);
											if (num5 < 0)
											{
												num5 = 0;
											}
											this.lst_Game.Items[num3].BackColor = Color.FromArgb(num5, 0, 0);
										}
										// num3 advances only for rows that passed both tests, so
										// it stays aligned with the rebuild's row order even when
										// a row index is out of range.
										num3++;
									}
								}
							}
						}
						// Only advances num3 past the building rows; nothing on those rows is
						// changed.
						for (int ax = 0; ax < e.T.Count; ax++)
						{
							ClientGUI1.TC tc3 = (ClientGUI1.TC)e.T[ax];
							ClientGUI1.TCTyp tctyp3 = (ClientGUI1.TCTyp)this.TCT[(int)tc3.Typ];
							if (tc3.Live > 0 && tctyp3.w > 1)
							{
								num3++;
							}
						}
					}
					bool flag3 = false;
					int num9 = 0;
					// The idle count runs on every refresh of this view, so the idle buttons
					// follow the workers' state even when the list is only patched.
					for (int bc = 0; bc < e.P.Count; bc++)
					{
						ClientGUI1.Peon peon4 = (ClientGUI1.Peon)e.P[bc];
						ClientGUI1.PeonTyp peontyp3 = (ClientGUI1.PeonTyp)this.PT[(int)peon4.Typ];
						// An idle worker is a type 0 unit standing still and not on board (status
						// 18). The count drives the "First Idle" and "All n Idle" buttons.
						if (peon4.Typ == 0 && this.StandStill((int)this.plnr, bc) && peon4.Status != 18)
						{
							flag3 = true;
							num9++;
						}
					}
					// cmd_Idle shows with one or more idle workers. cmd_AllIdle, set next, needs
					// two or more.
					this.cmd_Idle.Visible = flag3;
					// "All idle" only makes sense for two or more idle workers.
					this.cmd_AllIdle.Visible = (num9 > 1);
					// The alarm button is visible only while Alarm is above 0.
					this.cmd_Alarm.Visible = (this.Alarm > 0);
					this.cmd_Idle.Text = "First Idle";
					// The all-idle caption carries the current count, for example "All 3 Idle"
					// with three idle workers.
					this.cmd_AllIdle.Text = "All " + num9 + " Idle";
					// The home button is shown in this view and in the group view. The building
					// and single-unit views hide it.
					this.cmd_Home.Show();
				}


				// From here a failure is reported as stage 2, the building view.
				s = 2;
				// This test does not depend on the no-selection branch above. It runs whenever a
				// building index is set.
				if (this.TCSelected > -1)
				{
					// Controls that belong to the overview, the group view or single units are
					// hidden. The order list and life bar are shown instead.
					this.pic_Veteran.Hide();
					this.pan_Radar.Hide();
					this.button2.Hide();
					if (this.cmd_Group.Visible)
					{
						this.cmd_Group.Hide();
					}
					if (!this.lst_OrderList.Visible)
					{
						this.lst_OrderList.Show();
					}
					// Idle, alarm and home buttons are overview and group controls and are turned
					// off while a building is selected.
					this.cmd_AllIdle.Visible = false;
					this.cmd_Idle.Hide();
					this.cmd_Home.Hide();
					this.cmd_Alarm.Hide();
					this.cb_Formation.Hide();
					this.trackBar_Distance.Hide();
					this.lbl_OnBoard.Text = "";
					this.lbl_Mana.Text = "";
					this.pic_Typ.Show();
					if (!this.pic_LifeBar.Visible)
					{
						this.pic_LifeBar.Show();
					}
					// TCSelected indexes e.T directly and is not range-checked here.
					ClientGUI1.TC tc4 = (ClientGUI1.TC)e.T[this.TCSelected];
					// The building's type record supplies its name, attack, range, costs and
					// maximum structure.
					ClientGUI1.TCTyp tctyp4 = (ClientGUI1.TCTyp)this.TCT[(int)tc4.Typ];
					// Range and damage are shown only for buildings that attack. For the others
					// both labels are blanked.
					if (tctyp4.Attack > 0)
					{
						this.lbl1.Text = "Range " + tctyp4.Range;
						this.lbl3.Text = "Damage " + tctyp4.Attack;
						this.lbl3.Show();
					}
					else
					{
						this.lbl1.Text = "";
						this.lbl3.Text = "";
					}
					// Life bar frame 0 is full and 45 is empty. Example: Live 100 of MaxStructure
					// 200 gives 45 - 4500/200 = 45 - 22 = 23.
					int num10 = 45 - tc4.Live * 45 / tctyp4.MaxStructure;
					this.pic_LifeBar.Image = this.img_LifeBar96.Images[num10];
					// The produce list is rebuilt only when the building type or the selected
					// building changes; otherwise only the queue and progress below are refreshed.
					if (this.LastShowTCTyp != tc4.Typ || this.TCSelected != this.OldTCSelected)
					{
						// Remembering the selected index means clicking a second building of the
						// same type still rebuilds the list, since its queue and offers can
						// differ.
						this.OldTCSelected = this.TCSelected;
						// In the 96-pixel image list, building pictures sit at PT.Count + type,
						// the same layout as the 48-pixel list used for rows.
						this.pic_Typ.Image = this.img_Typ96.Images[this.PT.Count + (int)tc4.Typ];
						this.LastShowTCTyp = (int)tc4.Typ;
						// Resetting the unit sentinel makes the unit view rebuild its list the
						// next time a unit is selected.
						this.LastShowPeonTyp = -1;
						// The order list is rebuilt from scratch here. The per-call code below
						// then patches slot 0 and the waiting slots on every refresh.
						this.lst_OrderList.Items.Clear();
						// NextPeonTyp encoding used throughout. 0 up to PT.Count-1 is a unit type.
						// -1 down to -999 is upgrade -n-1. 1000 and above are building actions.
						// -1000 means nothing is in production.
						if (tc4.NextPeonTyp >= 0 && tc4.NextPeonTyp < this.PT.Count)
						{
							// An order list row has an empty text and only an image: the unit
							// type's picture for a unit in production.
							this.lst_OrderList.Items.Add("", (int)tc4.NextPeonTyp);
						}
						// Upgrade codes from -1 to -999 map back to upgrade -code-1. Example: code
						// -20 is upgrade 19, image PT.Count + TCT.Count + 19.
						if (tc4.NextPeonTyp < 0 && tc4.NextPeonTyp > -1000)
						{
							// Upgrade images follow the unit and building images in img_Typ48.
							// Upgrade u is at PT.Count + TCT.Count + u.
							this.lst_OrderList.Items.Add("", -(int)tc4.NextPeonTyp - 1 + this.PT.Count + this.TCT.Count);
						}
						// Fills slots after the current item, up to 4 entries in this first build.
						for (int bh = 0; this.lst_OrderList.Items.Count < 4 && bh < tc4.OrderList.Count; bh++)
						{
							int num11 = (int)tc4.OrderList[bh];
							if (num11 >= 0 && num11 < this.PT.Count)
							{
								this.lst_OrderList.Items.Add("", num11);
							}
							if (num11 < 0 && num11 > -1000)
							{
								this.lst_OrderList.Items.Add("", -num11 - 1 + this.PT.Count + this.TCT.Count);
							}
						}
						// lst_Game now shows this building's offers. Each row's Tag is the code a
						// click would queue: a unit type, -upgrade-1 or an action of 1000 and
						// above.
						this.lst_Game.Items.Clear();
						switch (tc4.Typ)
						{
							// Type 0 offers workers and children, the royal units, the rank-up and
							// worker upgrades.
							case 0:
								{
									int num12 = 0;
									// The worker picture switches between images 0 and 22 every
									// two rounds.
									if ((int)(this.Round % 4) < 2)
									{
										num12 = 22;
									}
									ClientGUI1.PeonTyp peontyp4 = (ClientGUI1.PeonTyp)this.PT[num12];
									ListViewItem listViewItem9 = this.lst_Game.Items.Add(peontyp4.Name, num12);
									// The tag stays 0 even when image 22 is shown, so the click
									// always asks for unit type 0. Since this list is rebuilt only
									// on a type or selection change, the picture chosen here stays
									// until the next rebuild.
									listViewItem9.Tag = 0;
									listViewItem9.SubItems.Add("" + peontyp4.CostFood + " Food");
									listViewItem9.ToolTipText = "ready to work";
									num12 = 44;
									// Child image switches between types 44 and 45 on odd and even
									// rounds. The tag follows the image shown.
									if (this.Round % 2 == 0)
									{
										num12 = 45;
									}
									peontyp4 = (ClientGUI1.PeonTyp)this.PT[num12];
									listViewItem9 = this.lst_Game.Items.Add("Child", num12);
									listViewItem9.Tag = num12;
									listViewItem9.SubItems.Add("" + peontyp4.CostFood + " Food");
									listViewItem9.ToolTipText = "needs time to grow up";
									// Queen, King and Prince are offered only while the player has
									// none and the rank has reached their StartingRank. The Prince
									// also needs both Queen and King.
									if (!e.bQueen)
									{
										num12 = 10;
										peontyp4 = (ClientGUI1.PeonTyp)this.PT[num12];
										{
											if (peontyp4.StartingRank <= e.Rank)
											{
												listViewItem9 = this.lst_Game.Items.Add("Queen", num12);
												listViewItem9.Tag = num12;
												listViewItem9.SubItems.Add("" + peontyp4.CostFood + " Food");
												listViewItem9.SubItems.Add("" + peontyp4.CostGold + " Gold");
												listViewItem9.ToolTipText = "Heal hero";
											}
										}
									}
									if (!e.bKing)
									{
										num12 = 48;
										peontyp4 = (ClientGUI1.PeonTyp)this.PT[num12];
										{
											if (peontyp4.StartingRank <= e.Rank)
											{
												listViewItem9 = this.lst_Game.Items.Add("King", num12);
												listViewItem9.Tag = num12;
												listViewItem9.SubItems.Add("" + peontyp4.CostFood + " Food");
												listViewItem9.SubItems.Add("" + peontyp4.CostGold + " Gold");
												listViewItem9.ToolTipText = "Heal hero";
											}
										}
									}
									if (e.bQueen && e.bKing && !e.bPrince)
									{
										num12 = 63;
										peontyp4 = (ClientGUI1.PeonTyp)this.PT[num12];
										{
											if (peontyp4.StartingRank <= e.Rank)
											{
												listViewItem9 = this.lst_Game.Items.Add("Prince", num12);
												listViewItem9.Tag = num12;
												listViewItem9.SubItems.Add("" + peontyp4.CostFood + " Food");
												listViewItem9.SubItems.Add("" + peontyp4.CostIron + " Iron");
												listViewItem9.ToolTipText = "fighting hero";
											}
										}
									}
									// Rank-up upgrade. It is index 1 + Rank in UT, so at rank 3 it
									// is UT[4]. It needs a Queen and at least two buildings in the
									// current age.
									if (e.bQueen && e.Rank < 6 && e.BuildingsInThisAge >= 2)
									{
										// num13 is the upgrade index. Its row gets image PT.Count
										// + TCT.Count + num13 and Tag -num13 - 1, the upgrade code
										// used in NextPeonTyp.
										int num13 = 1 + (int)e.Rank;
										// Any upgrade running or queued at this building blocks
										// the rank-up offer, not only the rank-up itself.
										bool flag4 = (int)tc4.NextPeonTyp < 0 && tc4.NextPeonTyp > -1000;
										for (int bo = 0; bo < tc4.OrderList.Count; bo++)
										{
											if ((int)tc4.OrderList[bo] < 0)
											{
												flag4 = true;
											}
										}
										if (!flag4)
										{
											// UT is indexed directly by num13, so the upgrade
											// table needs an entry for every rank step offered, up
											// to UT[6] at rank 5.
											ClientGUI1.UpgradeTyp upgradeTyp = (ClientGUI1.UpgradeTyp)this.UT[num13];
											listViewItem9 = this.lst_Game.Items.Add(upgradeTyp.Name, this.PT.Count + this.TCT.Count + num13);
											// Tag -num13 - 1 keeps upgrade 0 apart from unit type
											// 0. For rank 3 the tag is -5.
											listViewItem9.Tag = -num13 - 1;
											// Each resource appears as its own sub-item only when
											// its cost is above 0, so an upgrade costing nothing
											// shows no cost columns.
											if (upgradeTyp.CostFood > 0)
											{
												listViewItem9.SubItems.Add("" + upgradeTyp.CostFood + " Food");
											}
											string text5 = "";
											if (upgradeTyp.CostGold > 0)
											{
												// Gold and iron are shown together in one sub-item,
												// so the columns stay fewer.
												text5 = text5 + upgradeTyp.CostGold + " Gold ";
											}
											if (upgradeTyp.CostIron > 0)
											{
												text5 = text5 + upgradeTyp.CostIron + " Iron";
											}
											if (upgradeTyp.CostGold > 0 || upgradeTyp.CostIron > 0)
											{
												listViewItem9.SubItems.Add(text5);
											}
											if (upgradeTyp.CostMagic > 0)
											{
												listViewItem9.SubItems.Add("" + upgradeTyp.CostMagic + " Mana");
											}
											if (upgradeTyp.CostWood > 0)
											{
												listViewItem9.SubItems.Add("" + upgradeTyp.CostWood + " Wood");
											}
										}
									}
									// At rank 6 the next step is upgrade 75 rather than 1 + Rank.
									if (e.bQueen && e.Rank == 6 && e.BuildingsInThisAge >= 2)
									{
										// Upgrade 75 replaces the 1 + Rank series at rank 6. The
										// blocking rule is the same: any upgrade running or queued
										// hides it.
										int num14 = 75;
										bool flag5 = (int)tc4.NextPeonTyp < 0 && tc4.NextPeonTyp > -1000;
										for (int bt = 0; bt < tc4.OrderList.Count; bt++)
										{
											if ((int)tc4.OrderList[bt] < 0)
											{
												flag5 = true;
											}
										}
										if (!flag5)
										{
											ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[num14];
											listViewItem9 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + num14);
											listViewItem9.Tag = -num14 - 1;
											if (upgrade.CostFood > 0)
											{
												listViewItem9.SubItems.Add("" + upgrade.CostFood + " Food");
											}
											string text6 = "";
											if (upgrade.CostGold > 0)
											{
												text6 = text6 + upgrade.CostGold + " Gold ";
											}
											if (upgrade.CostIron > 0)
											{
												text6 = text6 + upgrade.CostIron + " Iron";
											}
											if (upgrade.CostGold > 0 || upgrade.CostIron > 0)
											{
												listViewItem9.SubItems.Add(text6);
											}
											if (upgrade.CostMagic > 0)
											{
												listViewItem9.SubItems.Add("" + upgrade.CostMagic + " Mana");
											}
											if (upgrade.CostWood > 0)
											{
												listViewItem9.SubItems.Add("" + upgrade.CostWood + " Wood");
											}
										}
									}
									// Worker upgrades unlock one level per two ranks. At rank 3,
									// (3+1)/2 = 2 levels, so upgrades 72 and 73 can be offered in
									// turn.
									if (e.iPeonResearched < (e.Rank + 1) / 2)
									{
										// iPeonResearched counts finished worker upgrades, so the
										// next one offered is 72 + that count.
										int num15 = 72 + e.iPeonResearched;
										// Only the same upgrade already running or queued hides
										// the offer here. Other upgrades do not.
										bool flag6 = (int)tc4.NextPeonTyp == -num15 - 1;
										for (int by = 0; by < tc4.OrderList.Count; by++)
										{
											if ((int)tc4.OrderList[by] == -num15 - 1)
											{
												flag6 = true;
											}
										}
										if (!flag6)
										{
											ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[num15];
											listViewItem9 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + num15);
											listViewItem9.Tag = -num15 - 1;
											if (upgrade.CostFood > 0)
											{
												listViewItem9.SubItems.Add("" + upgrade.CostFood + " Food");
											}
											if (upgrade.CostGold > 0)
											{
												listViewItem9.SubItems.Add("" + upgrade.CostGold + " Gold");
											}
											if (upgrade.CostIron > 0)
											{
												listViewItem9.SubItems.Add("" + upgrade.CostIron + " Iron");
											}
											if (upgrade.CostMagic > 0)
											{
												listViewItem9.SubItems.Add("" + upgrade.CostMagic + " Mana");
											}
											if (upgrade.CostWood > 0)
											{
												listViewItem9.SubItems.Add("" + upgrade.CostWood + " Wood");
											}
										}
									}
									break;
								}
							case 1:
								// Every unit type with the barracks flag is tested in PT order.
								// Rows therefore appear in type order after the filters below.
								for (int ca = 0; ca < this.PT.Count; ca++)
								{
									ClientGUI1.PeonTyp peontyp5 = (ClientGUI1.PeonTyp)this.PT[ca];
									if (peontyp5.bBarracks)
									{
										// flag7 starts true and each rule below can only clear it.
										// A type passes only if no rule objects and its rank
										// window fits.
										bool flag7 = true;
										// Each researched upgrade swaps a base unit for an
										// improved one: 14 replaces 7, 17 replaces 16, 24 replaces
										// 23, 49 replaces 33.
										if (ca == 14 && !e.bTrapperResearched)
										{
											flag7 = false;
										}
										if (ca == 7 && e.bTrapperResearched)
										{
											flag7 = false;
										}
										if (ca == 17 && !e.bNobleBarbarResearched)
										{
											flag7 = false;
										}
										if (ca == 16 && e.bNobleBarbarResearched)
										{
											flag7 = false;
										}
										if (ca == 24 && !e.bNobleVikingResearched)
										{
											flag7 = false;
										}
										if (ca == 23 && e.bNobleVikingResearched)
										{
											flag7 = false;
										}
										if (ca == 49 && !e.bDarkDwarfResearched)
										{
											flag7 = false;
										}
										if (ca == 33 && e.bDarkDwarfResearched)
										{
											flag7 = false;
										}
										// Hero units (74, 76, 78, 81, 86) are offered once the
										// player has at least 5 of the matching base type and does
										// not own the hero yet.
										if (ca == 74)
										{
											if (e.bSamson)
											{
												flag7 = false;
											}
											// UnitCtr is indexed by unit type. Here it is read for
											// type 14, the unit that replaces 7 after the trapper
											// research.
											int cd = (int)e.UnitCtr[14];
											if (cd < 5)
											{
												flag7 = false;
											}
										}
										if (ca == 76)
										{
											if (e.bBurningSpear)
											{
												flag7 = false;
											}
											int ce = (int)e.UnitCtr[8];
											if (ce < 5)
											{
												flag7 = false;
											}
										}
										if (ca == 78)
										{
											if (e.bConan)
											{
												flag7 = false;
											}
											int cf = (int)e.UnitCtr[17];
											if (cf < 5)
											{
												flag7 = false;
											}
										}
										if (ca == 81)
										{
											if (e.bWorf)
											{
												flag7 = false;
											}
											int cg = (int)e.UnitCtr[49];
											if (cg < 5)
											{
												flag7 = false;
											}
										}
										if (ca == 86)
										{
											if (e.bFreya)
											{
												flag7 = false;
											}
											int ch = (int)e.UnitCtr[24];
											if (ch < 5)
											{
												flag7 = false;
											}
										}
										// Type 91 needs the gun research before it is offered
										// here.
										if (ca == 91 && !e.bGun)
										{
											flag7 = false;
										}
										// StartingRank is inclusive and EndingRank exclusive, so a
										// type is offered for Rank in [StartingRank, EndingRank).
										if (flag7 && e.Rank >= peontyp5.StartingRank && e.Rank < peontyp5.EndingRank)
										{
											ListViewItem listViewItem10 = this.lst_Game.Items.Add(peontyp5.Name, ca);
											listViewItem10.Tag = ca;
											if (peontyp5.CostFood > 0)
											{
												listViewItem10.SubItems.Add("" + peontyp5.CostFood + " Food");
											}
											if (peontyp5.CostGold > 0)
											{
												listViewItem10.SubItems.Add("" + peontyp5.CostGold + " Gold");
											}
											if (peontyp5.CostIron > 0)
											{
												listViewItem10.SubItems.Add("" + peontyp5.CostIron + " Iron");
											}
											if (peontyp5.CostWood > 0)
											{
												listViewItem10.SubItems.Add("" + peontyp5.CostWood + " Wood");
											}
											// The tooltip lists the type's base stats, one per
											// line, joined with newline characters.
											listViewItem10.ToolTipText = "Live:" + peontyp5.MaxLive + "\nDamage:" + peontyp5.Damage + "\nRange:" + peontyp5.Range + "\nSpeed:" + peontyp5.Speed + "\nArmor:" + peontyp5.Armor;
										}
									}
								}
								// Upgrade 0 is offered below rank 2 while the trapper research is
								// missing. Its tag is -0-1 = -1, the first upgrade code.
								if (!e.bTrapperResearched && e.Rank < 2)
								{
									int cj = 0;
									// Only the same upgrade already running or queued hides this
									// offer. Other upgrades in the queue do not.
									bool flag8 = (int)tc4.NextPeonTyp == -cj - 1;
									for (int cl = 0; cl < tc4.OrderList.Count; cl++)
									{
										if ((int)tc4.OrderList[cl] == -cj - 1)
										{
											flag8 = true;
										}
									}
									if (!flag8)
									{
										ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[cj];
										ListViewItem listViewItem11 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + cj);
										listViewItem11.Tag = -cj - 1;
										if (upgrade.CostFood > 0)
										{
											listViewItem11.SubItems.Add("" + upgrade.CostFood + " Food");
										}
										if (upgrade.CostGold > 0)
										{
											listViewItem11.SubItems.Add("" + upgrade.CostGold + " Gold");
										}
										if (upgrade.CostIron > 0)
										{
											listViewItem11.SubItems.Add("" + upgrade.CostIron + " Iron");
										}
										if (upgrade.CostMagic > 0)
										{
											listViewItem11.SubItems.Add("" + upgrade.CostMagic + " Mana");
										}
										if (upgrade.CostWood > 0)
										{
											listViewItem11.SubItems.Add("" + upgrade.CostWood + " Wood");
										}
									}
								}
								// Upgrade 19 is offered at ranks 1 and 2 only, while its research
								// is still missing.
								if (!e.bNobleBarbarResearched && e.Rank > 0 && e.Rank < 3)
								{
									int co = 19;
									bool flag9 = (int)tc4.NextPeonTyp == -co - 1;
									for (int cq = 0; cq < tc4.OrderList.Count; cq++)
									{
										if ((int)tc4.OrderList[cq] == -co - 1)
										{
											flag9 = true;
										}
									}
									if (!flag9)
									{
										ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[co];
										ListViewItem listViewItem12 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + co);
										listViewItem12.Tag = -co - 1;
										if (upgrade.CostFood > 0)
										{
											listViewItem12.SubItems.Add("" + upgrade.CostFood + " Food");
										}
										if (upgrade.CostGold > 0)
										{
											listViewItem12.SubItems.Add("" + upgrade.CostGold + " Gold");
										}
										if (upgrade.CostIron > 0)
										{
											listViewItem12.SubItems.Add("" + upgrade.CostIron + " Iron");
										}
										if (upgrade.CostMagic > 0)
										{
											listViewItem12.SubItems.Add("" + upgrade.CostMagic + " Mana");
										}
										if (upgrade.CostWood > 0)
										{
											listViewItem12.SubItems.Add("" + upgrade.CostWood + " Wood");
										}
									}
								}
								// Upgrade 45 is offered from rank 5 while its research is missing.
								// The bound of 99 is above any rank the code here compares with.
								if (!e.bNobleVikingResearched && e.Rank >= 5 && e.Rank < 99)
								{
									int ct = 45;
									bool flag10 = (int)tc4.NextPeonTyp == -ct - 1;
									for (int cv = 0; cv < tc4.OrderList.Count; cv++)
									{
										if ((int)tc4.OrderList[cv] == -ct - 1)
										{
											flag10 = true;
										}
									}
									if (!flag10)
									{
										ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[ct];
										ListViewItem listViewItem13 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + ct);
										listViewItem13.Tag = -ct - 1;
										if (upgrade.CostFood > 0)
										{
											listViewItem13.SubItems.Add("" + upgrade.CostFood + " Food");
										}
										if (upgrade.CostGold > 0)
										{
											listViewItem13.SubItems.Add("" + upgrade.CostGold + " Gold");
										}
										if (upgrade.CostIron > 0)
										{
											listViewItem13.SubItems.Add("" + upgrade.CostIron + " Iron");
										}
										if (upgrade.CostMagic > 0)
										{
											listViewItem13.SubItems.Add("" + upgrade.CostMagic + " Mana");
										}
										if (upgrade.CostWood > 0)
										{
											listViewItem13.SubItems.Add("" + upgrade.CostWood + " Wood");
										}
									}
								}
								// Upgrade 65 is offered from rank 6 while its research is missing.
								if (!e.bDarkDwarfResearched && e.Rank >= 6 && e.Rank < 99)
								{
									int cy = 65;
									bool flag11 = (int)tc4.NextPeonTyp == -cy - 1;
									for (int da = 0; da < tc4.OrderList.Count; da++)
									{
										if ((int)tc4.OrderList[da] == -cy - 1)
										{
											flag11 = true;
										}
									}
									if (!flag11)
									{
										ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[cy];
										ListViewItem listViewItem14 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + cy);
										listViewItem14.Tag = -cy - 1;
										if (upgrade.CostFood > 0)
										{
											listViewItem14.SubItems.Add("" + upgrade.CostFood + " Food");
										}
										if (upgrade.CostGold > 0)
										{
											listViewItem14.SubItems.Add("" + upgrade.CostGold + " Gold");
										}
										if (upgrade.CostIron > 0)
										{
											listViewItem14.SubItems.Add("" + upgrade.CostIron + " Iron");
										}
										if (upgrade.CostMagic > 0)
										{
											listViewItem14.SubItems.Add("" + upgrade.CostMagic + " Mana");
										}
										if (upgrade.CostWood > 0)
										{
											listViewItem14.SubItems.Add("" + upgrade.CostWood + " Wood");
										}
									}
								}
								break;
							// These three building types share one offer list: unit types 73 and
							// 12, the heroes 75 and 83, magic units and magic research.
							case 2:
							case 14:
							case 71:
								{
									int dd = 73;
									ClientGUI1.PeonTyp peontyp6 = (ClientGUI1.PeonTyp)this.PT[dd];
									ListViewItem listViewItem15 = this.lst_Game.Items.Add(peontyp6.Name, dd);
									// Unit type 73 is offered at every rank, with no StartingRank
									// check, unlike type 12 below.
									listViewItem15.Tag = dd;
									listViewItem15.SubItems.Add("" + peontyp6.CostFood + " Food");
									listViewItem15.SubItems.Add("" + peontyp6.CostGold + " Gold");
									listViewItem15.ToolTipText = "converts enemies";

									// Hero 75 needs 5 units of type 73; hero 83 needs 5 units of
									// type 12.
									if (!e.bMerlin)
									{
										int dg = (int)e.UnitCtr[73];
										if (dg >= 5)
										{
											dd = 75;
											peontyp6 = (ClientGUI1.PeonTyp)this.PT[dd];
											listViewItem15 = this.lst_Game.Items.Add(peontyp6.Name, dd);
											listViewItem15.Tag = dd;
											listViewItem15.SubItems.Add("" + peontyp6.CostFood + " Food");
											listViewItem15.SubItems.Add("" + peontyp6.CostGold + " Gold");
											listViewItem15.ToolTipText = "converts enemies";
										}
									}
									if (!e.bGandalf)
									{
										int dh = (int)e.UnitCtr[12];
										if (dh >= 5)
										{
											dd = 83;
											peontyp6 = (ClientGUI1.PeonTyp)this.PT[dd];
											listViewItem15 = this.lst_Game.Items.Add(peontyp6.Name, dd);
											listViewItem15.Tag = dd;
											listViewItem15.SubItems.Add("" + peontyp6.CostFood + " Food");
											listViewItem15.SubItems.Add("" + peontyp6.CostGold + " Gold");
											listViewItem15.ToolTipText = "Heals and Disasters";
										}
									}
									// Type 12 is offered once the player's rank reaches its
									// StartingRank.
									dd = 12;
									peontyp6 = (ClientGUI1.PeonTyp)this.PT[dd];
									if (peontyp6.StartingRank <= e.Rank)
									{
										listViewItem15 = this.lst_Game.Items.Add(peontyp6.Name, dd);
										listViewItem15.Tag = dd;
										listViewItem15.SubItems.Add("" + peontyp6.CostFood + " Food");
										listViewItem15.SubItems.Add("" + peontyp6.CostGold + " Gold");
										listViewItem15.ToolTipText = "Heals and Disasters";
									}

									// The whole type table is scanned. Any type with the magic
									// flag whose white and black minimums are both met gets a row,
									// whichever building list it also belongs to.
									for (int di = 0; di < this.PT.Count; di++)
									{
										ClientGUI1.PeonTyp peontyp7 = (ClientGUI1.PeonTyp)this.PT[di];
										// Magic units are offered once both magic levels meet the
										// type's minimums.
										if (peontyp7.bMagic && peontyp7.MinWhiteMagic <= (int)e.WhiteMagic && peontyp7.MinBlackMagic <= (int)e.BlackMagic)
										{
											ListViewItem listViewItem16 = this.lst_Game.Items.Add(peontyp7.Name, di);
											listViewItem16.Tag = di;
											listViewItem16.ToolTipText = "Live:" + peontyp7.MaxLive + "\nDamage:" + peontyp7.Damage + "\nRange:" + peontyp7.Range + "\nSpeed:" + peontyp7.Speed + "\nArmor:" + peontyp7.Armor;
											if (peontyp7.CostFood > 0)
											{
												listViewItem16.SubItems.Add("" + peontyp7.CostFood + " Food");
											}
											if (peontyp7.CostGold > 0)
											{
												listViewItem16.SubItems.Add("" + peontyp7.CostGold + " Gold");
											}
											if (peontyp7.CostIron > 0)
											{
												listViewItem16.SubItems.Add("" + peontyp7.CostIron + " Iron");
											}
											if (peontyp7.CostMagic > 0)
											{
												listViewItem16.SubItems.Add("" + peontyp7.CostMagic + " Mana");
											}
											if (peontyp7.CostWood > 0)
											{
												listViewItem16.SubItems.Add("" + peontyp7.CostWood + " Wood");
											}
										}
									}
									// One magic level per rank: while WhiteMagic is below Rank,
									// the next level is offered. Example: WhiteMagic 2 at rank 4
									// offers upgrade 9.
									if ((int)e.WhiteMagic < (int)e.Rank)
									{
										// White magic research uses upgrades 7 and up, one per
										// level. Level 6 maps to 66 instead, because 13 onwards is
										// the black magic series.
										int dl = 7 + (int)e.WhiteMagic;
										if (e.WhiteMagic == 6)
										{
											dl = 66;
										}
										// Any upgrade running or queued at this building hides the
										// magic offer, as with the rank-up.
										bool flag12 = (int)tc4.NextPeonTyp < 0 && tc4.NextPeonTyp > -1000;
										for (int dn = 0; dn < tc4.OrderList.Count; dn++)
										{
											if ((int)tc4.OrderList[dn] < 0)
											{
												flag12 = true;
											}
										}
										if (!flag12)
										{
											ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[dl];
											ListViewItem listViewItem17 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + dl);
											listViewItem17.Tag = -dl - 1;
											if (upgrade.CostFood > 0)
											{
												listViewItem17.SubItems.Add("" + upgrade.CostFood + " Food");
											}
											string text7 = "";
											if (upgrade.CostGold > 0)
											{
												text7 = text7 + upgrade.CostGold + " Gold ";
											}
											if (upgrade.CostIron > 0)
											{
												text7 = text7 + upgrade.CostIron + " Iron";
											}
											if (upgrade.CostGold > 0 || upgrade.CostIron > 0)
											{
												listViewItem17.SubItems.Add(text7);
											}
											if (upgrade.CostMagic > 0)
											{
												listViewItem17.SubItems.Add("" + upgrade.CostMagic + " Mana");
											}
											if (upgrade.CostWood > 0)
											{
												listViewItem17.SubItems.Add("" + upgrade.CostWood + " Wood");
											}
										}
									}
									if ((int)e.BlackMagic < (int)e.Rank)
									{
										// Black magic research uses upgrades 13 and up; level 6
										// maps to 67.
										int dr = 13 + (int)e.BlackMagic;
										if (e.BlackMagic == 6)
										{
											dr = 67;
										}
										bool flag13 = (int)tc4.NextPeonTyp < 0 && tc4.NextPeonTyp > -1000;
										for (int dt = 0; dt < tc4.OrderList.Count; dt++)
										{
											if ((int)tc4.OrderList[dt] < 0)
											{
												flag13 = true;
											}
										}
										if (!flag13)
										{
											ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[dr];
											ListViewItem listViewItem18 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + dr);
											listViewItem18.Tag = -dr - 1;
											if (upgrade.CostFood > 0)
											{
												listViewItem18.SubItems.Add("" + upgrade.CostFood + " Food");
											}
											string text8 = "";
											if (upgrade.CostGold > 0)
											{
												text8 = text8 + upgrade.CostGold + " Gold ";
											}
											if (upgrade.CostIron > 0)
											{
												text8 = text8 + upgrade.CostIron + " Iron";
											}
											if (upgrade.CostGold > 0 || upgrade.CostIron > 0)
											{
												listViewItem18.SubItems.Add(text8);
											}
											if (upgrade.CostMagic > 0)
											{
												listViewItem18.SubItems.Add("" + upgrade.CostMagic + " Mana");
											}
											if (upgrade.CostWood > 0)
											{
												listViewItem18.SubItems.Add("" + upgrade.CostWood + " Wood");
											}
										}
									}
									// Only building type 2 can expand to type 71, although types
									// 14 and 71 share this case.
									if (e.Rank >= 4 && tc4.Typ == (byte)2)
									{
										// Any action of 1000 or above running or queued blocks a
										// further expansion.
										bool flag14 = tc4.NextPeonTyp >= 1000;
										for (int dy = 0; dy < tc4.OrderList.Count; dy++)
										{
											if ((int)tc4.OrderList[dy] >= 1000)
											{
												flag14 = true;
											}
										}
										if (!flag14)
										{
											ClientGUI1.TCTyp tctyp5 = (ClientGUI1.TCTyp)this.TCT[2];
											ClientGUI1.TCTyp tctyp6 = (ClientGUI1.TCTyp)this.TCT[71];
											// The row shows the target type's picture, PT.Count +
											// 71. Tag 1027 is the expansion code, which the
											// progress display below labels "Extension".
											listViewItem15 = this.lst_Game.Items.Add("Expand to Dom", this.PT.Count + 71);
											listViewItem15.Tag = 1027;
											// The expansion costs only the difference between the
											// target and the current type. Example: 300 wood for
											// the target against 200 now shows 100 wood. Zero or
											// negative differences are not shown.
											if (tctyp6.CostWood - tctyp5.CostWood > 0)
											{
												listViewItem15.SubItems.Add("" + (tctyp6.CostWood - tctyp5.CostWood) + " Wood");
											}
											if (tctyp6.CostStone - tctyp5.CostStone > 0)
											{
												listViewItem15.SubItems.Add("" + (tctyp6.CostStone - tctyp5.CostStone) + " Stone");
											}
										}
									}
									// At rank 7 with black powder researched, loot type 38 is
									// offered until its flag is set. Its costs are fixed in the
									// text, not read from the loot table.
									if (e.Rank == 7 && e.bBlackPowder && !e.bHolyGrenade)
									{
										ClientGUI1.LootTyp lootTyp = (ClientGUI1.LootTyp)this.LT[38];
										// Loot-style items use images after all unit, building and
										// upgrade images, at PT.Count + UT.Count + TCT.Count +
										// offset.
										listViewItem15 = this.lst_Game.Items.Add(lootTyp.Name, this.PT.Count + this.UT.Count + this.TCT.Count + 46);
										listViewItem15.Tag = 1029;
										listViewItem15.SubItems.Add("" + 10 + " Iron");
										listViewItem15.SubItems.Add("" + 2 + " Magic");
									}
									break;
								}
							// Type 3 offers the food research and the gold, stone and iron series.
							case 3:
								// Food research is a single level, offered only while none is
								// done.
								if (e.iFoodResearched == 0)
								{
									int ec = 20;
									bool flag15 = (int)tc4.NextPeonTyp == -ec - 1;
									for (int ee = 0; ee < tc4.OrderList.Count; ee++)
									{
										if ((int)tc4.OrderList[ee] == -ec - 1)
										{
											flag15 = true;
										}
									}
									if (!flag15)
									{
										ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[ec];
										ListViewItem listViewItem19 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + ec);
										listViewItem19.Tag = -ec - 1;
										if (upgrade.CostFood > 0)
										{
											listViewItem19.SubItems.Add("" + upgrade.CostFood + " Food");
										}
										if (upgrade.CostGold > 0)
										{
											listViewItem19.SubItems.Add("" + upgrade.CostGold + " Gold");
										}
										if (upgrade.CostIron > 0)
										{
											listViewItem19.SubItems.Add("" + upgrade.CostIron + " Iron");
										}
										if (upgrade.CostMagic > 0)
										{
											listViewItem19.SubItems.Add("" + upgrade.CostMagic + " Mana");
										}
										if (upgrade.CostWood > 0)
										{
											listViewItem19.SubItems.Add("" + upgrade.CostWood + " Wood");
										}
									}
								}
								// Gold, stone and iron each allow one level per rank. Their
								// upgrade series start at 21, 26 and 31.
								if ((int)e.iGoldResearched < (int)e.Rank)
								{
									// Example: iGoldResearched 2 at rank 3 offers upgrade 23.
									int eh = 21 + (int)e.iGoldResearched;
									bool flag16 = (int)tc4.NextPeonTyp == -eh - 1;
									for (int ej = 0; ej < tc4.OrderList.Count; ej++)
									{
										if ((int)tc4.OrderList[ej] == -eh - 1)
										{
											flag16 = true;
										}
									}
									if (!flag16)
									{
										ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[eh];
										ListViewItem listViewItem20 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + eh);
										listViewItem20.Tag = -eh - 1;
										if (upgrade.CostFood > 0)
										{
											listViewItem20.SubItems.Add("" + upgrade.CostFood + " Food");
										}
										if (upgrade.CostGold > 0)
										{
											listViewItem20.SubItems.Add("" + upgrade.CostGold + " Gold");
										}
										if (upgrade.CostIron > 0)
										{
											listViewItem20.SubItems.Add("" + upgrade.CostIron + " Iron");
										}
										if (upgrade.CostMagic > 0)
										{
											listViewItem20.SubItems.Add("" + upgrade.CostMagic + " Mana");
										}
										if (upgrade.CostWood > 0)
										{
											listViewItem20.SubItems.Add("" + upgrade.CostWood + " Wood");
										}
									}
								}
								if ((int)e.iStoneResearched < (int)e.Rank)
								{
									// The stone series lists stone cost where the other series
									// list mana.
									int em = 26 + (int)e.iStoneResearched;
									bool flag17 = (int)tc4.NextPeonTyp == -em - 1;
									for (int eo = 0; eo < tc4.OrderList.Count; eo++)
									{
										if ((int)tc4.OrderList[eo] == -em - 1)
										{
											flag17 = true;
										}
									}
									if (!flag17)
									{
										ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[em];
										ListViewItem listViewItem21 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + em);
										listViewItem21.Tag = -em - 1;
										if (upgrade.CostFood > 0)
										{
											listViewItem21.SubItems.Add("" + upgrade.CostFood + " Food");
										}
										if (upgrade.CostGold > 0)
										{
											listViewItem21.SubItems.Add("" + upgrade.CostGold + " Gold");
										}
										if (upgrade.CostIron > 0)
										{
											listViewItem21.SubItems.Add("" + upgrade.CostIron + " Iron");
										}
										if (upgrade.CostStone > 0)
										{
											listViewItem21.SubItems.Add("" + upgrade.CostStone + " Stone");
										}
										if (upgrade.CostWood > 0)
										{
											listViewItem21.SubItems.Add("" + upgrade.CostWood + " Wood");
										}
									}
								}
								if ((int)e.iIronResearched < (int)e.Rank)
								{
									int er = 31 + (int)e.iIronResearched;
									bool flag18 = (int)tc4.NextPeonTyp == -er - 1;
									for (int et = 0; et < tc4.OrderList.Count; et++)
									{
										if ((int)tc4.OrderList[et] == -er - 1)
										{
											flag18 = true;
										}
									}
									if (!flag18)
									{
										ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[er];
										ListViewItem listViewItem22 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + er);
										listViewItem22.Tag = -er - 1;
										if (upgrade.CostFood > 0)
										{
											listViewItem22.SubItems.Add("" + upgrade.CostFood + " Food");
										}
										if (upgrade.CostGold > 0)
										{
											listViewItem22.SubItems.Add("" + upgrade.CostGold + " Gold");
										}
										if (upgrade.CostIron > 0)
										{
											listViewItem22.SubItems.Add("" + upgrade.CostIron + " Iron");
										}
										if (upgrade.CostMagic > 0)
										{
											listViewItem22.SubItems.Add("" + upgrade.CostMagic + " Mana");
										}
										if (upgrade.CostWood > 0)
										{
											listViewItem22.SubItems.Add("" + upgrade.CostWood + " Wood");
										}
									}
								}
								break;
							// Type 4 offers one unit type, the werewolf research, hero 77 and the
							// first house expansion.
							case 4:
								{
									int num16 = 13;
									// After the werewolf research, type 36 is offered instead of
									// type 13.
									if (e.bWerWolveResearched)
									{
										num16 = 36;
									}
									ClientGUI1.PeonTyp peontyp8 = (ClientGUI1.PeonTyp)this.PT[num16];
									if (peontyp8.StartingRank <= e.Rank)
									{
										ListViewItem listViewItem23 = this.lst_Game.Items.Add(peontyp8.Name, num16);
										listViewItem23.Tag = num16;
										listViewItem23.SubItems.Add("" + peontyp8.CostFood + " Food");
										listViewItem23.ToolTipText = "Live:" + peontyp8.MaxLive + "\nDamage:" + peontyp8.Damage + "\nRange:" + peontyp8.Range + "\nSpeed:" + peontyp8.Speed + "\nArmor:" + peontyp8.Armor;
									}
									// Upgrade 58 is offered at ranks 1 to 3 only, while the
									// werewolf research is missing.
									if (!e.bWerWolveResearched && e.Rank < 4 && e.Rank > 0)
									{
										int ez = 58;
										bool flag21 = (int)tc4.NextPeonTyp == -ez - 1;
										for (int fb = 0; fb < tc4.OrderList.Count; fb++)
										{
											if ((int)tc4.OrderList[fb] == -ez - 1)
											{
												flag21 = true;
											}
										}
										if (!flag21)
										{
											ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[ez];
											ListViewItem listViewItem24 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + ez);
											listViewItem24.Tag = -ez - 1;
											if (upgrade.CostFood > 0)
											{
												listViewItem24.SubItems.Add("" + upgrade.CostFood + " Food");
											}
											if (upgrade.CostGold > 0)
											{
												listViewItem24.SubItems.Add("" + upgrade.CostGold + " Gold");
											}
											if (upgrade.CostIron > 0)
											{
												listViewItem24.SubItems.Add("" + upgrade.CostIron + " Iron");
											}
											if (upgrade.CostMagic > 0)
											{
												listViewItem24.SubItems.Add("" + upgrade.CostMagic + " Mana");
											}
											if (upgrade.CostWood > 0)
											{
												listViewItem24.SubItems.Add("" + upgrade.CostWood + " Wood");
											}
										}
									}
									// Hero 77 appears once the counter for unit type 36 reaches 5
									// and the hero flag is still false.
									if (!e.bWolverine)
									{
										int fe = (int)e.UnitCtr[36];
										if (fe >= 5)
										{
											int ff = 77;
											ClientGUI1.PeonTyp peontyp9 = (ClientGUI1.PeonTyp)this.PT[ff];
											ListViewItem listViewItem25 = this.lst_Game.Items.Add(peontyp9.Name, ff);
											listViewItem25.Tag = ff;
											listViewItem25.SubItems.Add("" + peontyp9.CostFood + " Food");
											listViewItem25.ToolTipText = "Live:" + peontyp9.MaxLive + "\nDamage:" + peontyp9.Damage + "\nRange:" + peontyp9.Range + "\nSpeed:" + peontyp9.Speed + "\nArmor:" + peontyp9.Armor;
										}
									}
									if (e.Rank >= 1)
									{
										// Any building action running or queued blocks the
										// expansion, so it cannot be offered twice.
										bool flag19 = tc4.NextPeonTyp >= 1000;
										for (int fj = 0; fj < tc4.OrderList.Count; fj++)
										{
											if ((int)tc4.OrderList[fj] >= 1000)
											{
												flag19 = true;
											}
										}
										if (!flag19)
										{
											ClientGUI1.TCTyp tctyp7 = (ClientGUI1.TCTyp)this.TCT[4];
											ClientGUI1.TCTyp tctyp8 = (ClientGUI1.TCTyp)this.TCT[12];
											// Tag 1000 starts a chain of expansions: 1000 to type
											// 12, 1001 to type 13, 1002 to type 10.
											ListViewItem listViewItem26 = this.lst_Game.Items.Add("Expand to small House", this.PT.Count + 12);
											listViewItem26.Tag = 1000;
											if (tctyp8.CostWood - tctyp7.CostWood > 0)
											{
												listViewItem26.SubItems.Add("" + (tctyp8.CostWood - tctyp7.CostWood) + " Wood");
											}
											if (tctyp8.CostStone - tctyp7.CostStone > 0)
											{
												listViewItem26.SubItems.Add("" + (tctyp8.CostStone - tctyp7.CostStone) + " Stone");
											}
										}
									}
									break;
								}
							// Type 5 offers only upgrade 44, from rank 2 while that research is
							// missing.
							case 5:
								if (!e.bTower2Researched && e.Rank >= 2)
								{
									int fn = 44;
									bool flag22 = (int)tc4.NextPeonTyp == -fn - 1;
									for (int fp = 0; fp < tc4.OrderList.Count; fp++)
									{
										if ((int)tc4.OrderList[fp] == -fn - 1)
										{
											flag22 = true;
										}
									}
									if (!flag22)
									{
										ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[fn];
										ListViewItem listViewItem27 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + fn);
										listViewItem27.Tag = -fn - 1;
										if (upgrade.CostFood > 0)
										{
											listViewItem27.SubItems.Add("" + upgrade.CostFood + " Food");
										}
										if (upgrade.CostGold > 0)
										{
											listViewItem27.SubItems.Add("" + upgrade.CostGold + " Gold");
										}
										if (upgrade.CostIron > 0)
										{
											listViewItem27.SubItems.Add("" + upgrade.CostIron + " Iron");
										}
										if (upgrade.CostMagic > 0)
										{
											listViewItem27.SubItems.Add("" + upgrade.CostMagic + " Mana");
										}
										if (upgrade.CostWood > 0)
										{
											listViewItem27.SubItems.Add("" + upgrade.CostWood + " Wood");
										}
										if (upgrade.CostStone > 0)
										{
											listViewItem27.SubItems.Add("" + upgrade.CostStone + " Stone");
										}
									}
								}
								break;
							// Type 6 offers the wood series, upgrade 36 + iWoodResearched, one
							// level per rank. Example: 2 done at rank 3 offers 38.
							case 6:
								if ((int)e.iWoodResearched < (int)e.Rank)
								{
									int fs = 36 + (int)e.iWoodResearched;
									bool flag23 = (int)tc4.NextPeonTyp == -fs - 1;
									for (int fu = 0; fu < tc4.OrderList.Count; fu++)
									{
										if ((int)tc4.OrderList[fu] == -fs - 1)
										{
											flag23 = true;
										}
									}
									if (!flag23)
									{
										ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[fs];
										ListViewItem listViewItem28 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + fs);
										listViewItem28.Tag = -fs - 1;
										if (upgrade.CostFood > 0)
										{
											listViewItem28.SubItems.Add("" + upgrade.CostFood + " Food");
										}
										if (upgrade.CostGold > 0)
										{
											listViewItem28.SubItems.Add("" + upgrade.CostGold + " Gold");
										}
										if (upgrade.CostIron > 0)
										{
											listViewItem28.SubItems.Add("" + upgrade.CostIron + " Iron");
										}
										if (upgrade.CostMagic > 0)
										{
											listViewItem28.SubItems.Add("" + upgrade.CostMagic + " Mana");
										}
										if (upgrade.CostWood > 0)
										{
											listViewItem28.SubItems.Add("" + upgrade.CostWood + " Wood");
										}
									}
								}
								break;

							case 7:
								{
									int fx = 28;
									// Market trades come in sell/buy pairs tagged 1018 to 1025,
									// with images in the same order. The same rate is shown for
									// selling (gain) and buying (cost).
									ListViewItem listViewItem29 = this.lst_Game.Items.Add("Sell 100 Food", this.PT.Count + UT.Count + this.TCT.Count + fx);
									// Market rows queue action codes 1018 to 1025. The progress
									// display below treats all of them as a transfer with maximum
									// 10.
									listViewItem29.Tag = 1018;
									listViewItem29.SubItems.Add("+ " + FoodRate + " Gold");

									fx++;
									listViewItem29 = this.lst_Game.Items.Add("Buy 100 Food", this.PT.Count + UT.Count + this.TCT.Count + fx);
									listViewItem29.Tag = 1019;
									listViewItem29.SubItems.Add("" + FoodRate + " Gold");

									fx++;
									listViewItem29 = this.lst_Game.Items.Add("Sell 100 Wood", this.PT.Count + UT.Count + this.TCT.Count + fx);
									listViewItem29.Tag = 1020;
									listViewItem29.SubItems.Add("+ " + WoodRate + " Gold");

									fx++;
									listViewItem29 = this.lst_Game.Items.Add("Buy 100 Wood", this.PT.Count + UT.Count + this.TCT.Count + fx);
									listViewItem29.Tag = 1021;
									listViewItem29.SubItems.Add("" + WoodRate + " Gold");

									fx++;
									listViewItem29 = this.lst_Game.Items.Add("Sell 100 Stone", this.PT.Count + UT.Count + this.TCT.Count + fx);
									listViewItem29.Tag = 1022;
									listViewItem29.SubItems.Add("+ " + StoneRate + " Gold");

									fx++;
									listViewItem29 = this.lst_Game.Items.Add("Buy 100 Stone", this.PT.Count + UT.Count + this.TCT.Count + fx);
									listViewItem29.Tag = 1023;
									listViewItem29.SubItems.Add("" + StoneRate + " Gold");

									fx++;
									listViewItem29 = this.lst_Game.Items.Add("Sell 100 Iron", this.PT.Count + UT.Count + this.TCT.Count + fx);
									listViewItem29.Tag = 1024;
									listViewItem29.SubItems.Add("+ " + IronRate + " Gold");

									fx++;
									listViewItem29 = this.lst_Game.Items.Add("Buy 100 Iron", this.PT.Count + UT.Count + this.TCT.Count + fx);
									listViewItem29.Tag = 1025;
									listViewItem29.SubItems.Add("" + IronRate + " Gold");

									fx++;
									break;
								}
							// Type 8 lists archery units, the archer hero and the archer upgrade
							// series.
							case 8:
								for (int fz = 0; fz < this.PT.Count; fz++)
								{
									ClientGUI1.PeonTyp peontyp10 = (ClientGUI1.PeonTyp)this.PT[fz];
									if (peontyp10.bArchery)
									{
										bool flag24 = true;
										// Exactly one archer tier is offered, matching
										// iArcherResearched: 0 gives 27, 1 gives 32, 2 gives 39, 3
										// gives 46.
										if (fz == 27 && e.iArcherResearched > 0)
										{
											flag24 = false;
										}
										if (fz == 32 && e.iArcherResearched != 1)
										{
											flag24 = false;
										}
										if (fz == 39 && e.iArcherResearched != 2)
										{
											flag24 = false;
										}
										if (fz == 46 && e.iArcherResearched != 3)
										{
											flag24 = false;
										}
										// Hero 80 appears once the counter for type 46, the top
										// archer tier, reaches 5 and the hero flag is false.
										if (fz == 80)
										{
											if (e.bRobinHood)
											{
												flag24 = false;
											}
											int gc = (int)e.UnitCtr[46];
											if (gc < 5)
											{
												flag24 = false;
											}
										}
										if (flag24 && e.Rank >= peontyp10.StartingRank && e.Rank < peontyp10.EndingRank)
										{
											ListViewItem listViewItem30 = this.lst_Game.Items.Add(peontyp10.Name, fz);
											listViewItem30.Tag = fz;
											if (peontyp10.CostFood > 0)
											{
												listViewItem30.SubItems.Add("" + peontyp10.CostFood + " Food");
											}
											if (peontyp10.CostGold > 0)
											{
												listViewItem30.SubItems.Add("" + peontyp10.CostGold + " Gold");
											}
											if (peontyp10.CostIron > 0)
											{
												listViewItem30.SubItems.Add("" + peontyp10.CostIron + " Iron");
											}
											if (peontyp10.CostWood > 0)
											{
												listViewItem30.SubItems.Add("" + peontyp10.CostWood + " Wood");
											}
											listViewItem30.ToolTipText = "Live:" + peontyp10.MaxLive + "\nDamage:" + peontyp10.Damage + "\nRange:" + peontyp10.Range + "\nSpeed:" + peontyp10.Speed + "\nArmor:" + peontyp10.Armor;
										}
									}
								}
								// Archer upgrades unlock from rank 3, one level per rank, up to 3
								// levels. Example: rank 4 with 1 done allows level 2 (1 <= 4-3).
								if ((int)e.Rank > 2 && (int)e.iArcherResearched < 3 && (int)e.iArcherResearched <= (int)e.Rank - 3)
								{
									// The next archer upgrade is 55 + iArcherResearched, so levels
									// 0 to 2 give upgrades 55 to 57.
									int ge = 55 + (int)e.iArcherResearched;
									bool flag25 = (int)tc4.NextPeonTyp == -ge - 1;
									for (int gg = 0; gg < tc4.OrderList.Count; gg++)
									{
										if ((int)tc4.OrderList[gg] == -ge - 1)
										{
											flag25 = true;
										}
									}
									if (!flag25)
									{
										ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[ge];
										ListViewItem listViewItem31 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + ge);
										listViewItem31.Tag = -ge - 1;
										if (upgrade.CostFood > 0)
										{
											listViewItem31.SubItems.Add("" + upgrade.CostFood + " Food");
										}
										if (upgrade.CostGold > 0)
										{
											listViewItem31.SubItems.Add("" + upgrade.CostGold + " Gold");
										}
										if (upgrade.CostIron > 0)
										{
											listViewItem31.SubItems.Add("" + upgrade.CostIron + " Iron");
										}
										if (upgrade.CostMagic > 0)
										{
											listViewItem31.SubItems.Add("" + upgrade.CostMagic + " Mana");
										}
										if (upgrade.CostWood > 0)
										{
											listViewItem31.SubItems.Add("" + upgrade.CostWood + " Wood");
										}
									}
								}
								break;
							case 9:
								// Grain upgrades allow one level per two ranks; rank 5 allows 3
								// levels.
								if ((int)e.iGrainResearched < (int)(e.Rank + 1) / 2)
								{
									// Example: iGrainResearched 1 at rank 4, with (4+1)/2 = 2
									// levels allowed, offers upgrade 42.
									int gj = 41 + (int)e.iGrainResearched;
									bool flag26 = (int)tc4.NextPeonTyp == -gj - 1;
									for (int gl = 0; gl < tc4.OrderList.Count; gl++)
									{
										if ((int)tc4.OrderList[gl] == -gj - 1)
										{
											flag26 = true;
										}
									}
									if (!flag26)
									{
										ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[gj];
										ListViewItem listViewItem32 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + gj);
										listViewItem32.Tag = -gj - 1;
										if (upgrade.CostFood > 0)
										{
											listViewItem32.SubItems.Add("" + upgrade.CostFood + " Food");
										}
										if (upgrade.CostGold > 0)
										{
											listViewItem32.SubItems.Add("" + upgrade.CostGold + " Gold");
										}
										if (upgrade.CostIron > 0)
										{
											listViewItem32.SubItems.Add("" + upgrade.CostIron + " Iron");
										}
										if (upgrade.CostMagic > 0)
										{
											listViewItem32.SubItems.Add("" + upgrade.CostMagic + " Mana");
										}
										if (upgrade.CostWood > 0)
										{
											listViewItem32.SubItems.Add("" + upgrade.CostWood + " Wood");
										}
									}
								}
								break;
							case 11:
								// Armor research needs Rank above level + 3; damage and range need
								// Rank above level + 2. Each has at most 3 levels.
								if ((int)e.iArmorResearched + 3 < (int)e.Rank && (int)e.iArmorResearched < 3)
								{
									// Example: rank 5 with iArmorResearched 1 passes 1 + 3 < 5 and
									// offers upgrade 47. Damage uses 49 and up, range 52 and up.
									int go = 46 + (int)e.iArmorResearched;
									bool flag27 = (int)tc4.NextPeonTyp == -go - 1;
									for (int gq = 0; gq < tc4.OrderList.Count; gq++)
									{
										if ((int)tc4.OrderList[gq] == -go - 1)
										{
											flag27 = true;
										}
									}
									if (!flag27)
									{
										ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[go];
										ListViewItem listViewItem33 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + go);
										listViewItem33.Tag = -go - 1;
										if (upgrade.CostFood > 0)
										{
											listViewItem33.SubItems.Add("" + upgrade.CostFood + " Food");
										}
										if (upgrade.CostGold > 0)
										{
											listViewItem33.SubItems.Add("" + upgrade.CostGold + " Gold");
										}
										if (upgrade.CostIron > 0)
										{
											listViewItem33.SubItems.Add("" + upgrade.CostIron + " Iron");
										}
										if (upgrade.CostMagic > 0)
										{
											listViewItem33.SubItems.Add("" + upgrade.CostMagic + " Mana");
										}
										if (upgrade.CostWood > 0)
										{
											listViewItem33.SubItems.Add("" + upgrade.CostWood + " Wood");
										}
									}
								}
								if ((int)e.iDamageResearched + 2 < (int)e.Rank && (int)e.iDamageResearched < 3)
								{
									int gt = 49 + (int)e.iDamageResearched;
									bool flag28 = (int)tc4.NextPeonTyp == -gt - 1;
									for (int gv = 0; gv < tc4.OrderList.Count; gv++)
									{
										if ((int)tc4.OrderList[gv] == -gt - 1)
										{
											flag28 = true;
										}
									}
									if (!flag28)
									{
										ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[gt];
										ListViewItem listViewItem34 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + gt);
										listViewItem34.Tag = -gt - 1;
										if (upgrade.CostFood > 0)
										{
											listViewItem34.SubItems.Add("" + upgrade.CostFood + " Food");
										}
										if (upgrade.CostGold > 0)
										{
											listViewItem34.SubItems.Add("" + upgrade.CostGold + " Gold");
										}
										if (upgrade.CostIron > 0)
										{
											listViewItem34.SubItems.Add("" + upgrade.CostIron + " Iron");
										}
										if (upgrade.CostMagic > 0)
										{
											listViewItem34.SubItems.Add("" + upgrade.CostMagic + " Mana");
										}
										if (upgrade.CostWood > 0)
										{
											listViewItem34.SubItems.Add("" + upgrade.CostWood + " Wood");
										}
									}
								}
								if ((int)e.iRangeResearched + 2 < (int)e.Rank && (int)e.iRangeResearched < 3)
								{
									int gy = 52 + (int)e.iRangeResearched;
									bool flag29 = (int)tc4.NextPeonTyp == -gy - 1;
									for (int ha = 0; ha < tc4.OrderList.Count; ha++)
									{
										if ((int)tc4.OrderList[ha] == -gy - 1)
										{
											flag29 = true;
										}
									}
									if (!flag29)
									{
										ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[gy];
										ListViewItem listViewItem35 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + gy);
										listViewItem35.Tag = -gy - 1;
										if (upgrade.CostFood > 0)
										{
											listViewItem35.SubItems.Add("" + upgrade.CostFood + " Food");
										}
										if (upgrade.CostGold > 0)
										{
											listViewItem35.SubItems.Add("" + upgrade.CostGold + " Gold");
										}
										if (upgrade.CostIron > 0)
										{
											listViewItem35.SubItems.Add("" + upgrade.CostIron + " Iron");
										}
										if (upgrade.CostMagic > 0)
										{
											listViewItem35.SubItems.Add("" + upgrade.CostMagic + " Mana");
										}
										if (upgrade.CostWood > 0)
										{
											listViewItem35.SubItems.Add("" + upgrade.CostWood + " Wood");
										}
									}
								}
								// Once a line is fully researched (level 3), its enchanted item
								// becomes available at a fixed cost.
								if (e.iDamageResearched == 3)
								{
									// Loot types 5, 6 and 7 match the damage, armor and range
									// lines. They use images offset 12 to 14 and tags 1010 to
									// 1012, which the progress display labels "Enchantment".
									ClientGUI1.LootTyp lootType = (ClientGUI1.LootTyp)this.LT[5];
									ListViewItem listViewItem36 = this.lst_Game.Items.Add(lootType.Name, this.PT.Count + this.UT.Count + this.TCT.Count + 12);
									listViewItem36.Tag = 1010;
									listViewItem36.SubItems.Add("" + 50 + " Wood");
									listViewItem36.SubItems.Add("" + 2 + " Mana");
								}
								if (e.iArmorResearched == 3)
								{
									ClientGUI1.LootTyp lootType = (ClientGUI1.LootTyp)this.LT[6];
									ListViewItem listViewItem37 = this.lst_Game.Items.Add(lootType.Name, this.PT.Count + this.UT.Count + this.TCT.Count + 13);
									listViewItem37.Tag = 1011;
									listViewItem37.SubItems.Add("" + 50 + " Wood");
									listViewItem37.SubItems.Add("" + 2 + " Mana");
								}
								if (e.iRangeResearched == 3)
								{
									ClientGUI1.LootTyp lootType = (ClientGUI1.LootTyp)this.LT[7];
									ListViewItem listViewItem38 = this.lst_Game.Items.Add(lootType.Name, this.PT.Count + this.UT.Count + this.TCT.Count + 14);
									listViewItem38.Tag = 1012;
									listViewItem38.SubItems.Add("" + 50 + " Wood");
									listViewItem38.SubItems.Add("" + 2 + " Mana");
								}
								// At rank 7 with black powder, loot type 37 is offered with tag
								// 1028 for a fixed 10 iron.
								if (e.Rank == 7 && e.bBlackPowder)
								{
									ClientGUI1.LootTyp lootType = (ClientGUI1.LootTyp)this.LT[37];
									ListViewItem listViewItem39 = this.lst_Game.Items.Add(lootType.Name, this.PT.Count + this.UT.Count + this.TCT.Count + 45);
									listViewItem39.Tag = 1028;
									listViewItem39.SubItems.Add("" + 10 + " Iron");
								}
								// Upgrade 70 follows black powder from rank 7, upgrade 71 and 76
								// follow the gun, and 78 needs both of those.
								if (e.bBlackPowder && e.Rank > 6 && !e.bGun)
								{
									int hl = 70;
									bool flag30 = (int)tc4.NextPeonTyp == -hl - 1;
									for (int hn = 0; hn < tc4.OrderList.Count; hn++)
									{
										if ((int)tc4.OrderList[hn] == -hl - 1)
										{
											flag30 = true;
										}
									}
									if (!flag30)
									{
										ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[hl];
										ListViewItem listViewItem40 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + hl);
										listViewItem40.Tag = -hl - 1;
										if (upgrade.CostFood > 0)
										{
											listViewItem40.SubItems.Add("" + upgrade.CostFood + " Food");
										}
										if (upgrade.CostGold > 0)
										{
											listViewItem40.SubItems.Add("" + upgrade.CostGold + " Gold");
										}
										if (upgrade.CostIron > 0)
										{
											listViewItem40.SubItems.Add("" + upgrade.CostIron + " Iron");
										}
										if (upgrade.CostMagic > 0)
										{
											listViewItem40.SubItems.Add("" + upgrade.CostMagic + " Mana");
										}
										if (upgrade.CostWood > 0)
										{
											listViewItem40.SubItems.Add("" + upgrade.CostWood + " Wood");
										}
									}
								}
								if (e.bGun && e.Rank > 6 && !e.bLaser)
								{
									int hq = 71;
									bool flag31 = (int)tc4.NextPeonTyp == -hq - 1;
									for (int hs = 0; hs < tc4.OrderList.Count; hs++)
									{
										if ((int)tc4.OrderList[hs] == -hq - 1)
										{
											flag31 = true;
										}
									}
									if (!flag31)
									{
										ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[hq];
										ListViewItem listViewItem41 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + hq);
										listViewItem41.Tag = -hq - 1;
										if (upgrade.CostFood > 0)
										{
											listViewItem41.SubItems.Add("" + upgrade.CostFood + " Food");
										}
										if (upgrade.CostGold > 0)
										{
											listViewItem41.SubItems.Add("" + upgrade.CostGold + " Gold");
										}
										if (upgrade.CostIron > 0)
										{
											listViewItem41.SubItems.Add("" + upgrade.CostIron + " Iron");
										}
										if (upgrade.CostMagic > 0)
										{
											listViewItem41.SubItems.Add("" + upgrade.CostMagic + " Mana");
										}
										if (upgrade.CostWood > 0)
										{
											listViewItem41.SubItems.Add("" + upgrade.CostWood + " Wood");
										}
									}
								}
								if (e.bGun && e.Rank > 6 && !e.bTank)
								{
									int hv = 76;
									bool flag32 = (int)tc4.NextPeonTyp == -hv - 1;
									for (int hx = 0; hx < tc4.OrderList.Count; hx++)
									{
										if ((int)tc4.OrderList[hx] == -hv - 1)
										{
											flag32 = true;
										}
									}
									if (!flag32)
									{
										ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[hv];
										ListViewItem listViewItem42 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + hv);
										listViewItem42.Tag = -hv - 1;
										if (upgrade.CostFood > 0)
										{
											listViewItem42.SubItems.Add("" + upgrade.CostFood + " Food");
										}
										if (upgrade.CostGold > 0)
										{
											listViewItem42.SubItems.Add("" + upgrade.CostGold + " Gold");
										}
										if (upgrade.CostIron > 0)
										{
											listViewItem42.SubItems.Add("" + upgrade.CostIron + " Iron");
										}
										if (upgrade.CostMagic > 0)
										{
											listViewItem42.SubItems.Add("" + upgrade.CostMagic + " Mana");
										}
										if (upgrade.CostWood > 0)
										{
											listViewItem42.SubItems.Add("" + upgrade.CostWood + " Wood");
										}
									}
								}
								// Upgrade 78 needs both the tank and laser research.
								if (e.bTank && e.bLaser && !e.bRocket)
								{
									int ia = 78;
									bool flag33 = (int)tc4.NextPeonTyp == -ia - 1;
									for (int ic = 0; ic < tc4.OrderList.Count; ic++)
									{
										if ((int)tc4.OrderList[ic] == -ia - 1)
										{
											flag33 = true;
										}
									}
									if (!flag33)
									{
										ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[ia];
										ListViewItem listViewItem43 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + ia);
										listViewItem43.Tag = -ia - 1;
										if (upgrade.CostFood > 0)
										{
											listViewItem43.SubItems.Add("" + upgrade.CostFood + " Food");
										}
										if (upgrade.CostGold > 0)
										{
											listViewItem43.SubItems.Add("" + upgrade.CostGold + " Gold");
										}
										if (upgrade.CostIron > 0)
										{
											listViewItem43.SubItems.Add("" + upgrade.CostIron + " Iron");
										}
										if (upgrade.CostMagic > 0)
										{
											listViewItem43.SubItems.Add("" + upgrade.CostMagic + " Mana");
										}
										if (upgrade.CostWood > 0)
										{
											listViewItem43.SubItems.Add("" + upgrade.CostWood + " Wood");
										}
									}
								}
								break;
							// Type 12 offers expansion to type 13 from rank 2, tag 1001, shown
							// with the cost difference.
							case 12:
								if (e.Rank >= 2)
								{
									bool flag34 = tc4.NextPeonTyp >= 1000;
									for (int ig = 0; ig < tc4.OrderList.Count; ig++)
									{
										if ((int)tc4.OrderList[ig] >= 1000)
										{
											flag34 = true;
										}
									}
									if (!flag34)
									{
										ClientGUI1.TCTyp tctyp9 = (ClientGUI1.TCTyp)this.TCT[12];
										ClientGUI1.TCTyp tctyp10 = (ClientGUI1.TCTyp)this.TCT[13];
										ListViewItem listViewItem44 = this.lst_Game.Items.Add("Expand to medium House", this.PT.Count + 13);
										listViewItem44.Tag = 1001;
										if (tctyp10.CostWood - tctyp9.CostWood > 0)
										{
											listViewItem44.SubItems.Add("" + (tctyp10.CostWood - tctyp9.CostWood) + " Wood");
										}
										if (tctyp10.CostStone - tctyp9.CostStone > 0)
										{
											listViewItem44.SubItems.Add("" + (tctyp10.CostStone - tctyp9.CostStone) + " Stone");
										}
									}
								}
								break;
							// Type 13 offers expansion to type 10 from rank 4, tag 1002, the last
							// step of the house chain.
							case 13:
								if (e.Rank >= 4)
								{
									bool flag35 = tc4.NextPeonTyp >= 1000;
									for (int il = 0; il < tc4.OrderList.Count; il++)
									{
										if ((int)tc4.OrderList[il] >= 1000)
										{
											flag35 = true;
										}
									}
									if (!flag35)
									{
										ClientGUI1.TCTyp tctyp11 = (ClientGUI1.TCTyp)this.TCT[13];
										ClientGUI1.TCTyp tctyp12 = (ClientGUI1.TCTyp)this.TCT[10];
										ListViewItem listViewItem45 = this.lst_Game.Items.Add("Expand to big House", this.PT.Count + 10);
										listViewItem45.Tag = 1002;
										if (tctyp12.CostWood - tctyp11.CostWood > 0)
										{
											listViewItem45.SubItems.Add("" + (tctyp12.CostWood - tctyp11.CostWood) + " Wood");
										}
										if (tctyp12.CostStone - tctyp11.CostStone > 0)
										{
											listViewItem45.SubItems.Add("" + (tctyp12.CostStone - tctyp11.CostStone) + " Stone");
										}
									}
								}
								break;

							// Type 17 offers upgrade 62 from rank 4, with black powder, while that
							// research is missing.
							case 17:
								if (!e.bTower3Researched && e.Rank >= 4 && e.bBlackPowder)
								{
									int ip = 62;
									bool flag37 = (int)tc4.NextPeonTyp == -ip - 1;
									for (int ir = 0; ir < tc4.OrderList.Count; ir++)
									{
										if ((int)tc4.OrderList[ir] == -ip - 1)
										{
											flag37 = true;
										}
									}
									if (!flag37)
									{
										ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[ip];
										ListViewItem listViewItem46 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + ip);
										listViewItem46.Tag = -ip - 1;
										if (upgrade.CostFood > 0)
										{
											listViewItem46.SubItems.Add("" + upgrade.CostFood + " Food");
										}
										if (upgrade.CostGold > 0)
										{
											listViewItem46.SubItems.Add("" + upgrade.CostGold + " Gold");
										}
										if (upgrade.CostIron > 0)
										{
											listViewItem46.SubItems.Add("" + upgrade.CostIron + " Iron");
										}
										if (upgrade.CostMagic > 0)
										{
											listViewItem46.SubItems.Add("" + upgrade.CostMagic + " Mana");
										}
										if (upgrade.CostWood > 0)
										{
											listViewItem46.SubItems.Add("" + upgrade.CostWood + " Wood");
										}
										if (upgrade.CostStone > 0)
										{
											listViewItem46.SubItems.Add("" + upgrade.CostStone + " Stone");
										}
									}
								}
								break;

							// These three building types share the list of castle units, the
							// knight upgrade series and the fortress upgrade.
							case 23:
							case 35:
							case 51:
								{
									for (int iu = 0; iu < this.PT.Count; iu++)
									{
										ClientGUI1.PeonTyp peontyp11 = (ClientGUI1.PeonTyp)this.PT[iu];
										if (peontyp11.bCastle)
										{
											bool flag38 = true;
											// Knight tiers work like archers: only the type
											// matching iKnightResearched is offered.
											if (iu == 30 && e.iKnightResearched != 0)
											{
												flag38 = false;
											}
											if (iu == 40 && e.iKnightResearched != 1)
											{
												flag38 = false;
											}
											if (iu == 47 && e.iKnightResearched != 2)
											{
												flag38 = false;
											}
											if (iu == 52 && e.iKnightResearched != 3)
											{
												flag38 = false;
											}
											// Hero 79 needs the counter for type 52, the top
											// knight tier, at 5 or more, and the hero flag false.
											if (iu == 79)
											{
												if (e.bTimelot)
												{
													flag38 = false;
												}
												int ix = (int)e.UnitCtr[52];
												if (ix < 5)
												{
													flag38 = false;
												}
											}
											// Types 53, 96 and 97 are locked behind black powder,
											// tank and the second tank research.
											if (iu == 53 && !e.bBlackPowder)
											{
												flag38 = false;
											}
											if (iu == 96 && !e.bTank)
											{
												flag38 = false;
											}
											if (iu == 97 && !e.bTank2)
											{
												flag38 = false;
											}
											if (flag38 && e.Rank >= peontyp11.StartingRank && e.Rank < peontyp11.EndingRank)
											{
												ListViewItem listViewItem47 = this.lst_Game.Items.Add(peontyp11.Name, iu);
												listViewItem47.Tag = iu;
												if (peontyp11.CostFood > 0)
												{
													listViewItem47.SubItems.Add("" + peontyp11.CostFood + " Food");
												}
												if (peontyp11.CostGold > 0)
												{
													listViewItem47.SubItems.Add("" + peontyp11.CostGold + " Gold");
												}
												if (peontyp11.CostIron > 0)
												{
													listViewItem47.SubItems.Add("" + peontyp11.CostIron + " Iron");
												}
												if (peontyp11.CostWood > 0)
												{
													listViewItem47.SubItems.Add("" + peontyp11.CostWood + " Wood");
												}
												listViewItem47.ToolTipText = "Live:" + peontyp11.MaxLive + "\nDamage:" + peontyp11.Damage + "\nRange:" + peontyp11.Range + "\nSpeed:" + peontyp11.Speed + "\nArmor:" + peontyp11.Armor;
											}
										}
									}
									// Knight upgrades start at rank 4, one level per rank, up to 3
									// levels.
									if ((int)e.Rank > 3 && (int)e.iKnightResearched < 3 && (int)e.iKnightResearched <= (int)e.Rank - 4)
									{
										// The next knight upgrade is 59 + iKnightResearched, so
										// upgrades 59 to 61 cover the three levels.
										int iz = 59 + (int)e.iKnightResearched;
										bool flag39 = (int)tc4.NextPeonTyp == -iz - 1;
										for (int jb = 0; jb < tc4.OrderList.Count; jb++)
										{
											if ((int)tc4.OrderList[jb] == -iz - 1)
											{
												flag39 = true;
											}
										}
										if (!flag39)
										{
											ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[iz];
											ListViewItem listViewItem48 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + iz);
											listViewItem48.Tag = -iz - 1;
											if (upgrade.CostFood > 0)
											{
												listViewItem48.SubItems.Add("" + upgrade.CostFood + " Food");
											}
											if (upgrade.CostGold > 0)
											{
												listViewItem48.SubItems.Add("" + upgrade.CostGold + " Gold");
											}
											if (upgrade.CostIron > 0)
											{
												listViewItem48.SubItems.Add("" + upgrade.CostIron + " Iron");
											}
											if (upgrade.CostMagic > 0)
											{
												listViewItem48.SubItems.Add("" + upgrade.CostMagic + " Mana");
											}
											if (upgrade.CostWood > 0)
											{
												listViewItem48.SubItems.Add("" + upgrade.CostWood + " Wood");
											}
										}
									}
									// Upgrade 63 is offered from rank 5 while the fortress
									// research is missing. Once done, the build lists swap type 23
									// for 35.
									if (!e.bFortressResearched && e.Rank >= 5)
									{
										int je = 63;
										bool flag40 = (int)tc4.NextPeonTyp == -je - 1;
										for (int jg = 0; jg < tc4.OrderList.Count; jg++)
										{
											if ((int)tc4.OrderList[jg] == -je - 1)
											{
												flag40 = true;
											}
										}
										if (!flag40)
										{
											ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[je];
											ListViewItem listViewItem49 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + je);
											listViewItem49.Tag = -je - 1;
											if (upgrade.CostFood > 0)
											{
												listViewItem49.SubItems.Add("" + upgrade.CostFood + " Food");
											}
											if (upgrade.CostGold > 0)
											{
												listViewItem49.SubItems.Add("" + upgrade.CostGold + " Gold");
											}
											if (upgrade.CostIron > 0)
											{
												listViewItem49.SubItems.Add("" + upgrade.CostIron + " Iron");
											}
											if (upgrade.CostMagic > 0)
											{
												listViewItem49.SubItems.Add("" + upgrade.CostMagic + " Mana");
											}
											if (upgrade.CostWood > 0)
											{
												listViewItem49.SubItems.Add("" + upgrade.CostWood + " Wood");
											}
											if (upgrade.CostStone > 0)
											{
												listViewItem49.SubItems.Add("" + upgrade.CostStone + " Stone");
											}
										}
									}
								}
								break;
							// Type 30 lists stable units in PT order, with the same rank window
							// and one hero gated by the type 37 counter.
							case 30:
								{
									for (int jj = 0; jj < this.PT.Count; jj++)
									{
										ClientGUI1.PeonTyp peontyp12 = (ClientGUI1.PeonTyp)this.PT[jj];
										if (peontyp12.bStable)
										{
											bool flag41 = true;
											// Stable type 89 is never offered here.
											if (jj == 89)
											{
												flag41 = false;
											}
											if (jj == 82)
											{
												if (e.bGawain)
												{
													flag41 = false;
												}
												int jm = (int)e.UnitCtr[37];
												if (jm < 5)
												{
													flag41 = false;
												}
											}
											if (flag41 && e.Rank >= peontyp12.StartingRank && e.Rank < peontyp12.EndingRank)
											{
												ListViewItem listViewItem50 = this.lst_Game.Items.Add(peontyp12.Name, jj);
												listViewItem50.Tag = jj;
												if (peontyp12.CostFood > 0)
												{
													listViewItem50.SubItems.Add("" + peontyp12.CostFood + " Food");
												}
												if (peontyp12.CostGold > 0)
												{
													listViewItem50.SubItems.Add("" + peontyp12.CostGold + " Gold");
												}
												if (peontyp12.CostIron > 0)
												{
													listViewItem50.SubItems.Add("" + peontyp12.CostIron + " Iron");
												}
												if (peontyp12.CostWood > 0)
												{
													listViewItem50.SubItems.Add("" + peontyp12.CostWood + " Wood");
												}
												listViewItem50.ToolTipText = "Live:" + peontyp12.MaxLive + "\nDamage:" + peontyp12.Damage + "\nRange:" + peontyp12.Range + "\nSpeed:" + peontyp12.Speed + "\nArmor:" + peontyp12.Armor;
											}
										}
									}
									break;
								}
							// Type 32 offers item tiers, two fixed items, black powder research,
							// unit types 95 and 93 and loot type 34.
							case 32:
								{
									int jo;
									if (e.Rank >= 1)
									{
										// Up to three item tiers unlock with rank, two items each.
										// Tier jo costs 10*(1+jo) wood and 1+jo gold, so tier 2
										// costs 30 wood and 3 gold. Tags run from 1004 to 1009.
										for (jo = 0; jo < (int)Math.Min(3, (int)e.Rank); jo++)
										{
											for (int jp = 0; jp < 2; jp++)
											{
												ClientGUI1.LootTyp lootType = (ClientGUI1.LootTyp)this.LT[10 + jo * 2 + jp];
												// Item images sit at offset 17 + jo*2 + jp past
												// units, upgrades and buildings. With 3 tiers they
												// run 17 to 22, next to offsets 23 and 25 used
												// below.
												ListViewItem listViewItem52 = this.lst_Game.Items.Add(lootType.Name, this.PT.Count + this.UT.Count + this.TCT.Count + 17 + jo * 2 + jp);
												listViewItem52.Tag = 1004 + jo * 2 + jp;
												listViewItem52.SubItems.Add("" + 10 * (1 + jo) + " Wood");
												listViewItem52.SubItems.Add("" + (1 + jo) + " Gold");
											}
										}
									}
									// The rank 4 item is added before the rank 2 item, so at rank
									// 4 and above it appears first.
									if (e.Rank >= 4)
									{
										ClientGUI1.LootTyp lootType = (ClientGUI1.LootTyp)this.LT[18];
										ListViewItem listViewItem51 = this.lst_Game.Items.Add(lootType.Name, this.PT.Count + this.UT.Count + this.TCT.Count + 25);
										listViewItem51.Tag = 1014;
										listViewItem51.SubItems.Add("" + 20 + " Wood");
										listViewItem51.SubItems.Add("" + 5 + " Gold");
									}
									if (e.Rank >= 2)
									{
										ClientGUI1.LootTyp lootType = (ClientGUI1.LootTyp)this.LT[16];
										ListViewItem listViewItem52 = this.lst_Game.Items.Add(lootType.Name, this.PT.Count + this.UT.Count + this.TCT.Count + 23);
										listViewItem52.Tag = 1013;
										listViewItem52.SubItems.Add("" + 20 + " Wood");
										listViewItem52.SubItems.Add("" + 5 + " Gold");
									}
									// Upgrade 69 is offered above rank 3 while black powder is
									// missing. It unlocks the black powder offers in other
									// buildings.
									if (!e.bBlackPowder && e.Rank > 3)
									{
										int jw = 69;
										bool flag43 = (int)tc4.NextPeonTyp == -jw - 1;
										for (int jy = 0; jy < tc4.OrderList.Count; jy++)
										{
											if ((int)tc4.OrderList[jy] == -jw - 1)
											{
												flag43 = true;
											}
										}
										if (!flag43)
										{
											ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[jw];
											ListViewItem listViewItem53 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + jw);
											listViewItem53.Tag = -jw - 1;
											if (upgrade.CostFood > 0)
											{
												listViewItem53.SubItems.Add("" + upgrade.CostFood + " Food");
											}
											if (upgrade.CostGold > 0)
											{
												listViewItem53.SubItems.Add("" + upgrade.CostGold + " Gold");
											}
											if (upgrade.CostIron > 0)
											{
												listViewItem53.SubItems.Add("" + upgrade.CostIron + " Iron");
											}
											if (upgrade.CostMagic > 0)
											{
												listViewItem53.SubItems.Add("" + upgrade.CostMagic + " Mana");
											}
											if (upgrade.CostWood > 0)
											{
												listViewItem53.SubItems.Add("" + upgrade.CostWood + " Wood");
											}
										}
									}
									// Type 95 is offered only below rank 6. Its row shows food and
									// mana.
									if (e.Rank < 6)
									{
										int kb = 95;
										ClientGUI1.PeonTyp peontyp13 = (ClientGUI1.PeonTyp)this.PT[kb];
										ListViewItem listViewItem56 = this.lst_Game.Items.Add(peontyp13.Name, kb);
										listViewItem56.Tag = kb;
										listViewItem56.SubItems.Add("" + peontyp13.CostFood + " Food");
										listViewItem56.SubItems.Add("" + peontyp13.CostMagic + " Mana");
										listViewItem56.ToolTipText = "Explorer";
									}
									// Type 93 is offered above rank 4. Its shown cost grows with
									// the player's count of that type.
									if (e.Rank > 4)
									{
										int ke = 93;
										ClientGUI1.PeonTyp peontyp14 = (ClientGUI1.PeonTyp)this.PT[ke];
										ListViewItem listViewItem57 = this.lst_Game.Items.Add(peontyp14.Name, ke);
										listViewItem57.Tag = ke;
										// The price grows by 10 per unit of type 93 already owned.
										// With a base of 50 and 2 owned, it shows 70.
										listViewItem57.SubItems.Add("" + (peontyp14.CostMagic + (int)e.UnitCtr[93] * 10) + " Magic");
										listViewItem57.SubItems.Add("" + peontyp14.CostGold + " Gold");
										listViewItem57.ToolTipText = "Morphing Life leecher";
									}
									// Above rank 5, loot type 34 is offered with tag 1026. The
									// progress display below names it and gives it maximum 10000.
									if (e.Rank > 5)
									{
										ClientGUI1.LootTyp lootType = (ClientGUI1.LootTyp)this.LT[34];
										ListViewItem listViewItem58 = this.lst_Game.Items.Add(lootType.Name, this.PT.Count + this.UT.Count + this.TCT.Count + 42);
										listViewItem58.Tag = 1026;
										listViewItem58.SubItems.Add("" + 20 + " Iron");
										listViewItem58.SubItems.Add("" + 2 + " Magic");
									}
									break;

								}
							case 36:
							case 37:
								{
									if (e.Rank >= 5)
									{
										// The current wall's type record is needed for the cost
										// difference to the gate.
										ClientGUI1.TCTyp tctyp13 = (ClientGUI1.TCTyp)this.TCT[tc4.Typ];
										// The gate type is six above the wall type: 36 becomes 42
										// and 37 becomes 43. Types 42 and 43 are handled by the
										// gate case below.
										ClientGUI1.TCTyp tctyp14 = (ClientGUI1.TCTyp)this.TCT[(int)tc4.Typ + 6];
										ListViewItem listViewItem59 = this.lst_Game.Items.Add("Expand to Gate", this.PT.Count + (int)tc4.Typ + 6);
										// Tag 1015 is the gate expansion, shown with maximum 2000
										// when in progress.
										listViewItem59.Tag = 1015;
										if (tctyp14.CostWood - tctyp13.CostWood > 0)
										{
											listViewItem59.SubItems.Add("" + (tctyp14.CostWood - tctyp13.CostWood) + " Wood");
										}
										if (tctyp14.CostStone - tctyp13.CostStone > 0)
										{
											listViewItem59.SubItems.Add("" + (tctyp14.CostStone - tctyp13.CostStone) + " Stone");
										}
									}
									break;
								}
							case 42:
							case 43:
								{
									// Offset 26 is the open-gate image and 27 the closed one, past
									// units, upgrades and buildings.
									int num17 = 26;
									// A closed gate uses the next image and offers opening (1016);
									// an open one offers closing (1017).
									if (tc4.bClosed)
									{
										num17++;
									}
									ListViewItem listViewItem60 = this.lst_Game.Items.Add("Gate House", this.PT.Count + this.UT.Count + this.TCT.Count + num17);
									if (tc4.bClosed)
									{
										listViewItem60.Tag = 1016;
										listViewItem60.SubItems.Add("Open Gate");
									}
									else
									{
										listViewItem60.Tag = 1017;
										listViewItem60.SubItems.Add("Close Gate");
									}
									break;
								}
							// Type 31 offers upgrade 64 from rank 6 while the fourth tower
							// research is missing.
							case 31:
								if (!e.bTower4Researched && e.Rank >= 6)
								{
									int ko = 64;
									bool flag44 = (int)tc4.NextPeonTyp == -ko - 1;
									for (int kq = 0; kq < tc4.OrderList.Count; kq++)
									{
										if ((int)tc4.OrderList[kq] == -ko - 1)
										{
											flag44 = true;
										}
									}
									if (!flag44)
									{
										ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[ko];
										ListViewItem listViewItem61 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + ko);
										listViewItem61.Tag = -ko - 1;
										if (upgrade.CostFood > 0)
										{
											listViewItem61.SubItems.Add("" + upgrade.CostFood + " Food");
										}
										if (upgrade.CostGold > 0)
										{
											listViewItem61.SubItems.Add("" + upgrade.CostGold + " Gold");
										}
										if (upgrade.CostIron > 0)
										{
											listViewItem61.SubItems.Add("" + upgrade.CostIron + " Iron");
										}
										if (upgrade.CostMagic > 0)
										{
											listViewItem61.SubItems.Add("" + upgrade.CostMagic + " Mana");
										}
										if (upgrade.CostWood > 0)
										{
											listViewItem61.SubItems.Add("" + upgrade.CostWood + " Wood");
										}
										if (upgrade.CostStone > 0)
										{
											listViewItem61.SubItems.Add("" + upgrade.CostStone + " Stone");
										}
									}
								}
								break;

							// Type 53 lists pub units in PT order. Hero 85 needs the counter for
							// type 65 at 5 or more.
							case 53:
								{
									for (int kt = 0; kt < this.PT.Count; kt++)
									{
										ClientGUI1.PeonTyp peontyp15 = (ClientGUI1.PeonTyp)this.PT[kt];
										if (peontyp15.bPub)
										{
											bool flag45 = true;
											if (kt == 85)
											{
												if (e.bBruceLee)
												{
													flag45 = false;
												}
												int kw = (int)e.UnitCtr[65];
												if (kw < 5)
												{
													flag45 = false;
												}
											}
											if (flag45 && e.Rank >= peontyp15.StartingRank && e.Rank < peontyp15.EndingRank)
											{
												ListViewItem listViewItem62 = this.lst_Game.Items.Add(peontyp15.Name, kt);
												listViewItem62.Tag = kt;
												if (peontyp15.CostFood > 0)
												{
													listViewItem62.SubItems.Add("" + peontyp15.CostFood + " Food");
												}
												if (peontyp15.CostGold > 0)
												{
													listViewItem62.SubItems.Add("" + peontyp15.CostGold + " Gold");
												}
												if (peontyp15.CostIron > 0)
												{
													listViewItem62.SubItems.Add("" + peontyp15.CostIron + " Iron");
												}
												if (peontyp15.CostWood > 0)
												{
													listViewItem62.SubItems.Add("" + peontyp15.CostWood + " Wood");
												}
												listViewItem62.ToolTipText = "Live:" + peontyp15.MaxLive + "\nDamage:" + peontyp15.Damage + "\nRange:" + peontyp15.Range + "\nSpeed:" + peontyp15.Speed + "\nArmor:" + peontyp15.Armor;
											}
										}
									}
									break;
								}
							// Type 54 lists marine units and the trawler upgrade 68, offered above
							// rank 2 until researched.
							case 54:
								{
									for (int ky = 0; ky < this.PT.Count; ky++)
									{
										ClientGUI1.PeonTyp peontyp16 = (ClientGUI1.PeonTyp)this.PT[ky];
										if (peontyp16.bMarine)
										{
											bool flag46 = true;
											// The trawler research swaps ship type 66 for type 71.
											if (ky == 66)
											{
												// Here the research flag decides alone: type 66
												// shows before it and type 71 after, but both still
												// need their rank window.
												flag46 = !e.bTrawlerResearched;
											}
											if (ky == 71)
											{
												flag46 = e.bTrawlerResearched;
											}
											if (ky == 84)
											{
												if (e.bFlyingDutchman)
												{
													flag46 = false;
												}
												// Hero 84 needs the counter for unit type 70 at 5 or
												// more and the hero flag false.
												int lb = (int)e.UnitCtr[70];
												if (lb < 5)
												{
													flag46 = false;
												}
											}
											if (flag46 && e.Rank >= peontyp16.StartingRank && e.Rank < peontyp16.EndingRank)
											{
												ListViewItem listViewItem63 = this.lst_Game.Items.Add(peontyp16.Name, ky);
												listViewItem63.Tag = ky;
												if (peontyp16.CostFood > 0)
												{
													listViewItem63.SubItems.Add("" + peontyp16.CostFood + " Food");
												}
												if (peontyp16.CostGold > 0)
												{
													listViewItem63.SubItems.Add("" + peontyp16.CostGold + " Gold");
												}
												if (peontyp16.CostIron > 0)
												{
													listViewItem63.SubItems.Add("" + peontyp16.CostIron + " Iron");
												}
												if (peontyp16.CostWood > 0)
												{
													listViewItem63.SubItems.Add("" + peontyp16.CostWood + " Wood");
												}
												listViewItem63.ToolTipText = "Live:" + peontyp16.MaxLive + "\nDamage:" + peontyp16.Damage + "\nRange:" + peontyp16.Range + "\nSpeed:" + peontyp16.Speed + "\nArmor:" + peontyp16.Armor;
											}
										}
									}
									if (!e.bTrawlerResearched && e.Rank > 2)
									{
										int ld = 68;
										bool flag47 = (int)tc4.NextPeonTyp == -ld - 1;
										for (int lf = 0; lf < tc4.OrderList.Count; lf++)
										{
											if ((int)tc4.OrderList[lf] == -ld - 1)
											{
												flag47 = true;
											}
										}
										if (!flag47)
										{
											ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[ld];
											ListViewItem listViewItem64 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + ld);
											listViewItem64.Tag = -ld - 1;
											if (upgrade.CostFood > 0)
											{
												listViewItem64.SubItems.Add("" + upgrade.CostFood + " Food");
											}
											if (upgrade.CostGold > 0)
											{
												listViewItem64.SubItems.Add("" + upgrade.CostGold + " Gold");
											}
											if (upgrade.CostIron > 0)
											{
												listViewItem64.SubItems.Add("" + upgrade.CostIron + " Iron");
											}
											if (upgrade.CostMagic > 0)
											{
												listViewItem64.SubItems.Add("" + upgrade.CostMagic + " Mana");
											}
											if (upgrade.CostWood > 0)
											{
												listViewItem64.SubItems.Add("" + upgrade.CostWood + " Wood");
											}
										}
									}
									break;
								}
							// Type 67 offers only unit type 98, priced in iron and gold.
							case 67:
								{
									int li = 98;
									ClientGUI1.PeonTyp peontyp17 = (ClientGUI1.PeonTyp)this.PT[li];
									ListViewItem listViewItem65 = this.lst_Game.Items.Add(peontyp17.Name, li);
									listViewItem65.Tag = 98;
									listViewItem65.SubItems.Add("" + peontyp17.CostIron + " Iron");
									listViewItem65.SubItems.Add("" + peontyp17.CostGold + " Gold");
									listViewItem65.ToolTipText = "Needs Oil";
									break;
								}
							// Type 68 lists siege units with the same tier and research filters as
							// the castle case, then upgrade 77.
							case 68:
								{
									for (int ll = 0; ll < this.PT.Count; ll++)
									{
										ClientGUI1.PeonTyp peontyp18 = (ClientGUI1.PeonTyp)this.PT[ll];
										if (peontyp18.bSiege)
										{
											bool flag48 = true;
											if (ll == 30 && e.iKnightResearched != 0)
											{
												flag48 = false;
											}
											if (ll == 40 && e.iKnightResearched != 1)
											{
												flag48 = false;
											}
											if (ll == 47 && e.iKnightResearched != 2)
											{
												flag48 = false;
											}
											if (ll == 52 && e.iKnightResearched != 3)
											{
												flag48 = false;
											}
											if (ll == 79)
											{
												if (e.bTimelot)
												{
													flag48 = false;
												}
												int lo = (int)e.UnitCtr[52];
												if (lo < 5)
												{
													flag48 = false;
												}
											}
											if (ll == 53 && !e.bBlackPowder)
											{
												flag48 = false;
											}
											if (ll == 96 && !e.bTank)
											{
												flag48 = false;
											}
											if (ll == 97 && !e.bTank2)
											{
												flag48 = false;
											}
											if (flag48 && e.Rank >= peontyp18.StartingRank && e.Rank < peontyp18.EndingRank)
											{
												ListViewItem listViewItem66 = this.lst_Game.Items.Add(peontyp18.Name, ll);
												listViewItem66.Tag = ll;
												if (peontyp18.CostFood > 0)
												{
													listViewItem66.SubItems.Add("" + peontyp18.CostFood + " Food");
												}
												if (peontyp18.CostGold > 0)
												{
													listViewItem66.SubItems.Add("" + peontyp18.CostGold + " Gold");
												}
												if (peontyp18.CostIron > 0)
												{
													listViewItem66.SubItems.Add("" + peontyp18.CostIron + " Iron");
												}
												if (peontyp18.CostWood > 0)
												{
													listViewItem66.SubItems.Add("" + peontyp18.CostWood + " Wood");
												}
												listViewItem66.ToolTipText = "Live:" + peontyp18.MaxLive + "\nDamage:" + peontyp18.Damage + "\nRange:" + peontyp18.Range + "\nSpeed:" + peontyp18.Speed + "\nArmor:" + peontyp18.Armor;
											}
										}
									}
									// Upgrade 77 needs the tank research, a rank above 6 and a
									// missing second tank research.
									if (e.bTank && e.Rank > 6 && !e.bTank2)
									{
										int lq = 77;
										bool flag49 = (int)tc4.NextPeonTyp == -lq - 1;
										for (int ls = 0; ls < tc4.OrderList.Count; ls++)
										{
											if ((int)tc4.OrderList[ls] == -lq - 1)
											{
												flag49 = true;
											}
										}
										if (!flag49)
										{
											ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[lq];
											ListViewItem listViewItem67 = this.lst_Game.Items.Add(upgrade.Name, this.PT.Count + this.TCT.Count + lq);
											listViewItem67.Tag = -lq - 1;
											if (upgrade.CostFood > 0)
											{
												listViewItem67.SubItems.Add("" + upgrade.CostFood + " Food");
											}
											if (upgrade.CostGold > 0)
											{
												listViewItem67.SubItems.Add("" + upgrade.CostGold + " Gold");
											}
											if (upgrade.CostIron > 0)
											{
												listViewItem67.SubItems.Add("" + upgrade.CostIron + " Iron");
											}
											if (upgrade.CostMagic > 0)
											{
												listViewItem67.SubItems.Add("" + upgrade.CostMagic + " Mana");
											}
											if (upgrade.CostWood > 0)
											{
												listViewItem67.SubItems.Add("" + upgrade.CostWood + " Wood");
											}
										}
									}
									break;
								}
						}
						// Building 0 never gets a demolish option. The refund is half the wood and
						// stone cost, rounded down, so 75 wood returns 37.
						if (this.TCSelected > 0)
						{
							// Destruct uses image offset 9 past units, buildings and upgrades. Tag
							// 1003 is shown as "Destruction" while running.
							ListViewItem listViewItem69 = this.lst_Game.Items.Add("Destruct", this.PT.Count + this.TCT.Count + this.UT.Count + 9);
							listViewItem69.Tag = 1003;
							// Integer division halves the cost and rounds down, so a cost of 1
							// gives 0 and the line is left out.
							if (tctyp4.CostWood / 2 > 0)
							{
								listViewItem69.SubItems.Add("+ " + tctyp4.CostWood / 2 + " Wood");
							}
							if (tctyp4.CostStone / 2 > 0)
							{
								listViewItem69.SubItems.Add("+ " + tctyp4.CostStone / 2 + " Stone");
							}
						}
					}
					// Refreshed every call: slot 0 of the queue view shows what is being produced
					// now.
					if (tc4.NextPeonTyp >= 0 && tc4.NextPeonTyp < this.PT.Count)
					{
						if (this.lst_OrderList.Items.Count >= 1)
						{
							// Slot 0 is patched in place when it exists, so the order list does
							// not flicker on every refresh.
							this.lst_OrderList.Items[0].ImageIndex = (int)tc4.NextPeonTyp;
						}
						else
						{
							this.lst_OrderList.Items.Add("", (int)tc4.NextPeonTyp);
						}
					}
					else
					{
						if (tc4.NextPeonTyp < 0 && tc4.NextPeonTyp > -1000)
						{
							if (this.lst_OrderList.Items.Count >= 1)
							{
								// Same mapping as the first fill: upgrade code n shows image -n-1
								// + PT.Count + TCT.Count.
								this.lst_OrderList.Items[0].ImageIndex = -(int)tc4.NextPeonTyp - 1 + this.PT.Count + this.TCT.Count;
							}
							else
							{
								this.lst_OrderList.Items.Add("", -(int)tc4.NextPeonTyp - 1 + this.PT.Count + this.TCT.Count);
							}
						}
						else
						{
							// -1000 means the building is idle, so the queue view is emptied.
							if ((int)tc4.NextPeonTyp == -1000)
							{
								this.lst_OrderList.Items.Clear();
							}
						}
					}
					// lw indexes OrderList, and its entry is shown in slot lw + 1, since slot 0 is
					// the item in production.
					int lw = 0;
					// The queue view shows at most 5 slots: the current item plus waiting entries.
					while (this.lst_OrderList.Items.Count < 5 && lw < tc4.OrderList.Count)
					{
						int lx = (int)tc4.OrderList[lw];
						if (lx >= 0 && lx < this.PT.Count)
						{
							// An existing slot is patched. Otherwise a new row is appended, which
							// also happens for the first fill after a rebuild.
							if (this.lst_OrderList.Items.Count > lw + 1)
							{
								this.lst_OrderList.Items[lw + 1].ImageIndex = lx;
							}
							else
							{
								this.lst_OrderList.Items.Add("", lx);
							}
						}
						else
						{
							if (lx < 0 && lx > -1000)
							{
								if (this.lst_OrderList.Items.Count > lw + 1)
								{
									this.lst_OrderList.Items[lw + 1].ImageIndex = -lx - 1 + this.PT.Count + this.TCT.Count;
								}
								else
								{
									this.lst_OrderList.Items.Add("", -lx - 1 + this.PT.Count + this.TCT.Count);
								}
							}
							else
							{
								// Building actions (1000 and above) have no own picture in the
								// queue and use the second-last image.
								this.lst_OrderList.Items.Add("", this.img_Typ48.Images.Count - 2);
							}
						}
						lw++;
					}
					// If the view holds more rows than the current item plus the entries walked,
					// one surplus row is dropped from the end. A finished entry therefore
					// disappears on the next refresh.
					if (lw + 1 < this.lst_OrderList.Items.Count)
					{
						this.lst_OrderList.Items.RemoveAt(this.lst_OrderList.Items.Count - 1);
					}
					// The caption is the building type name with its index + 1, matching the
					// overview row text.
					this.lbl_Typ.Text = tctyp4.Name + " " + (this.TCSelected + 1);
					this.pic_Typ.Show();
					// Non-negative codes cover unit types (below 1000) and building actions (1000
					// and above). Negative codes are upgrades or -1000 for idle.
					if (tc4.NextPeonTyp >= 0)
					{
						if (tc4.NextPeonTyp < 1000)
						{
							ClientGUI1.PeonTyp peontyp19 = (ClientGUI1.PeonTyp)this.PT[(int)tc4.NextPeonTyp];
							if (tc4.OrderList.Count > 0)
							{
								// Example: a unit in production with 2 more queued shows "Name  +2
								// more".
								this.lbl2.Text = peontyp19.Name + "  +" + tc4.OrderList.Count + " more";
							}
							else
							{
								this.lbl2.Text = peontyp19.Name;
							}
							this.lbl3.Text = "";
							// The bar's maximum is the unit's production time. The value is set
							// only while the countdown lies within the bar's range.
							this.progressBar1.Maximum = peontyp19.ProductionTime;
							if ((int)tc4.CountDown <= this.progressBar1.Maximum && (int)tc4.CountDown >= this.progressBar1.Minimum)
							{
								// The bar fills as the countdown falls. Example: ProductionTime
								// 200, CountDown 50 gives 150. Out-of-range countdowns keep the
								// old value.
								this.progressBar1.Value = this.progressBar1.Maximum - (int)tc4.CountDown;
							}
							this.progressBar1.Show();
						}
						else
						{
							switch (tc4.NextPeonTyp)
							{
								// Each action code gets a label and a fixed bar maximum, since
								// these actions have no type record with a production time.
								case 1000:
								case 1001:
								case 1002:
								case 1027:
									this.lbl2.Text = "Extension";
									this.progressBar1.Maximum = 1000;
									break;
								case 1003:
									this.lbl2.Text = "Destruction";
									this.progressBar1.Maximum = 1000;
									break;
								case 1010:
								case 1011:
								case 1012:
									this.lbl2.Text = "Enchantment";
									this.progressBar1.Maximum = 20000;
									break;
								case 1013:
									this.lbl2.Text = "Candles";
									this.progressBar1.Maximum = 1000;
									break;
								case 1015:
									this.lbl2.Text = "Gate";
									this.progressBar1.Maximum = 2000;
									break;
								case 1016:
									this.lbl2.Text = "Opening";
									this.progressBar1.Maximum = 200;
									break;
								case 1017:
									this.lbl2.Text = "Closing";
									this.progressBar1.Maximum = 100;
									break;
								case 1018:
								case 1019:
								case 1020:
								case 1021:
								case 1022:
								case 1023:
								case 1024:
								case 1025:
									this.lbl2.Text = "Transfer";
									progressBar1.Maximum = 10;
									break;
								case 1026:
									this.lbl2.Text = "7 Miles Boots";
									this.progressBar1.Maximum = 10000;
									break;

								// Any action code not listed, such as the item tags 1004 to 1009,
								// 1014, 1028 and 1029, is labelled Alchemy with maximum 1000.
								default:
									this.lbl2.Text = "Alchemy";
									this.progressBar1.Maximum = 1000;
									break;
							}
							this.lbl3.Text = " ";
							this.progressBar1.Value = this.progressBar1.Maximum - (int)tc4.CountDown;
							this.progressBar1.Show();
						}
					}
					else
					{
						if (tc4.NextPeonTyp > -1000)
						{
							// lz is the upgrade index recovered from its code, for example -47
							// gives 46.
							int lz = -(int)tc4.NextPeonTyp - 1;
							ClientGUI1.UpgradeTyp upgrade = (ClientGUI1.UpgradeTyp)this.UT[lz];
							if (tc4.OrderList.Count > 0)
							{
								this.lbl2.Text = upgrade.Name + "  +" + tc4.OrderList.Count + " more";
							}
							else
							{
								this.lbl2.Text = upgrade.Name;
							}
							// The countdown text is written to lbl4 here, and lbl4 is set again
							// further down.
							this.lbl4.Text = " " + tc4.CountDown + "of " + upgrade.ProductionTime;
							this.progressBar1.Maximum = upgrade.ProductionTime;
							if ((int)tc4.CountDown >= 0 && (int)tc4.CountDown <= upgrade.ProductionTime)
							{
								this.progressBar1.Value = upgrade.ProductionTime - (int)tc4.CountDown;
							}
							this.progressBar1.Show();
						}
						else
						{
							// With nothing in production the bar is hidden and lbl2 shows the
							// building's life instead.
							this.progressBar1.Hide();
							lbl2.Text = "Live " + tc4.Live;
							this.lbl4.Text = "";
						}
					}

					this.lbl4.Text = "";
					this.lbl5.Text = " ";
					// Hints are shown only when no other message is on screen (DisplayCtr 0). A
					// full population takes precedence over a missing sawmill.
					if (e.Peons >= e.PeonsMax)
					{
						// DisplayCtr 400 keeps the hint on screen for that many ticks of whatever
						// counts DisplayCtr down, and blocks further hints until then.
						if (this.DisplayCtr == 0)
						{
							this.DisplayText = "Build House";
							this.DisplayCtr = 400;
						}
					}
					else if (!e.bSawMillBuilt && this.DisplayCtr == 0)
					{
						this.DisplayText = "Build Sawmill";
						this.DisplayCtr = 400;
					}
				}

				// From here a failure is reported as stage 3, the unit view.
				s = 3;
				if (this.PeonSelected > -1)
				{
					int mb = 0;
					// AT holds one flag per unit of e.P marking it as selected; mb counts them. A
					// single unit gets the detail view, several get the group view.
					for (int mc = 0; mc < this.AT.Count; mc++)
					{
						if ((bool)this.AT[mc] == true)
						{
							mb++;
						}
					}

					// The progress bar, button2 and order list belong to other views and are
					// hidden for any unit selection.
					this.progressBar1.Hide();
					this.button2.Hide();
					if (this.lst_OrderList.Visible)
					{
						this.lst_OrderList.Hide();
					}
					// Exactly one selected unit gets the detail view. Any other count, including
					// 0, takes the group branch below.
					if (mb == 1)
					{
						if (!this.pic_LifeBar.Visible)
						{
							this.pic_LifeBar.Show();
						}
						this.cmd_AllIdle.Visible = false;
						this.cmd_Home.Hide();
						this.cmd_Alarm.Hide();
						this.bLastOnlyWorker = false;
						this.pan_Radar.Hide();
						this.cb_Formation.Hide();
						this.trackBar_Distance.Hide();
						this.lst_Game.ShowItemToolTips = true;
						if (this.cmd_Group.Visible)
						{
							this.cmd_Group.Hide();
						}
						// The detail view reads the unit at PeonSelected directly. AT only decided
						// that exactly one unit is selected.
						ClientGUI1.Peon peon6 = (ClientGUI1.Peon)e.P[this.PeonSelected];
						ClientGUI1.PeonTyp peontyp21 = (ClientGUI1.PeonTyp)this.PT[peon6.Typ];
						// Same 0 to 45 life bar as for buildings, with the veteran bonus counted
						// in the maximum. Life above the maximum shows a full bar.
						int num18 = 45 - peon6.Live * 45 / (peon6.MaxLive + peon6.Veteran);
						if (num18 < 0)
						{
							num18 = 0;
						}
						this.pic_LifeBar.Image = this.img_LifeBar96.Images[num18];
						// num19 is the picture used both for pic_Typ and as a cache key, so a type
						// 0 unit at an even index has key 22.
						int num19 = peon6.Typ;
						if (peon6.Typ == 0 && this.PeonSelected % 2 == 0)
						{
							num19 = 22;
						}
						if (peon6.Veteran > 0)
						{
							if (this.lastVeteran != (int)peon6.Veteran)
							{
								this.lastVeteran = (int)peon6.Veteran;
								// Veteran level n uses 16-pixel image n-1; the image is only
								// swapped when the level changes.
								this.pic_Veteran.Image = this.img_Typ16.Images[(int)(peon6.Veteran - 1)];
							}
							if (!this.pic_Veteran.Visible)
							{
								this.pic_Veteran.Show();
							}
						}
						else
						{
							this.pic_Veteran.Hide();
						}
						// A waiting worker gets "Next Idle" when at least one other idle worker
						// exists. The count includes the selected one, hence > 1.
						if (peon6.Typ == 0 && peon6.Status == 1 && this.StandStill((int)this.plnr, this.PeonSelected))
						{
							int num20 = 0;
							for (int num21 = 0; num21 < e.P.Count; num21++)
							{
								ClientGUI1.Peon peon7 = (ClientGUI1.Peon)e.P[num21];
								ClientGUI1.PeonTyp peontyp22 = (ClientGUI1.PeonTyp)this.PT[(int)peon7.Typ];
								if (peon7.Typ == 0 && this.StandStill((int)this.plnr, num21))
								{
									num20++;
								}
							}
							this.cmd_Idle.Visible = (num20 > 1);
							this.cmd_Idle.Text = "Next Idle";
						}
						else
						{
							// cmd_Idle is hidden only when the selection has changed since the
							// last build. The same unit keeps its button state between refreshes.
							if (this.LastShowPeonNr != this.PeonSelected)
							{
								this.cmd_Idle.Visible = false;
							}
						}
						// The command list is rebuilt only when the unit or its displayed image
						// changes.
						if (this.LastShowPeonTyp != num19 || this.LastShowPeonNr != this.PeonSelected)
						{
							// The large picture uses the same index in the 96-pixel list as the
							// row images in the 48-pixel list.
							this.pic_Typ.Image = this.img_Typ96.Images[num19];
							this.LastShowPeonNr = this.PeonSelected;
							this.LastShowPeonTyp = num19;
							// The building view reads LastShowTCTyp -1 as a type change and
							// rebuilds on its next visit.
							this.LastShowTCTyp = -1;
							this.lst_Game.Items.Clear();
							ClientGUI1.PeonTyp peontyp23 = (ClientGUI1.PeonTyp)this.PT[(int)peon6.Typ];
							// Land workers get the building list. All other units, ships included,
							// get the four stance rows.
							if (peontyp23.bWorker && !peontyp23.bMarine)
							{
								for (int mk = 0; mk < this.TCT.Count; mk++)
								{
									ClientGUI1.TCTyp tctyp15 = (ClientGUI1.TCTyp)this.TCT[mk];
									// Building types follow the same rank window as units. A nomad
									// may always place type 0.
									if ((tctyp15.StartingRank <= e.Rank && tctyp15.EndingRank > e.Rank) || (this.bNomad && mk == 0))
									{
										bool flag50 = true;
										// Land position decides the town centre. Type 2 is offered
										// on one side of the MAX_Lab + 2*Ocean line and type 14 on
										// the other.
										if (peon6.X > (int)Ocean * 2 + MAX_Lab && mk == 2)
										{
											flag50 = false;
										}
										if (peon6.X < (int)Ocean * 2 + MAX_Lab && mk == 14)
										{
											flag50 = false;
										}
										// Only one tower stage is buildable at a time. Type 5 is
										// offered before any tower research, 17 after Tower2
										// alone, 31 after Tower3 without Tower4, 44 after Tower4.
										if (e.bTower2Researched || e.bTower3Researched || e.bTower4Researched)
										{
											if (mk == 5)
											{
												flag50 = false;
											}
										}
										if (!e.bTower2Researched || e.bTower3Researched || e.bTower4Researched)
										{
											if (mk == 17)
											{
												flag50 = false;
											}
										}
										if (!e.bTower3Researched || e.bTower4Researched)
										{
											if (mk == 31)
											{
												flag50 = false;
											}
										}
										if (!e.bTower4Researched && mk == 44)
										{
											flag50 = false;
										}
										if (!e.bFortressResearched && mk == 35)
										{
											flag50 = false;
										}
										if (e.bFortressResearched && mk == 23)
										{
											flag50 = false;
										}
										// Types 60 to 63 each belong to one player number, 0 to 3.
										if ((int)this.plnr != 0 && mk == 60)
										{
											flag50 = false;
										}
										if ((int)this.plnr != 1 && mk == 61)
										{
											flag50 = false;
										}
										if ((int)this.plnr != 2 && mk == 62)
										{
											flag50 = false;
										}
										if ((int)this.plnr != 3 && mk == 63)
										{
											flag50 = false;
										}
										if (!e.bBlackPowder && mk == 58)
										{
											flag50 = false;
										}
										if (!e.bLaser && mk == 65)
										{
											flag50 = false;
										}
										if (!e.bRocket && mk == 67)
										{
											flag50 = false;
										}
										// A wonder can be built only while the player owns none of
										// that type.
										if (tctyp15.bWonder && this.GetNumTC((int)this.plnr, mk) > 0)
										{
											flag50 = false;
										}
										if (flag50)
										{
											// Building rows use image PT.Count + type and Tag =
											// building type, so a click names the type to place.
											ListViewItem listViewItem71 = this.lst_Game.Items.Add(tctyp15.Name, this.PT.Count + mk);
											listViewItem71.Tag = mk;
											if (tctyp15.CostWood > 0)
											{
												listViewItem71.SubItems.Add("" + tctyp15.CostWood + " Wood");
											}
											if (tctyp15.CostStone > 0)
											{
												listViewItem71.SubItems.Add("" + tctyp15.CostStone + " Stone");
											}
											if (tctyp15.CostIron > 0)
											{
												listViewItem71.SubItems.Add("" + tctyp15.CostIron + " Iron");
											}
											if (tctyp15.CostGold > 0)
											{
												listViewItem71.SubItems.Add("" + tctyp15.CostGold + " Gold");
											}
											listViewItem71.ToolTipText = tctyp15.ToolTip;
										}
									}
								}
								// The cancel row is always added last, after every building offer.
								ListViewItem listViewItem72 = this.lst_Game.Items.Add("Cancel", this.img_Typ48.Images.Count - 1);
								// Tag 230467 marks the cancel row; the last image in img_Typ48 is
								// the cancel picture.
								listViewItem72.Tag = 230467;
								listViewItem72.ToolTipText = "Cancels the Construction";
							}
							else
							{
								for (int mp = 0; mp < 4; mp++)
								{
									int num22 = 0;
									// num22 shifts the image by 4 for the active stance, so stance
									// images sit at offsets 1 to 4 and their active forms at 5 to
									// 8.
									if ((int)peon6.Stance == mp)
									{
										num22 = 4;
									}
									// Four stance rows tagged -995 to -992. The active stance uses
									// the image four places further on and is drawn green.
									ListViewItem listViewItem73 = this.lst_Game.Items.Add(this.StanceText[mp], this.PT.Count + this.TCT.Count + this.UT.Count + 1 + mp + num22);
									listViewItem73.Tag = -995 + mp;
									if ((int)peon6.Stance == mp)
									{
										listViewItem73.ForeColor = Color.Green;
									}
								}
							}
							// Only unit type 14 gets the trap row. It uses the first image past
							// units, buildings and upgrades.
							if (peon6.Typ == 14)
							{
								ListViewItem listViewItem74 = this.lst_Game.Items.Add("Bear Trap", this.PT.Count + this.TCT.Count + this.UT.Count);
								listViewItem74.SubItems.Add("costs 10 Mana");
								listViewItem74.Tag = -999;
							}
							if (peontyp23.bStealth)
							{
								ListViewItem listViewItem75 = this.lst_Game.Items.Add("Stealth Toggle", 72);
								// The stealth row uses the same tag -999 as the trap row. Its
								// image index 72 lies in the unit image range.
								listViewItem75.Tag = -999;
							}
							if (peon6.Typ == 54 || peon6.Typ == 55)
							{
								// Types 54 and 55 get the elemental row. Its image cycles through
								// unit images 56 to 59 with the round, changing only when the list
								// is rebuilt.
								ListViewItem listViewItem76 = this.lst_Game.Items.Add("Call Elemental", 56 + ((int)this.Round % 4));
								listViewItem76.SubItems.Add("costs 50 Mana");
								listViewItem76.Tag = -994;
							}
							// While bApokalypse is false, type 10 gets the call row (-993) and
							// type 12 the row tagged -992.
							if (!this.bApokalypse && peon6.Typ == 10)
							{
								ListViewItem listViewItem77 = this.lst_Game.Items.Add("Call Apokalypse", this.PT.Count + this.TCT.Count + this.UT.Count + 36);
								listViewItem77.Tag = -993;
								listViewItem77.ToolTipText = "call the the Wyvern of Archon !";
							}
							if (!this.bApokalypse && peon6.Typ == 12)
							{
								ListViewItem listViewItem78 = this.lst_Game.Items.Add("TileHagel", this.img_Typ48.Images.Count - 2);
								listViewItem78.Tag = -992;
								listViewItem78.SubItems.Add("costs 75 Mana");
							}
							// peon6.L holds indices into the shared Loot list. Each entry's type
							// then picks the name from LT.
							for (int mz = 0; mz < peon6.L.Count; mz++)
							{
								ClientGUI1.LootItem lootItem2 = (ClientGUI1.LootItem)this.Loot[(int)peon6.L[mz]];
								ClientGUI1.LootTyp lootType = (ClientGUI1.LootTyp)this.LT[(int)lootItem2.Typ];
								// Loot images start at offset 10 for loot type 3. From loot type
								// 29 on they are one slot further, so one image is skipped there.
								int nc = this.PT.Count + this.TCT.Count + this.UT.Count + 10 + (int)lootItem2.Typ - 3;
								if (lootItem2.Typ >= 29)
								{
									nc++;
								}
								ListViewItem listViewItem79 = this.lst_Game.Items.Add(lootType.Name, nc);
								// Carried items are tagged 10000 + their position in the unit's
								// loot list, not their loot type.
								listViewItem79.Tag = 10000 + mz;
							}
							// Only types with MaxOnBoard above 0 list passengers. The whole of e.P
							// is scanned for units pointing at this one.
							if (peontyp23.MaxOnBoard > 0)
							{
								for (int ne = 0; ne < e.P.Count; ne++)
								{
									ClientGUI1.Peon peon8 = (ClientGUI1.Peon)e.P[ne];
									// Passengers are units on board (status 18) whose EnemyTribe
									// and EnemyPeon point to this player and the selected unit.
									// They are tagged 20000 + index.
									if (peon8.Live > 0 && peon8.Status == 18 && ((int)peon8.EnemyTribe == (int)this.plnr && (int)peon8.EnemyPeon == this.PeonSelected))
									{
										string text9 = peon8.Name;
										if (peon6.Typ == 10)
										{
											text9 = Title[(int)e.Rank] + " " + txt_Name.Text;
										}
										// Passenger rows use the same image rule as the overview:
										// type 0 at an even index shows image 22.
										int num23 = peon8.Typ;
										if (peon8.Typ == 0 && ne % 2 == 0)
										{
											num23 = 22;
										}
										ListViewItem listViewItem80 = this.lst_Game.Items.Add(text9 + " " + (1 + ne), num23);
										listViewItem80.Tag = 20000 + ne;
									}
								}
							}
						}
						// The type record is read again for the labels. It is the same entry as
						// peontyp21 above.
						ClientGUI1.PeonTyp peontyp24 = (ClientGUI1.PeonTyp)this.PT[peon6.Typ];
						string text10 = peontyp24.Name + " " + (this.PeonSelected + 1);
						if (peon6.Typ == 10)
						{
							text10 = Title[(int)e.Rank] + " " + txt_Name.Text;
						}
						this.lbl_Typ.Text = text10;
						this.pic_Typ.Show();
						if (!this.lbl_Mana.Visible)
						{
							this.lbl_Mana.Show();
						}
						if (!this.lbl_OnBoard.Visible)
						{
							this.lbl_OnBoard.Show();
						}
						// Mana is shown only for types with a positive Magic value. For the rest
						// the label is blanked.
						if (peontyp24.Magic > 0)
						{
							this.lbl_Mana.Text = "Mana " + peon6.Magic;
						}
						else
						{
							this.lbl_Mana.Text = "";
						}
						if (peontyp24.MaxOnBoard > 0)
						{
							this.lbl_OnBoard.Text = "OnBoard " + peon6.OnBoard;
						}
						else
						{
							this.lbl_OnBoard.Text = "";
						}
						// Marine is checked last, so a type with both flags shows Marine here,
						// while the overview rows show it as flying.
						string str = "Ground ";
						if (peontyp24.bAir)
						{
							str = "Air ";
						}
						if (peontyp24.bMarine)
						{
							str = "Marine ";
						}

						if (peon6.Boots7Miles == true)
						{
							// The speed shown is Speed times Speed2. The boots add only the "(+1)"
							// note, not a changed number.
							this.lbl1.Text = str + (peontyp24.Speed * peontyp24.Speed2) + " (+1)";
						}
						else
						{
							this.lbl1.Text = str + (peontyp24.Speed * peontyp24.Speed2);
						}

						this.lbl5.Text = "Live " + peon6.Live;
						// The unit type decides what lbl2 to lbl4 show: carried goods for workers,
						// range for type 10, combat stats for the rest.
						switch (peon6.Typ)
						{
							case 0:
								this.lbl2.Text = "";
								this.lbl3.Text = "";
								this.lbl4.Text = "";
								if (peon6.Food >= 100)
								{
									// Carried resources are stored in hundredths, so 250 shows as
									// 2. Under 100, a blank keeps the label's place.
									this.lbl2.Text = "" + peon6.Food / 100 + " Food";
								}
								else
								{
									this.lbl2.Text = " ";
								}
								if (peon6.Wood >= 100)
								{
									this.lbl3.Text = "" + peon6.Wood / 100 + " Wood";
								}
								else
								{
									this.lbl3.Text = " ";
								}
								if (peon6.Stone >= 100)
								{
									// Only one of stone, gold or iron fits in lbl4; the first
									// carried one in that order is shown.
									this.lbl4.Text = "" + peon6.Stone / 100 + " Stone";
								}
								else
								{
									if (peon6.Gold >= 100)
									{
										this.lbl4.Text = "" + peon6.Gold / 100 + " Gold";
									}
									else
									{
										if (peon6.Iron >= 100)
										{
											this.lbl4.Text = "" + peon6.Iron / 100 + " Iron";
										}
										else
										{
											this.lbl4.Text = " ";
										}
									}
								}
								break;
							// Type 1 shows only its carried wood, in whole hundreds.
							case 1:
								if (peon6.Wood >= 100)
								{
									this.lbl2.Text = "" + peon6.Wood / 100 + " Wood";
								}
								else
								{
									this.lbl2.Text = " ";
								}
								this.lbl3.Text = "";
								this.lbl4.Text = "";
								break;
							// Type 2 shows stone, gold and iron each on its own label, unlike type
							// 0 which fits only one of them.
							case 2:
								if (peon6.Stone >= 100)
								{
									this.lbl2.Text = "" + peon6.Stone / 100 + " Stone";
								}
								else
								{
									this.lbl2.Text = " ";
								}
								if (peon6.Gold >= 100)
								{
									this.lbl3.Text = "" + peon6.Gold / 100 + " Gold";
								}
								else
								{
									this.lbl3.Text = " ";
								}
								if (peon6.Iron >= 100)
								{
									this.lbl4.Text = "" + peon6.Iron / 100 + " Iron";
								}
								else
								{
									this.lbl4.Text = " ";
								}
								break;
							// These types carry food only; lbl2 shows it in hundreds and the other
							// labels are cleared.
							case 3:
							case 4:
							case 5:
							case 20:
							case 21:
							case 66:
							case 71:
								if (peon6.Food >= 100)
								{
									this.lbl2.Text = "" + peon6.Food / 100 + " Food";
								}
								else
								{
									this.lbl2.Text = " ";
								}
								this.lbl3.Text = "";
								this.lbl4.Text = "";
								break;
							// Types 6 and 15 show no carried goods; lbl2 gets a blank that keeps
							// its place.
							case 6:
							case 15:
								this.lbl2.Text = " ";
								this.lbl3.Text = "";
								this.lbl4.Text = "";
								break;
							case 10:
								this.lbl2.Text = "";
								this.lbl3.Text = "";
								if (peon6.InventoryStaff > 0)
								{
									// Each staff in the inventory adds 2 to the shown range.
									this.lbl4.Text = "Range " + peontyp24.Range + " (+" + peon6.InventoryStaff * 2 + ")";
								}
								else
								{
									this.lbl4.Text = "Range " + peontyp24.Range;
								}
								break;
							default:
								// Trained soldiers and types 63, 9 and 11 get the researched
								// damage and armor bonus. Ranged units get no damage bonus.
								if (peontyp24.bBarracks || peontyp24.bCastle || peontyp24.bStable || peontyp24.bPub || peon6.Typ == 63 || peon6.Typ == 9 || peon6.Typ == 11)
								{
									this.lbl3.Show();
									// Melee units add the researched damage level to the base
									// value. A carried sword is shown as a separate bonus in
									// brackets.
									if (!peontyp24.bRanged)
									{
										if (peon6.InventorySword > 0)
										{
											this.lbl2.Text = "Damage " + (peontyp24.Damage + e.iDamageResearched) + " (+" + peon6.InventorySword + ")";
										}
										else
										{
											this.lbl2.Text = "Damage " + (peontyp24.Damage + e.iDamageResearched);
										}
									}
									else
									{
										this.lbl2.Text = "Damage " + peontyp24.Damage;
									}
									// The researched armor level is added only when the base armor
									// is above 0. Example: Armor 2, level 1, one shield gives
									// "Armor 3 (+1)".
									if (peon6.InventoryArmor > 0 || peon6.InventoryShield > 0 || peon6.InventoryHelmet > 0)
									{
										if (peontyp24.Armor > 0)
										{
											this.lbl3.Text = "Armor " + (peontyp24.Armor + e.iArmorResearched) + " (+" + (peon6.InventoryShield + peon6.InventoryArmor + peon6.InventoryHelmet) + ")";
										}
										else
										{
											this.lbl3.Text = "Armor " + peontyp24.Armor + " (+" + (peon6.InventoryShield + peon6.InventoryArmor + peon6.InventoryHelmet) + ")";
										}
									}
									else
									{
										if (peontyp24.Armor > 0)
										{
											this.lbl3.Text = "Armor " + (peontyp24.Armor + e.iArmorResearched);
										}
										else
										{
											this.lbl3.Text = "";
										}
									}
								}
								else
								{
									int num24 = peontyp24.Damage;
									// Magic units alternate strength every TagLen rounds.
									// White-magic types get +50% on even phases and black-magic
									// types on odd ones: damage 10 shows 15 in its strong phase.
									int num25 = (int)(this.Round / TagLen % 2);
									if (num25 == 0)
									{
										// If a type has both magic minimums above 0, the
										// black-magic check runs second and decides the shown
										// damage.
										if (peontyp24.MinWhiteMagic > 0)
										{
											num24 = peontyp24.Damage + peontyp24.Damage / 2;
										}
										if (peontyp24.MinBlackMagic > 0)
										{
											num24 = peontyp24.Damage;
										}
									}
									else
									{
										if (peontyp24.MinWhiteMagic > 0)
										{
											num24 = peontyp24.Damage;
										}
										if (peontyp24.MinBlackMagic > 0)
										{
											num24 = peontyp24.Damage + peontyp24.Damage / 2;
										}
									}
									this.lbl2.Text = "Damage " + num24;
									this.lbl3.Show();

									// Outside the trained-unit group, no research bonus is added;
									// carried armor pieces are still listed in brackets.
									if (((peon6.InventoryShield > 0) || (peon6.InventoryArmor > 0) || (peon6.InventoryHelmet > 0)))
									{
										this.lbl3.Text = "Armor " + peontyp24.Armor + " (+" + (peon6.InventoryShield + peon6.InventoryArmor + peon6.InventoryHelmet) + ")";
									}
									else
									{
										if (peontyp24.Armor > 0)
										{
											this.lbl3.Text = "Armor " + peontyp24.Armor;
										}
										else
										{
											this.lbl3.Text = "";
										}
									}
								}
								this.lbl4.Show();
								// Healers always show their range, with 2 per staff as in the type
								// 10 case.
								if (peontyp24.bHealer)
								{
									if (peon6.InventoryStaff > 0)
									{
										this.lbl4.Text = "Range " + peontyp24.Range + " (+" + peon6.InventoryStaff * 2 + ")";
									}
									else
									{
										this.lbl4.Text = "Range " + peontyp24.Range;
									}
								}
								else
								{
									if (peontyp24.Range > 0)
									{
										if (peon6.InventoryBow > 0)
										{
											// Researched range applies to archery units and types
											// 18 and 4 when a bow is carried, but only to archery
											// units without one.
											if (peontyp24.bArchery || peon6.Typ == 18 || peon6.Typ == 4)
											{
												this.lbl4.Text = "Range " + (peontyp24.Range + e.iRangeResearched) + " (+" + peon6.InventoryBow + ")";
											}
											else
											{
												this.lbl4.Text = "Range " + peontyp24.Range + " (+" + peon6.InventoryBow + ")";
											}
										}
										else
										{
											if (peontyp24.bArchery)
											{
												this.lbl4.Text = "Range " + (peontyp24.Range + e.iRangeResearched);
											}
											else
											{
												this.lbl4.Text = "Range " + peontyp24.Range;
											}
										}
									}
									else
									{
										this.lbl4.Text = "";
									}
								}
								break;
						}
						this.bLastOnlyWorker = false;
					}
					else
					{
						// Group controls are set up only when the button first appears, so a
						// formation changed by the player is not overwritten each refresh.
						if (!this.cmd_Group.Visible)
						{
							this.cmd_Group.Show();
							// iGroup of 0 or more means the selection is a stored group. Its
							// formation and distance are read from the lists at that index.
							if (this.iGroup >= 0)
							{
								this.cmd_Group.Text = "UnGroup";
								this.cb_Formation.SelectedIndex = (int)this.Formation[this.iGroup];
								this.cb_Formation.Show();
								this.trackBar_Distance.Value = (int)this.Distance[this.iGroup];
								this.trackBar_Distance.Show();
							}
							else
							{
								this.cmd_Group.Text = "Add Group";
								this.cb_Formation.Hide();
								this.trackBar_Distance.Hide();
							}
						}
						if (this.pic_Veteran.Visible)
						{
							this.pic_Veteran.Hide();
						}
						if (this.progressBar1.Visible)
						{
							this.progressBar1.Hide();
						}
						if (this.pic_LifeBar.Visible)
						{
							this.pic_LifeBar.Hide();
						}
						this.lbl2.Text = "";
						this.lbl3.Text = "";
						this.lbl4.Text = "";
						this.lbl5.Text = "";
						this.lbl_OnBoard.Text = "";
						this.lbl_Mana.Text = "";
						// The next loop counts selected living units (num26) and workers (num27),
						// checks if all are workers (flag51) and notes any past the land boundary
						// (flag52).
						int num26 = 0;
						bool flag51 = true;
						bool flag52 = false;
						int num27 = 0;
						for (int num28 = 0; num28 < e.P.Count; num28++)
						{
							ClientGUI1.Peon peon9 = (ClientGUI1.Peon)e.P[num28];
							// AT is indexed in step with e.P, one flag per unit. Both lists are
							// walked with the same index.
							if (peon9.Live > 0 && (bool)this.AT[num28] == true)
							{
								ClientGUI1.PeonTyp peontyp25 = (ClientGUI1.PeonTyp)this.PT[(int)peon9.Typ];
								if (!peontyp25.bWorker)
								{
									flag51 = false;
									this.bLastOnlyWorker = false;
								}
								else
								{
									num27++;
								}
								num26++;
								// Records whether any selected unit is past the land boundary, to
								// choose between building type 2 and 14.
								if (peon9.X > (int)Ocean * 2 + MAX_Lab)
								{
									flag52 = true;
								}
							}
						}
						// A selection of only workers gets the build list. bLastOnlyWorker keeps
						// it from being rebuilt every refresh.
						if (flag51)
						{
							// The caption is refreshed every call, while the building list itself
							// is built only once per worker-only selection.
							this.lbl_Typ.Text = "" + num27 + " workers";
							this.lbl1.Text = "";
							if (!this.bLastOnlyWorker)
							{
								// A worker group uses the last image of the 96-pixel list as its
								// picture.
								this.pic_Typ.Image = this.img_Typ96.Images[this.img_Typ96.Images.Count - 1];
								this.pic_Typ.Show();
								this.bLastOnlyWorker = true;
								this.lst_Game.Items.Clear();
								for (int nv = 0; nv < this.TCT.Count; nv++)
								{
									ClientGUI1.TCTyp tctyp16 = (ClientGUI1.TCTyp)this.TCT[nv];
									if ((tctyp16.StartingRank <= e.Rank && tctyp16.EndingRank > e.Rank) || (this.bNomad && nv == 0))
									{
										bool flag53 = true;
										// For a group, one worker past the boundary is enough to
										// swap type 2 for type 14 in the list.
										if (flag52 && nv == 2)
										{
											flag53 = false;
										}
										if (!flag52 && nv == 14)
										{
											flag53 = false;
										}
										if (e.bTower2Researched || e.bTower3Researched || e.bTower4Researched)
										{
											if (nv == 5)
											{
												flag53 = false;
											}
										}
										if (!e.bTower2Researched || e.bTower3Researched || e.bTower4Researched)
										{
											if (nv == 17)
											{
												flag53 = false;
											}
										}
										if (!e.bTower3Researched || e.bTower4Researched)
										{
											if (nv == 31)
											{
												flag53 = false;
											}
										}
										if (!e.bTower4Researched && nv == 44)
										{
											flag53 = false;
										}
										if (!e.bFortressResearched && nv == 35)
										{
											flag53 = false;
										}
										if (e.bFortressResearched && nv == 23)
										{
											flag53 = false;
										}
										if ((int)this.plnr != 0 && nv == 60)
										{
											flag53 = false;
										}
										if ((int)this.plnr != 1 && nv == 61)
										{
											flag53 = false;
										}
										if ((int)this.plnr != 2 && nv == 62)
										{
											flag53 = false;
										}
										if ((int)this.plnr != 3 && nv == 63)
										{
											flag53 = false;
										}
										if (!e.bBlackPowder && nv == 58)
										{
											flag53 = false;
										}
										if (!e.bLaser && nv == 65)
										{
											flag53 = false;
										}
										if (!e.bRocket && nv == 67)
										{
											flag53 = false;
										}
										if (tctyp16.bWonder && this.GetNumTC((int)this.plnr, nv) > 0)
										{
											flag53 = false;
										}
										if (flag53)
										{
											ListViewItem listViewItem81 = this.lst_Game.Items.Add(tctyp16.Name, this.PT.Count + nv);
											listViewItem81.Tag = nv;
											if (tctyp16.CostWood > 0)
											{
												listViewItem81.SubItems.Add("" + tctyp16.CostWood + " Wood");
											}
											if (tctyp16.CostStone > 0)
											{
												listViewItem81.SubItems.Add("" + tctyp16.CostStone + " Stone");
											}
											if (tctyp16.CostIron > 0)
											{
												listViewItem81.SubItems.Add("" + tctyp16.CostIron + " Iron");
											}
											if (tctyp16.CostGold > 0)
											{
												listViewItem81.SubItems.Add("" + tctyp16.CostGold + " Gold");
											}
											listViewItem81.ToolTipText = tctyp16.ToolTip;
										}
									}
								}
								ListViewItem listViewItem82 = this.lst_Game.Items.Add("Cancel", this.img_Typ48.Images.Count - 1);
								listViewItem82.Tag = 230467;
								listViewItem82.ToolTipText = "Cancels the Construction";
							}
						}
						else
						{
							if (this.iGroup >= 0)
							{
								// The caption shows the group number only for a stored group.
								// Otherwise it keeps the unit count set when the list was built.
								this.lbl_Typ.Text = "Group " + (iGroup + 1);
							}
							if (this.pic_Typ.Visible)
							{
								this.pic_Typ.Hide();
							}
							ShowRadar();
							// Rebuilt when leaving another view or when the number of selected
							// living units changes; otherwise rows are updated in place by
							// position.
							if (this.LastShowPeonTyp != -1 || this.lst_Game.Items.Count != num26)
							{
								this.lbl_OnBoard.Text = "";
								this.lbl_Mana.Text = "";
								this.lst_Game.Items.Clear();
								for (int oa = 0; oa < e.P.Count; oa++)
								{
									ClientGUI1.Peon peon10 = (ClientGUI1.Peon)e.P[oa];
									if (peon10.Live > 0 && (bool)this.AT[oa] == true)
									{
										ClientGUI1.PeonTyp peontyp26 = (ClientGUI1.PeonTyp)this.PT[(int)peon10.Typ];
										string text11 = peontyp26.Name;
										if (peon10.Typ == 10)
										{
											text11 = Title[(int)e.Rank] + " " + txt_Name.Text;
										}
										int num29 = peon10.Typ;
										if (peon10.Typ == 0 && oa % 2 == 0)
										{
											num29 = 22;
										}
										ListViewItem listViewItem83 = this.lst_Game.Items.Add(text11 + " " + (1 + oa), num29);
										listViewItem83.Tag = oa;
										string text12 = "Walking";
										// This view uses shorter status words: only standing units
										// get a status, and every working unit reads "working".
										if (this.StandStill((int)this.plnr, oa))
										{
											if (peon10.Status == 12 || peon10.Status == 13)
											{
												if (peontyp26.bWorker)
												{
													text12 = "hunting";
												}
												else
												{
													text12 = "fighting";
												}
											}
											else
											{
												if (peon10.Status == 1)
												{
													if (peon10.Typ == 0)
													{
														text12 = "waiting";
													}
													else
													{
														if (peontyp26.Damage > 0)
														{
															text12 = "guarding";
														}
														else
														{
															text12 = "talking";
														}
													}
												}
												else
												{
													text12 = "working";
												}
											}
										}
										listViewItem83.SubItems.Add(text12);
										int num30 = 255 - peon10.Live * 255 / (peon10.MaxLive + peon10.Veteran);
										if (num30 < 0)
										{
											num30 = 0;
										}
										this.lst_Game.Items[listViewItem83.Index].BackColor = Color.FromArgb(num30, 0, 0);
									}
								}
								// The caption shows the number of rows just built, which equals
								// the number of selected living units.
								this.lbl_Typ.Text = "" + this.lst_Game.Items.Count + " units";
								this.lbl1.Text = "";
								// -1 marks the group list in LastShowPeonTyp (the overview uses
								// -2), and -1000 makes the building view rebuild on its next
								// visit.
								this.LastShowPeonTyp = -1;
								this.LastShowTCTyp = -1000;
							}
							else
							{
								// oi walks the rows in the same order as the rebuild above, so row
								// oi belongs to the oi-th selected living unit.
								int oi = 0;
								for (int oj = 0; oj < e.P.Count; oj++)
								{
									ClientGUI1.Peon peon11 = (ClientGUI1.Peon)e.P[oj];
									ClientGUI1.PeonTyp peontyp27 = (ClientGUI1.PeonTyp)this.PT[(int)peon11.Typ];
									string text13 = peontyp27.Name + " " + (1 + oj);
									if (peon11.Typ == 10)
									{
										text13 = Title[(int)e.Rank];
									}
									if (peon11.Live > 0 && (bool)this.AT[oj] == true)
									{
										// A row beyond the list's end is skipped, but oi still
										// advances so the rows stay in line with the selected
										// units.
										if (oi < this.lst_Game.Items.Count)
										{
											if (this.lst_Game.Items[oi].Text != text13)
											{
												this.lst_Game.Items[oi].Text = text13;
											}
											int num31 = (int)peon11.Typ;
											if (peon11.Typ == 0 && oj % 2 == 0)
											{
												num31 = 22;
											}
											if (this.lst_Game.Items[oi].ImageIndex != num31)
											{
												this.lst_Game.Items[oi].ImageIndex = num31;
											}
											int num32 = 255 - peon11.Live * 255 / (peon11.MaxLive + peon11.Veteran);
											if (num32 < 0)
											{
												num32 = 0;
											}
											this.lst_Game.Items[oi].BackColor = Color.FromArgb(num32, 0, 0);
										}
										oi++;
									}
								}
							}
						}
						bool flag54 = false;
						int num33 = 0;
						// Idle workers are counted again for the group view's buttons; here status
						// 18 is not tested.
						for (int kx = 0; kx < e.P.Count; kx++)
						{
							ClientGUI1.Peon peon12 = (ClientGUI1.Peon)e.P[kx];
							ClientGUI1.PeonTyp peontyp28 = (ClientGUI1.PeonTyp)this.PT[(int)peon12.Typ];
							if (peon12.Typ == 0 && this.StandStill((int)this.plnr, kx))
							{
								flag54 = true;
								num33++;
							}
						}
						this.cmd_Idle.Visible = flag54;
						this.cmd_AllIdle.Visible = (num33 > 1);
						this.cmd_Alarm.Visible = (this.Alarm > 0);
						// In this view the single-idle button reads "Next Idle" rather than "First
						// Idle".
						this.cmd_Idle.Text = "Next Idle";
						this.cmd_AllIdle.Text = "All " + num33 + " Idle";
						this.cmd_Home.Show();
					}
				}
				else
				{
					// Nothing is selected as a single unit here, so the worker build list must be
					// rebuilt next time.
					this.bLastOnlyWorker = false;
				}
			}
			catch (Exception ex2)
			{
				Exception ex3 = ex2;
				// The message joins the stage number with the exception text, for example
				// "Display2 Exception:" followed by the message.
				this.Report("Display" + s + " Exception:" + ex3.Message);
			}
		}
	}
}
