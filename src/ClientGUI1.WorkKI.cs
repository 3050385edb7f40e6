/*
 * Computer-player routines that give a tribe's peons jobs and place its buildings. Each job
 * routine reads Player[nr] and walks its peon list P. The single-peon routines stop at the first
 * peon that fits, set its status, type and targets (DX/DY and ResX/ResY), and store the peon and
 * player back. The build routines search outward from a point for a cell whose surroundings pass
 * FreePeon and other tests, subtract the cost and register a construction Resource through AddRes.
 * They then mark the board tile as 50000 plus that resource's index and call SendBuilder to assign
 * workers. AddOrder appends to the shared order list under a mutex.
 */
using System;

namespace Tribes
{
public partial class ClientGUI1 : System.Windows.Forms.Form
  { /***************** KI *****************/
   // ****** settler support ******
   public int FindCoopFood(int nr,ref int zx,ref int zy,int wd)
   { int typ = -1;
	 // Looks for a living land worker already farming, at a vineyard, coop or shepherd's hut,
	 // whose resource is fewer than wd cells from (zx, zy) on both axes. On a hit it moves zx, zy
	 // onto that resource and returns the worker's type, so the caller can copy the job; otherwise
	 // it returns -1 and leaves zx, zy unchanged. Example: wd 20 and query (50,50) accept a
	 // resource at (62,40), since 12 and 10 are both below 20.
	 PlayerTyp p = (PlayerTyp)Player[nr];
	 bool found = false;
	 for (int a=0;(!found & a < p.P.Count);a++)
        { Peon pe = (Peon)p.P[a];
          PeonTyp pt = (PeonTyp)PT[pe.Typ];
		  if (pe.Live > 0 && pt.bMarine == false && pt.bWorker == true)
           { if ((pe.Status == 3  // work farm 
				|| pe.Status == 4 // work vinyard
				|| pe.Status == 5 // work coop
				|| pe.Status == 60) // work shepherd's hut
				  && (Math.Abs(pe.ResX - zx) < wd) 
				&& (Math.Abs(pe.ResY - zy) < wd)
				&& GetNumWorkerOnRes(nr,zx,zy) < 3)
              { TileIndex ti = gameBoard[pe.ResX, pe.ResY].Middle;
			    // A worker whose target tile no longer holds a value in the resource band is
			    // skipped.
			    if ((int)ti >= 60000 && (int)ti < 70000) // 60000 = resource 
			     { typ = pe.Typ; zx = pe.ResX; zy = pe.ResY;
			       if (DETAIL > 2) Report("KI Coop Food");
			       found = true;
	           } 
            } }	     
        }
	return typ; }

   /// <summary>
   /// Counts every living land worker whose assigned resource is exactly (zx, zy), whatever its
   /// status, so workers still walking there count too.
   /// </summary>
   public int GetNumWorkerOnRes(int nr, int zx, int zy)
   { int z = 0;
	 PlayerTyp p = (PlayerTyp)Player[nr];
	 for (int a=0;a<p.P.Count;a++)
       { Peon pe = (Peon)p.P[a];
         PeonTyp pt = (PeonTyp)PT[pe.Typ];
		 if (pe.Live > 0 && pt.bMarine == false && pt.bWorker == true)
            { if (pe.ResX == zx && pe.ResY == zy)
               { z++;} } }
	return z; }

   /// <summary>
   /// Same count as GetNumWorkerOnRes, but for living marine workers.
   /// </summary>
   public int GetNumBoatsOnFish(int nr, int zx, int zy)
   { int z = 0;
	 PlayerTyp p = (PlayerTyp)Player[nr];
	 for (int a=0;a<p.P.Count;a++)
       { Peon pe = (Peon)p.P[a];
         PeonTyp pt = (PeonTyp)PT[pe.Typ];
		 if (pe.Live > 0 && pt.bMarine == true && pt.bWorker == true)
            { if (pe.ResX == zx && pe.ResY == zy)
               { z++;} } } 
	return z; }

   public void HealKI(int nr)
   { PlayerTyp p = (PlayerTyp)Player[nr];
     bool found = false;
	 for (int a=0;(!found & a < p.P.Count);a++)
        { Peon pe = (Peon)p.P[a];
          PeonTyp pt = (PeonTyp)PT[pe.Typ];
		  // Only idle (status 1) peons qualify, and the threshold uses integer math: MaxLive 10
		  // gives 30/4 = 7, so only Live 6 or less triggers.
		  if (pe.Live > 0 && pe.Status == 1 && (pe.Live < pe.MaxLive*3/4))
            { Peon healer = (Peon)p.P[0];
		      if (pe.X == pe.DX && pe.Y == pe.DY && pe.WP.Count == 0
				 && pt.bHealer == false && pt.bMarine == false && InRange(healer.X,healer.Y,pe.X,pe.Y,50))
                 { pe.DX = healer.X + 1;
			       pe.DY = healer.Y + 1;
			       p.P[a] = pe;
                   found = true;
			     } } } }

   /// <summary>
   /// This overload assigns status 7, the status the other routines use for working a resource or
   /// site.
   /// </summary>
   public void SendWorker(int nr, int x, int y,int typ)
	   { SendWorker(nr,x,y,typ,7); }
   public void SendWorker(int nr, int x, int y, int typ, int status)
   { PlayerTyp p = (PlayerTyp)Player[nr];
     bool found = false;
	 for (int a=0;(!found & a < p.P.Count);a++)
        { Peon pe = (Peon)p.P[a];
		// Peon and target must lie on the same side of column MAX_Lab + 2*Ocean, and a peon or
		// target exactly on that column never matches. Example: MAX_Lab 100 and Ocean 10 give
		// column 120, so a peon at x 50 is not sent to x 130.
		if ((pe.X < (MAX_Lab + (2*Ocean)) && x <  (MAX_Lab + (2*Ocean)))
				|| ((pe.X > (MAX_Lab + (2*Ocean)) && x > (MAX_Lab + (2*Ocean)))))
		   {	  PeonTyp pt = (PeonTyp)PT[pe.Typ];
          // Only a living type-0 idle peon standing at its destination with no waypoints is
          // converted. It takes the given type, and both its destination and its resource become
          // (x, y).
          if (pe.Live > 0 && pe.Typ == 0 && pe.Status == 1
				&& pe.X == pe.DX && pe.Y == pe.DY && pe.WP.Count == 0)
              {  int x2 = x;
				 int y2 = y;
                 pe.Status = status; pe.Typ = typ;
				 found = true;
			     pe.DX = pe.ResX = x2;
			     pe.DY = pe.ResY = y2;
		         p.P[a] = pe;
			     Player[nr] = p;
				 Report("pl" + nr + "SendWorker" + x + ":" + y + "Typ:" + typ + "Status:" + status);
	   } } } }

	// Food
   public void FoodKI(int nr)
   { PlayerTyp p = (PlayerTyp)Player[nr];
     bool found = false;
     // The radius loop encloses the peon loop, so a source at radius 10 for any peon wins over a
     // farther one for an earlier peon. Radii run 10, 20, … below MAX_Lab, the search ends at the
     // first assignment, and with MAX_Lab below 20 it never runs.
     for (int r=1;(!found && r<MAX_Lab/10);r++)
     { for (int a=0;(!found & a < p.P.Count);a++)
        { Peon pe = (Peon)p.P[a];
          PeonTyp pt = (PeonTyp)PT[pe.Typ];
		  // Any living type-0 peon standing at its destination qualifies, whatever its status.
		  if (pe.Live > 0 && pe.Typ == 0 && pe.X == pe.DX && pe.Y == pe.DY && pe.WP.Count == 0)
                 { int zx = pe.X; int zy = pe.Y;
                   // The origin starts at the peon and passes through FindBuilding by reference.
                   // Each later finder also takes zx, zy by reference and so starts from the
                   // position the previous call left.
                   FindBuilding(nr,0,3,ref zx,ref zy);
	               // Sources are tried in fixed order: FindFood, FindFoodRes, hunting, then
	               // FindSoilRes with FindCoopFood as fallback. A success sets status 7 and the
	               // finder's result as the new type.
	               int cc = FindFood(nr,ref zx,ref zy,r*10);
	               if (cc > 0)
                      { pe.Status = 7; pe.Typ = cc;
                         found = true;
			             pe.DX = pe.ResX = zx;
			             pe.DY = pe.ResY = zy;
		                 p.P[a] = pe;
			             Player[nr] = p;
			             if (DETAIL > 2) Report("KI" + nr + " FreshFood" + cc);
	                }
		            else
                   { cc = FindFoodRes(nr,ref zx,ref zy,r*10);
		             if (cc > 0)
                       { pe.Status = 7; pe.Typ = cc;
                         found = true;
			             pe.DX = pe.ResX = zx;
			             pe.DY = pe.ResY = zy;
		                 p.P[a] = pe;
			             Player[nr] = p;
			             if (DETAIL > 1) Report("KI" + nr + " ResFood" + cc);
		            }		
		           else
	               { int h = FindHunt(ref zx,ref zy,r*10);
	                 if (h >= 0)
 	                  { pe.Status = 12;
	                     pe.Typ = 4;
                         found = true; 
			            pe.DX = pe.ResX = zx;
			            pe.DY = pe.ResY = zy;
                        pe.EnemyTribe = -1; pe.EnemyPeon = h;
		                p.P[a] = pe;
			            Player[nr] = p;
			            if (DETAIL > 2) Report("KI" + nr + " Hunt");
		           }  // Hunt
                   else
                    { cc = FindSoilRes(nr,ref zx,ref zy,r*10);
				      // FindCoopFood returns -1 on failure, so the <= 0 test covers both finders.
				      if (cc <= 0)
						  cc = FindCoopFood(nr,ref zx,ref zy,r*10);
                      if (cc > 0)
                         { pe.Status = 7; pe.Typ = cc;
                            found = true;
			                pe.DX = pe.ResX = zx;
			                pe.DY = pe.ResY = zy;
		                    p.P[a] = pe;
			                Player[nr] = p;
			                if (DETAIL > 1) Report("KI" + nr + "Soil&CoopFood" + cc);
		           }		
                   else
			        { // not found
		             if (DETAIL > 4) Report("No Food found in " + r + " range");
		           }
	           }
            } } } } } }

   public void SeaFoodKI(int nr)
   { PlayerTyp p = (PlayerTyp)Player[nr];
     bool found = false;
	 for (int a=0;(!found & a < p.P.Count);a++)
        { Peon pe = (Peon)p.P[a];
          PeonTyp pt = (PeonTyp)PT[pe.Typ];
		  // Only the first living, idle, standing marine worker is considered. It gets the spot
		  // FindSeaFood writes into zx, zy and keeps its type; only its status and targets change.
		  if (pe.Live > 0 && pt.bMarine == true && pt.bWorker == true)
            { if (pe.Status == 1
				  && pe.X == pe.DX && pe.Y == pe.DY && pe.WP.Count == 0)
               { int zx = pe.X; int zy = pe.Y;
	                if (FindSeaFood(nr,ref zx,ref zy) == true)
                     { pe.Status = 7;
                         found = true;
			             pe.DX = pe.ResX = zx;
			             pe.DY = pe.ResY = zy;
		                 p.P[a] = pe;
			             Player[nr] = p;
			         if (DETAIL > 3) Report("KI SeaFood");
	           }  // Fish
            } } } }
   
   public bool FindFreeSeaPos(ref int zx,ref int zy)
   { bool ok = false;
	 // Directions are tried in dirx/diry order, and the first one whose cells 4 to 7 steps out all
	 // pass FreePeon(…, false, true) wins, moving zx, zy 6 steps that way. Example: a direction of
	 // (1,0) from (20,20) checks x 24 to 27 and gives (26,20). If no direction passes, it returns
	 // false with zx, zy unchanged.
	 for (int rd=0;rd<8;rd++)
       { if (!ok)
			{ bool allok = true;
			  for (int d=4;d<8;d++)
			  { if (FreePeon(zx + (dirx[rd]*d), zy + (diry[rd]*d),false,true) != true) allok = false; }
		      if (allok)
                 { ok = true; zx = zx + (dirx[rd]*6); zy = zy+(diry[rd]*6); } } }
	return ok; }

   public void BuildKI(int nr, int zx, int zy,int typ,int max)
   { BuildKI(nr,zx,zy,typ,max,false); }
   public void BuildKI(int nr, int zx, int zy,int typ,int max, bool dblchk)
   { bool done = false;
     PlayerTyp p = (PlayerTyp)Player[nr];
	 TCTyp tct = (TCTyp)TCT[typ];
	 // Nothing happens when wood, stone or gold falls short. The cost is subtracted only after a
	 // cell is found.
	 if (tct.CostWood <= p.Wood && tct.CostStone <= p.Stone && tct.CostGold <= p.Gold)
     { for (int f=1;(!done && f< (int)MAX_Lab/2);f++)
      { int zx2 = zx +  (dirx[7]*(f)); int zy2 = zy +  (diry[7]*(f));
		int i7 = f*2;
        for (int d=1;(!done && d<5);d++)
        { int rd = (d*2)%8;
	      for (int a9=0;(!done && a9<i7);a9++)
			{ zx2 += dirx[rd]; zy2 += diry[rd];
				bool allok = true;
				// cv is the half-width of the area test: 4 means a 9 by 9 block that must lie on
				// the board with every cell passing FreePeon(…, false, false).
				int cv = 4;
				// Holy buildings skip the area test and may only go on a tile whose Middle is
				// 3031. A cell off the board keeps allok true here but fails the Inside test
				// before building.
				if (tct.bHoly == true)
					{ if (Inside(zx2,zy2))
						{ if (gameBoard[zx2,zy2].Middle == (TileIndex)3031) // sacred grove
                               { allok = true;} // allow building
			  			else { allok = false;} }} // disable building
			  	else
			  	{ for (int a=zx2-cv;a<=zx2+cv;a++)
				{ if (allok == true)
					{ for (int a2=zy2-cv;a2<=zy2+cv;a2++)
					{ if (allok == true)
						{ if (Inside(a,a2))
							{ if (FreePeon(a,a2,false,false) != true) { allok = false;
								;} }
                       else { allok = false;} } } } }
						// A dock also counts cells within 6 + MapSize that pass FreePeon(…, false,
						// true) and needs at least 48. With MapSize 0, that is 48 of the 169 cells
						// in a 13 by 13 block. Every non-dock must also be on the main land.
						if (typ == 54 && allok != false)// dock
							{ cv = 6 + MapSize;
							int oc = 0;
							for (int a=zx2-cv;a<=zx2+cv;a++)
							{ if (allok == true)
								{ for (int a2=zy2-cv;a2<=zy2+cv;a2++)
									{ if (allok == true)
										{ if (Inside(a,a2))
											{ if (FreePeon(a,a2,false,true) == true) { oc = oc + 1;} }
											} } } }
											if (oc < 48) // land required 64-16=48
							 					{ allok = false; /* fail */}
			  								else { Report("Dock !"); }
			  		    }
					   else if (OnMainLand(zx2,zy2) == false) { allok = false; } // not on main land
          							} // not holy
			    if (allok)
			    		{ if (dblchk)
			    			{ for (int t=0;t<p.T.Count;t++) { TC ts = (TC)p.T[t];
						    		if (ts.Live > 0 && ts.Typ == typ && Math.Abs(ts.X - zx2)< 20 && Math.Abs(ts.Y - zy2)<20)
						    				{ allok = false;} } } }
			    if (allok && Inside(zx2,zy2))
				  { done = true;
					   p.Wood = (int)p.Wood - tct.CostWood; p.Stone = (int)p.Stone - tct.CostStone; p.Gold = (int)p.Gold - tct.CostGold;
				       Player[nr] = p;
		               // The site's Typ is -(typ+1), so type 0 is stored as -1 and type 54 as -55.
		               // Value holds the build time scaled by ProductionTimeMultiplicator.
		               Resource r; r = new Resource(); r.Typ = -(typ +1);
                       r.Value = tct.ProductionTime*ProductionTimeMultiplicator;
	                   r.X = zx2; r.Y = zy2;
	                   r.Animation = tct.Animation;
                       // Several types vary their animation by the parity or remainder of zx2 +
                       // zy2. Example: a pyramid at (10,12) has sum 22, and 22 % 3 = 1, so its
                       // animation is 2 past the base. The warehouse also adds 30 per plnr.
                       if (typ == 7 && ((zx2 + zy2)%2) == 0) r.Animation = tct.Animation - 2; // divisible by 2
					   if (typ == 4) r.Animation = tct.Animation + (((zx2 + zy2)%3)*2); // pyramid
					   if (typ == 13) r.Animation = tct.Animation + (((zx2 + zy2)%2)*30); // Mill
	                   if (typ == 11 && ((zx2 + zy2)%2) == 0) r.Animation = tct.Animation + 2; // Trading post
					   if (typ == 14) r.Animation = tct.Animation + (((zx2 + zy2)%3)*2)  + (plnr * 2 * 15); // warehouse
					   if (typ == 33 && ((zx2 + zy2)%2) == 0) r.Animation = tct.Animation + 15; // tower 
					   if (typ == 34 && ((zx2 + zy2)%2) == 0) r.Animation = tct.Animation + 2; // outpost
	                   r.Ctr = tct.h * 32;
	                   int t = AddRes(r);
	                   // The tile points back to the site as 50000 plus the index AddRes returned.
	                   gameBoard[zx2,zy2].Middle = (TileIndex)(50000+t);
		               if (DETAIL > 0) Report("KI" + nr + " Build:" + tct.Name);
	              // Builders are sent after the tile is marked. When iMilitIdle is positive,
	              // SendTo also targets the cell two columns past it.
	              SendBuilder(nr,zx2,zy2,max);
				  if (iMilitIdle > 0) { SendTo(nr,zx2+2,zy2,1); }
	              } } } } }
   }
   /// <summary>
   /// Places a type 0 building, checking and subtracting only wood and stone. Square f runs from 7
   /// to 98, scanned from the low corner and stopping one short of zx+f and zy+f. Each larger
   /// square rescans the smaller one, so the chosen cell is the first fit in scan order, not the
   /// nearest. Besides the free 9 by 9 block and main land, a cell is rejected when any type 0
   /// entry in T, living or not, is InRange within MAX_Lab/6.
   /// </summary>
   public void BuildTCKI(int nr, int zx, int zy,int max)
   { bool done = false;
     int typ = 0;
     PlayerTyp p = (PlayerTyp)Player[nr];
	 TCTyp tct = (TCTyp)TCT[typ];
	 if (tct.CostWood <= p.Wood && tct.CostStone <= p.Stone)
     { for (int f=7;(!done && f<99);f++)
      { for (int a=zx-f;(!done && a<zx+f);a++)
        { for (int b=zy-f;(!done && b<zy+f);b++)
          { bool allok = true;
			int cv = 4;
            for (int a2=a-cv;a2<=a+cv;a2++)
				{ if (allok == true)
					{for (int b2=b-cv;b2<=b+cv;b2++)
						 { if (allok == true)
							{ if (Inside(a2,b2))
								{ if (FreePeon(a2,b2,false,false) != true) { allok = false; } }
                             else { allok = false;} } } } }
			for (int t=0;t<p.T.Count; t++) { TC ts = (TC)p.T[t]; if (ts.Typ == 0 && InRange(a,b,ts.X,ts.Y,MAX_Lab/6)){ allok = false; }}
			if (OnMainLand(a,b) == false) { allok = false; }
			   if (allok && Inside(a,b))
				  { done = true;
				    p.Wood = (int)p.Wood - tct.CostWood; p.Stone = (int)p.Stone - tct.CostStone;
       			    Player[nr] = p;
		            Resource r; r = new Resource(); r.Typ = -(typ +1);
	                r.X = a; r.Y = b;
                    r.Value = tct.ProductionTime*ProductionTimeMultiplicator;
	                r.Animation = tct.Animation;
	                r.Ctr = tct.h * 32;
	                int t = AddRes(r);
	                gameBoard[a,b].Middle = (TileIndex)(50000+t);
				    if (DETAIL > 0) Report("KI" + nr + " Build:" + tct.Name);
	                SendBuilder(nr,a,b,max);
	              } } } } }
	   }
   /// <summary>
   /// Uses the same search as BuildTCKI for type 3, rejecting a cell when another type 3 entry is
   /// InRange within MAX_Lab/12.
   /// </summary>
   public void BuildStorageKI(int nr, int zx, int zy,int max)
   { bool done = false;
     int typ = 3;
     PlayerTyp p = (PlayerTyp)Player[nr];
	 TCTyp tct = (TCTyp)TCT[typ];
	 if (tct.CostWood <= p.Wood && tct.CostStone <= p.Stone)
     { for (int f=7;(!done && f<99);f++)
      { for (int a=zx-f;(!done && a<zx+f);a++)
        { for (int b=zy-f;(!done && b<zy+f);b++)
          { bool allok = true;
			int cv = 4;
            for (int a2=a-cv;a2<=a+cv;a2++)
				{ if (allok == true)
					{for (int b2=b-cv;b2<=b+cv;b2++)
						 { if (allok == true)
							{ if (Inside(a2,b2))
								{ if (FreePeon(a2,b2,false,false) != true) { allok = false; } }
                             else { allok = false;} } } } }
			for (int t=0;t<p.T.Count; t++) { TC ts = (TC)p.T[t]; 
				if (ts.Typ == 3 && InRange(a,b,ts.X,ts.Y,MAX_Lab/12)){ allok = false; }}
			if (OnMainLand(a,b) == false) { allok = false; }
			   if (allok && Inside(a,b))
				  { done = true;
				    p.Wood = (int)p.Wood - tct.CostWood; p.Stone = (int)p.Stone - tct.CostStone;
       			    Player[nr] = p;
		            Resource r; r = new Resource(); r.Typ = -(typ +1);
	                r.X = a; r.Y = b;
                    r.Value = tct.ProductionTime*ProductionTimeMultiplicator;
	                r.Animation = tct.Animation;
	                r.Ctr = tct.h * 32;
	                int t = AddRes(r);
	                gameBoard[a,b].Middle = (TileIndex)(50000+t);
				    if (DETAIL > 0) Report("KI" + nr + " Build:" + tct.Name);
	                SendBuilder(nr,a,b,max);
	              } } } } }
	   }

   /// <summary>
   /// First counts living builders (type 6) already assigned to (x, y). It then converts idle,
   /// standing land workers on the same side of column MAX_Lab + 2*Ocean until that count reaches
   /// max. Example: max 3 with two builders present adds one, and max 0 adds none.
   /// </summary>
   public void SendBuilder(int nr,int x, int y, int max)
   { PlayerTyp p = (PlayerTyp)Player[nr];
	 int num = 0;
	 for (int s1=0;s1<p.P.Count;s1++)
	 { Peon b = (Peon)p.P[s1];
		         if (b.Live > 0 && b.Typ == 6 && b.ResX == x && b.ResY == y) { num = num + 1; } }
	 for (int s1=0;s1<p.P.Count;s1++)
	   { if (num < max)
	   	{
     	 Peon b = (Peon)p.P[s1];
		if ((b.X < (MAX_Lab + (2*Ocean)) && x <  (MAX_Lab + (2*Ocean)))
				|| ((b.X > (MAX_Lab + (2*Ocean)) && x > (MAX_Lab + (2*Ocean)))))
		   { PeonTyp pt = (PeonTyp)PT[b.Typ];
        	if (b.Live > 0 && pt.bMarine == false
	            && b.Status == 1 && pt.bWorker == true // peon && idle
		        && b.X == b.DX && b.Y == b.DY && b.WP.Count == 0)
              { b.ResX = b.DX = x; b.ResY = b.DY = y;
                 // Type 6 with status 7 is what the counting loop matches on the next call.
                 b.Typ = 6; b.Status = 7;
		         p.P[s1] = b;
			     Player[nr] = p;
                 num = num + 1;
				 if (DETAIL > 3) Report("KI" + nr + " Build " + b.Name);
	           }  // build
	      } } } }

   public void WorkKI(int nr)
   { PlayerTyp p = (PlayerTyp)Player[nr];
   }

   // ****** Civ support ******
   public bool KIBuildTower(int nr,int penr,int x,int y)
   { bool done = false;
     // Builds a type 5 site on an empty tile (Middle 0) using peon penr, which must be a living
     // type-0 peon. That peon becomes a builder, and so does the next one in the list if it is
     // also a living type 0. Only stone is subtracted. Returns true once the site is placed, and
     // false if the tile, index or peon fails.
     if (Inside(x,y) && gameBoard[x,y].Middle == 0)
     { PlayerTyp p = (PlayerTyp)Player[nr];
     if (penr < p.P.Count)
     { Peon b = (Peon)p.P[penr];
          if (b.Live > 0 && b.Typ == 0) 
           { int typ = 5;
             TCTyp tct = (TCTyp)TCT[typ];
     	     Resource r; r = new Resource(); r.Typ = -(typ+1); r.Value = tct.ProductionTime*ProductionTimeMultiplicator;
	           r.X = x; r.Y = y;
	           r.Animation = tct.Animation;
	           r.Ctr = tct.h * 32;
	           int t = AddRes(r);
	           gameBoard[x,y].Middle = (TileIndex)(50000+t);
               b.ResX = b.DX = x; b.ResY = b.DY = y;
               b.Typ = 6; b.Status = 7;
               p.P[penr] = b;
               p.Stone = (int)p.Stone - tct.CostStone;
               Player[nr] = p;
               done = true;
               if (penr + 1 < p.P.Count)
               { b = (Peon)p.P[penr+1];
                 if (b.Live > 0 && b.Typ == 0) 
                   { b.ResX = b.DX = x; b.ResY = b.DY = y;
                     b.Typ = 6; b.Status = 7;
                     p.P[penr+1] = b;
                     Player[nr] = p; }
   	     } } } }
       return done; }

   void AddOrder (string txt)
    { mut.WaitOne();
      OrderList.Add(txt);
      mut.ReleaseMutex();
      if (DETAIL > 2) Report("AddOrder:" + txt); }
}
}
