/*
 * Procedural map routines for the partial form class that write tile indices into the Middle and
 * Ground layers of gameBoard cells, drawing their randomness from RandNext. The wall and cross
 * routines stamp straight segments three cells wide. Each is anchored at column
 * 2*Ocean+MAX_Lab+MAX_Lab/4+zen and row Ocean+MAX_Lab/4+zen2, and its length comes from MAX_Lab.
 * The four coast routines run a one-cell-per-step random walk along one edge, keeping the
 * shoreline within a band of depth h. They fill the cells between the start line and the shoreline
 * with ground variants and Middle tiles whose frequency depends on Palms. No routine checks
 * coordinates against the gameBoard bounds, and a later call overwrites any cells an earlier one
 * wrote.
 */
namespace Tribes
{
	using System.Windows.Forms;
	using System.Net.Sockets;

	public partial class ClientGUI1 : Form
	{
		/// <summary>
		/// Draws a segment in columns x, x-1 and x-2, where x is 2*Ocean+MAX_Lab+pos+zen, running
		/// from the anchor row Ocean+pos+zen2 toward smaller row indices, with a closing tile row
		/// at each end.
		/// </summary>
		public void InnerWall(int zen,int zen2){
			int pos=MAX_Lab/4;
			// Length comes from MAX_Lab: with MAX_Lab 64, pos is 16, dl is 2 and dl+dl/2 is 3, so
			// the loop fills two rows and the far end lands three rows from the anchor; with
			// MAX_Lab below 32, dl is 0 and the loop body never runs.
			int dl=pos/8;
			gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2].Middle=TileIndex.Empty;
			for(int nd=1;nd<dl+dl/2;nd++){
				// When RandNext(10) returns 0 the outer column takes a tile from the 543-based
				// range instead of the 510-based pair.
				if(RandNext(10)==0){
					gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2-nd].Middle=(TileIndex)(543+RandNext(6)*2+1);
				}else{
					gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2-nd].Middle=(TileIndex)(510+RandNext(2)*4+1);
				}
				gameBoard[2*Ocean+MAX_Lab+pos+zen-1,Ocean+pos+zen2-nd].Middle=(TileIndex)571;
				gameBoard[2*Ocean+MAX_Lab+pos+zen-2,Ocean+pos+zen2-nd].Middle=(TileIndex)(510+RandNext(2)*4+2+1);
			}
			// The far end row sits just past the last loop row, and it is held at pos+1 or more,
			// so a small or negative zen2 cannot put it on row Ocean+pos or further toward row
			// Ocean.
			int iii=pos+zen2-dl-dl/2;
			if(iii<=pos){
				iii=pos+1;
			}
			gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+iii].Middle=(TileIndex)524;
			gameBoard[2*Ocean+MAX_Lab+pos+zen-1,Ocean+iii].Middle=(TileIndex)571;
			gameBoard[2*Ocean+MAX_Lab+pos+zen-2,Ocean+iii].Middle=(TileIndex)525;
			// The anchor row keeps its Empty outer cell and gets tiles in the two inner columns,
			// while row zen2+1 closes the near end.
			gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2+1].Middle=(TileIndex)520;
			gameBoard[2*Ocean+MAX_Lab+pos+zen-1,Ocean+pos+zen2].Middle=(TileIndex)571;
			gameBoard[2*Ocean+MAX_Lab+pos+zen-1,Ocean+pos+zen2+1].Middle=(TileIndex)555;
			gameBoard[2*Ocean+MAX_Lab+pos+zen-2,Ocean+pos+zen2].Middle=(TileIndex)513;
			gameBoard[2*Ocean+MAX_Lab+pos+zen-2,Ocean+pos+zen2+1].Middle=(TileIndex)521;
		}
		/// <summary>
		/// Same three-column loop as InnerWall, but it writes the anchor row's inner cells before
		/// the loop and uses other tiles at both ends; the far end row is not clamped and is
		/// Ocean+pos+zen2-(dl+dl/2) for any zen2.
		/// </summary>
		public void InnerWall2(int zen,int zen2){
			int pos=MAX_Lab/4;
			int dl=pos/8;
			gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2].Middle=TileIndex.Empty;
				gameBoard[2*Ocean+MAX_Lab+pos+zen-1,Ocean+pos+zen2].Middle=(TileIndex)571;
				gameBoard[2*Ocean+MAX_Lab+pos+zen-2,Ocean+pos+zen2].Middle=(TileIndex)513;
			for(int nd=1;nd<dl+dl/2;nd++){
				if(RandNext(10)==0){
					gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2-nd].Middle=(TileIndex)(543+RandNext(6)*2+1);
				}else{
					gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2-nd].Middle=(TileIndex)(510+RandNext(2)*4+1);
				}
				gameBoard[2*Ocean+MAX_Lab+pos+zen-1,Ocean+pos+zen2-nd].Middle=(TileIndex)571;
				gameBoard[2*Ocean+MAX_Lab+pos+zen-2,Ocean+pos+zen2-nd].Middle=(TileIndex)(510+RandNext(2)*4+2+1);
			}
			// Far end row, at nd equal to dl+dl/2, one row past the last loop row.
			gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2-dl-dl/2].Middle=(TileIndex)519;
			gameBoard[2*Ocean+MAX_Lab+pos+zen-1,Ocean+pos+zen2-dl-dl/2].Middle=(TileIndex)514;
			gameBoard[2*Ocean+MAX_Lab+pos+zen-2,Ocean+pos+zen2-dl-dl/2].Middle=(TileIndex)522;
			
			gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2+1].Middle=(TileIndex)523;
			gameBoard[2*Ocean+MAX_Lab+pos+zen-1,Ocean+pos+zen2+1].Middle=(TileIndex)571;
			gameBoard[2*Ocean+MAX_Lab+pos+zen-2,Ocean+pos+zen2+1].Middle=(TileIndex)541;
		}
		/// <summary>
		/// Horizontal counterpart: the segment spans rows zen2-1, zen2 and zen2+1 around the anchor
		/// and grows toward larger column indices, with its far end at x+dl+dl/2 whose centre cell
		/// is left Empty.
		/// </summary>
		public void InnerWall3(int zen,int zen2){
			int pos=MAX_Lab/4;
			int dl=pos/8;
			gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2-1].Middle=(TileIndex)523;
			gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2].Middle=(TileIndex)571;
			gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2+1].Middle=(TileIndex)524;
			for(int nd=1;nd<dl+dl/2;nd++){
				gameBoard[2*Ocean+MAX_Lab+pos+zen+nd,Ocean+pos+zen2-1].Middle=(TileIndex)(513+RandNext(2)*4+1);
				gameBoard[2*Ocean+MAX_Lab+pos+zen+nd,Ocean+pos+zen2].Middle=(TileIndex)571;
				// Here the one-in-ten rare tile goes on the zen2+1 row and uses the 544-based
				// range.
				if(RandNext(10)==0){
					gameBoard[2*Ocean+MAX_Lab+pos+zen+nd,Ocean+pos+zen2+1].Middle=(TileIndex)(544+RandNext(6)*2+1);
				}else{
					gameBoard[2*Ocean+MAX_Lab+pos+zen+nd,Ocean+pos+zen2+1].Middle=(TileIndex)(511+RandNext(2)*4+1);
				}
			}
			gameBoard[2*Ocean+MAX_Lab+pos+zen+dl+dl/2,Ocean+pos+zen2+1].Middle=(TileIndex)520;
			gameBoard[2*Ocean+MAX_Lab+pos+zen+dl+dl/2,Ocean+pos+zen2].Middle=TileIndex.Empty;
			gameBoard[2*Ocean+MAX_Lab+pos+zen+dl+dl/2,Ocean+pos+zen2-1].Middle=(TileIndex)519;
		}
		/// <summary>
		/// Mirror of InnerWall3 growing toward smaller column indices; its far end gives the centre
		/// row a random 512-based tile instead of Empty.
		/// </summary>
		public void InnerWall4(int zen,int zen2){
			int pos=MAX_Lab/4;
			int dl=pos/8;
			gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2-1].Middle=(TileIndex)541;
			gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2].Middle=(TileIndex)571;
			gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2+1].Middle=(TileIndex)525;
			for(int nd=1;nd<dl+dl/2;nd++){
				gameBoard[2*Ocean+MAX_Lab+pos+zen-nd,Ocean+pos+zen2-1].Middle=(TileIndex)(513+RandNext(2)*4+1);
				gameBoard[2*Ocean+MAX_Lab+pos+zen-nd,Ocean+pos+zen2].Middle=(TileIndex)571;
				if(RandNext(10)==0){
					gameBoard[2*Ocean+MAX_Lab+pos+zen-nd,Ocean+pos+zen2+1].Middle=(TileIndex)(544+RandNext(6)*2+1);
				}else{
					gameBoard[2*Ocean+MAX_Lab+pos+zen-nd,Ocean+pos+zen2+1].Middle=(TileIndex)(511+RandNext(2)*4+1);
				}
			}
			gameBoard[2*Ocean+MAX_Lab+pos+zen-dl-dl/2,Ocean+pos+zen2-1].Middle=(TileIndex)522;
			gameBoard[2*Ocean+MAX_Lab+pos+zen-dl-dl/2,Ocean+pos+zen2].Middle=(TileIndex)(512+RandNext(2)*4+1);
			gameBoard[2*Ocean+MAX_Lab+pos+zen-dl-dl/2,Ocean+pos+zen2+1].Middle=(TileIndex)521;
		}
		/// <summary>
		/// Joins four arms at a hub in columns x-2..x on rows y-1, y and y+1, where row y+1 is
		/// written later. The arms extend along +x, -x, -y and +y, and each ends in closing tiles
		/// at distance dl+dl/2. The rare-tile branches test RandNext(5), one in five, instead of
		/// one in ten.
		/// </summary>
		public void InnerCross(int zen,int zen2){
			int pos=MAX_Lab/4;
			int dl=pos/8;
			gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2].Middle=(TileIndex)571;
			gameBoard[2*Ocean+MAX_Lab+pos+zen-1,Ocean+pos+zen2].Middle=(TileIndex)571;
			gameBoard[2*Ocean+MAX_Lab+pos+zen-2,Ocean+pos+zen2].Middle=(TileIndex)571;
			gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2-1].Middle=(TileIndex)523;
			gameBoard[2*Ocean+MAX_Lab+pos+zen-1,Ocean+pos+zen2-1].Middle=(TileIndex)571;
			gameBoard[2*Ocean+MAX_Lab+pos+zen-2,Ocean+pos+zen2-1].Middle=(TileIndex)541;
			// The +x arm starts at nd 1, next to the hub column x.
			for(int nd=1;nd<dl+dl/2;nd++){
				gameBoard[2*Ocean+MAX_Lab+pos+zen+nd,Ocean+pos+zen2-1].Middle=(TileIndex)(513+RandNext(2)*4+1);
				gameBoard[2*Ocean+MAX_Lab+pos+zen+nd,Ocean+pos+zen2].Middle=(TileIndex)571;
				if(RandNext(5)==0){
					gameBoard[2*Ocean+MAX_Lab+pos+zen+nd,Ocean+pos+zen2+1].Middle=(TileIndex)(544+RandNext(6)*2+1);
				}else{
					gameBoard[2*Ocean+MAX_Lab+pos+zen+nd,Ocean+pos+zen2+1].Middle=(TileIndex)(511+RandNext(2)*4+1);
				}
			}
			gameBoard[2*Ocean+MAX_Lab+pos+zen+dl+dl/2,Ocean+pos+zen2+1].Middle=(TileIndex)520;
			gameBoard[2*Ocean+MAX_Lab+pos+zen+dl+dl/2,Ocean+pos+zen2].Middle=TileIndex.Empty;
			gameBoard[2*Ocean+MAX_Lab+pos+zen+dl+dl/2,Ocean+pos+zen2-1].Middle=(TileIndex)519;
			// The -x arm starts at nd 3 so it leaves hub columns x-1 and x-2 alone; with MAX_Lab
			// 64 (dl+dl/2 of 3) this loop does not run and only the far end at x-3 is written.
			for(int nd=3;nd<dl+dl/2;nd++){
				gameBoard[2*Ocean+MAX_Lab+pos+zen-nd,Ocean+pos+zen2-1].Middle=(TileIndex)(513+RandNext(2)*4+1);
				gameBoard[2*Ocean+MAX_Lab+pos+zen-nd,Ocean+pos+zen2].Middle=(TileIndex)571;
				if(RandNext(5)==0){
					gameBoard[2*Ocean+MAX_Lab+pos+zen-nd,Ocean+pos+zen2+1].Middle=(TileIndex)(544+RandNext(6)*2+1);
				}else{
					gameBoard[2*Ocean+MAX_Lab+pos+zen-nd,Ocean+pos+zen2+1].Middle=(TileIndex)(511+RandNext(2)*4+1);
				}
			}
			gameBoard[2*Ocean+MAX_Lab+pos+zen-dl-dl/2,Ocean+pos+zen2-1].Middle=(TileIndex)522;
			gameBoard[2*Ocean+MAX_Lab+pos+zen-dl-dl/2,Ocean+pos+zen2].Middle=(TileIndex)(512+RandNext(2)*4+1);
			gameBoard[2*Ocean+MAX_Lab+pos+zen-dl-dl/2,Ocean+pos+zen2+1].Middle=(TileIndex)521;
			// Starts at nd 2 because row y-1 was already set as part of the hub.
			for(int nd=2;nd<dl+dl/2;nd++){
				if(RandNext(5)==0){
				gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2-nd].Middle=(TileIndex)(543+RandNext(6)*2+1);
				}else{
					gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2-nd].Middle=(TileIndex)(510+RandNext(2)*4+1);
				}
				gameBoard[2*Ocean+MAX_Lab+pos+zen-1,Ocean+pos+zen2-nd].Middle=(TileIndex)571;
				gameBoard[2*Ocean+MAX_Lab+pos+zen-2,Ocean+pos+zen2-nd].Middle=(TileIndex)(510+RandNext(2)*4+2+1);
			}
			gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2-dl-dl/2].Middle=(TileIndex)519;
			gameBoard[2*Ocean+MAX_Lab+pos+zen-1,Ocean+pos+zen2-dl-dl/2].Middle=(TileIndex)514;
			gameBoard[2*Ocean+MAX_Lab+pos+zen-2,Ocean+pos+zen2-dl-dl/2].Middle=(TileIndex)522;
			
			// Hub row y+1 is written only after the -y arm, and the +y arm below also starts at nd
			// 2 so it keeps these cells.
			gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2+1].Middle=(TileIndex)524;
			gameBoard[2*Ocean+MAX_Lab+pos+zen-1,Ocean+pos+zen2+1].Middle=(TileIndex)571;
			gameBoard[2*Ocean+MAX_Lab+pos+zen-2,Ocean+pos+zen2+1].Middle=(TileIndex)525;
			for(int nd=2;nd<dl+dl/2;nd++){
				if(RandNext(5)==0){
					gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2+nd].Middle=(TileIndex)(543+RandNext(6)*2+1);
				}else{
					gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2+nd].Middle=(TileIndex)(510+RandNext(2)*4+1);
				}
				gameBoard[2*Ocean+MAX_Lab+pos+zen-1,Ocean+pos+zen2+nd].Middle=(TileIndex)571;
				gameBoard[2*Ocean+MAX_Lab+pos+zen-2,Ocean+pos+zen2+nd].Middle=(TileIndex)(510+RandNext(2)*4+2+1);
			}
			gameBoard[2*Ocean+MAX_Lab+pos+zen,Ocean+pos+zen2+dl+dl/2].Middle=(TileIndex)520;
			gameBoard[2*Ocean+MAX_Lab+pos+zen-1,Ocean+pos+zen2+dl+dl/2].Middle=(TileIndex)512;
			gameBoard[2*Ocean+MAX_Lab+pos+zen-2,Ocean+pos+zen2+dl+dl/2].Middle=(TileIndex)521;
		}

		/// <summary>
		/// Random-walks a shoreline across columns x1..x2-1 starting on row y; j0 is the current
		/// shore row, moved at most one row per column, and each column is filled between row y and
		/// the shore.
		/// </summary>
		public void NorthCoast(int x1,int x2,int y,int h){
			int j0=y;
			int res;
			for(int mm=x1;mm<x2;mm++){
				// Result 2 steps the shore one row toward smaller indices, 3 steps it back toward
				// y, and 0 or 1 keep it level.
				res=RandNext(4);
				switch(res){
					// Keeps the walk in rows y-h-1..y: a step out below y-h becomes a step back,
					// and a step back while at y becomes a step out. For y 10 and h 3 the shore
					// stays within rows 6..10.
					case 2:{
						if(j0<y-h){
							res=3;
						}
						break;
					}
					case 3:{
						if(j0>=y){
							res=2;
						}
						break;
					}
				}
				// Forces steps back once the columns left match the distance to y: with x2 20 and
				// the shore three rows out at column 17, columns 17, 18 and 19 each step back and
				// the walk ends on row y.
				if(mm>=x2-(y-j0) && j0<=y){
					res=3;
				}
				switch(res){
					case 0:
					case 1:{
						gameBoard[mm,j0].Ground=(TileIndex)(2733+RandNext(2)*4+1);
						gameBoard[mm,j0].Middle=TileIndex.Empty;
						// Writes random ground variants from y down to just before the shore row;
						// Middle gets an 8941-based tile only when RandNext(500) is not above
						// Palms, so a larger Palms gives more of them.
						for(int jj=y;jj>j0;jj--){
							gameBoard[mm,jj].Ground=(TileIndex)(2715+RandNext(15)+1);
							if(RandNext(500)>Palms){
								gameBoard[mm,jj].Middle=TileIndex.Empty;
							}else{
								gameBoard[mm,jj].Middle=(TileIndex)(8941+RandNext(4)*2+1);
							}
						}
						break;
					}
					case 2:{
						gameBoard[mm,j0].Middle=TileIndex.Empty;
						gameBoard[mm,j0].Ground=(TileIndex)(2740+RandNext(2)*4+1);
						// The old and new shore cells get paired edge tiles, and the fill stops at
						// j0+2 so the old cell, now j0+1, keeps its edge tile.
						j0=j0-1;
						gameBoard[mm,j0].Ground=(TileIndex)(2748+RandNext(2)*4+1);
						for(int jj=y;jj>j0+1;jj--){
							gameBoard[mm,jj].Ground=(TileIndex)(2715+RandNext(15)+1);
							if(RandNext(500)>Palms){
								gameBoard[mm,jj].Middle=TileIndex.Empty;
							}else{
								gameBoard[mm,jj].Middle=(TileIndex)(8941+RandNext(4)*2+1);
							}
						}
						break;
					}
					case 3:{
						gameBoard[mm,j0].Middle=TileIndex.Empty;
						gameBoard[mm,j0].Ground=(TileIndex)(2749+RandNext(2)*4+1);
						// The fill ends at the new j0+1, which leaves both edge cells as written.
						j0=j0+1;
						gameBoard[mm,j0].Ground=(TileIndex)(2741+RandNext(2)*4+1);
						for(int jj=y;jj>j0;jj--){
							gameBoard[mm,jj].Ground=(TileIndex)(2715+RandNext(15)+1);
							if(RandNext(500)>Palms){
								gameBoard[mm,jj].Middle=TileIndex.Empty;
							}else{
								gameBoard[mm,jj].Middle=(TileIndex)(8941+RandNext(4)*2+1);
							}
						}
						break;
					}
				}
			}
			// Closes the coast in column x2 between y and the final j0; if the walk returned to y
			// this loop writes nothing.
			for(int jj=y;jj>j0;jj--){
				gameBoard[x2,jj].Ground=(TileIndex)(2730+RandNext(2)*4+1);
				gameBoard[x2,jj].Middle=TileIndex.Empty;
			}
		}

		/// <summary>
		/// Mirror of NorthCoast toward larger row indices: j0 moves out with case 2 and back with
		/// case 3, staying within y..y+h+1, and each column is filled from y up to the row before
		/// the shore.
		/// </summary>
		public void SouthCoast(int x1,int x2,int y,int h){
			int j0=y;
			int res;
			for(int mm=x1;mm<x2;mm++){
				res=RandNext(4);
				switch(res){
					case 2:{
						if(j0>y+h){
							res=3;
						}
						break;
					}
					case 3:{
						if(j0<=y){
							res=2;
						}
						break;
					}
				}
				// Same forced return as NorthCoast, measured as j0-y.
				if(mm>=x2-(j0-y) && j0>=y){
					res=3;
				}
				switch(res){
					case 0:
					case 1:{
						gameBoard[mm,j0].Middle=TileIndex.Empty;
						gameBoard[mm,j0].Ground=(TileIndex)(2731+RandNext(2)*4+1);
						for(int jj=y;jj<j0;jj++){
							gameBoard[mm,jj].Ground=(TileIndex)(2715+RandNext(15)+1);
							if(RandNext(500)>Palms){
								gameBoard[mm,jj].Middle=TileIndex.Empty;
							}else{
								gameBoard[mm,jj].Middle=(TileIndex)(8941+RandNext(4)*2+1);
							}
						}
						break;
					}
					case 2:{
						gameBoard[mm,j0].Middle=TileIndex.Empty;
						gameBoard[mm,j0].Ground=(TileIndex)(2739+RandNext(2)*4+1);
						j0=j0+1;
						gameBoard[mm,j0].Ground=(TileIndex)(2747+RandNext(2)*4+1);
						// Stops before the old shore cell, now j0-1, so its edge tile is kept.
						for(int jj=y;jj<j0-1;jj++){
							gameBoard[mm,jj].Ground=(TileIndex)(2715+RandNext(15)+1);
							if(RandNext(500)>Palms){
								gameBoard[mm,jj].Middle=TileIndex.Empty;
							}else{
								gameBoard[mm,jj].Middle=(TileIndex)(8941+RandNext(4)*2+1);
							}
						}
						break;
					}
					case 3:{
						gameBoard[mm,j0].Middle=TileIndex.Empty;
						gameBoard[mm,j0].Ground=(TileIndex)(2746+RandNext(2)*4+1);
						j0=j0-1;
						gameBoard[mm,j0].Ground=(TileIndex)(2738+RandNext(2)*4+1);
						for(int jj=y;jj<j0;jj++){
							gameBoard[mm,jj].Ground=(TileIndex)(2715+RandNext(15)+1);
							if(RandNext(500)>Palms){
								gameBoard[mm,jj].Middle=TileIndex.Empty;
							}else{
								gameBoard[mm,jj].Middle=(TileIndex)(8941+RandNext(4)*2+1);
							}
						}
						break;
					}
				}
			}
			for(int jj=y;jj<j0;jj++){
				gameBoard[x2,jj].Ground=(TileIndex)(2730+RandNext(2)*4+1);
				gameBoard[x2,jj].Middle=TileIndex.Empty;
			}
			// Unlike NorthCoast, this also places an edge tile on the final shore cell in column
			// x2.
			gameBoard[x2,j0].Ground=(TileIndex)(2746+RandNext(2)*4+1);
		}

		/// <summary>
		/// Column form of NorthCoast: walks rows y1..y2-1, moving the shore column j0 toward
		/// smaller indices (case 2) or back (case 3) within x-h-1..x, and fills columns x down to
		/// j0+1 on each row.
		/// </summary>
		public void WestCoast(int x,int y1,int y2,int h){
			int j0=x;
			int res;
			for(int mm=y1;mm<y2;mm++){
				res=RandNext(4);
				switch(res){
					case 2:{
						if(j0<x-h){
							res=3;
						}
						break;
					}
					case 3:{
						if(j0>=x){
							res=2;
						}
						break;
					}
				}
				if(mm>=y2-(x-j0) && j0<=x){
					res=3;
				}
				switch(res){
					case 0:
					case 1:{
						gameBoard[j0,mm].Middle=TileIndex.Empty;
						gameBoard[j0,mm].Ground=(TileIndex)(2732+RandNext(2)*4+1);
						for(int jj=x;jj>j0;jj--){
							gameBoard[jj,mm].Ground=(TileIndex)(2715+RandNext(15)+1);
							if(RandNext(500)>Palms){
								gameBoard[jj,mm].Middle=TileIndex.Empty;
							}else{
								gameBoard[jj,mm].Middle=(TileIndex)(8941+RandNext(4)*2+1);
							}
						}
						break;
					}
					case 2:{
						gameBoard[j0,mm].Middle=TileIndex.Empty;
						gameBoard[j0,mm].Ground=(TileIndex)(2740+RandNext(2)*4+1);
						// The assignment inside the index runs before the store, so this edge tile
						// goes to the new, decremented column.
						gameBoard[j0=j0-1,mm].Ground=(TileIndex)(2748+RandNext(2)*4+1);
						for(int jj=x;jj>j0+1;jj--){
							gameBoard[jj,mm].Ground=(TileIndex)(2715+RandNext(15)+1);
							if(RandNext(500)>Palms){
								gameBoard[jj,mm].Middle=TileIndex.Empty;
							}else{
								gameBoard[jj,mm].Middle=(TileIndex)(8941+RandNext(4)*2+1);
							}
						}
						break;
					}
					case 3:{
						gameBoard[j0,mm].Middle=TileIndex.Empty;
						gameBoard[j0,mm].Ground=(TileIndex)(2747+RandNext(2)*4+1);
						gameBoard[j0=j0+1,mm].Ground=(TileIndex)(2739+RandNext(2)*4+1);
						for(int jj=x;jj>j0;jj--){
							gameBoard[jj,mm].Ground=(TileIndex)(2715+RandNext(15)+1);
							if(RandNext(500)>Palms){
								gameBoard[jj,mm].Middle=TileIndex.Empty;
							}else{
								gameBoard[jj,mm].Middle=(TileIndex)(8941+RandNext(4)*2+1);
							}
						}
						break;
					}
				}
			}
			// Closes the coast along row y2 between x and the final j0, then places an edge tile
			// on the shore column itself.
			for(int jj=x;jj>j0;jj--){
				gameBoard[jj,y2].Ground=(TileIndex)(2731+RandNext(2)*4+1);
				gameBoard[jj,y2].Middle=TileIndex.Empty;
			}
			gameBoard[j0,y2].Ground=(TileIndex)(2747+RandNext(2)*4+1);
		}
		/// <summary>
		/// Column form of SouthCoast toward larger indices; its guard tests j0&gt;=x+h, so j0 stays
		/// within x..x+h, one column less than SouthCoast's band.
		/// </summary>
		public void EastCoast(int x,int y1,int y2,int h){
			int j0=x;
			int res;
			for(int mm=y1;mm<y2;mm++){
				res=RandNext(4);
				switch(res){
					case 2:{
						if(j0>=x+h){
							res=3;
						}
						break;
					}
					case 3:{
						if(j0<=x){
							res=2;
						}
						break;
					}
				}
				// Same forced return toward x as rows run out, measured as j0-x.
				if(mm>=y2-(j0-x) && j0>=x){
					res=3;
				}
				switch(res){
					case 0:
					case 1:{
						gameBoard[j0,mm].Middle=TileIndex.Empty;
						gameBoard[j0,mm].Ground=(TileIndex)(2730+RandNext(2)*4+1);
						for(int jj=x;jj<j0;jj++){
							gameBoard[jj,mm].Ground=(TileIndex)(2715+RandNext(15)+1);
							if(RandNext(500)>Palms){
								gameBoard[jj,mm].Middle=TileIndex.Empty;
							}else{
								gameBoard[jj,mm].Middle=(TileIndex)(8941+RandNext(4)*2+1);
							}
						}
						break;
					}
					case 2:{
						gameBoard[j0,mm].Middle=TileIndex.Empty;
						gameBoard[j0,mm].Ground=(TileIndex)(2741+RandNext(2)*4+1);
						// The assignment inside the index moves j0 first, so the second edge tile
						// lands one column further out.
						gameBoard[j0=j0+1,mm].Ground=(TileIndex)(2749+RandNext(2)*4+1);
						for(int jj=x;jj<j0-1;jj++){
							gameBoard[jj,mm].Ground=(TileIndex)(2715+RandNext(15)+1);
							if(RandNext(500)>Palms){
								gameBoard[jj,mm].Middle=TileIndex.Empty;
							}else{
								gameBoard[jj,mm].Middle=(TileIndex)(8941+RandNext(4)*2+1);
							}
						}
						break;
					}
					case 3:{
						gameBoard[j0,mm].Middle=TileIndex.Empty;
						gameBoard[j0,mm].Ground=(TileIndex)(2746+RandNext(2)*4+1);
						gameBoard[j0=j0-1,mm].Ground=(TileIndex)(2738+RandNext(2)*4+1);
						for(int jj=x;jj<j0;jj++){
							gameBoard[jj,mm].Ground=(TileIndex)(2715+RandNext(15)+1);
							if(RandNext(500)>Palms){
								gameBoard[jj,mm].Middle=TileIndex.Empty;
							}else{
								gameBoard[jj,mm].Middle=(TileIndex)(8941+RandNext(4)*2+1);
							}
						}
						break;
					}
				}
			}
			// Closes the coast along row y2 from x up to the final j0, then places an edge tile on
			// the shore column.
			for(int jj=x;jj<j0;jj++){
				gameBoard[jj,y2].Ground=(TileIndex)(2731+RandNext(2)*4+1);
				gameBoard[jj,y2].Middle=TileIndex.Empty;
			}
			gameBoard[j0,y2].Ground=(TileIndex)(2746+RandNext(2)*4+1);
		}
	}
}
