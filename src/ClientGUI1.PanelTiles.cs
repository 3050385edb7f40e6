/*
 * Fills consecutive slots of the shared visibleTiles array with sprite entries and returns the
 * next free slot, so calls can be chained by passing each result as the next starting index.
 * VideoTextOut lays out a string as one glyph tile per character, and AddTile48 places one 48x48
 * tile. GetUpdateTile48 computes a tile index, and AddButton records a clickable region in
 * DisplayButton.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
namespace Tribes {
    public partial class ClientGUI1:Form {
        public int VideoTextOut(String txt, int ti1, int plx, int ply) {
            int lauf = ti1;
            for ( int lauf1 = 0; lauf1 < txt.Length; lauf1++ ) {
                // Characters that match none of the checks below keep glyph 44.
                int u = 44;
                String txt1 = txt.ToUpper();
                char poi = txt1[lauf1];
                // Letters map to glyphs 0-25 and digits to 30-39, so "A1" gives 3960 and 3991.
                if ( poi >= 65 & poi <= 90 ) {
                    u = (int)poi - 65;
                }
                if ( poi >= 48 & poi <= 57 ) {
                    u = 30 + (int)poi - 48;
                }
                if ( poi == 46 ) {
                    u = 26;
                }
                if ( poi == 44 ) {
                    u = 27;
                }
                if ( poi == 33 ) {
                    u = 28;
                }
                if ( poi == 63 ) {
                    u = 29;
                }
                if ( poi == 59 ) {
                    u = 40;
                }
                if ( poi == 58 ) {
                    u = 41;
                }
                if ( poi == 37 ) {
                    u = 43;
                }
                if ( poi == 43 ) {
                    u = 42;
                }
                visibleTiles[lauf].TileIndex = 3960 + u;
                // An asterisk uses tile 145 instead of a glyph from the 3960 range.
                if ( poi == 42 ) {
                    visibleTiles[lauf].TileIndex = 145;
                }
                visibleTiles[lauf].X = plx;
                visibleTiles[lauf].Y = ply;
                visibleTiles[lauf].Z = 0;
                visibleTiles[lauf].Color = Color.White;
                visibleTiles[lauf].W = 16;
                visibleTiles[lauf].H = 20;
                lauf++;
                // Glyphs are 16 wide but advance by 14, so neighbours overlap by 2 pixels.
                plx = plx + 14;
            }
            // This equals ti1 plus the string length, which is the next free slot.
            return lauf;
        }
        public void AddButton(int x, int y, int w, int h, int t) {
            ClientGUI1.ButtonTile but = new ClientGUI1.ButtonTile();
            but.Typ = t;
            but.X = x;
            but.Y = y;
            but.W = w;
            but.H = h;
            DisplayButton.Add(but);
        }
        public int AddTile48(int ti1, int plx, int ply, int index) {
            int lauf = ti1;
            visibleTiles[lauf].TileIndex = index;
            visibleTiles[lauf].X = plx;
            visibleTiles[lauf].Y = ply;
            visibleTiles[lauf].Z = 0;
            visibleTiles[lauf].Color = Color.White;
            visibleTiles[lauf].W = 48;
            visibleTiles[lauf].H = 48;
            visibleTiles[lauf].Step48 = true;
            lauf++;
            return lauf;
        }
        /// <summary>
        /// Types below 60 map directly to 12740 onward.
        /// </summary>
        public int GetUpdateTile48(int utyp) {
            int index = 0;
            if ( utyp < 60 ) {
                index = 12740 + utyp;
            }
            else
            {
                int j = utyp - 60;
                // Types from 60 on fill four columns in rows ten apart, so utyp 65 gives j=5 and
                // index 12406+1+10=12417.
                index = 12406 + j % 4 + j / 4 * 10;
            }
            return index;            
        }
    }
}
