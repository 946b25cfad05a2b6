using System;
using System.Collections.Generic;
using System.Drawing;
using pref6.CardGame;

// A plain full search of a Preferans deal, to check the program's solver against: every legal card
// is tried but for cards of a hand that only dead cards part (they play alike).
// A card is a bit: 8 * (suit - 1) + rank - 1; players 1..3 = S, W, E.
public static class Search
{
  public static uint Mask(string cards)
  {
    uint m = 0;
    foreach (var c in App.Cards(cards)) m |= 1u << (8 * (c.suit - 1) + c.rank - 1);
    return m;
  }

  // the declarer's tricks with best play on both sides from the first lead
  public static int Tricks(uint[] hands, int leader, int trump, bool miser, int declarer)
  {
    // The hands are cloned because Play removes and restores cards in h as it searches.
    var s = new Game { trump = trump, miser = miser, declarer = declarer, h = (uint[])hands.Clone() };
    return s.Solve(leader);
  }

  // the same once the leader has led the card lead
  public static int Tricks(uint[] hands, int leader, int trump, bool miser, int declarer, int lead)
  {
    var s = new Game { trump = trump, miser = miser, declarer = declarer, h = (uint[])hands.Clone() };
    // The led card leaves the hand, and search goes on at the second seat with it on the table.
    s.h[leader - 1] &= ~(1u << lead);
    return s.Play(leader, 1, new[] { lead, 0, 0 });
  }

  class Game
  {
    public int trump, declarer;
    public bool miser;
    public uint[] h;
    readonly Dictionary<(uint, uint, uint, int), int> memo = new Dictionary<(uint, uint, uint, int), int>();

    public int Solve(int leader)
    {
      // With no cards left, no more tricks can be taken.
      if ((h[0] | h[1] | h[2]) == 0) return 0;
      // A key made of the hands plus the leader is only valid at the start of a trick, when the
      // table is empty.
      var key = (h[0], h[1], h[2], leader);
      int r;
      if (!memo.TryGetValue(key, out r)) memo[key] = r = Play(leader, 0, new int[3]);
      return r;
    }

    public int Play(int leader, int k, int[] table)
    {
      if (k == 3)
      {
        int w = 0;
        for (int j = 1; j < 3; j++)
          if (table[j] / 8 == table[w] / 8 ? table[j] > table[w] : table[j] / 8 == trump - 1) w = j;
        int winner = (leader - 1 + w) % 3 + 1;
        return (winner == declarer ? 1 : 0) + Solve(winner);
      }
      int p = (leader - 1 + k) % 3 + 1;
      uint legal = h[p - 1];
      // A player must follow suit. Without the led suit, a player must trump if holding one.
      // Otherwise any card may be played.
      if (k > 0 && (legal & Suit(table[0] / 8)) != 0) legal &= Suit(table[0] / 8);
      else if (k > 0 && trump > 0 && (legal & Suit(trump - 1)) != 0) legal &= Suit(trump - 1);
      // The declarer maximises the trick count and the defenders minimise it. A miser reverses
      // both sides.
      bool max = (p == declarer) != miser;
      int best = max ? -1 : 99;
      for (int c = 0; c < 32; c++)
        if ((legal >> c & 1) != 0 && !Alike(p, c, table, k))
        {
          // h is shared down the recursion, so the card has to go back before the next try.
          h[p - 1] &= ~(1u << c);
          table[k] = c;
          int v = Play(leader, k + 1, table);
          h[p - 1] |= 1u << c;
          best = max ? Math.Max(best, v) : Math.Min(best, v);
        }
      return best;
    }

    static uint Suit(int s) => 0xFFu << (8 * s);

    // a higher card of the same hand and suit with only dead cards between
    bool Alike(int p, int c, int[] table, int k)
    {
      // The walk stops at the suit boundary, where d % 8 == 0.
      for (int d = c + 1; d % 8 != 0; d++)
      {
        if ((h[p - 1] >> d & 1) != 0) return true;
        // A card still in any hand, or played earlier in this trick, separates the two cards, so
        // they are not alike.
        if (((h[0] | h[1] | h[2]) >> d & 1) != 0 || Array.IndexOf(table, d, 0, k) >= 0) return false;
      }
      return false;
    }
  }

  // the program's own solver on the same deal, as the loop runs it for a cell of the table
  public static int Solver(uint[] hands, int leader, int trump, bool miser, int declarer)
  {
    // The solver reads and writes Program's globals. These are kept here and put back afterwards.
    int[] kept = { Program.TrumpSuit, Program.Declarer, Program.cheyhod };
    bool keptMiser = Program.Miser;
    for (int p = 1; p <= 3; p++)
      for (int suit = 1; suit <= 4; suit++)
      {
        var ranks = new List<sbyte>();
        // Ranks go into each suit from high to low.
        for (int rank = 8; rank >= 1; rank--)
          if ((hands[p - 1] >> (8 * (suit - 1) + rank - 1) & 1) != 0) ranks.Add((sbyte)rank);
        Program.Rasklad.NullBasedArray[p - 1].NullBasedArray[suit - 1] = ranks.ToArray();
      }
    // The table is emptied before and after, so this run starts from an empty Program.table and
    // leaves one behind.
    ClearTable();
    Program.TrumpSuit = trump;
    Program.Miser = miser;
    Program.Declarer = declarer;
    Program.cheyhod = leader;
    Program.n_hoda = 1;
    Program.DeclarerTricks = Program.Defender1Tricks = Program.Defender2Tricks = 0;
    Program.PlayedCards = new Point[0];
    Program.chh.NullBasedArray[0] = (sbyte)leader;
    Program.SearchStart = 1;
    Program.Resbool = false;
    Program.transpRasklad(true);
    Program.OptimizeLayout(1);
    for (int p = 1; p <= 3; p++)
      for (int suit = 1; suit <= 4; suit++)
        Program.Rasklad.NullBasedArray[p - 1].NullBasedArray[suit - 1] = new sbyte[0];
    ClearTable();
    Program.TrumpSuit = kept[0];
    Program.Declarer = kept[1];
    Program.cheyhod = kept[2];
    Program.Miser = keptMiser;
    return Program.sRes;
  }

  static void ClearTable()
  {
    // Entries 0 through 2,000,000 are all visited.
    for (int k = 0; k <= 2000000; k++)
      if (Program.table[k].Length > 0) Program.table[k] = new sbyte[0];
  }
}
