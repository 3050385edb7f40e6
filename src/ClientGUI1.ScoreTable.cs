/*
 * Builds the score-table screen as a list of tile placements and hands them to the renderer.
 * UpdateScoreTable fills the reused visibleTiles buffer with a grid of tiles, appends optional
 * pause, waiting and death-match tiles, works out margins from the window or video size, then
 * replays the buffer through ClearTiles, AddTile and FlushTiles.
 */
using System.Windows.Forms;
using System.Drawing;
using System;

namespace Tribes
{
  public partial class ClientGUI1 : System.Windows.Forms.Form
  {
    //==============================================================

    private void UpdateScoreTable() // Update the screen.
    {
      // Unfortunately this code doesnt
      // draw an array, it writes a list of (x,y,T) triples.


      try
      {
        // Pixel step per grid cell; e.g. a zoomFactor of 1.5 gives 48 pixels in both directions.
        float  xx = (float)32 * zoomFactor;
        float yinc = (float)32 * zoomFactor;

        int tti = TotalTiles;

        // The buffer survives between calls and is reallocated only when TotalTiles gives a
        // different length.
        if(visibleTiles == null || tti != visibleTiles.Length)
        {
             visibleTiles = new TileInstance[tti];
        }

        int ti=0;


        visibleTiles.GetLength(0);

        // The grid spans MAXX columns and three times MAXY rows.
        int yMAX = MAXY*3;
        int yMIN = 0;
        UpdateCtr++;

        int xi,yi;
        for(xi=0; xi<MAXX; xi++)
          {
            for(yi=yMIN; yi<yMAX; yi++)
            {
              int x = (int)(xi * xx);
              // ScoreTable shifts the whole grid down by that many pixels.
              int y = (int)(yi * yinc) + ScoreTable;
              float z = 0;
              // Row stride is fixed at 15; e.g. xi=2, yi=1 gives tile 2717.
              int i = 2700 + xi + yi*15;
              visibleTiles[ti].TileIndex = i;
              visibleTiles[ti].X = x;
              visibleTiles[ti].Y = y;
              visibleTiles[ti].Z = z;
              visibleTiles[ti].Color = System.Drawing.Color.White;
              ti++;
            }
          }

        if(bPause)
          {
            visibleTiles[ti].TileIndex = 610;
            visibleTiles[ti].X = 0;
            visibleTiles[ti].Y = 0;
            visibleTiles[ti].Z = 0;
            visibleTiles[ti].Color = System.Drawing.Color.White;
            visibleTiles[ti].W = 64;
            ti++;
          }

        // Three tiles, 610 to 612, go in a row at y=50, 32 pixels apart.
        if(iWaiting4Others > 50)
          {
            int i;
            for(i=0; i<3; i++)
              {
                visibleTiles[ti].TileIndex = 610 + i;
                visibleTiles[ti].X = i * 32;
                visibleTiles[ti].Y = 50;
                visibleTiles[ti].Z = 0;
                visibleTiles[ti].Color = System.Drawing.Color.White;
                ti++;
              }
          }

        if(bDeathMatch)
          {
            // The death-match banner starts at x=172 and uses tiles 437 to 440.
            int x = 5 * 32 + 12;
            int i;
            for(i=0; i<4; i++)
              {
                visibleTiles[ti].TileIndex = 437 + i;
                visibleTiles[ti].X = x + i * 32;
                visibleTiles[ti].Y = 0;
                visibleTiles[ti].Z = 0;
                visibleTiles[ti].Color = System.Drawing.Color.White;
                ti++;
              }

          }

        // Now write out the w,h,x,y,z,color, tile tuples.

        ClearTiles();
        int y_whitesp = 0;
        int x_whitesp = 0;
        // A 32-pixel top margin that the size checks below replace when the area exceeds 480x320.
        if(bQuartett) y_whitesp = 32;

        bDoubleSize = false;

        if(!bFull)
          {
            // Calculate left and top, assuming 480x320 display area.
            int DW=480;
            int DH=320;

            // Doubled layout: margins are the spare space divided by 4, so a 1200x800 window gives
            // 60 and 40.
            if(D.Width >= 960 && D.Height >= 640)
              {
                DH = 640;
                DW = 960;
                bDoubleSize = true;
                x_whitesp = (D.Width - DW) / 4;
                y_whitesp = (D.Height - DH) / 4;
              }
            else
              if(D.Width > DW && D.Height > DH)
              {
                // Normal layout: the spare space is halved, so a 600x400 window gives 60 and 40.
                x_whitesp = (D.Width - DW) / 2;
                y_whitesp = (D.Height - DH) / 2;
              }

          }
        else
          {
            int desirewidth=480;
            int desireheight=320;
            // Full screen measures the video mode instead of D, using the same divisors of 2 or 4.
            DW = GetVideoWidth();
            DH = GetVideoHeight();

            if(DW > desirewidth && DH > desireheight)
              {
                int DW1;
                DW1 = 2;
                if(DW >= 960 && DH >= 640)
                  {
                    DW1 = 4;
                    desireheight = 640;
                    desirewidth = 960;
                    bDoubleSize = true;
                  }

                x_whitesp = (DW - desirewidth) / DW1;
                y_whitesp = (DH - desireheight) / DW1;
              }
          }

        int ii;
        for(ii=0; ii<ti; ii++)
          {
            AddTile(
              (int)visibleTiles[ii].X + x_whitesp,
              (int)visibleTiles[ii].Y + y_whitesp,
              (int)visibleTiles[ii].Z,
              visibleTiles[ii].TileIndex
              ,32,32,false
              );
          }

        // bDoubleSize tells FlushTiles which of the two layouts the offsets were computed for.
        int flushret = FlushTiles(bDoubleSize);

        if(DETAIL > 2) Report("Flush:" + flushret);
      }
      catch(Exception e)
      {
        // Errors are dropped silently unless both DETAIL and TEST allow a report.
        if(DETAIL>2 && TEST>0) Report("Ex  UpdVisTil:"+DebugPhase+":"+e.Message);
      }

    } // UpdateScoreTable()
  } // class ClientGUI1
} // end of namespace Tribes
