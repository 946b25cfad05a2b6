/*
 * Produces the candidate moves for one step n_hd of play. numberTrueKart fills TrueKarta[n_hd - 1]
 * with (suit, 1-based position in hand) pairs for the player who must move. It works from the
 * shared hands in Rasklad, the cards already in the trick in PlayedCards, the leader cheyhod and
 * TrumpSuit. Within a suit it lists the starting card and then only those cards that some other
 * card, held or just played, separates from the card before them, using factofmasti and its
 * vsestarsh wrappers. A false IsMoveSafe narrows a suit to its last card, and numberTrueKart reads
 * the SuitOrder that transpRasklad writes.
 */
using System;

namespace pref6.CardGame
{
public partial class Program
{
/// <summary>
/// Returns false, so the caller lists only the last card of suit mas, when player vyhk holds two or
/// more cards of mas and one of the per-position conditions below holds; with fewer cards it
/// returns true. i0 is the declarer, i1 the player after him and i2 the one after that. n_hd % 3
/// gives the place in the trick: 1 leads, 2 plays second, 0 plays third.
/// </summary>
public static bool IsMoveSafe(sbyte n_hd,sbyte vyhk,sbyte mas)
{
  sbyte i0,i1,i2;
  bool f;
  f = true;

  i0 = (sbyte )Declarer;
  // For Declarer 1, 2, 3 this gives i1 = 2, 3, 1 and i2 = 3, 1, 2, so i0, i1, i2 is the order of
  // play starting at the declarer.
  i1 = (sbyte )(Declarer % 3 + 1);
  i2 = (sbyte )((Declarer + 1) % 3 + 1);

  // This test also guarantees that Rasklad[i0][mas-1][0] exists wherever the branches below index
  // it for the declarer.
  if (PABCSystem.PABCSystem.Length(Rasklad[vyhk].NullBasedArray[mas-1]) > 1)
  {
    switch (n_hd % 3)
    {
    case 1:
      // && binds tighter than ||. In a trump game this is false when the other defender (either
      // one if the declarer leads) is void in mas but holds trumps. In any game it is false when
      // the declarer leads and a defender's last entry in mas is larger than the declarer's first
      // entry.
      if ((TrumpSuit > 0) && ( (vyhk == i0) && ( (PABCSystem.PABCSystem.Length(Rasklad[i1].NullBasedArray[mas-1]) == 0) && (PABCSystem.PABCSystem.Length(Rasklad[i1].NullBasedArray[TrumpSuit-1]) > 0)
                               || (PABCSystem.PABCSystem.Length(Rasklad[i2].NullBasedArray[mas-1]) == 0) && (PABCSystem.PABCSystem.Length(Rasklad[i2].NullBasedArray[TrumpSuit-1]) > 0) )
                  || (vyhk == i1) && (PABCSystem.PABCSystem.Length(Rasklad[i2].NullBasedArray[mas-1]) == 0) && (PABCSystem.PABCSystem.Length(Rasklad[i2].NullBasedArray[TrumpSuit-1]) > 0)
                  || (vyhk == i2) && (PABCSystem.PABCSystem.Length(Rasklad[i1].NullBasedArray[mas-1]) == 0) && (PABCSystem.PABCSystem.Length(Rasklad[i1].NullBasedArray[TrumpSuit-1]) > 0) )
                  || (vyhk == i0) && ( (PABCSystem.PABCSystem.Length(Rasklad[i1].NullBasedArray[mas-1]) > 0) && (Rasklad[i1].NullBasedArray[mas-1][PABCSystem.PABCSystem.Length(Rasklad[i1].NullBasedArray[mas-1])-1] > Rasklad[i0].NullBasedArray[mas-1][0])
                  || (PABCSystem.PABCSystem.Length(Rasklad[i2].NullBasedArray[mas-1]) > 0) && (Rasklad[i2].NullBasedArray[mas-1][PABCSystem.PABCSystem.Length(Rasklad[i2].NullBasedArray[mas-1])-1] > Rasklad[i0].NullBasedArray[mas-1][0]) ))
               f = false;

               break;
    case 2:
      // The lead card is PlayedCards[n_hd - 2]. Following suit, the declarer gets false if i1, who
      // plays third, can ruff, or if the lead card or i1's last mas entry exceeds his first entry.
      // On another suit he gets false unless mas is trump, i1 is void in the lead suit, holds mas
      // and i1's last entry is not above that first entry. The length test before each index keeps
      // it in range. Defender i1 gets false when i2 can ruff mas.
      if ((vyhk == i0) && ( (PlayedCards[n_hd - 2].Y == mas) && ( (TrumpSuit > 0) && (PABCSystem.PABCSystem.Length(Rasklad[i1].NullBasedArray[mas-1]) == 0) && (PABCSystem.PABCSystem.Length(Rasklad[i1].NullBasedArray[TrumpSuit-1]) > 0)
                                                       || (PlayedCards[n_hd - 2].X > Rasklad[i0].NullBasedArray[mas-1][0]) || (PABCSystem.PABCSystem.Length(Rasklad[i1].NullBasedArray[mas-1]) > 0) && (Rasklad[i1].NullBasedArray[mas-1][PABCSystem.PABCSystem.Length(Rasklad[i1].NullBasedArray[mas-1])-1] > Rasklad[i0].NullBasedArray[mas-1][0]) )
                || (PlayedCards[n_hd - 2].Y != mas) && ( (mas != TrumpSuit) || (PABCSystem.PABCSystem.Length(Rasklad[i1].NullBasedArray[PlayedCards[n_hd - 2].Y-1]) > 0) || (PABCSystem.PABCSystem.Length(Rasklad[i1].NullBasedArray[mas-1]) == 0) || (Rasklad[i1].NullBasedArray[mas-1][PABCSystem.PABCSystem.Length(Rasklad[i1].NullBasedArray[mas-1])-1] > Rasklad[i0].NullBasedArray[mas-1][0]) ) )
          || (vyhk == i1) && (TrumpSuit > 0) && (PABCSystem.PABCSystem.Length(Rasklad[i2].NullBasedArray[mas-1]) == 0) && (PABCSystem.PABCSystem.Length(Rasklad[i2].NullBasedArray[TrumpSuit-1]) > 0))
                f = false;
      break;
    case 0:
      // PlayedCards[n_hd - 3] is the lead and [n_hd - 2] the second card. Following suit, the
      // declarer gets false if the second card trumped a plain lead or either played mas card
      // exceeds his first entry. On another suit he gets false unless mas is trump, the second
      // card is off the lead suit and not above that entry. i2, playing after the declarer and i1,
      // gets false when i1's card was a trump, mas is plain and i1 holds no mas.
      if ((vyhk == i0) && ( (PlayedCards[n_hd - 3].Y == mas) && ( (TrumpSuit > 0) && (mas != TrumpSuit) && (PlayedCards[n_hd - 2].Y == TrumpSuit) || (PlayedCards[n_hd - 3].X > Rasklad[i0].NullBasedArray[mas-1][0]) || (PlayedCards[n_hd - 2].Y == mas) && (PlayedCards[n_hd - 2].X > Rasklad[i0].NullBasedArray[mas-1][0]) )
                  || (PlayedCards[n_hd - 3].Y != mas) && ( (mas != TrumpSuit) || (PlayedCards[n_hd - 2].Y == PlayedCards[n_hd - 3].Y) || (PlayedCards[n_hd - 2].X > Rasklad[i0].NullBasedArray[mas-1][0]) ) )
          || (vyhk == i2) && (PlayedCards[n_hd - 2].Y == TrumpSuit) && (mas != TrumpSuit) && (PABCSystem.PABCSystem.Length(Rasklad[i1].NullBasedArray[mas-1]) == 0))
                f = false;
      break;
    }
  }
  return f;
}

/// <summary>
/// Returns true when a card of suit mas with value strictly between min and max separates two of
/// vyhk's cards. It looks first in the hands of the two other players, then among cards already in
/// the trick. Trick cards are checked only when vyhk plays second or third, since cheyhod equals i2
/// or i1 only then; a leader's call never reads PlayedCards.
/// </summary>
public static bool factofmasti(sbyte n_hd,sbyte vyhk, sbyte mas, sbyte min, sbyte max)
{
  sbyte i1,i2,i;
  bool f;
  // i1 is the player after vyhk and i2 the one after i1, so i2 is the player before vyhk.
  i1 = (sbyte)(vyhk % 3 + 1);
  i2 = (sbyte)((vyhk + 1) % 3 + 1);
  f = false;
  if (PABCSystem.PABCSystem.Length(Rasklad[i1].NullBasedArray[mas-1]) > 0)
    for (i = 0; i < PABCSystem.PABCSystem.Length(Rasklad[i1].NullBasedArray[mas-1]) && !f; i++)
      if ((Rasklad[i1].NullBasedArray[mas-1][i] > min) && (Rasklad[i1].NullBasedArray[mas-1][i] < max)) f = true;

  if ((!f) && (PABCSystem.PABCSystem.Length(Rasklad[i2].NullBasedArray[mas-1]) > 0))
    for (i = 0 ; i < PABCSystem.PABCSystem.Length(Rasklad[i2].NullBasedArray[mas-1]) && !f; i++)
      if ((Rasklad[i2].NullBasedArray[mas-1][i] > min) && (Rasklad[i2].NullBasedArray[mas-1][i] < max)) f = true;

  // i2 led, so vyhk plays second. The lead card counts if it is mas and in range, unless i1, still
  // to play, has a last mas entry above max or is void in mas with trumps.
  if (!f && (i2 == cheyhod))
    if (PlayedCards[n_hd - 2].Y == mas && PlayedCards[n_hd - 2].X > min && PlayedCards[n_hd - 2].X < max && !((PABCSystem.PABCSystem.Length(Rasklad[i1].NullBasedArray[mas - 1]) > 0 && Rasklad[i1].NullBasedArray[mas - 1][PABCSystem.PABCSystem.Length(Rasklad[i1].NullBasedArray[mas - 1]) - 1] > max) || (PABCSystem.PABCSystem.Length(Rasklad[i1].NullBasedArray[mas - 1]) == 0 && TrumpSuit > 0 && PABCSystem.PABCSystem.Length(Rasklad[i1].NullBasedArray[TrumpSuit - 1]) > 0)))
      f = true;

  // i1 led, so vyhk plays third. The second card counts if in range and the lead is not a mas card
  // above max. The lead counts if in range and the second card is neither a mas card above max nor
  // a trump on another suit.
  if ((!f) && (i1 == cheyhod))
    if ((PlayedCards[n_hd - 2].Y == mas) && (PlayedCards[n_hd - 2].X > min) && (PlayedCards[n_hd - 2].X < max) && !((PlayedCards[n_hd - 3].Y == mas) && (PlayedCards[n_hd - 3].X > max))
        || (PlayedCards[n_hd - 3].Y == mas) && (PlayedCards[n_hd - 3].X > min) && (PlayedCards[n_hd - 3].X < max) && !((PlayedCards[n_hd - 2].Y == mas) && (PlayedCards[n_hd - 2].X > max) || (PlayedCards[n_hd - 2].Y != mas) && (PlayedCards[n_hd - 2].Y == TrumpSuit)))
      f = true;
    return f;
}

// whether the declarer must try lower cards of suit mas after the top one: not when they are all
// higher ("все старшие") than every other card of it in play, for then they are alike
public static bool vsestarsh1(sbyte n_hd, sbyte mas)
{
  sbyte[] h = Rasklad[Declarer].NullBasedArray[mas - 1];
  // The declarer's last entry is passed as min and 9 as max, asking whether any other card of mas,
  // held or in the trick, lies between them.
  return factofmasti(n_hd, (sbyte)Declarer, mas, h[h.Length - 1], 9);
}

// whether a defender vyhk must try his card i of suit mas (1-based) after the card above it: whenever
// a card of another player parts the two (factofmasti). He cannot skip more than the declarer: who of
// the two defenders takes a trick decides who leads next, so a card of his partner's parts them as
// one of the declarer's does, and a full search finds tricks lost to any further cut.
public static bool vsestarsh2(sbyte n_hd, sbyte vyhk, sbyte mas, sbyte i)
{
  sbyte[] h = Rasklad[vyhk].NullBasedArray[mas - 1];
  // i is 1-based, so h[i - 1] is card i and h[i - 2] the entry before it. numberTrueKart passes
  // its index + 1, so this is the pair its gap test has just examined.
  return factofmasti(n_hd, vyhk, mas, h[i - 1], h[i - 2]);
}

/// <summary>
/// Computes SuitOrder, the order in which suits are tried, from the pattern of each suit rather
/// than its values. Each suit's cards from all three players are copied into strmas and renumbered
/// 1..n. The trump suit, if anyone holds trumps, goes to the front, and the other rows are sorted
/// in descending order, so suits with equal renumbered rows end up next to each other.
/// </summary>
public static void transpRasklad(bool vis) 
{
    sbyte i,t,A;
    bool f;
    bool p;
    int mas;
    p = false;
    for (mas = 1; mas <= 4; mas++)
    {
      // The row holds every card of the suit still in the three hands, copied seat by seat in each
      // player's array order.
      Array.Resize(ref strmas[mas - 1], PABCSystem.PABCSystem.Length(Rasklad[1].NullBasedArray[mas - 1]) + PABCSystem.PABCSystem.Length(Rasklad[2].NullBasedArray[mas - 1]) + PABCSystem.PABCSystem.Length(Rasklad[3].NullBasedArray[mas - 1]));
      i = 0;
      // SuitOrder starts as 1..4 and is swapped in step with strmas, so each slot names the suit
      // its strmas row came from.
      SuitOrder[mas - 1] = (sbyte)mas;
      for (int v = 1; v <= 3; v++)
        for (int y = 0; y <= PABCSystem.PABCSystem.Length(Rasklad[v].NullBasedArray[mas - 1]) - 1; y++)
        {
          strmas[mas - 1][i] = Rasklad[v].NullBasedArray[mas - 1][y]; i++;
        }

      // Step ii finds the smallest value not below ii and writes ii there, which renumbers values
      // 1..n in the same relative order. Example [7, 3, 5]: ii = 1 takes 3 to give [7, 1, 5], ii =
      // 2 takes 5 to give [7, 1, 2], and ii = 3 takes 7 to give [3, 1, 2]. The while loop needs
      // distinct values of at least 1, or it can run past the end.
      for (int ii = 1; ii <= PABCSystem.PABCSystem.Length(strmas[mas - 1]); ii++)
      {
        t = 0;
        while (strmas[mas - 1][t] < ii)
        {
          t++;
        }

        A = strmas[mas - 1][t];
        if (strmas[mas - 1][t] > ii)
        {
          for (int i0 = t + 1; i0 <= PABCSystem.PABCSystem.Length(strmas[mas - 1]) - 1; i0++)
          {
            if (strmas[mas - 1][i0] >= ii)
            {
              if (strmas[mas - 1][i0] < A) t = (sbyte)i0;
              A = Math.Min(A, strmas[mas - 1][i0]);
            }
          }
        }
        
        strmas[mas - 1][t] = (sbyte)ii;
      }
      // p records that trumps are still held, which moves the trump row to the front below.
      if (mas == TrumpSuit && PABCSystem.PABCSystem.Length(strmas[mas - 1]) > 0)
      {
        strmas[mas - 1][0] = (sbyte)(strmas[mas - 1][0] + 8);
        p = true;
      }
      
    }

    // Adjacent swaps carry the trump row from position TrumpSuit - 1 to 0. For example, TrumpSuit
    // 3 swaps rows 1,2 and then 0,1. t = 2 then keeps row 0 out of the sort.
    if (p)
    {
      t = 2;
      for (int k = TrumpSuit - 1; k >= 1; k--)
      {
        Array.Reverse(SuitOrder, k-1, 2);
        Array.Reverse(strmas, k-1, 2);
      }
    }
    else t = 1;
    
    // A bubble sort over rows t - 1..3 whose 4 - t passes suffice for 3 or 4 rows. A pair swaps
    // when the later row is larger at its first differing entry, or when it equals the earlier
    // row's prefix and is longer.
    for (int d = t; d <= 3; d++)
      for (int k = t; k <= 3; k++)
      {
        mas = 0;
        f = true;
        // mas is reused here as the position being compared; the Min bound keeps both indexings in
        // range.
        while ((mas < Math.Min(PABCSystem.PABCSystem.Length(strmas[k]), PABCSystem.PABCSystem.Length(strmas[k - 1]))) && f)
        {
          if (strmas[k][mas] != strmas[k - 1][mas]) f = false; else mas++;
        }

        if (f)
        {
          if (PABCSystem.PABCSystem.Length(strmas[k]) > PABCSystem.PABCSystem.Length(strmas[k - 1]))
          {
            Array.Reverse(SuitOrder, k-1, 2);
            Array.Reverse(strmas, k-1, 2);
          }
        }
        else if (strmas[k][mas] > strmas[k - 1][mas])
        {
           Array.Reverse(SuitOrder, k-1, 2);
           Array.Reverse(strmas, k-1, 2);
        }
      }
      
    // SuitOrder changes either way; OrderHistory gets a copy at index n_hoda / 3 only when vis is
    // set.
    if (vis)
      for (A = 1; A <= 4; A++)
      {
        OrderHistory.NullBasedArray[n_hoda / 3].NullBasedArray[A-1] = SuitOrder[A-1];
      }
}

/// <summary>
/// Fills TrueKarta[n_hd - 1] with SByteRow2 rows holding a suit in [0] and a 1-based position in
/// the mover's suit array in [1]. The leader may play any suit he holds, scanned in SuitOrder. A
/// follower is held to the lead suit, else trumps, else any suit. TryHigherCards and shift are
/// shared fields reset for each suit examined.
/// </summary>
public static void numberTrueKart(sbyte n_hd) 
{
  bool hod3b;
  bool hod3bb;
  sbyte pl = 0, min = 0, max;
  sbyte k2,k3,i;
  int A;
  bool p = false;

  // hod3b stays false and hod3bb true throughout, so in the tests below hod3b opens no gate and
  // hod3bb ends no loop.
  hod3b = false;
  hod3bb = true;
  TryHigherCards = true;
  shift = 0;
  switch (n_hd % 3)
  {
    case 1:

      k3 = 0;
      for (int mas = 1; mas <= 4; mas++)
      {
         i = 1;
         if (PABCSystem.PABCSystem.Length(Rasklad[cheyhod].NullBasedArray[SuitOrder[mas - 1] - 1]) > 0)
         {
           // Outside Miser, a suit that is not safe gets shift = count - 1, so i lands on the last
           // card and the scan below is skipped. With 3 cards, i = 3 and only (suit, 3) is listed.
           if (!Miser && !IsMoveSafe(n_hd, (sbyte)cheyhod, SuitOrder[mas - 1]))
           {
             TryHigherCards = false;
             shift = PABCSystem.PABCSystem.Length(Rasklad[cheyhod].NullBasedArray[SuitOrder[mas - 1] - 1]) - 1;
           }
            else
           {
             TryHigherCards = true;
             shift = 0;
           }
  
           i += (sbyte)shift;
           k3++;
           A = 0;
           if (TrueKarta.NullBasedArray[n_hd - 1] != null)
             A = TrueKarta.NullBasedArray[n_hd - 1].Length;
           // Growing by one keeps earlier rows, and the new null slot gets a fresh SByteRow2. The
           // first Resize of a call, to length 1, drops rows left by an earlier call for the same
           // step.
           Array.Resize(ref TrueKarta.NullBasedArray[n_hd - 1], k3);
           for (int i0 = A; i0 < k3; i0++)
           {
             if (TrueKarta.NullBasedArray[n_hd - 1][i0] == null) TrueKarta.NullBasedArray[n_hd - 1][i0] = new SByteRow2();
           }

           TrueKarta.NullBasedArray[n_hd - 1][k3 - 1].NullBasedArray[0] = SuitOrder[mas - 1];
           TrueKarta.NullBasedArray[n_hd - 1][k3 - 1].NullBasedArray[1] = i;

           p = true;
           
           // The declarer scans past his first card only when vsestarsh1 finds another card above
           // his last; defenders always scan. A further card is listed when it is more than 1
           // below the one before and factofmasti finds another card in that gap. Example: a hand
           // of 8, 7, 4, 2 with 5 and 3 held elsewhere lists positions 1, 3 and 4; 7 is skipped
           // because it is adjacent to 8.
           if (TryHigherCards && (cheyhod != Declarer || hod3b || vsestarsh1(n_hd, SuitOrder[mas - 1])))
             for (; i < PABCSystem.PABCSystem.Length(Rasklad[cheyhod].NullBasedArray[SuitOrder[mas - 1] - 1]) && hod3bb && p; i++)
             {
                 if ((Rasklad[cheyhod].NullBasedArray[SuitOrder[mas - 1] - 1][i - 1] - Rasklad[cheyhod].NullBasedArray[SuitOrder[mas - 1] - 1][i]) > 1 && hod3bb && factofmasti(n_hd, (sbyte)cheyhod, SuitOrder[mas - 1], Rasklad[cheyhod].NullBasedArray[SuitOrder[mas - 1] - 1][i], Rasklad[cheyhod].NullBasedArray[SuitOrder[mas - 1] - 1][i - 1]))
                 {
                     // For a defender vsestarsh2 is asked too, and a false answer clears p, ending
                     // the scan of this suit.
                     if (cheyhod == Declarer || hod3b || vsestarsh2(n_hd, (sbyte)cheyhod, SuitOrder[mas - 1], (sbyte)(i + 1)))
                     {
                         k3++;
                         A = 0;
                         if (TrueKarta.NullBasedArray[n_hd - 1] != null)
                            A = TrueKarta.NullBasedArray[n_hd - 1].Length;
                         Array.Resize(ref TrueKarta.NullBasedArray[n_hd - 1], k3);
                         for (int i0 = A; i0 < k3; i0++)
                         {
                           if (TrueKarta.NullBasedArray[n_hd - 1][i0] == null) TrueKarta.NullBasedArray[n_hd - 1][i0] = new SByteRow2();
                         }
                         TrueKarta.NullBasedArray[n_hd - 1][k3 - 1].NullBasedArray[0] = SuitOrder[mas - 1];
                         TrueKarta.NullBasedArray[n_hd - 1][k3 - 1].NullBasedArray[1] = (sbyte)(i + 1);

                     }
                     else p = false;
                 }
             }
         }
      }
          break;
        // pl is the player after cheyhod. min is reused to hold the suit pl must play: the lead
        // suit, else trumps if he has any. With neither, p is false and every suit is open.
        case 2:
            p = true;

            if (cheyhod == 3) pl = 1; else pl = (sbyte)(cheyhod + 1); 
            min = (sbyte)PlayedCards[n_hd - 2].Y;
            if (PABCSystem.PABCSystem.Length(Rasklad[pl].NullBasedArray[min - 1]) == 0)
            if ( TrumpSuit > 0 && PABCSystem.PABCSystem.Length(Rasklad[pl].NullBasedArray[TrumpSuit - 1]) > 0) min = (sbyte)TrumpSuit;
            else p = false;
         break;

        // pl is the third player, the one before cheyhod (1 gives 3, 2 gives 1, 3 gives 2), and
        // the lead card is PlayedCards[n_hd - 3].
        case 0:
            p = true;
            if (cheyhod == 1)
               pl = 3;
            else pl = (sbyte)(cheyhod - 1);
            min = (sbyte)PlayedCards[n_hd - 3].Y;
            if (PABCSystem.PABCSystem.Length(Rasklad[pl].NullBasedArray[min-1]) == 0)
            if ( TrumpSuit > 0 && PABCSystem.PABCSystem.Length(Rasklad[pl].NullBasedArray[TrumpSuit-1]) > 0) min =(sbyte) TrumpSuit;
            else p = false;
         break;
  }

      if (n_hd % 3 != 1)
      {
            if (p)
            {
              // max is reused as the 1-based position in pl's cards of suit min, and k2 counts the
              // rows listed.
              k2 = 1;
              max = 1;

              if (!Miser && !IsMoveSafe(n_hd, pl, min))
              {
                TryHigherCards = false;
                shift = PABCSystem.PABCSystem.Length(Rasklad[pl].NullBasedArray[min - 1]) - 1;
              }
              else
              {
                TryHigherCards = true;
                shift = 0;
              }

              max += (sbyte)shift;
              A = 0;
              if (TrueKarta.NullBasedArray[n_hd - 1] != null)
                      A = TrueKarta.NullBasedArray[n_hd-1].Length;
                 Array.Resize(ref TrueKarta.NullBasedArray[n_hd - 1],k2);
                 for (int i0 = A; i0 < k2; i0++) 
                 {
                          if(TrueKarta.NullBasedArray[n_hd - 1][i0] == null) TrueKarta.NullBasedArray[n_hd - 1][i0] = new SByteRow2();
                 }


              TrueKarta.NullBasedArray[n_hd-1][k2 - 1].NullBasedArray[0] = min;
              TrueKarta.NullBasedArray[n_hd-1][k2 - 1].NullBasedArray[1] = max;
              p = true;

              // This is the same gap scan as for the leader, run over pl's cards of the forced
              // suit min.
              if (TryHigherCards && (pl != Declarer || hod3b || vsestarsh1(n_hd, min)))
              {
                 for (; max < PABCSystem.PABCSystem.Length(Rasklad[pl].NullBasedArray[min - 1]) && hod3bb && p; max++)
                 {
                            if ((Rasklad[pl].NullBasedArray[min - 1][max - 1] - Rasklad[pl].NullBasedArray[min - 1][max]) > 1 && hod3bb && factofmasti(n_hd, pl, min, Rasklad[pl].NullBasedArray[min - 1][max], Rasklad[pl].NullBasedArray[min - 1][max - 1]))
                             {
                                    if (pl == Declarer || hod3b || vsestarsh2(n_hd, pl, min, (sbyte)(max + 1)))
                                    {
                                             k2++;
                                             A = 0;
                                         if (TrueKarta.NullBasedArray[n_hd - 1] != null)
                                                  A = TrueKarta.NullBasedArray[n_hd-1].Length;
                                             Array.Resize(ref TrueKarta.NullBasedArray[n_hd-1],k2);
                                             for (int i0 = A; i0 < k2; i0++) {
                                                   if(TrueKarta.NullBasedArray[n_hd - 1][i0] == null) TrueKarta.NullBasedArray[n_hd - 1][i0] = new SByteRow2();
                                             }

                                              TrueKarta.NullBasedArray[n_hd - 1][k2 - 1].NullBasedArray[0] = min;
                                              TrueKarta.NullBasedArray[n_hd - 1][k2 - 1].NullBasedArray[1] = (sbyte)(max + 1);
                                    }
                                    else p = false;
                             }
                 }
              }
            }
            else
            {
              // pl can neither follow nor trump, so every suit he holds is scanned in SuitOrder.
              k3 = 0;

              for (int mas = 1; mas <= 4; mas++)
              {
                  i = 1;
                 if (PABCSystem.PABCSystem.Length(Rasklad[pl].NullBasedArray[SuitOrder[mas - 1] - 1]) > 0)
                   {
                    if (!Miser && !IsMoveSafe(n_hd, pl, SuitOrder[mas - 1]))
                    {
                       TryHigherCards = false;
                       shift = PABCSystem.PABCSystem.Length(Rasklad[pl].NullBasedArray[SuitOrder[mas - 1] - 1]) - 1;
                    }
                    else
                     {
                       TryHigherCards = true;
                       shift = 0;
                     }

                    i += (sbyte)shift;
                    k3++;
                    A = 0;
                    if (TrueKarta.NullBasedArray[n_hd - 1] != null)
                                  A = TrueKarta.NullBasedArray[n_hd-1].Length;
                             Array.Resize(ref TrueKarta.NullBasedArray[n_hd-1],k3);
                             for (int i0 = A; i0 < k3; i0++) {
                                   if(TrueKarta.NullBasedArray[n_hd - 1][i0] == null) TrueKarta.NullBasedArray[n_hd - 1][i0] = new SByteRow2();
                             }
                    TrueKarta.NullBasedArray[n_hd - 1][k3 - 1].NullBasedArray[0] = SuitOrder[mas - 1];
                    TrueKarta.NullBasedArray[n_hd - 1][k3 - 1].NullBasedArray[1] = i;
                    // Unlike the scans above, this one has no p stop and does not consult
                    // vsestarsh2, so every gap that passes the test adds a row.
                    if (TryHigherCards && (pl != Declarer || hod3b || vsestarsh1(n_hd, SuitOrder[mas - 1])))
                      for (; i < PABCSystem.PABCSystem.Length(Rasklad[pl].NullBasedArray[SuitOrder[mas - 1] - 1]); i++)
                      {
                          if ((Rasklad[pl].NullBasedArray[SuitOrder[mas - 1] - 1][i - 1] - Rasklad[pl].NullBasedArray[SuitOrder[mas - 1] - 1][i]) > 1 && hod3bb && factofmasti(n_hd, pl, SuitOrder[mas - 1], Rasklad[pl].NullBasedArray[SuitOrder[mas - 1] - 1][i], Rasklad[pl].NullBasedArray[SuitOrder[mas - 1] - 1][i - 1]))
                          {
                                                  k3++;
                                                  A = 0;
                                                 if (TrueKarta.NullBasedArray[n_hd-1] != null)
                                                          A = TrueKarta.NullBasedArray[n_hd-1].Length;
                                                     Array.Resize(ref TrueKarta.NullBasedArray[n_hd-1],k3);
                                                     for (int i0 = A; i0 < k3; i0++) {
                                                           if(TrueKarta.NullBasedArray[n_hd - 1][i0] == null) TrueKarta.NullBasedArray[n_hd - 1][i0] = new SByteRow2();
                                                     }
                                                 TrueKarta.NullBasedArray[n_hd-1][k3 - 1].NullBasedArray[0] = SuitOrder[mas - 1];
                                                 TrueKarta.NullBasedArray[n_hd-1][k3 - 1].NullBasedArray[1] = (sbyte)(i + 1);

                          }
                      }
                  }
               }
            }
         }
       }
}
}
