using System;
using VT=PABCSystem.PABCSystem;
using VT2=PABCSystem.PABCSystem;
using VT3=PABCSystem.PABCSystem;
using VT4=PABCSystem.PABCSystem;
using VT5=PABCSystem.PABCSystem;
using VT6=PABCSystem.PABCSystem;
using VT7=PABCSystem.PABCSystem;
using VT8=PABCSystem.PABCSystem;
using VT9=PABCSystem.PABCSystem;
using VT10=PABCSystem.PABCSystem;
using VT11=PABCSystem.PABCSystem;
using VT12=PABCSystem.PABCSystem;
using VT13=PABCSystem.PABCSystem;
using VT14=PABCSystem.PABCSystem;
using VT15=PABCSystem.PABCSystem;
using VT16=PABCSystem.PABCSystem;
using VT17=PABCSystem.PABCSystem;
using VT19=PABCSystem.PABCSystem;
using VT101=PABCSystem.PABCSystem;

namespace pref6.CardGame
{
	public partial class Program
	{
		public static void hshRasklad(sbyte n_hd)
		{
			bool canSearch=true;
			sbyte pos;
			sbyte offset;
			int start;
			FourByteBlock suitPos=new FourByteBlock();
			if (((n_hd<=24 ? 1 : 0)&((n_hd%3==0 ? 1 : 0))) != 0)
			{
				CardIndex1++;
				hshbool=true;
				hshR.NullBasedArray[0]=(sbyte)Program.cheyhod;
				HashFlags=(uint)(arr.NullBasedArray[0]*Program.cheyhod);
				pos=2;
				int slot, slotCount=4;
				for (slot=1; slot<=slotCount; slot++) suitPos.NullBasedArray[slot-1] = 0;
				int player, playerCount=3;
				for (player=1; player<=playerCount; player++) 
				{
					int suit, suitCount=4;
					for (suit=1; suit<=suitCount; suit++)
					{
						int card, lastCard=VT.Length(Program.Rasklad[player].NullBasedArray[Program.Reserve[suit-1]-1])-1;
						for (card=0; card<=lastCard; card++)
						{
							Program.hshR.NullBasedArray[pos-1] = (sbyte)(Program.strmas[suit-1][suitPos.NullBasedArray[suit-1]]+8*(4-suit));
							HashFlags += (uint)(Program.hshR.NullBasedArray[pos-1]*Program.arr.NullBasedArray[pos-1]);
							pos++;
							suitPos.NullBasedArray[suit-1] = (sbyte)(suitPos.NullBasedArray[suit-1]+1);
						}
					}
				}
				HashFlags = VT.Abs(HashFlags);
				sbyte rest, restEnd=28;
				for (rest=pos; rest<=restEnd; rest++) Program.hshR.NullBasedArray[rest-1] = 0;
				if (Program.ResarrayRaskl==false) {if (HashFlags>2000000u) HashFlags %= 2000000u; }
				else if (HashFlags>20000000u) HashFlags %= 20000000u;
				if (VT.Length(Program.table[(int)HashFlags])==0)
				{
					int recordSize=29;
					System.Array.Resize(ref Program.table[(int)HashFlags], recordSize);
					int copyIndex, copyCount=28;
					for (copyIndex=1; copyIndex<=copyCount; copyIndex++) Program.table[(int)HashFlags][copyIndex-1] = Program.hshR.NullBasedArray[copyIndex-1];
					CardIndex2++;
				}
				else
				{
					for (start=1; start<VT101.Length(Program.table[(int)HashFlags]) && (canSearch & Program.hshbool)==true; start+=29)
					{
						Program.hshbool=false;
						for (offset=0; offset<28 && (Program.hshbool==false)==true; offset++)
						{
							if (!(Program.table[(int)HashFlags][offset+start-1]==Program.hshR.NullBasedArray[offset+1-1])) Program.hshbool=true;
						}
					}
					if (Program.hshbool==true)
					{
						start=VT.Length(Program.table[(int)HashFlags]);
						int newSize=start+29;
						System.Array.Resize(ref Program.table[(int)HashFlags], newSize);
						int copyIndex, copyCount=28;
						for (copyIndex=1; copyIndex<=copyCount; copyIndex++) Program.table[(int)HashFlags][copyIndex-1+start] = Program.hshR.NullBasedArray[copyIndex-1];
						CardIndex3++;
					}
				}
			}
			else Program.hshbool=false;
		}
		public static void OptimizeLayout(sbyte n_hd)
		{
			bool checkCut=true;
			sbyte move, moveCount, pos, rest;
			int offset, hashIndex = default(int);
			bool matched;
			TwentyEightByteBlock record=new TwentyEightByteBlock();
			numberTrueKart(n_hd);
			moveCount = (sbyte)VT2.Length(Program.TrueKarta.NullBasedArray[n_hd-1]);
			int hashSize=moveCount;
			System.Array.Resize(ref Program.hsh_n.NullBasedArray[n_hd-1], hashSize);
			int flagSize=moveCount;
			System.Array.Resize(ref Program.sRbool.NullBasedArray[n_hd-1], flagSize);
			for (move=0; move<moveCount && (Program.IsReturn==false)==true; move++)
			{
				MakeMove(n_hd, Program.TrueKarta.NullBasedArray[n_hd-1][(int)move].NullBasedArray[0], Program.TrueKarta.NullBasedArray[n_hd-1][(int)move].NullBasedArray[1], false);
				if (n_hd<=27) Program.n23.NullBasedArray[n_hd-1] = move;
				if (Program.Resbool && n_hd<=27 && (move>0 && Program.vk.NullBasedArray[n_hd-1]==Program.CurrentPlayer && (!Program.Miser && (Program.CurrentScore == Program.sRes - (32-n_hd)/3 + 1 && checkCut & otsek(n_hd) || Program.CurrentScore <= Program.sRes - (32-n_hd)/3) || Program.Miser && (Program.CurrentScore == Program.sRes - 1 && checkCut & otsek(n_hd) || Program.CurrentScore >= Program.sRes)) || Program.vk.NullBasedArray[n_hd-1]!=Program.CurrentPlayer && (!Program.Miser && (Program.WestCount+Program.BlackScore == 11 - Program.sRes - (32-n_hd)/3 && checkCut & otsek(n_hd) || Program.WestCount+Program.BlackScore <= 10 - Program.sRes - (32-n_hd)/3) || Program.Miser && (Program.WestCount+Program.BlackScore == 9 - Program.sRes && checkCut & otsek(n_hd) || Program.WestCount+Program.BlackScore >= 10 - Program.sRes)) && (move>0 || n_hd>Program.BackgroundIndex && n_hd%3 != 1 && Program.vk.NullBasedArray[n_hd-1-1]!=Program.CurrentPlayer && Program.n23.NullBasedArray[n_hd-1-1]>0))) Program.sRbool.NullBasedArray[n_hd-1][(int)move] = false;
				else Program.sRbool.NullBasedArray[n_hd-1][(int)move] = true;
				if (Program.sRbool.NullBasedArray[n_hd-1][(int)move] && Program.ReturnDepth == 0)
				{
					hshRasklad(n_hd);
					Program.hsh_n.NullBasedArray[n_hd-1][(int)move] = Program.hshbool;
					if (n_hd<=24 && n_hd%3==0)
					{
						hashIndex = (int)Program.HashFlags;
						int copyIndex, copyCount=28;
						for (copyIndex=1; copyIndex<=copyCount; copyIndex++) record.NullBasedArray[copyIndex-1] = Program.hshR.NullBasedArray[copyIndex-1];
					}
					if (Program.hsh_n.NullBasedArray[n_hd-1][(int)move] || n_hd>24 || n_hd%3!=0) if (n_hd<30) OptimizeLayout((sbyte)(n_hd+1));
				}
				if (n_hd==30)
				{
					if (!Program.Resbool) Program.Resbool = true;
					Program.sRes = Program.CurrentScore;
				}
				if (Program.IsReturn==false && checkCut && Program.sRbool.NullBasedArray[n_hd-1][(int)move])
				{
					if (n_hd<=24 && n_hd%3==0)
					{
						offset = 1;
						matched = false;
						do
						{
							matched = true;
							for (pos=0; pos<28 && (matched & checkCut); pos++)
							{
								if (!(Program.table[hashIndex][pos+offset-1]==record.NullBasedArray[pos+1-1])) matched = false;
							}
							if (matched==false) offset+=29;
						}
						while (!(matched));
						offset+=28;
						if (Program.hsh_n.NullBasedArray[n_hd-1][(int)move]) Program.table[hashIndex][offset-1] = (sbyte)(Program.sRes-Program.CurrentScore);
						else Program.sRes = Program.table[hashIndex][offset-1]+Program.CurrentScore;
					}
					if (n_hd<=27)
					{
						matched = false;
						Program.Counter = 1;
						if (n_hd>Program.BackgroundIndex)
						{
							matched = true;
							Program.Counter = n_hd-1;
							while (Program.Counter > Program.BackgroundIndex && Program.hsh_n.NullBasedArray[Program.Counter-1][(int)n23.NullBasedArray[Program.Counter-1]]==false && ((Program.vk.NullBasedArray[Program.Counter-1]==Program.CurrentPlayer && Program.vk.NullBasedArray[Program.Counter+1-1]==Program.CurrentPlayer)|( Program.vk.NullBasedArray[Program.Counter-1]!=Program.CurrentPlayer && Program.vk.NullBasedArray[Program.Counter+1-1]!=Program.CurrentPlayer))) Program.Counter--;
							if (Program.hsh_n.NullBasedArray[Program.Counter-1][(int)n23.NullBasedArray[Program.Counter-1]] || Program.vk.NullBasedArray[Program.Counter-1]==Program.CurrentPlayer && Program.vk.NullBasedArray[Program.Counter+1-1]==Program.CurrentPlayer || Program.vk.NullBasedArray[Program.Counter-1]!=Program.CurrentPlayer && Program.vk.NullBasedArray[Program.Counter+1-1]!=Program.CurrentPlayer) matched = false;
						}
						if (matched)
						{
							pos = (sbyte)Program.Counter;
							while (Program.n23.NullBasedArray[pos-1]==0 && pos > Program.BackgroundIndex && Program.hsh_n.NullBasedArray[pos-1-1][(int)n23.NullBasedArray[pos-1-1]]==false && ((Program.vk.NullBasedArray[pos-1]==Program.CurrentPlayer && Program.vk.NullBasedArray[pos-1-1]==Program.CurrentPlayer)|( Program.vk.NullBasedArray[pos-1]!=Program.CurrentPlayer && Program.vk.NullBasedArray[pos-1-1]!=Program.CurrentPlayer))) pos--;
							if (Program.n23.NullBasedArray[pos-1]>0)
							 if ((Program.vk.NullBasedArray[n_hd-1]!=Program.CurrentPlayer && (Program.Miser==false && Program.sRes<=Program.sR.NullBasedArray[pos-1] || Program.Miser==true && Program.sRes>=Program.sR.NullBasedArray[pos-1]) || Program.vk.NullBasedArray[n_hd-1]==Program.CurrentPlayer && (Program.Miser==false && Program.sRes>=Program.sR.NullBasedArray[pos-1] || Program.Miser==true && Program.sRes<=Program.sR.NullBasedArray[pos-1]))==true)
							{
								Program.IsReturn=true;
								Program.ReturnDepth = n_hd-Program.Counter;
								Program.sRbool.NullBasedArray[Program.Counter-1][(int)n23.NullBasedArray[Program.Counter-1]]=false;
							}
						}
					}
					if (Program.IsReturn==false)
					{
						if (move==0 || Program.vk.NullBasedArray[n_hd-1]==Program.CurrentPlayer && (Program.Miser==false && Program.sR.NullBasedArray[n_hd-1]<Program.sRes || Program.Miser==true && Program.sR.NullBasedArray[n_hd-1]>Program.sRes) || Program.vk.NullBasedArray[n_hd-1]!=Program.CurrentPlayer && (Program.Miser==false && Program.sR.NullBasedArray[n_hd-1]>Program.sRes || Program.Miser==true && Program.sR.NullBasedArray[n_hd-1]<Program.sRes)) Program.sR.NullBasedArray[n_hd-1] = (sbyte)Program.sRes;
					}
				}
				if (move==moveCount-1 && Program.IsReturn==false)
				{
					for (rest=0; rest<moveCount && (Program.sRbool.NullBasedArray[n_hd-1][(int)rest]==false)==true; rest++);
					if (rest == moveCount) Program.sRbool.NullBasedArray[n_hd-1-1][(int)n23.NullBasedArray[n_hd-1-1]] = false;
					else Program.sRes = Program.sR.NullBasedArray[n_hd-1];
				}
				ReturnMove(n_hd, false, false);
			}
			if (Program.IsReturn==true) {Program.ReturnDepth--; if (Program.ReturnDepth==0) Program.IsReturn = false;}
		}
		public static void not_optimkarta()
		{
			int rank, rankCount=8;
			for (rank=1; rank<=rankCount; rank++)
			{
				int suit, suitCount=4;
				for (suit=1; suit<=suitCount; suit++) if (Karta[rank].NullBasedArray[suit-1].Color==GraphABC.GraphABC.RGB(200,245,200))
				{
					Karta[rank].NullBasedArray[suit-1].Color=GraphABC.GraphABC.RGB(245,240,240);
					KartaColor[rank].NullBasedArray[suit-1]=false;
				}
			}
			ABCObjects.ABCObjects.RedrawObjects();
		}
		public static void optimkarta(bool @bool)
		{
			bool allowed=true;
			sbyte suit, cardPos, card, lastSuit, currentSuit = default(sbyte), hand = default(sbyte);
			bool keepGoing, found;
			bool mustFollow=false;
			int phase = Program.n_hoda%3;
			switch (phase)
			{
				case 1:
					hand = (sbyte)Program.cheyhod;
					break;
				case 2:
					if (Program.cheyhod==3) hand = 1; else hand = (sbyte)(Program.cheyhod+1);
					mustFollow = true;
					currentSuit = (sbyte)Program.PlayedCards[Program.n_hoda-2].Y;
					if (VT3.Length(Program.Rasklad[hand].NullBasedArray[currentSuit-1]) == 0)
					 if (Program.TrumpSuit>0 && VT4.Length(Program.Rasklad[hand].NullBasedArray[Program.TrumpSuit-1])>0) currentSuit = (sbyte)Program.TrumpSuit;
					 else mustFollow = false;
					break;
				case 0:
					if (Program.cheyhod==1) hand = 3; else hand = (sbyte)(Program.cheyhod-1);
					mustFollow = true;
					currentSuit = (sbyte)Program.PlayedCards[Program.n_hoda-3].Y;
					if (VT5.Length(Program.Rasklad[hand].NullBasedArray[currentSuit-1]) == 0)
					 if (Program.TrumpSuit>0 && VT6.Length(Program.Rasklad[hand].NullBasedArray[Program.TrumpSuit-1])>0) currentSuit = (sbyte)Program.TrumpSuit;
					 else mustFollow = false;
					break;
			}
			if (@bool)
			{
				int size=Program.numberofkarta.NullBasedArray[hand-1];
				System.Array.Resize(ref Program.optimkartaNum, size);
			}
			if (Program.n_hoda>27 && Program.n_hoda<=30)
			{
				if (@bool) Program.optimkartaNum[0]=true;
				for (currentSuit=1; VT7.Length(Program.Rasklad[hand].NullBasedArray[currentSuit-1])==0; currentSuit++);
				Program.Res.NullBasedArray[0] = currentSuit;
				Program.Res.NullBasedArray[1] = 1;
			}
			else
			{
				cardPos = 1;
				keepGoing = true;
				if (mustFollow==false)
				{
					currentSuit = 1;
					lastSuit = 4;
				}
				else
				{
					lastSuit = currentSuit;
					if (@bool)
					{
						for (suit = 1; suit<currentSuit; suit++) cardPos = (sbyte)(cardPos+VT8.Length(Program.Rasklad[hand].NullBasedArray[suit-1]));
						int clearIndex, clearEnd=cardPos-2;
						for (clearIndex=0; clearIndex<=clearEnd; clearIndex++) Program.optimkartaNum[clearIndex] = false;
					}
				}
				found = false;
				while (currentSuit<=lastSuit && allowed & keepGoing)
				{
					for (card=0; card<VT9.Length(Program.Rasklad[hand].NullBasedArray[currentSuit-1]) && (allowed & keepGoing)==true; card++)
					if (card>0 && (Program.Rasklad[hand].NullBasedArray[currentSuit-1][card-1]-Program.Rasklad[hand].NullBasedArray[currentSuit-1][(int)card]==1 || !factofmasti((sbyte)Program.n_hoda, hand, currentSuit, Program.Rasklad[hand].NullBasedArray[currentSuit-1][(int)card], Program.Rasklad[hand].NullBasedArray[currentSuit-1][card-1])))
					{
						if (@bool) Program.optimkartaNum[cardPos+card-1] = Program.optimkartaNum[cardPos+card-2];
					}
					else
					{
						MakeMove((sbyte)Program.n_hoda, currentSuit, (sbyte)(card+1), false);
						Program.BackgroundIndex = Program.n_hoda+1;
						Program.Resbool = false;
						OptimizeLayout((sbyte)(Program.n_hoda+1));
						if (Program.sRes==Program.sRes_tmp)
						{
							if (@bool) Program.optimkartaNum[cardPos+card-1] = true;
							else keepGoing = false;
							if (found==false)
							{
								Program.Res.NullBasedArray[0] = currentSuit;
								Program.Res.NullBasedArray[1] = (sbyte)(card+1);
								found = true;
							}
						}
						else if (@bool) Program.optimkartaNum[cardPos+card-1] = false;
						ReturnMove((sbyte)Program.n_hoda, false, false);
						Program.sRes = Program.sRes_tmp;
					}
					cardPos+=(sbyte)VT10.Length(Program.Rasklad[hand].NullBasedArray[currentSuit-1]);
					currentSuit++;
				}
				if (@bool)
				{
					int restIndex, restEnd;
					if (currentSuit<=4)
					 for (restIndex = cardPos-1, 
					 restEnd=Program.numberofkarta.NullBasedArray[hand-1]-1; 
					 restIndex<=restEnd; restIndex++) Program.optimkartaNum[restIndex] = false;
					cardPos = 1;
					int paintSuit, paintSuitCount=4;
					for (paintSuit=1; paintSuit<=paintSuitCount; paintSuit++)
					if (VT11.Length(Program.Rasklad[hand].NullBasedArray[paintSuit-1])>0)
					{
						int paintCard, paintCardEnd=VT12.Length(Program.Rasklad[hand].NullBasedArray[paintSuit-1])-1;
						for (paintCard=0; paintCard<=paintCardEnd; paintCard++)
						{
							if (Program.optimkartaNum[cardPos-1])
							{
								Program.Karta[Program.Rasklad[hand].NullBasedArray[paintSuit-1][paintCard]].NullBasedArray[paintSuit-1].Color=GraphABC.GraphABC.RGB(200,245,200);
								Program.KartaColor[Program.Rasklad[hand].NullBasedArray[paintSuit-1][paintCard]].NullBasedArray[paintSuit-1]=true;
							}
							cardPos++;
						}
					}
				}
			}
		}
		public static void changeKarta(sbyte n, sbyte r2, sbyte r3)
		{
			sbyte pos=0;
			while (Program.Rasklad[r2].NullBasedArray[Program.Rasklad_20[(int)n].NullBasedArray[0]-1][(int)pos] != Program.Rasklad_20[(int)n].NullBasedArray[1]) pos++;
			sbyte shift, shiftEnd=(sbyte)(VT13.Length(Program.Rasklad[r2].NullBasedArray[Program.Rasklad_20[(int)n].NullBasedArray[0]-1])-2);
			for (shift=pos; shift<=shiftEnd; shift++) Program.Rasklad[r2].NullBasedArray[Program.Rasklad_20[(int)n].NullBasedArray[0]-1][(int)shift] = Program.Rasklad[r2].NullBasedArray[Program.Rasklad_20[(int)n].NullBasedArray[0]-1][shift+1];
			int shrunkSize=VT14.Length(Program.Rasklad[r2].NullBasedArray[Program.Rasklad_20[(int)n].NullBasedArray[0]-1])-1;
			System.Array.Resize(ref Program.Rasklad[r2].NullBasedArray[Program.Rasklad_20[(int)n].NullBasedArray[0]-1], shrunkSize);
			int grownSize=VT15.Length(Program.Rasklad[r3].NullBasedArray[Program.Rasklad_20[(int)n].NullBasedArray[0]-1])+1;
			System.Array.Resize(ref Program.Rasklad[r3].NullBasedArray[Program.Rasklad_20[(int)n].NullBasedArray[0]-1], grownSize);
			Program.Rasklad[r3].NullBasedArray[Program.Rasklad_20[(int)n].NullBasedArray[0]-1][VT16.Length(Program.Rasklad[r3].NullBasedArray[Program.Rasklad_20[(int)n].NullBasedArray[0]-1])-1] = Program.Rasklad_20[(int)n].NullBasedArray[1];
			FormRasklad(r3, Program.Rasklad_20[(int)n].NullBasedArray[0]);
		}
		public static void VseRaskl(sbyte n)
		{
			sbyte offset = default(sbyte), firstMove;
			int count;
			int maxCount=Program.u.NullBasedArray[n-0];
			for (count=0; count<=maxCount; count++)
			{
				if (n<9)
				{
					Program.num.NullBasedArray[n-0] = (sbyte)count;
					if (count>0)
					{
						int later, laterEnd=9;
						for (later=n+1; later<=laterEnd; later++) Program.u.NullBasedArray[later-0] = (sbyte)(Program.u.NullBasedArray[later-0]-1);
					}
					VseRaskl((sbyte)(n+1));
				}
				else
				{
					int player, playerCount=3;
					for (player=1; player<=playerCount; player++)
					{
						Program.cheyhod = player;
						Program.chh.NullBasedArray[0] = (sbyte)player;
						Program.BackgroundIndex = 1;
						Program.Resbool=false;
						transpRasklad(true);
						OptimizeLayout(1);
						Program.summsRes.NullBasedArray[player-1]=Program.summsRes.NullBasedArray[player-1]+Program.sRes;
						Program.summcount.NullBasedArray[player-1].NullBasedArray[Program.sRes-0] = Program.summcount.NullBasedArray[player-1].NullBasedArray[Program.sRes-0]+1;
						if (player==1)
						{
							firstMove = 0;
							int suit, suitCount=4;
							for (suit=1; suit<=suitCount; suit++)
							{
								int card, lastCard=VT17.Length(Program.Rasklad[1].NullBasedArray[suit-1])-1;
								for (card=0; card<=lastCard; card++) if (card==0 || Program.Rasklad[1].NullBasedArray[suit-1][card-1] - Program.Rasklad[1].NullBasedArray[suit-1][card]>1)
								{
									MakeMove(1, (sbyte)suit, (sbyte)(card+1), false);
									Program.Resbool=false;
									Program.BackgroundIndex = 2;
									OptimizeLayout(2);
									Program.summsResF[(int)firstMove]=Program.summsResF[(int)firstMove]+Program.sRes;
									Program.summcountF[(int)firstMove].NullBasedArray[Program.sRes-0] = Program.summcountF[(int)firstMove].NullBasedArray[Program.sRes-0]+1;
									ReturnMove(1, false, false);
									firstMove++;
								}
							}
						}
					}
					Program.raskl_count++;
					if (Program.raskl_count%100==0)
					{
						Program.resultsText[3].Text = ""+Program.raskl_count;
						ABCObjects.ABCObjects.RedrawObjects();
					}
				}
				if (count==0)
				{
					offset = 0;
					int prev, prevEnd=n-1;
					for (prev=0; prev<=prevEnd; prev++) offset+=Program.num.NullBasedArray[prev-0];
					changeKarta(n, 2, 3);
				}
				else changeKarta((sbyte)(9+count+offset), 2, 3);
				if (count<Program.u.NullBasedArray[n-0]) changeKarta((sbyte)(10+count+offset), 3, 2);
				else
				 {changeKarta(n, 3, 2);
					int later, laterEnd=9;
					for (later=n+1; later<=laterEnd; later++) Program.u.NullBasedArray[later-0] = Program.u.NullBasedArray[n-0];
				}
			}
		}
		public static void MoveArrows(int xx, int yy, bool @bool)
		{
			if (@bool)
			{
				Program.movearrow.NullBasedArray[0].MoveTo(Program.Karta[xx].NullBasedArray[yy-1].Left+2, Program.Karta[xx].NullBasedArray[yy-1].Top-20);
				Program.movearrow.NullBasedArray[3].MoveTo(Program.Karta[xx].NullBasedArray[yy-1].Left+23, Program.Karta[xx].NullBasedArray[yy-1].Top+13);
				Program.movearrow.NullBasedArray[1].MoveTo(Program.Karta[xx].NullBasedArray[yy-1].Left+2, Program.Karta[xx].NullBasedArray[yy-1].Top+46);
				Program.movearrow.NullBasedArray[2].MoveTo(Program.Karta[xx].NullBasedArray[yy-1].Left-20, Program.Karta[xx].NullBasedArray[yy-1].Top+13);
				if (Program.KartaCoords[xx].NullBasedArray[yy-1]>0 || VT19.Length(snos)<2)
				{
					Program.movearrow.NullBasedArray[0].ToFront();
					Program.movearrow.NullBasedArray[0].Visible=true;
				}
				int hand, handCount=3;
				for (hand=1; hand<=handCount; hand++)
				if (Program.KartaCoords[xx].NullBasedArray[yy-1]!=hand && Program.numberofkarta.NullBasedArray[hand-1] < 10)
				{
					Program.movearrow.NullBasedArray[hand-0].ToFront();
					Program.movearrow.NullBasedArray[hand-0].Visible=true;
				}
			}
			else
			{
				int arrow, lastArrow=3;
				for (arrow=0; arrow<=lastArrow; arrow++) Program.movearrow.NullBasedArray[arrow-0].Visible=false;
			}
		}
	}
}
