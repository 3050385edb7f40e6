using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Called at each switch between day and night; Tag 0 starts a day, Tag 1 a night. Magic
		/// units are then reset so their life tracks the phase.
		/// </summary>
		public void TagesWechsel()
		{
            // With TagLen 10, rounds 0-9 give Tag 0 and rounds 10-19 give Tag 1.
            int Tag = Round / TagLen % 2;
			int c, d, e, g, h;
			PlayerTyp PL;
			PeonTyp PT;
			Peon P;

			if (Tag == 0)  // Tageswechsel
			{
				// Black Mage/Creature vanishes mit sonnenaufgang.
				// Defining only for MinoTaur, but could be other humans
				for (e=0;e<Monster.Count;e++)
				{
					MonsterTyp xMon = (MonsterTyp)Monster[e];
					if (xMon.Typ == (int)MonsterTypes.MINO && xMon.Live>0)
					{
						xMon.Live=0;
						// MonsterTyp is copied out of the list, so the changed copy must be stored
						// back or Live stays unchanged.
						Monster[e] = xMon;
						gameBoard[xMon.x, xMon.y].Middle = TileIndex.Empty;
					}
				}


				// Pirates
				if (RandNext(10)==0)		/* attack of 10% probability*/
				{
					PirateAttack();
					Report("Pirates !");
					DisplayText ="Pirates have landed at the river delta";
					DisplayCtr=100;
				}
					
			}
			else // Nightswechsel
			{
				// monster attack
				if (RandNext(20)==0)		/* attack of 5% probability*/
				{
					DungeonMinos();
				}

				// Hide everything which was shown previously
				if (bRevealMap==false)
				{
					for (g=0; g<(MAX_Lab+2*Ocean);g++)
						for (h=0;h<(MAX_Lab+2*Ocean);h++)
						{
							gameBoard[g,h].Visible=TileIndex.Empty;
						}
				}					
			}
			for (c=0;c<Player.Count;c++)
			{
				PL=(PlayerTyp)Player[c];
				for(d=0;d<PL.P.Count;d++)
				{
					// Magie nachlasen
					P=(Peon)PL.P[d];
					PT=(PeonTyp)this.PT[P.Typ];
					if (PT.bMagic==true)
					{
						//Wenn die Rechnung mit int s nicht stimmt, reichen auch keine double, da eher der input nicht stimmt mit runden / abrunden
						if (Tag == 0)
						{
							if (PT.MinWhiteMagic > 0)
							{
								// Integer division rounds down: MaxLive 5 gives 5+2, plus Veteran.
								// Live is refilled to the new maximum.
								P.MaxLive = P.Live = PT.MaxLive + PT.MaxLive/2 + P.Veteran;
							}
							if (PT.MinBlackMagic > 0)
							{
								P.MaxLive = P.Live = PT.MaxLive + P.Veteran;
							}
						}
						else
						{
							if (PT.MinBlackMagic > 0) 
							{
								P.MaxLive = P.Live = PT.MaxLive + PT.MaxLive/2 + P.Veteran;
							}
							if (PT.MinWhiteMagic > 0)
							{
								P.MaxLive = P.Live = PT.MaxLive + P.Veteran;
							}
						}

						// Peon is a copy; writing it back keeps the new life values.
						PL.P[d]=P;
					}
						

				}
				Player[c]=(object)PL;

			}



		}
	}
}
