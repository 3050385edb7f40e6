/*
 * Runs the computer-controlled tribes. DoKI1 advances one player's AI state each round and
 * triggers periodic work, heal and loot passes. GuardKI scans square rings around buildings and
 * units for hostile units or aggressive monsters and dispatches defenders. The Send* methods pick
 * idle, stationary units within a search range that widens in steps, retarget them, and write the
 * changed Peon back into the player's list and the player back into Player. SendUnit, SendTo,
 * SendWorkerTo and SendGuard only pick units on the same side of the x = MAX_Lab+2*Ocean line as
 * their target.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net.NetworkInformation;
namespace Tribes
{
 public partial class ClientGUI1 : Form
 {
		public void DoKI1(int nr)
	{
		// Works on the entry read from Player; every change is stored back with Player[nr]=CI1.
		PlayerTyp CI1=(PlayerTyp)Player[nr];
	    if(CI1.Live>0)
	    {
	      switch(CI1.KIStatus)
	      {
	          // Status 0 waits for the first tower to be built; nomads skip the tower and go
	          // straight to status 1. If KIBuildTower returns false, the status stays 0 and the
	          // build is retried next call.
	          case 0:
					if(bNomad){
						CI1=(PlayerTyp)Player[nr];
						CI1.KIStatus=1;Player[nr]=CI1;
					}else if(KIBuildTower(nr,3,CI1.x-4,CI1.y-6)){ // start KI = build tower
							if(DETAIL>2) Report("KI Build Tower");
							// Re-reads Player[nr] before writing, so the write starts from the
							// stored entry as it is after KIBuildTower ran, not from the earlier
							// read.
							CI1=(PlayerTyp)Player[nr];
							CI1.KIStatus=1;Player[nr]=CI1;
					}
	              break;
	          case 1: ManageKI(nr);
	              break;
	          case 2: ManageKI(nr);
	              break;
	      }
	      // The periodic passes are spaced out: work every 8 rounds, heal every 512 and loot every
	      // 1024. With Round=1024, all three run.
	      if(Round%8==0) WorkKI(nr);
	      if(Round%512==0) HealKI(nr);
	      if(Round%1024==0) LootKI(nr);
        }
	}

	public bool GuardKI(int nr)
	{
	    // BIdle becomes true once a building or unit has found a target, which stops further
	    // scanning in that phase.
	    bool BIdle=false;
		int idle=0;
		PlayerTyp CI1=(PlayerTyp)Player[nr];
		int i,i1,i2;
	    for(i=0;i<CI1.T.Count;i++)
	    {
	        if(BIdle) continue;
	        // Each building is staggered by its index, so it is checked once every 1024 rounds on
	        // its own round. For example, building 3 is checked when Round%1024 is 1021.
	        if((Round+i)%1024==0)
				{
					TC CI=(TC)CI1.T[i];
				    if(CI.Live>0)
				    {
				        TCTyp CT=(TCTyp)TCT[CI.Typ];
				        int ho=CT.Horizont;
                        int cx=CI.X;
						int cy=CI.Y;
						// Beyond MAX_Lab+Ocean*2 the horizon shrinks by 3, down to a minimum of 1.
						if(cx>MAX_Lab+Ocean*2)
						{
							ho-=3;
							if(ho<1) ho=1;
						}

				        if(DETAIL>3) Report("Guardki"+nr+"Watch "+CI.Name+" at "+cx+" "+cy);

				        //Sucht nach Einheiten in der N‰he die angreifen k”nnten
				        bool bFound=false;
						// While bingo is false, a building ignores stealthed enemy units.
						bool bingo=false;
				        // The ring scan runs only when x is below MAX_Lab+Ocean*2.
				        if(cx<MAX_Lab+Ocean*2)
				        for(int r=1;!bFound&&r<ho;r++)
	            {
	                // Ring r starts at an offset of r steps in direction 7. It then walks four
	                // sides in directions 2, 4, 6 and 0 (dir1*2%8), taking 2r steps per side, so
	                // it covers 8r cells. Ring 1 has 8 cells and ring 2 has 16.
	                int r1=CI.X+dirx[7]*r;
	                int r2=CI.Y+diry[7]*r;
					int maxi=r*2;
	                  for(int dir1=1;!bFound&&dir1<5;dir1++)
	                  {
	                      int dir2=(dir1*2)%8;
	                      for(int radi=0;!bFound&&radi<maxi;radi++)
	                      {
	                          r1+=dirx[dir2];r2+=diry[dir2];
	                          if(Inside(r1,r2))
							  {
								  // The Middle layer is checked first. Foreground is used only
								  // when Middle holds no unit code.
								  int gg=(int)gameBoard[r1,r2].Middle;
									if(gg<100000) gg=(int)gameBoard[r1,r2].Foreground;

									if(gg>=100000)
									{
									  // Decodes a unit code. For example, 123045 gives player
									  // (23045)/10000 = 2 and peon 23045%10000 = 3045.
									  int nr3=(gg-100000)/10000;
									  if(nr3!=nr)
									  {
		                                  int pe=(gg-100000)%10000;
										  PlayerTyp CI3=(PlayerTyp)Player[nr3];
		                                  Peon CP=(Peon)CI3.P[pe];
		                                  if((!CP.bStealth||bingo)&&CP.Live>0)
		                                  {
											bFound=true;
											BIdle=true;
											// For example, Peons=9 gives 3, which is raised to 5,
											// while Peons=30 gives 10. The floor is 5, even though
											// the test checks against 4.
											int i4=CI1.Peons/3; // let 1/3 idle guards watch
											if(i4<4) i4=5;
											SendUnit(nr,nr3,pe,i4);
			                                  if(DETAIL>3) Report("Guardki"+nr+"SendUnittc !"+CP.Name);
		                                  }
									  }
									}
									if(!bFound) // Monster !
									{
									  gg=(int)gameBoard[r1,r2].Middle;
									  if(gg<60000||gg>=70000) gg=(int)gameBoard[r1,r2].Foreground;
									  if(gg>=60000&&gg<70000)
									  {
										   // A code from 60000 to 69999 is a monster index. For
										   // example, 60012 is monster 12.
										   int nr3=gg-60000;
										   MonsterTyp MI=(MonsterTyp)Monster[nr3];
										   TMonsterTyp MT1=(TMonsterTyp)MT[MI.Typ];
										   if(MT1.bAgressive&&MI.Live>0)
										   {
											   int i4=CI1.Peons/4; // let 1/4 idle guards watch
											   if(i4<4) i4=4;
											   // A building only sends help against aggressive
											   // land monsters; marine monsters still end the scan.
											   if(!MT1.bMarine) SendGuard(nr,nr3,i4);
											   BIdle=true;bFound=true;
			                                  if(DETAIL>3) Report("Guardki"+nr+"SendGuardtc !"+MT1.Name);
										   }
									  }
									}
							  }
						  }
					  }
				  }

				}
			}
		} // for i
	    // The building phase's result is discarded, so the return value reflects only the unit
	    // phase below.
	    BIdle=false;
		idle=0;
	    for(i2=0;!BIdle&&i2<CI1.P.Count;i2++)
	    {
	        // Units are staggered the same way as buildings, each checked once every 512 rounds.
	        // The loop stops at the first unit that finds a target.
	        if((Round+i2)%512==0)
				{
					Peon CP=(Peon)CI1.P[i2];
					PeonTyp PT2=(PeonTyp)PT[CP.Typ];
				    if(CP.Live>0)
				    {
						        if(DETAIL>3) Report("Guardki"+nr+"Watch "+CP.Name+" at "+CP.X+" "+CP.Y);
				        int ho=PT2.Horizont;
				        int cx=CP.X;
						if(cx>MAX_Lab+Ocean*2)
						{
							ho-=3;
							if(ho<1) ho=1;
						}

				        //Sucht nach Einheiten in der N‰he die angreifen k”nnten
				        bool bFound=false;
						bool bTo=false;
						// Types 36 and 13 also detect stealthed enemy units.
						if(CP.Typ==36 || CP.Typ==13) bTo=true;
				        if(cx<MAX_Lab+Ocean*2)
				        for(int r=1;!bFound&&r<ho;r++)
	            {
	                int r1=CP.X+dirx[7]*r;
	                int r2=CP.Y+diry[7]*r;
					int maxi=r*2;
	                  for(int dir1=1;!bFound&&dir1<5;dir1++)
	                  {
	                      int dir2=(dir1*2)%8;
	                      for(int radi=0;!bFound&&radi<maxi;radi++)
	                      {
	                          r1+=dirx[dir2];r2+=diry[dir2];
	                          if(Inside(r1,r2))
							  {
								  int gg=(int)gameBoard[r1,r2].Middle;
									if(gg<100000) gg=(int)gameBoard[r1,r2].Foreground;

									if(gg>=100000)
									{
									  int nr3=(gg-100000)/10000;
									  if(nr3!=nr)
									  {
										  PlayerTyp CI3=(PlayerTyp)Player[nr3];
		                                  int pe=(gg-100000)%10000;
		                                  Peon CP2=(Peon)CI3.P[pe];
		                                  PeonTyp PT3=(PeonTyp)PT[CP2.Typ];
		                                  if((!CP2.bStealth||bTo)&&CP2.Live>0)
		                                  {
											bFound=true;BIdle=true;
			                                  if(DETAIL>3) Report("Guardki"+nr+"SendUnit !"+CP.Name+" to "+CP2.Name);
											  int i4=CI1.Peons/3; // let 1/3 idle guards watch
											  if(i4<4) i4=5;
											  if(cx<MAX_Lab+Ocean*2)
											  {
											    // Marine observers call for ships and air units;
											    // land observers call for land units.
											    if(PT2.bMarine) SendShipUnit(nr,nr3,pe,i4);else SendUnit(nr,nr3,pe,i4);
											  }else
										      {
                                         		if(DETAIL>1) Report("No guard send into dungeon  ! TEST");
										      }
		                                  }
									  }
									}
									if(!bFound) // Monster !
									{
									  gg=(int)gameBoard[r1,r2].Middle;
									  if(gg<60000||gg>=70000) gg=(int)gameBoard[r1,r2].Foreground;
									  if(gg>=60000&&gg<70000)
									  {
										   int nr3=gg-60000;
										   MonsterTyp MI=(MonsterTyp)Monster[nr3];
										   TMonsterTyp MT1=(TMonsterTyp)MT[MI.Typ];
										   if(MT1.bAgressive&&MI.Live>0)
										   {
											   bFound=true;
											   // Marine monsters are answered by SendShip. Land
											   // monsters are answered by SendGuard.
											   if(MT1.bMarine)
											   {
												 int i4=CI1.Peons/4; // let 1/4 idle guards watch
												 if(i4<4) i4=4;
												 SendShip(nr,nr3,i4);BIdle=true;
											   }else
											   {
											     int i4=CI1.Peons/4; // let 1/4 idle guards watch
											     if(i4<4) i4=4;
											     if(cx<MAX_Lab+Ocean*2)
											     {
											       SendGuard(nr,nr3,i4);
			                                       if(DETAIL>3) Report("Guardki"+nr+"SendGuard !"+MT1.Name+":"+nr3);
											     }else
											     {
                                           		    if(DETAIL>2) Report("No guard send into dungeon  ! TEST");
											     }
											     BIdle=true;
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
		} // for i
	    return BIdle;
	}
	public void SendUnit(int nr, int nr2, int penr, int max)
		{
			// Counts units already attacking this enemy peon (status 12 or 13), so only max minus
			// that number are added.
			int anz=0;
			PlayerTyp CI=(PlayerTyp)Player[nr];
			PlayerTyp CI2=(PlayerTyp)Player[nr2];
			int w;
			Peon CPE=(Peon)CI2.P[penr];
			PeonTyp PT1=(PeonTyp)PT[CPE.Typ];
			for(w=0;w<CI.P.Count;w++)
			{
					Peon CP1=(Peon)CI.P[w];
					if(CP1.Live>0)
					if(CP1.Status==12 || CP1.Status==13)
					if(CP1.EnemyTribe==nr2&&CP1.EnemyPeon==penr)
					anz++;
			}

			int maxrange=10;
			// The search box grows by 10 each pass, up to MAX_Lab/2. Every pass rescans all units
			// until max attackers are assigned.
			for(;anz<max&&maxrange<MAX_Lab/2;maxrange+=10)
            for(int i=0;i<CI.P.Count;i++)
			if(anz<max)
			{
				Peon CP=(Peon)CI.P[i];
				// Source and target must both be left of, or both right of, MAX_Lab+2*Ocean. A
				// unit exactly on the line never matches.
				if((CP.X<MAX_Lab+2*Ocean && CPE.X<MAX_Lab+2*Ocean)||
				  (CP.X>MAX_Lab+2*Ocean && CPE.X>MAX_Lab+2*Ocean))
				{
					PeonTyp PT2=(PeonTyp)PT[CP.Typ];
				if(CP.Live>0)
				if(!PT2.bMarine&&CP.Status==1&&!PT2.bWorker)
				if(CP.Magic>=10||!PT2.bPriest)
				if(CP.Magic==PT2.Magic||!PT2.bStealth)
				{
					// Types 10, 44, 45, 88 and 89 are never sent.
					if(CP.Typ!=10&&CP.Typ!=44&&CP.Typ!=45
					&&CP.Typ!=88&&CP.Typ!=89)
					if(StandStill(nr,i))
					if(CP.WP.Count==0)
					if(Math.Abs(CP.X-CPE.X)<maxrange&&Math.Abs(CP.Y-CPE.Y)<maxrange)
				    {
						if(PT2.bStealth&&CP.Magic>5) CP.bStealth=true;
                        CP.DX=CPE.X+1;CP.DY=CPE.Y+1;
						// Units without damage only move next to the target; they are not set to
						// attack.
						if(PT2.Damage>0)
                        {
							// Type 37 keeps its status but still gets the enemy and follow
							// settings.
							if(CP.Typ!=37) CP.Status=12;
							CP.EnemyPeon=penr;CP.EnemyTribe=nr2;CP.bFollow=true;
							if(PT2.bWorker) CP.Typ=4;
                        }
						CI.P[i]=CP;Player[nr]=CI;
						anz++;
						if(DETAIL>2) Report("KI"+nr+"Unit"+CP.Name+"->"+nr2+"-"+penr+"("+CP.DX+"/"+CP.DY+")");
					}
				}
				}
			}
        }
    public void SendTo(int nr,int x,int y,int max)
		{
			 // Sends units in formation by default.
			 SendTo(nr,x,y,max,true);

		}
	public void SendTo(int nr,int x,int y,int max, bool formation)
		{
			int anz=0;
			PlayerTyp CI=(PlayerTyp)Player[nr];
			int maxi=10;
			// Formation width. For max=9, form=4, so units fill rows of 4 at 2-tile spacing: the
			// 5th unit (anz=4) goes to (x, y+2).
			int form=(int)Math.Sqrt(max)+1;
			for(;anz<max&&maxi<MAX_Lab;maxi+=10)
            for(int i=0;anz<max&&i<CI.P.Count;i++)
			{
				Peon CP=(Peon)CI.P[i];
				if((CP.X<MAX_Lab+2*Ocean && x <MAX_Lab+2*Ocean)||
				  (CP.X>MAX_Lab+2*Ocean && x>MAX_Lab+2*Ocean))
				{
					PeonTyp PT2=(PeonTyp)PT[CP.Typ];
				if(CP.Live>0&&StandStill(nr,i)&&CP.WP.Count==0&&!PT2.bMarine&&CP.Status==1&&!PT2.bWorker)
				if(CP.Typ!=10&&CP.Typ!=44&&CP.Typ!=45
				&&CP.Typ!=88&&CP.Typ!=89)
                 if(Math.Abs(CP.X-x)<maxi&&Math.Abs(CP.Y-y)<maxi)
				{
					if(PT2.bStealth&&CP.Magic>5) CP.bStealth=true;
                    // Units stay in status 1 with follow off, so they only move and are not
                    // assigned a target.
                    CP.Status=1;
					CP.bFollow=false;
					if(formation)
					{
					CP.DX=x+anz%form*2;
					CP.DY=y+anz/form*2;
					}else
					{
					CP.DX=x;
					CP.DY=y;
					}
					if(PT2.Damage>0&&PT2.bWorker) CP.Typ=4;
					CI.P[i]=CP;
					anz++;
					if(DETAIL>2) Report("KI"+nr+"SendTo"+CP.Name+" x"+CP.DX+"y"+CP.DY);
				}
				}
			}
			// The player is written back once, after all units are changed.
			Player[nr]=CI;
        }
	/// <summary>
	/// Same selection as SendTo, but only workers are picked, and all of them go to the same tile
	/// with no formation.
	/// </summary>
	public void SendWorkerTo(int nr,int x,int y,int max)
		{
			int anz=0;
			PlayerTyp CI=(PlayerTyp)Player[nr];
			int maxi=10;
			for(;anz<max&&maxi<MAX_Lab;maxi+=10)
            for(int i=0;anz<max&&i<CI.P.Count;i++)
			{
				Peon CP=(Peon)CI.P[i];
				if((CP.X<MAX_Lab+2*Ocean && x <MAX_Lab+2*Ocean)||
				  (CP.X>MAX_Lab+2*Ocean && x>MAX_Lab+2*Ocean))
				{
					PeonTyp PT2=(PeonTyp)PT[CP.Typ];
				if(CP.Live>0&&StandStill(nr,i)&&CP.WP.Count==0&&!PT2.bMarine&&CP.Status==1&&PT2.bWorker)
				if(CP.Typ!=10&&CP.Typ!=44&&CP.Typ!=45
				&&CP.Typ!=88&&CP.Typ!=89)
                 if(Math.Abs(CP.X-x)<maxi&&Math.Abs(CP.Y-y)<maxi)
				{
					if(PT2.bStealth&&CP.Magic>5) CP.bStealth=true;
                    CP.Status=1;
					CP.bFollow=false;
					CP.DX=x;
					CP.DY=y;
					if(PT2.Damage>0&&PT2.bWorker) CP.Typ=4;
					CI.P[i]=CP;
					anz++;
					if(DETAIL>2) Report("KI"+nr+"SendWorkerTo"+CP.Name+" x"+CP.DX+"y"+CP.DY);
				}
				}
			}
			Player[nr]=CI;
        }
    public void SendShipUnit(int nr, int nr2, int penr, int max)
		{
			int anz=0;
			PlayerTyp CI=(PlayerTyp)Player[nr];
			PlayerTyp CI2=(PlayerTyp)Player[nr2];
			int w;
			Peon CPE=(Peon)CI2.P[penr];
			PeonTyp PT1=(PeonTyp)PT[CPE.Typ];
			// Counts any living unit already targeting this enemy peon, whatever its status.
			for(w=0;w<CI.P.Count;w++)
			{
					Peon CP1=(Peon)CI.P[w];
					if(CP1.Live>0)
					if(CP1.EnemyTribe==nr2&&CP1.EnemyPeon==penr)
					anz++;
			}


			// Ships and air units are searched with a radius growing by 2 up to MAX_Lab, with no
			// side check.
			for(int r=10;anz<max&&r<MAX_Lab;r+=2)
            for(int i=0;anz<max&&i<CI.P.Count;i++)
			{
				Peon CP=(Peon)CI.P[i];
				if(CP.Live>0)
				{
					PeonTyp PT2=(PeonTyp)PT[CP.Typ];
				if(PT2.bMarine ||PT2.bAir)
				if(StandStill(nr,i))
				if(CP.WP.Count==0)
				if(CP.Status==1&&!PT2.bWorker)
				if(Math.Abs(CP.X-CPE.X)<r&&Math.Abs(CP.Y-CPE.Y)<r)
				    {
                        CP.Status=12;CP.DX=CPE.X+1;CP.DY=CPE.Y+1;
					CP.EnemyPeon=penr;CP.EnemyTribe=nr2;CP.bFollow=true;
					CI.P[i]=CP;Player[nr]=CI;
						anz++;
						if(DETAIL>2) Report("KI ShipUnit");
					}
                 }
			}
        }
	/// <summary>
	/// animal is a Monster index. Units chasing it are marked with EnemyTribe -1.
	/// </summary>
	public void SendGuard(int nr, int animal, int max)
		{
			int anz=0;
			PlayerTyp CI=(PlayerTyp)Player[nr];
			MonsterTyp MT1=(MonsterTyp)Monster[animal];
			TMonsterTyp TMT1=(TMonsterTyp)MT[MT1.Typ];
			int w;
			for(w=0;w<CI.P.Count;w++)
			{
					Peon CP1=(Peon)CI.P[w];
					if(CP1.Live>0)
					if(CP1.EnemyTribe==-1&&CP1.EnemyPeon==animal)
					anz++;
			}


			int range=10;
			while(max>iMilitIdle)max=iMilitIdle;
			if(max==0&&CI.Rank==0) max=2; // nomad guards
			 // Each pass widens the range by 10. If max is 0 or MAX_Lab/2 is 10 or less, no unit
			 // is sent.
			 while(anz<max&&range<MAX_Lab/2)
			 {
            for(int i=0;anz<max&&i<CI.P.Count;i++)
			{
				Peon CP=(Peon)CI.P[i];
				if((CP.X<MAX_Lab+2*Ocean && MT1.x <MAX_Lab+2*Ocean)||
				  (CP.X>MAX_Lab+2*Ocean && MT1.x>MAX_Lab+2*Ocean))
				{
					PeonTyp PT2=(PeonTyp)PT[CP.Typ];
				if(CP.Live>0)
				if(!PT2.bMarine &&CP.Status==1)
				if(PT2.Damage>1)
				if(StandStill(nr,i))
				if(CP.WP.Count==0)
				if(Math.Abs(CP.X-MT1.x)<range&&Math.Abs(CP.Y-MT1.y)<range)
				    {
					// Stealth here needs Magic above 15, unlike the threshold of 5 in the other
					// senders.
					if(PT2.bStealth&&CP.Magic>15) CP.bStealth=true;

                        // Only the status change depends on type 37; the destination is always the
                        // monster's tile.
                        if(CP.Typ!=37) CP.Status=12;CP.DX=MT1.x;CP.DY=MT1.y;
					CP.EnemyPeon=animal;CP.EnemyTribe=-1;if(PT2.bWorker) CP.Typ=4;CP.bFollow=true;
					CI.P[i]=CP;Player[nr]=CI;
						anz++;
						if(DETAIL>3) Report("KI"+nr+" Guard1 "+CP.Name);
					}
                  }
			}
			// If no one reachable add some workers
			if(range<31)
			{
			// Workers are added only for ranges 10, 20 and 30. Workers need Damage of at least 1
			// until more than 2 units are assigned, after which any damage level is accepted.
			int inter=1;if(anz>2) inter=0;
            for(int i=0;anz<max&&i<CI.P.Count;i++)
			{
				Peon CP=(Peon)CI.P[i];
				if((CP.X<MAX_Lab+2*Ocean && MT1.x <MAX_Lab+2*Ocean)||
				  (CP.X>MAX_Lab+2*Ocean && MT1.x>MAX_Lab+2*Ocean))
				{
					PeonTyp PT2=(PeonTyp)PT[CP.Typ];
				if(CP.Live>0)
				if(!PT2.bMarine &&CP.Status==1&&PT2.Damage>=inter&&!PT2.bPriest)
				if(StandStill(nr,i))
				if(CP.WP.Count==0)
				if(PT2.bWorker||CI.Rank==0)
				if(CP.Typ!=10&&CP.Typ!=44&&CP.Typ!=45
				&&CP.Typ!=73)
				if(Math.Abs(CP.X-MT1.x)<range&&Math.Abs(CP.Y-MT1.y)<range)
				    {
					if(PT2.Damage>0)
                         CP.Status=12;
					CP.DX=MT1.x;CP.DY=MT1.y;
					if(PT2.bHealer) // Move to besiegers middle
					{
					  // A healer targets no enemy. It takes the direction GetDir returns toward
					  // the monster, adds 4 modulo 8, and moves four steps that way from the
					  // monster.
					  int dir=(GetDir(CP.X,CP.Y,CP.DX,CP.DY)+4)%8;
					  CP.DX=CP.DX+dirx[dir]*4;
					  CP.DY=CP.DY+diry[dir]*4;
					}else
					{
					  CP.EnemyPeon=animal;CP.EnemyTribe=-1;
					}
					if(PT2.bWorker&&!PT2.bMarine) CP.Typ=4;
					CP.bFollow=true;
					CI.P[i]=CP;Player[nr]=CI;
						anz++;
						if(DETAIL>3) Report("KI"+nr+" Guard2 "+CP.Name);
					}
                  }
			}
			}
			range+=10;
			}
        }
	public void SendShip(int nr, int animal, int max)
		{
			int anz=0;
			PlayerTyp CI=(PlayerTyp)Player[nr];
			MonsterTyp MT1=(MonsterTyp)Monster[animal];
			TMonsterTyp TMT1=(TMonsterTyp)MT[MT1.Typ];
			int w;
			for(w=0;w<CI.P.Count;w++)
			{
					Peon CP1=(Peon)CI.P[w];
					if(CP1.Live>0)
					if(CP1.EnemyTribe==-1&&CP1.EnemyPeon==animal)
					anz++;
			}


			// Like SendShipUnit, but against a monster, with the radius limited to MAX_Lab/2.
			for(int r=10;anz<max&&r<MAX_Lab/2;r+=2)
            for(int i=0;anz<max&&i<CI.P.Count;i++)
			{
				Peon CP=(Peon)CI.P[i];
				if(CP.Live>0)
				{
					PeonTyp PT2=(PeonTyp)PT[CP.Typ];
				if(PT2.bMarine ||PT2.bAir)
				if(CP.Status==1&&StandStill(nr,i))
				if(CP.WP.Count==0)
				if(Math.Abs(CP.X-MT1.x)<r&&Math.Abs(CP.Y-MT1.y)<r)
				    {
                         CP.Status=12;CP.DX=MT1.x;
						 CP.DY=MT1.y;CP.EnemyPeon=animal;CP.EnemyTribe=-1;CP.bFollow=true;
					CI.P[i]=CP;Player[nr]=CI;
						 anz++;
					}
                  }
			}
        }
		/// <summary>
		/// Returns true when both coordinates lie in [Ocean, MAX_Lab+Ocean], bounds included. For
		/// example, with Ocean=10 and MAX_Lab=100, x=110 is on the main land but x=111 is not.
		/// </summary>
		public bool OnMainLand(int x,int y)
		{
			bool onmain=true;
			if(x<Ocean)
				     onmain=false;
					if(y<Ocean)
				     onmain=false;
					if(x>MAX_Lab+Ocean)
				     onmain=false;
					if(y>MAX_Lab+Ocean)
				     onmain=false;
			return onmain;
		}

}
}
