/*
 * Finds the best card play for a three-hand trick game by depth-first search over plays 1 to 30,
 * and feeds the results to the interface. OptimizeLayout handles one play per level through
 * MakeMove and ReturnMove, keeping per-level move flags, best scores and cutoff state in shared
 * static fields. Every third play up to 24 it calls hshRasklad, which stores the remaining hands
 * in a chained hash table so a repeated position reuses its stored trick count. optimkarta and
 * VseRaskl run that search for the live game or for each split of cards between hands 2 and 3,
 * setting SearchStart and clearing Resbool first because the pruning tests read both. The
 * remaining methods recolor cards and place the move arrows.
 */
using System;

namespace pref6.CardGame
{
	public partial class Program
	{
		/// <summary>
		/// Builds a 28-byte record of the leader plus every card left in hands 1 to 3, hashes it,
		/// and looks it up. On return hshbool is true when the record was new and has just been
		/// stored, and false when an identical record already existed or the play is not one that
		/// gets hashed.
		/// </summary>
		public static void hshRasklad(sbyte n_hd)
		{
			sbyte pos;
			sbyte offset;
			int start;
			FourByteBlock suitPos=new FourByteBlock();
			// Only plays 3, 6, …, 24 are hashed, one position per completed trick.
			if (n_hd<=24 && n_hd%3==0)
			{
				NodeCount++;
				hshbool=true;
				// Slot 0 holds the leader, and HashValue is a weighted sum of each slot value
				// times its weight in arr.
				hshR.NullBasedArray[0]=(sbyte)Program.cheyhod;
				HashValue=(uint)(arr.NullBasedArray[0]*Program.cheyhod);
				pos=2;
				for (int slot=1; slot<=4; slot++) suitPos.NullBasedArray[slot-1] = 0;
				for (int player=1; player<=3; player++)
				{
					for (int suit=1; suit<=4; suit++)
					{
						// The card index itself is never read. Each suit's bytes are taken in
						// order from strmas through the running counter in suitPos, so the counts
						// in Rasklad only decide how many bytes each player gets.
						int card, lastCard=PABCSystem.PABCSystem.Length(Program.Rasklad[player].NullBasedArray[Program.SuitOrder[suit-1]-1])-1;
						for (card=0; card<=lastCard; card++)
						{
							// Adding 8*(4-suit) keeps equal codes in different suits apart. For
							// example, code 3 becomes 27 in suit 1 and stays 3 in suit 4.
							Program.hshR.NullBasedArray[pos-1] = (sbyte)(Program.strmas[suit-1][suitPos.NullBasedArray[suit-1]]+8*(4-suit));
							HashValue += (uint)(Program.hshR.NullBasedArray[pos-1]*Program.arr.NullBasedArray[pos-1]);
							pos++;
							suitPos.NullBasedArray[suit-1] = (sbyte)(suitPos.NullBasedArray[suit-1]+1);
						}
					}
				}
				HashValue = PABCSystem.PABCSystem.Abs(HashValue);
				// Slots after the last card are zeroed so that records from fewer remaining cards
				// compare equal byte for byte.
				for (sbyte rest=pos; rest<=28; rest++) Program.hshR.NullBasedArray[rest-1] = 0;
				// The bucket range is 2,000,000 or 20,000,000, depending on ResarrayRaskl, and
				// must fit the size of table.
				if (!Program.ResarrayRaskl) {if (HashValue>2000000u) HashValue %= 2000000u; }
				else if (HashValue>20000000u) HashValue %= 20000000u;
				// Each stored record takes 29 sbytes: the 28 record bytes plus a 29th slot that
				// OptimizeLayout later fills with the trick count still to come.
				if (PABCSystem.PABCSystem.Length(Program.table[HashValue])==0)
				{
					System.Array.Resize(ref Program.table[HashValue], 29);
					for (int copyIndex=1; copyIndex<=28; copyIndex++) Program.table[HashValue][copyIndex-1] = Program.hshR.NullBasedArray[copyIndex-1];
					RecordCount++;
				}
				else
				{
					// Records in a bucket are scanned with stride 29. hshbool is reset before each
					// record and set again on the first differing byte, so the scan stops at the
					// first exact match.
					for (start=1; start<PABCSystem.PABCSystem.Length(Program.table[HashValue]) && Program.hshbool; start+=29)
					{
						Program.hshbool=false;
						for (offset=0; offset<28 && (Program.hshbool==false)==true; offset++)
						{
							if (!(Program.table[HashValue][offset+start-1]==Program.hshR.NullBasedArray[offset+1-1])) Program.hshbool=true;
						}
					}
					// No record matched, so the new one is appended after the existing ones and
					// hshbool stays true.
					if (Program.hshbool==true)
					{
						start=PABCSystem.PABCSystem.Length(Program.table[HashValue]);
						System.Array.Resize(ref Program.table[HashValue], start+29);
						for (int copyIndex=1; copyIndex<=28; copyIndex++) Program.table[HashValue][copyIndex-1+start] = Program.hshR.NullBasedArray[copyIndex-1];
						CollisionCount++;
					}
				}
			}
			else Program.hshbool=false;
		}
		/// <summary>
		/// Searches every candidate play at level n_hd, recursing to play 30, and leaves the best
		/// declarer trick total for this subtree in sRes. sR holds the best score per level, sRbool
		/// marks plays whose results count, hsh_n marks plays whose hashed position was new, and
		/// n23 holds the index of the play being tried.
		/// </summary>
		public static void OptimizeLayout(sbyte n_hd)
		{
			sbyte move, moveCount, pos, rest;
			int offset, hashIndex = default(int);
			bool matched;
			TwentyEightByteBlock record=new TwentyEightByteBlock();
			numberTrueKart(n_hd);
			// numberTrueKart fills TrueKarta with the candidate plays for this level. Each entry's
			// two values are passed to MakeMove as suit and card.
			moveCount = (sbyte)PABCSystem.PABCSystem.Length(Program.TrueKarta.NullBasedArray[n_hd-1]);
			System.Array.Resize(ref Program.hsh_n.NullBasedArray[n_hd-1], moveCount);
			System.Array.Resize(ref Program.sRbool.NullBasedArray[n_hd-1], moveCount);
			for (move=0; move<moveCount && (Program.IsReturn==false)==true; move++)
			{
				MakeMove(n_hd, Program.TrueKarta.NullBasedArray[n_hd-1][(int)move].NullBasedArray[0], Program.TrueKarta.NullBasedArray[n_hd-1][(int)move].NullBasedArray[1], false);
				if (n_hd<=27) Program.n23.NullBasedArray[n_hd-1] = move;
				// Once a result exists (Resbool), a play is marked unusable if the current tricks
				// plus about (32-n_hd)/3 still to come cannot beat sRes for the side moving. For
				// example, at n_hd=20 with sRes=8, a declarer play is cut when DeclarerTricks is 4
				// or less, or 5 with otsek true. Miser reverses the direction of the test. A
				// side's first play is kept, except that a defender's first play is cut when the
				// previous defender play was not its own first.
				if (Program.Resbool && n_hd<=27 && (move>0 && Program.vk.NullBasedArray[n_hd-1]==Program.Declarer && (!Program.Miser && (Program.DeclarerTricks == Program.sRes - (32-n_hd)/3 + 1 && otsek(n_hd) || Program.DeclarerTricks <= Program.sRes - (32-n_hd)/3) || Program.Miser && (Program.DeclarerTricks == Program.sRes - 1 && otsek(n_hd) || Program.DeclarerTricks >= Program.sRes)) || Program.vk.NullBasedArray[n_hd-1]!=Program.Declarer && (!Program.Miser && (Program.Defender1Tricks+Program.Defender2Tricks == 11 - Program.sRes - (32-n_hd)/3 && otsek(n_hd) || Program.Defender1Tricks+Program.Defender2Tricks <= 10 - Program.sRes - (32-n_hd)/3) || Program.Miser && (Program.Defender1Tricks+Program.Defender2Tricks == 9 - Program.sRes && otsek(n_hd) || Program.Defender1Tricks+Program.Defender2Tricks >= 10 - Program.sRes)) && (move>0 || n_hd>Program.SearchStart && n_hd%3 != 1 && Program.vk.NullBasedArray[n_hd-1-1]!=Program.Declarer && Program.n23.NullBasedArray[n_hd-1-1]>0))) Program.sRbool.NullBasedArray[n_hd-1][(int)move] = false;
				else Program.sRbool.NullBasedArray[n_hd-1][(int)move] = true;
				if (Program.sRbool.NullBasedArray[n_hd-1][(int)move] && Program.ReturnDepth == 0)
				{
					// The hash lookup must come before the recursion, since hsh_n decides whether
					// the subtree is searched or read from the table.
					hshRasklad(n_hd);
					Program.hsh_n.NullBasedArray[n_hd-1][(int)move] = Program.hshbool;
					if (n_hd<=24 && n_hd%3==0)
					{
						hashIndex = (int)Program.HashValue;
						for (int copyIndex=1; copyIndex<=28; copyIndex++) record.NullBasedArray[copyIndex-1] = Program.hshR.NullBasedArray[copyIndex-1];
					}
					// A position already in the table is not searched again. Its value is read
					// below.
					if (Program.hsh_n.NullBasedArray[n_hd-1][(int)move] || n_hd>24 || n_hd%3!=0) if (n_hd<30) OptimizeLayout((sbyte)(n_hd+1));
				}
				// At the last play the leaf result is simply the declarer's tricks.
				if (n_hd==30)
				{
					if (!Program.Resbool) Program.Resbool = true;
					Program.sRes = Program.DeclarerTricks;
				}
				if (Program.IsReturn==false && Program.sRbool.NullBasedArray[n_hd-1][(int)move])
				{
					// This finds this play's record in its bucket. The do-while relies on the
					// record being present, which hshRasklad guaranteed. The offset then moves to
					// the 29th slot.
					if (n_hd<=24 && n_hd%3==0)
					{
						offset = 1;
						matched = false;
						do
						{
							matched = true;
							for (pos=0; pos<28 && matched; pos++)
							{
								if (!(Program.table[hashIndex][pos+offset-1]==record.NullBasedArray[pos+1-1])) matched = false;
							}
							if (matched==false) offset+=29;
						}
						while (!(matched));
						offset+=28;
						// New positions store the tricks still to come. Known ones add the stored
						// value back, for example a stored 3 with DeclarerTricks 4 gives sRes 7.
						if (Program.hsh_n.NullBasedArray[n_hd-1][(int)move]) Program.table[hashIndex][offset-1] = (sbyte)(Program.sRes-Program.DeclarerTricks);
						else Program.sRes = Program.table[hashIndex][offset-1]+Program.DeclarerTricks;
					}
					// Looks for a cutoff: walks back over levels where the same side moved and the
					// position was not new, to the nearest level Counter where the moving side
					// changes.
					if (n_hd<=27)
					{
						matched = false;
						Program.Counter = 1;
						if (n_hd>Program.SearchStart)
						{
							matched = true;
							Program.Counter = n_hd-1;
							while (Program.Counter > Program.SearchStart && Program.hsh_n.NullBasedArray[Program.Counter-1][(int)n23.NullBasedArray[Program.Counter-1]]==false && ((Program.vk.NullBasedArray[Program.Counter-1]==Program.Declarer && Program.vk.NullBasedArray[Program.Counter+1-1]==Program.Declarer)|( Program.vk.NullBasedArray[Program.Counter-1]!=Program.Declarer && Program.vk.NullBasedArray[Program.Counter+1-1]!=Program.Declarer))) Program.Counter--;
							// There is no cutoff point if the walk stopped on a freshly hashed
							// position or at a level where the same side moved twice.
							if (Program.hsh_n.NullBasedArray[Program.Counter-1][(int)n23.NullBasedArray[Program.Counter-1]] || Program.vk.NullBasedArray[Program.Counter-1]==Program.Declarer && Program.vk.NullBasedArray[Program.Counter+1-1]==Program.Declarer || Program.vk.NullBasedArray[Program.Counter-1]!=Program.Declarer && Program.vk.NullBasedArray[Program.Counter+1-1]!=Program.Declarer) matched = false;
						}
						if (matched)
						{
							// pos walks back further over first plays of the same side, to a level
							// whose sR already holds a sibling's score.
							pos = (sbyte)Program.Counter;
							while (Program.n23.NullBasedArray[pos-1]==0 && pos > Program.SearchStart && Program.hsh_n.NullBasedArray[pos-1-1][(int)n23.NullBasedArray[pos-1-1]]==false && ((Program.vk.NullBasedArray[pos-1]==Program.Declarer && Program.vk.NullBasedArray[pos-1-1]==Program.Declarer)|( Program.vk.NullBasedArray[pos-1]!=Program.Declarer && Program.vk.NullBasedArray[pos-1-1]!=Program.Declarer))) pos--;
							// If this result cannot do better than that sibling's score for the
							// side choosing there, the rest of the subtree is irrelevant.
							if (Program.n23.NullBasedArray[pos-1]>0)
							 if ((Program.vk.NullBasedArray[n_hd-1]!=Program.Declarer && (Program.Miser==false && Program.sRes<=Program.sR.NullBasedArray[pos-1] || Program.Miser==true && Program.sRes>=Program.sR.NullBasedArray[pos-1]) || Program.vk.NullBasedArray[n_hd-1]==Program.Declarer && (Program.Miser==false && Program.sRes>=Program.sR.NullBasedArray[pos-1] || Program.Miser==true && Program.sRes<=Program.sR.NullBasedArray[pos-1])))
							{
								// This unwinds ReturnDepth levels. For n_hd=10 and Counter=7,
								// levels 10, 9 and 8 each stop their play loop and decrement, and
								// level 8 clears IsReturn so level 7 tries its next play. That
								// level's current play is marked unusable so its score is ignored.
								Program.IsReturn=true;
								Program.ReturnDepth = n_hd-Program.Counter;
								Program.sRbool.NullBasedArray[Program.Counter-1][(int)n23.NullBasedArray[Program.Counter-1]]=false;
							}
						}
					}
					if (Program.IsReturn==false)
					{
						// The first play always sets sR. After that the declarer keeps the maximum
						// and the defenders the minimum, with both reversed under Miser.
						if (move==0 || Program.vk.NullBasedArray[n_hd-1]==Program.Declarer && (Program.Miser==false && Program.sR.NullBasedArray[n_hd-1]<Program.sRes || Program.Miser==true && Program.sR.NullBasedArray[n_hd-1]>Program.sRes) || Program.vk.NullBasedArray[n_hd-1]!=Program.Declarer && (Program.Miser==false && Program.sR.NullBasedArray[n_hd-1]>Program.sRes || Program.Miser==true && Program.sR.NullBasedArray[n_hd-1]<Program.sRes)) Program.sR.NullBasedArray[n_hd-1] = (sbyte)Program.sRes;
					}
				}
				// After the last play, if every play was cut, the parent's current play is marked
				// unusable. Otherwise this level's best is handed up through sRes. This indexes
				// level n_hd-1, so it relies on n_hd being at least 2.
				if (move==moveCount-1 && Program.IsReturn==false)
				{
					for (rest=0; rest<moveCount && (Program.sRbool.NullBasedArray[n_hd-1][(int)rest]==false)==true; rest++);
					if (rest == moveCount) Program.sRbool.NullBasedArray[n_hd-1-1][(int)n23.NullBasedArray[n_hd-1-1]] = false;
					else Program.sRes = Program.sR.NullBasedArray[n_hd-1];
				}
				ReturnMove(n_hd, false, false);
			}
			// Counts this level toward the unwind requested by a cutoff.
			if (Program.IsReturn==true) {Program.ReturnDepth--; if (Program.ReturnDepth==0) Program.IsReturn = false;}
		}
		/// <summary>
		/// Clears the best-card highlight: every card drawn in the highlight color goes back to the
		/// normal color, and its KartaColor flag is cleared.
		/// </summary>
		public static void not_optimkarta()
		{
			for (int rank=1; rank<=8; rank++)
			{
				for (int suit=1; suit<=4; suit++) if (Karta[rank].NullBasedArray[suit-1].Color==GraphABC.GraphABC.RGB(200,245,200))
				{
					Karta[rank].NullBasedArray[suit-1].Color=GraphABC.GraphABC.RGB(245,240,240);
					KartaColor[rank].NullBasedArray[suit-1]=false;
				}
			}
			ABCObjects.ABCObjects.RedrawObjects();
		}
		public static void optimkarta(bool @bool)
		{
			sbyte suit, cardPos, card, lastSuit, currentSuit = default(sbyte), hand = default(sbyte);
			bool keepGoing, found;
			bool mustFollow=false;
			// The play within the trick picks the hand: the leader on the first card, then the
			// next two hands in turn, 1→2→3→1. Later cards must follow the led suit, or trump when
			// void in it, or may be any card when the hand has neither.
			switch (Program.n_hoda%3)
			{
				case 1:
					hand = (sbyte)Program.cheyhod;
					break;
				case 2:
					if (Program.cheyhod==3) hand = 1; else hand = (sbyte)(Program.cheyhod+1);
					mustFollow = true;
					currentSuit = (sbyte)Program.PlayedCards[Program.n_hoda-2].Y;
					if (PABCSystem.PABCSystem.Length(Program.Rasklad[hand].NullBasedArray[currentSuit-1]) == 0)
					 if (Program.TrumpSuit>0 && PABCSystem.PABCSystem.Length(Program.Rasklad[hand].NullBasedArray[Program.TrumpSuit-1])>0) currentSuit = (sbyte)Program.TrumpSuit;
					 else mustFollow = false;
					break;
				case 0:
					if (Program.cheyhod==1) hand = 3; else hand = (sbyte)(Program.cheyhod-1);
					mustFollow = true;
					currentSuit = (sbyte)Program.PlayedCards[Program.n_hoda-3].Y;
					if (PABCSystem.PABCSystem.Length(Program.Rasklad[hand].NullBasedArray[currentSuit-1]) == 0)
					 if (Program.TrumpSuit>0 && PABCSystem.PABCSystem.Length(Program.Rasklad[hand].NullBasedArray[Program.TrumpSuit-1])>0) currentSuit = (sbyte)Program.TrumpSuit;
					 else mustFollow = false;
					break;
			}
			if (@bool)
			{
				System.Array.Resize(ref Program.optimkartaNum, Program.numberofkarta.NullBasedArray[hand-1]);
			}
			// Plays 28 to 30 leave a single card, so no search is needed and the first non-empty
			// suit is taken.
			if (Program.n_hoda>27 && Program.n_hoda<=30)
			{
				if (@bool) Program.optimkartaNum[0]=true;
				for (currentSuit=1; PABCSystem.PABCSystem.Length(Program.Rasklad[hand].NullBasedArray[currentSuit-1])==0; currentSuit++);
				Program.Res.NullBasedArray[0] = currentSuit;
				Program.Res.NullBasedArray[1] = 1;
			}
			else
			{
				// cardPos is the 1-based position of the current suit's first card in the hand,
				// counting suits in order 1 to 4. It lines up optimkartaNum with the hand's cards.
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
						for (suit = 1; suit<currentSuit; suit++) cardPos = (sbyte)(cardPos+PABCSystem.PABCSystem.Length(Program.Rasklad[hand].NullBasedArray[suit-1]));
						int clearIndex, clearEnd=cardPos-2;
						for (clearIndex=0; clearIndex<=clearEnd; clearIndex++) Program.optimkartaNum[clearIndex] = false;
					}
				}
				found = false;
				while (currentSuit<=lastSuit && keepGoing)
				{
					// A card whose value differs by exactly 1 from the one before it, or for which
					// factofmasti returns false, copies the previous card's flag instead of being
					// searched.
					for (card=0; card<PABCSystem.PABCSystem.Length(Program.Rasklad[hand].NullBasedArray[currentSuit-1]) && keepGoing; card++)
					if (card>0 && (Program.Rasklad[hand].NullBasedArray[currentSuit-1][card-1]-Program.Rasklad[hand].NullBasedArray[currentSuit-1][card]==1 || !factofmasti((sbyte)Program.n_hoda, hand, currentSuit, Program.Rasklad[hand].NullBasedArray[currentSuit-1][card], Program.Rasklad[hand].NullBasedArray[currentSuit-1][card-1])))
					{
						if (@bool) Program.optimkartaNum[cardPos+card-1] = Program.optimkartaNum[cardPos+card-2];
					}
					else
					{
						MakeMove((sbyte)Program.n_hoda, currentSuit, (sbyte)(card+1), false);
						// The search starts one play deeper, with no prior result, so pruning
						// cannot cut the subtree before it is scored.
						Program.SearchStart = Program.n_hoda+1;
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
						// sRes is restored because OptimizeLayout overwrites it.
						Program.sRes = Program.sRes_tmp;
					}
					cardPos+=(sbyte)PABCSystem.PABCSystem.Length(Program.Rasklad[hand].NullBasedArray[currentSuit-1]);
					currentSuit++;
				}
				if (@bool)
				{
					int restIndex, restEnd;
					// When the loop ended before suit 4 (following suit), the flags for the
					// remaining suits are cleared.
					if (currentSuit<=4)
					 for (restIndex = cardPos-1, 
					 restEnd=Program.numberofkarta.NullBasedArray[hand-1]-1; 
					 restIndex<=restEnd; restIndex++) Program.optimkartaNum[restIndex] = false;
					cardPos = 1;
					// Repaints in the same suit and card order used for optimkartaNum, indexing
					// Karta by the card's value and suit.
					for (int paintSuit=1; paintSuit<=4; paintSuit++)
					if (PABCSystem.PABCSystem.Length(Program.Rasklad[hand].NullBasedArray[paintSuit-1])>0)
					{
						int paintCard, paintCardEnd=PABCSystem.PABCSystem.Length(Program.Rasklad[hand].NullBasedArray[paintSuit-1])-1;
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
		/// <summary>
		/// Moves card n of Rasklad_20 (suit in slot 0, value in slot 1) from hand r2 to hand r3 by
		/// shifting it out of r2's suit array, appending it to r3's, and calling FormRasklad on
		/// r3's suit. The card must be in r2's suit, since the search has no bound.
		/// </summary>
		public static void changeKarta(sbyte n, sbyte r2, sbyte r3)
		{
			sbyte pos=0;
			while (Program.Rasklad[r2].NullBasedArray[Program.Rasklad_20[(int)n].NullBasedArray[0]-1][(int)pos] != Program.Rasklad_20[(int)n].NullBasedArray[1]) pos++;
			sbyte shift, shiftEnd=(sbyte)(PABCSystem.PABCSystem.Length(Program.Rasklad[r2].NullBasedArray[Program.Rasklad_20[(int)n].NullBasedArray[0]-1])-2);
			for (shift=pos; shift<=shiftEnd; shift++) Program.Rasklad[r2].NullBasedArray[Program.Rasklad_20[(int)n].NullBasedArray[0]-1][(int)shift] = Program.Rasklad[r2].NullBasedArray[Program.Rasklad_20[(int)n].NullBasedArray[0]-1][shift+1];
			System.Array.Resize(ref Program.Rasklad[r2].NullBasedArray[Program.Rasklad_20[(int)n].NullBasedArray[0]-1], PABCSystem.PABCSystem.Length(Program.Rasklad[r2].NullBasedArray[Program.Rasklad_20[(int)n].NullBasedArray[0]-1])-1);
			System.Array.Resize(ref Program.Rasklad[r3].NullBasedArray[Program.Rasklad_20[(int)n].NullBasedArray[0]-1], PABCSystem.PABCSystem.Length(Program.Rasklad[r3].NullBasedArray[Program.Rasklad_20[(int)n].NullBasedArray[0]-1])+1);
			Program.Rasklad[r3].NullBasedArray[Program.Rasklad_20[(int)n].NullBasedArray[0]-1][PABCSystem.PABCSystem.Length(Program.Rasklad[r3].NullBasedArray[Program.Rasklad_20[(int)n].NullBasedArray[0]-1])-1] = Program.Rasklad_20[(int)n].NullBasedArray[1];
			FormRasklad(r3, Program.Rasklad_20[(int)n].NullBasedArray[0]);
		}
		/// <summary>
		/// Walks through splits of cards between hands 2 and 3 by recursing over levels n up to 9.
		/// At level 9, every split is solved with each hand leading, and the sums and histograms of
		/// sRes are accumulated in summsRes and summcount.
		/// </summary>
		public static void VseRaskl(sbyte n)
		{
			sbyte offset = default(sbyte), firstMove;
			int count;
			for (count=0; count<=Program.u.NullBasedArray[n]; count++)
			{
				if (n<9)
				{
					Program.num.NullBasedArray[n-0] = (sbyte)count;
					if (count>0)
					{
						// Each extra step at this level lowers the limits u for the deeper levels.
						// The last step at this level restores them to u[n].
						for (int later=n+1; later<=9; later++) Program.u.NullBasedArray[later-0] = (sbyte)(Program.u.NullBasedArray[later-0]-1);
					}
					VseRaskl((sbyte)(n+1));
				}
				else
				{
					for (int player=1; player<=3; player++)
					{
						Program.cheyhod = player;
						Program.chh.NullBasedArray[0] = (sbyte)player;
						Program.SearchStart = 1;
						Program.Resbool=false;
						transpRasklad(true);
						OptimizeLayout(1);
						Program.summsRes.NullBasedArray[player-1]=Program.summsRes.NullBasedArray[player-1]+Program.sRes;
						Program.summcount.NullBasedArray[player-1].NullBasedArray[Program.sRes-0] = Program.summcount.NullBasedArray[player-1].NullBasedArray[Program.sRes-0]+1;
						if (player==1)
						{
							firstMove = 0;
							// For hand 1, each distinct opening card is also scored, skipping a
							// card whose value is 1 below the previous card's. firstMove counts
							// those openings to index summsResF and summcountF.
							for (int suit=1; suit<=4; suit++)
							{
								int card, lastCard=PABCSystem.PABCSystem.Length(Program.Rasklad[1].NullBasedArray[suit-1])-1;
								for (card=0; card<=lastCard; card++) if (card==0 || Program.Rasklad[1].NullBasedArray[suit-1][card-1] - Program.Rasklad[1].NullBasedArray[suit-1][card]>1)
								{
									MakeMove(1, (sbyte)suit, (sbyte)(card+1), false);
									Program.Resbool=false;
									Program.SearchStart = 2;
									OptimizeLayout(2);
									Program.summsResF[firstMove]=Program.summsResF[firstMove]+Program.sRes;
									Program.summcountF[firstMove].NullBasedArray[Program.sRes-0] = Program.summcountF[firstMove].NullBasedArray[Program.sRes-0]+1;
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
				// After each step one card goes from hand 2 to hand 3 and another comes back.
				// offset is fixed at count 0 as num[0]+…+num[n-1]. For example, with offset 2 and
				// count 1, card 12 moves to hand 3 and card 13 moves back.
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
					for (int later=n+1; later<=9; later++) Program.u.NullBasedArray[later-0] = Program.u.NullBasedArray[n-0];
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
				// Arrow 0 shows when KartaCoords for the card is above 0, or when snos has fewer
				// than 2 entries.
				if (Program.KartaCoords[xx].NullBasedArray[yy-1]>0 || PABCSystem.PABCSystem.Length(snos)<2)
				{
					Program.movearrow.NullBasedArray[0].ToFront();
					Program.movearrow.NullBasedArray[0].Visible=true;
				}
				// Arrow h appears for hand h only when the card is not already in that hand and
				// the hand holds fewer than 10 cards.
				for (int hand=1; hand<=3; hand++)
				if (Program.KartaCoords[xx].NullBasedArray[yy-1]!=hand && Program.numberofkarta.NullBasedArray[hand-1] < 10)
				{
					Program.movearrow.NullBasedArray[hand-0].ToFront();
					Program.movearrow.NullBasedArray[hand-0].Visible=true;
				}
			}
			else
			{
				for (int arrow=0; arrow<=3; arrow++) Program.movearrow.NullBasedArray[arrow].Visible=false;
			}
		}
	}
}
