/*
 * Turns a click on board tile (x,y) for the current player's peon into an order string passed to
 * AddOrder plus a status line via Report. It also handles the pause and escape keys, selects saved
 * peon groups, sets form defaults, and runs the shutdown and video setup sequences. CheckPos tries
 * its cases in priority order and returns whether any branch claimed the tile. Dungeon tiles come
 * first, then live peons of any player, then monsters, then tile- or resource-based work for
 * workers, and last attacks on construction resources. Orders are comma-joined text with a
 * two-letter prefix (PM, PT, PH, PA, PW) followed by peon index, coordinates and target fields.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Threading;

//----------------------------------------------------------------------------
namespace Tribes {
public partial class ClientGUI1 : System.Windows.Forms.Form
{
  /// <summary>
  /// Returns true when an order was queued or the tile was claimed by a branch. `at` indexes the
  /// current player's peon list and `plnr` selects that player.
  /// </summary>
  private bool CheckPos( int x, int y, int at)
  {
    bool bA = false;
     // Tiles at or below VisibleState.Middle give no order at all.
     if ( gameBoard[ x, y].Visible <= VisibleState.Middle)
       return false;
    PlayerTyp P = (PlayerTyp)Player[plnr];
    Peon Pe;
    Pe = (Peon)P.P[at];
    PeonTyp PPe = (PeonTyp)PT[Pe.Typ];

    // These tile ranges give a PM order. The unit, monster and worker checks below are all
    // skipped, because they sit in the else branch or need bA to be false.
    if ( (int)gameBoard[x, y].Middle >= 0x91c && (int)gameBoard[x, y].Middle <= 0x91e ||
         gameBoard[x, y].Middle == (TileIndex) 542 )
    {
        AddOrder("PM" +at+ ","+ x + ","+ y);
        Report("otw DungeonEntry/Exit");
        bA = true;
    }
    else
    {
    bool bF = false;
    // Scans every player's peons. bF stops handling after the first live peon found on the tile,
    // though the loops keep running.
    for ( int p=0; p< Player.Count; p++)
      if ( ! bF )
        {
           PlayerTyp P2 = (PlayerTyp)Player[p];
           for ( int i=0; i< P2.P.Count; i++)
	   if ( ! bF )
	   {
           Peon Pe2;
           Pe2 = (Peon)P2.P[i];
           if ( Pe2.Live > 0 && Pe2.X == x && Pe2.Y == y )
           {
              if ( p == plnr )
              {
                PeonTyp PPe2 = (PeonTyp)PT[Pe2.Typ];
                // An own peon takes a transport order while its OnBoard is below MaxOnBoard.
                // Otherwise a healer with magic heals it if Live is under MaxLive+Veteran, e.g.
                // MaxLive 10, Veteran 2 and Live 11 still heals.
                if ( Pe2.OnBoard < PPe2.MaxOnBoard )
                {
                    bA = true;
                    bF = true;
                    Report("Peon OTW transport");
                    AddOrder("PT" +at+ ","+ x + ","+ y + ","+ p + ","+ i);
                }
                else
                if ( PPe.bHealer && Pe.Magic > 0 && Pe2.Live < Pe2.MaxLive + Pe2.Veteran )
                {
                   bA = true;
                   bF = true;
                   Report( Pe.Name + " heals " + Pe2.Name);
                   AddOrder("PH" +at+ ","+ i);
                }
              } else {
                // Enemy peons are attacked only when the peon has Damage or is type 43.
                if ( PPe.Damage > 0 || Pe.Typ == 43 )
                {
                   bA = true;
                   bF = true;
                   AddOrder("PA" +at+ ","+ x + ","+ y + ","+ p + ","+ i);
                }
              }
           }
           }
        }
    // Monsters are checked only for peons with Damage. The -1 in the player field marks a monster
    // target, and only the first live monster on the tile is used.
    if ( PPe.Damage > 0 )
    for ( int i=0; i< Monster.Count; i++)
      if ( ! bF )
      {
        MonsterTyp T = (MonsterTyp)Monster[i];
        if ( T.Live > 0 && T.x == x && T.y == y)
        {
          bA = true;
          bF = true;
          AddOrder("PA" +at+ ","+ x + ","+ y + ",-1,"+ i);
          // The monster's name is reported only when its type index is inside MT.
          if ( T.Typ < MT.Count )
          {
            TMonsterTyp M = (TMonsterTyp)MT[T.Typ];
            Report("Hunting "+M.Name);
          }
        }
      }
    }

    // Non-marine workers get a work order only when nothing above matched. The first matching tile
    // test in this chain wins.
    if ( PPe.bWorker && (! bA) && ( ! PPe.bMarine ))
    {
      if ( ((int)gameBoard[x, y].Middle >= 0xbaa && (int)gameBoard[x, y].Middle < 0xbb9) ||
          ((int)gameBoard[x, y].Middle >= 0xb3f && (int)gameBoard[x, y].Middle <= 0xb4f) ||
          ((int)gameBoard[x, y].Middle >= 0xbd0 && (int)gameBoard[x, y].Middle <= 0xbd6) ||
          ((int)gameBoard[x, y].Middle >= 0x46ab && (int)gameBoard[x, y].Middle < 0x46e7) ||
          ((int)gameBoard[x, y].Middle >= 0x22ee && (int)gameBoard[x, y].Middle < 0x22f6)
        )
      {
        AddOrder("PW" +at+ ","+ x + ","+ y + ",1,2");
        Report("New Wood");
        bA = true;
      }
      else
      if ((
          (int)gameBoard[x, y].Middle >= 0xc350 && (int) gameBoard[x, y].Middle < 0xea60 ) ||
	  (
	   (int)gameBoard[x, y].Ground >= 0xc350 && (int) gameBoard[x, y].Ground < 0xea60 )
	  )
      {
        // bA is set before the checks. A resource with Value 0 or less, or a bad index, still
        // counts as handled and blocks later branches.
        bA = true;
        int i = (int) gameBoard[x, y].Middle - 50000;
	if ( (int)gameBoard[x, y].Ground >= 0xc350 && (int) gameBoard[x, y].Ground < 0xea60 )
		      i = (int) gameBoard[x, y].Ground - 50000;
        if ( i >= 0 && i < this.RES.Count )
        {
        Resource R = (Resource)RES[i];
        if ( R.Value > 0 )
        switch ( R.Typ )
        {
        case 0: case 4:
        AddOrder("PW" +at+ ","+ x + ","+ y + ",1,2");
        Report("Old Wood");
        break;
       case 1: case 2: case 3:
        AddOrder("PW" +at+ ","+ x + ","+ y + ",2,7");
        Report("Old Mine");
	break;
       case 5: case 6:
        AddOrder("PW" +at+ ","+ x + ","+ y + ",3,7");
        Report("Old Berries or mushroom");
	break;
       case 7:
        AddOrder("PW" +at+ ","+ x + ","+ y + ",4,7");
        Report("Old Animal");
	break;
       case 8:
        AddOrder("PW" +at+ ","+ x + ","+ y + ",5,7");
        Report("Old Fish");
	break;
       case 9:
        AddOrder("PM" +at+ ","+ x + ","+ y);
        Report("LeafStorm (No Work)");
	break;
       case 10:
        AddOrder("PW" +at+ ","+ x + ","+ y + ",20,7");
        Report("Soil Grain");
	break;
       case 12:
        AddOrder("PW" +at+ ","+ x + ","+ y + ",21,7");
        Report("Harvest Grain");
	break;
      case 13:
        Report("doing smith");
        AddOrder("PW" +at+ ","+ x + ","+ y + ",31,7");
	break; 
       case 14:
        AddOrder("PW" +at+ ","+ x + ","+ y + ",21,7");
        Report("Harvest Wild Grain");
	break;
       case 16:
        AddOrder("PW" +at+ ","+ x + ","+ y + ",60,7");
        Report("Harvest Grapevine");
	break;
        default:
          // A negative resource type gets task 15 for types -22 and -47 and task 6 otherwise.
          // Non-negative types not listed give no order.
          if ( R.Typ < 0 ) 
          {
              int T = 6;
              
              if ( R.Typ == -22 ) T = 15;
              if ( R.Typ == -47 ) T = 15;

              AddOrder("PW" +at+ ","+ x + ","+ y + ","+T+",7");
               Report("Old Construction");
          }
        break;
        }
	} else {
	    Report("Wrong Resource Index");
	}
      }
      else
      if ( ((int)gameBoard[x, y].Middle >= 0x8ca && (int)gameBoard[x, y].Middle < 0xa8c) ||
          ((int)gameBoard[x, y].Middle >= 0x1fa4 && (int) gameBoard[x, y].Middle < 0x2166 ) )
      {
        int i;
        bool bF2 = false;
        bool b = false;
        int t = 0;
        // Looks for the player's own live town centre on the tile. b records a match, bF2 records
        // that it is below MaxStructure, and t holds its index.
        for ( i=0; i< P.T.Count; i++)
          if ( ! bF2 )
          {
            TC T = (TC)P.T[i];
            if ( T.Live > 0 && x == T.X && y == T.Y )
            {
              TCTyp TT = (TCTyp) TCT[T.Typ];
              if ( T.Live < TT.MaxStructure )
              {
                 bF2 = true;
              }
               t = i;
               b = true;
            }
          }
        if (b)
        {
        // A damaged own centre is repaired. An intact one takes a drop order only if its type is a
        // resource building, and the peon's type is passed as the task field.
        if ( bF2 )
        {
            bA = true;
            AddOrder("PW" +at+ ","+ x + ","+ y + ",6,15");
            Report("Repair");
        }
        else
        if ( PPe.bWorker && t >= 0 ) {
          TC T = (TC)P.T[t];
          TCTyp TT = (TCTyp) TCT[T.Typ];
          if ( TT.bResourceBuilding )
          {
            bA = true;
            AddOrder("PW" +at+ ","+ x + ","+ y + ","+ Pe.Typ + ",19");
            Report("Drop at tc");
          }
        }
        } else {
        bool b2 = false;
        int tX =0;
        // With no own centre here, other players' centres up to PlayerMax are searched, and the
        // first live one found is used.
        for ( int p2=0; p2 < this.PlayerMax; p2++)
         if ( p2 != plnr )
            {
            PlayerTyp P2 = (PlayerTyp) Player[p2];
            for ( i=0; i< P2.T.Count; i++)
              if ( ! b2 )
                {
                TC T = (TC)P2.T[i];
                if ( T.Live > 0 && x == T.X && y == T.Y )
                {
                   TCTyp TT = (TCTyp) TCT[T.Typ];
                   tX = p2;
                   t = i;
                   b2 =true;
                }
              }
            }
        if ( b2 ) {
          bA = true;
          // The centre index is sent as -t-1 so it cannot be confused with a peon index, e.g. t=0
          // gives -1 and t=2 gives -3.
          AddOrder("PA" +at+ ","+ x + ","+ y + ","+tX+","+ (-t-1));
          Report("Attack tc");
        }
        }
      }
       else
      if ((int)gameBoard[x, y].Middle > 0xbbd && (int)gameBoard[x, y].Middle < 0xbd0)
      {
        bA = true;
        AddOrder("PW" +at+ ","+ x + ","+ y + ",2,7");
        Report("New Mine");
      }
      else
      if ( gameBoard[x, y].Middle == (TileIndex) 0xb23)
      {
        bA = true;
        AddOrder("PW" +at+ ","+ x + ","+ y + ",3,7");
        Report("New Berries");
      }
      else
      if ( gameBoard[x, y].Ground == (TileIndex) 0xc2a)
      {
        bA = true;
        AddOrder("PW" +at+ ","+ x + ","+ y + ",20,7");
        Report("New Grain");
      }
      else
      if ( (int)gameBoard[x, y].Middle >= 0xb19 && (int)gameBoard[x, y].Middle < 0xb23 )
      {
        bA = true;
        AddOrder("PW" +at+ ","+ x + ","+ y + ",21,7");
        Report("New Wild Grain");
      }
      else
      if ( (int)gameBoard[x, y].Middle >= 0xb05 && (int)gameBoard[x, y].Middle < 0xb19 )
      {
        bA = true;
        AddOrder("PW" +at+ ","+ x + ","+ y + ",3,7");
        Report("New Mushroom");
      }
      else
      if ( gameBoard[x, y].Middle == (TileIndex) 1471 )
      {
        bA = true;
        AddOrder("PW" +at+ ","+ x + ","+ y + ",5,7");
        Report("New Fish ");
      }
    } else if ( PPe.bWorker && (! bA) && PPe.bMarine )
    {
      if ( ((int)gameBoard[x, y].Middle >= 0xc350 && (int) gameBoard[x, y].Middle < 0xea60 ) ||
	  (
	   (int)gameBoard[x, y].Ground >= 0xc350 && (int) gameBoard[x, y].Ground < 0xea60 )
	  )
        {
	    bA     = true;
	    int i = (int) gameBoard[x, y].Middle - 50000;
	    if ( (int)gameBoard[x, y].Ground >= 0xc350 && (int) gameBoard[x, y].Ground < 0xea60 )
		      i = (int) gameBoard[x, y].Ground - 50000;
	    if ( i >= 0 && i < this.RES.Count )
	      {
	      Resource R = (Resource)RES[i];
	      if ( R.Value > 0 )
		switch ( R.Typ )
		{
		  case 8:     
		    AddOrder("PW" +at+ ","+ x + ","+ y + ",-1,7");
		    Report("Old Fish");
		    break;
		}
	      }
	} else
      if ( gameBoard[x, y].Middle == (TileIndex) 1471 )
      {
        bA = true;
        AddOrder("PW" +at+ ","+ x + ","+ y + ",-1,7");
        Report("New Fish ");
      }
    } else
      if ( (! bA) && PPe.Damage > 0 && (int)gameBoard[x, y].Middle >= 0xc350 && (int) gameBoard[x, y].Middle < 0xea60 )     
      {
      int i = (int) gameBoard[x, y].Middle - 50000;
      Resource R = (Resource)RES[i];
      if ( R.Typ < 0 )
        if ( R.X == x && R.Y == y )
	if ( R.Value > 0 )
	  {
          bA = true;
          AddOrder("PA" +at+ ","+ x + ","+ y + ",-2," + i  );
          Report("Destroying construction yard ");
	}
      }
    return bA;
  }

  //------------------------------------------------ ReadUserInput ----
  private void ReadUserInput() {
    // Key 61 toggles pause, and each toggle blocks the caller for one second. Key 1 saves the
    // level while inside a dungeon (Dungeon > 0) and then sets Phase 14.
    ReadImmediateData();
    if ( CheckKey(61)) // pause
    {
       this.bPause = ! bPause;
       Thread.Sleep( 1000);
    }
    if ( CheckKey( 1))
      { 
        if ( Dungeon > 0 )
	  SaveLevel();
	Phase = 14;
      }
  }

//--------------------------------------
private void ShowGroup( int g2)
{
  // Group indexes past the end are ignored. Otherwise every AT flag is cleared, and only live
  // members of the group are marked again.
  if ( Group.Count > g2 )
  {
   int i;
   for ( i = 0; i < AT.Count; i++ )
     AT[i] = false;

   ArrayList G2 = (ArrayList) Group[g2];
   bool b = false;
   PlayerTyp P = (PlayerTyp) Player[plnr];
   for ( i=0; i < G2.Count; i++)
   {
     int p2 = (int) G2[i];
     Peon Pe2 = (Peon) P.P[p2];
     // The first live member becomes PeonSelected and the view moves to it. If no member is alive,
     // the selection and view stay as they were, though iGroup still changes.
     if ( ! b && Pe2.Live > 0)
     {
       b = true;
       PeonSelected = p2;
       vx = Pe2.X;
       vy = Pe2.Y;
     }
     if (Pe2.Live > 0)
       AT[p2] = true;
   }
    iGroup = g2;
    ShowPeon();
  }
}

  public ClientGUI1()
  {
    // InitializeComponent must run first, because trackBar_Speed and checkBox1 are read below.
    InitializeComponent();
    RomanRank = new string[] { "", "I", "II", "III", "IV", "V", "VI" };
    UpgradeColor = new string[] { "Green", "Red", "Blue", "Black" };
    StanceText = new string[] { "Passive", "Stand Ground", "Defensive", "Aggressive" };
    // Eight neighbour offsets in turn: index 0 is (0,-1), index 2 is (1,0) and index 4 is (0,1).
    dirx = new int[] { 0, 1, 1, 1, 0, -1, -1, -1 };
    diry = new int[] { -1, -1, 0, 1, 1, 1, 0, -1 };
    PlayerMax = 4;
    bQuartett = true;
    TagLen = 1000;
    ProductionTimeMultiplicator = 1;
    zoomFactor = 1.0f;
    GameSpeed = trackBar_Speed.Value;
    iGroup = -1;
    bNetwork = checkBox1.Checked;
    mut = new Mutex();
    mut3 = new Mutex();
    OrderList = new ArrayList();
    Group = new ArrayList();
    Formation = new ArrayList();
    Distance = new ArrayList();
    DisplayButton = new ArrayList();
    // Sector tiers: 0 in the corners where the players start, 1 on the edges, 2 in the centre.
    Quarter = new int[4, 4];
    for (int qx = 0; qx < 4; qx++)
      for (int qy = 0; qy < 4; qy++)
        Quarter[qx, qy] = (qx % 3 == 0 ? 0 : 1) + (qy % 3 == 0 ? 0 : 1);
    this.MouseWheel += new System.Windows.Forms.MouseEventHandler( OnWindow_MouseWheel);
  }

  public void OnWindow_MouseWheel( object sender, System.Windows.Forms.MouseEventArgs e)
  {
       // Scrolling the wheel down steps to the previous idle peon, and scrolling up steps to the
       // next one.
       if ( e.Delta < 0) PrevIdle();
       else            NextIdle();
  }

  private void CloseGame()
  {
    // Shutdown runs in a fixed order. Stats and the log are written before WorkerAlive is cleared,
    // and input and networking are released before CloseDX.
    this.DisplayText = "Leaving..";
    this.DisplayCtr = 200;
    bGameOver = true;
    UpdateVisibleTiles();
    DoStats();
    LogFile();
    Thread.Sleep(500);
    this.WorkerAlive = false;
    FreeDirectInput();
    if (bNetwork)
      SayBye();
    Thread.Sleep(250);
    CloseDX();
  }

  //------------------------------------------------ Form1 ----
  private void Form1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
  {
    CloseGame();
  }

  //--------------------------------------
  private void Video()
  {
    // Double size fixes the resolution at 960x640. Windowed mode then overrides it with D's size,
    // and SetTest(1) runs only in full screen with bQuartett.
    if ( bDoubleSize )
    {
      dxx = 960;
      dxy = 640;
    }
    if (bQuartett && bFull) 
        SetTest(1);
				
    if ( ! bFull )
      {
	dxx = D.Width;
	dxy = D.Height;
      }
    // InitDX runs only while WorkerAlive is set. Any exception it throws is ignored.
    if ( WorkerAlive )
    try {
      InitDX( tmph,tmph2, dxx, dxy, bFull, this.Adapter);
    }
    catch {}
  }

}
}
