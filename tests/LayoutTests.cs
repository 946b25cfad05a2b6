/*
 * Runs two checks on the running program. The first test writes a deal and the all-layouts
 * counters straight into Program's fields and runs VseRaskl at its last level. It then recomputes
 * each of the 11 W/E splits with Search.Tricks and compares the sums and counts. Afterwards it
 * empties the hands and the table and restores the settings it changed. The resize test sets the
 * window's client size and checks that the cards, settings, results table and menu are laid out
 * again.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using pref6.CardGame;
using Xunit;

[Collection("app")]
public class LayoutTests
{
  /// <summary>
  /// Writes a hand straight into Rasklad, highest rank first, as FormRasklad keeps it. A suit with
  /// no cards gets an empty array, not null.
  /// </summary>
  static void Hand(int player, IEnumerable<(int rank, int suit)> cards)
  {
    for (int suit = 1; suit <= 4; suit++)
      Program.Rasklad.NullBasedArray[player - 1].NullBasedArray[suit - 1] =
        cards.Where(c => c.suit == suit).Select(c => (sbyte)c.rank).OrderByDescending(r => r).ToArray();
  }

  /// <summary>
  /// Each card is bit 8 * (suit - 1) + rank - 1: As (8, 1) is bit 7, and 7h (1, 4) is bit 24.
  /// </summary>
  static uint Mask(IEnumerable<(int rank, int suit)> cards) => cards.Aggregate(0u, (m, c) => m | 1u << (8 * (c.suit - 1) + c.rank - 1));

  // VseRaskl entered at the last level of its recursion: W keeps the first 9 of the 20 cards and
  // takes each of the other 11 in turn
  [Fact]
  public void AllLayoutsGatherWhatAFullSearchOfEachSplitGives()
  {
    App.Reset();
    var s = App.Cards("As Ks Qs Ts 8s Ac Qc Ad Kd 7h");
    var discard = App.Cards("7s 7c");
    // The 20 cards outside S's hand and the discard, listed suit by suit with ranks falling. W is
    // given the first 10 and E the last 10.
    var rest = (from suit in Enumerable.Range(1, 4) from rank in Enumerable.Range(1, 8).Reverse()
                where !s.Contains((rank, suit)) && !discard.Contains((rank, suit)) select (rank, suit)).ToList();
    // The cards of S whose next higher rank in the same suit S does not hold: As, Ts, 8s, Ac, Qc,
    // Ad and 7h, which gives 7 first-lead totals.
    var leads = s.Where(c => !s.Contains((c.rank + 1, c.suit))).ToList();
    int[] kept = { Program.TrumpSuit, Program.cheyhod, Program.Declarer };
    Program.TrumpSuit = 1;
    Program.Miser = false;
    Program.Declarer = 1;
    Hand(1, s);
    Hand(2, rest.Take(10));
    Hand(3, rest.Skip(10));
    for (int i = 0; i < 20; i++)
    {
      Program.Rasklad_20[i].NullBasedArray[0] = (sbyte)rest[i].suit;
      Program.Rasklad_20[i].NullBasedArray[1] = (sbyte)rest[i].rank;
    }
    for (int k = 0; k <= 9; k++) { Program.u.NullBasedArray[k] = 10; Program.num.NullBasedArray[k] = 0; }
    for (int p = 0; p < 3; p++) { Program.summsRes.NullBasedArray[p] = 0; Program.summcount.NullBasedArray[p] = new TrickCounter(); }
    Program.summsResF = new int[leads.Count];
    Program.summcountF = leads.Select(c => new TrickCounter()).ToArray();
    Program.raskl_count = 0;
    Program.PlayedCards = new Point[0];
    Program.n_hoda = 1;

    Program.VseRaskl(9);

    var sums = new int[3];
    var counts = new int[3, 11];
    var sumsF = new int[leads.Count];
    var countsF = new int[leads.Count, 11];
    for (int c = 0; c <= 10; c++)
    {
      // Split c gives W the first 9 cards plus rest[9 + c], and E gets the other 10, so c = 0..10
      // makes the 11 layouts counted.
      var w = rest.Take(9).Concat(new[] { rest[9 + c] }).ToList();
      uint[] hands = { Mask(s), Mask(w), Mask(rest.Except(w)) };
      for (int leader = 1; leader <= 3; leader++)
      {
        int t = Search.Tricks(hands, leader, 1, false, 1);
        sums[leader - 1] += t;
        counts[leader - 1, t]++;
      }
      for (int i = 0; i < leads.Count; i++)
      {
        // The last argument fixes S's first card by its bit number, as in Mask.
        int t = Search.Tricks(hands, 1, 1, false, 1, 8 * (leads[i].suit - 1) + leads[i].rank - 1);
        sumsF[i] += t;
        countsF[i, t]++;
      }
    }
    Assert.Equal(11, Program.raskl_count);
    // summsRes has 40 slots, and only the three leaders' sums are compared.
    Assert.Equal(sums, Program.summsRes.NullBasedArray.Take(3));
    Assert.Equal(sumsF, Program.summsResF);
    for (int t = 0; t <= 10; t++)
    {
      for (int p = 0; p < 3; p++) Assert.Equal(counts[p, t], Program.summcount.NullBasedArray[p].NullBasedArray[t]);
      for (int i = 0; i < leads.Count; i++) Assert.Equal(countsF[i, t], Program.summcountF[i].NullBasedArray[t]);
    }
    // After the search, W's hand is back to the first 10 cards of rest.
    Assert.Equal(Mask(rest.Take(10)), Mask(Enumerable.Range(1, 4).SelectMany(suit => Program.Rasklad.NullBasedArray[1].NullBasedArray[suit - 1].Select(r => ((int)r, suit)))));

    for (int p = 1; p <= 3; p++) Hand(p, new (int, int)[0]);
    for (int k = 0; k <= 2000000; k++)
      if (Program.table[k].Length > 0) Program.table[k] = new sbyte[0];
    Program.TrumpSuit = kept[0];
    Program.cheyhod = kept[1];
    Program.Declarer = kept[2];
  }

  /// <summary>
  /// The size is set on the window's thread. The test then waits for Program to take the new Width
  /// and Height and for evnts to clear.
  /// </summary>
  static void Resize(int width, int height)
  {
    var form = GraphABC.GraphABC.MainForm();
    form.Invoke((System.Action)(() => form.ClientSize = new Size(width, height)));
    App.Until(() => Program.Width == width && Program.Height == height);
    App.Until(() => !Program.evnts);
  }

  static void CheckHands()
  {
    foreach (var c in from rank in Enumerable.Range(1, 8) from suit in Enumerable.Range(1, 4) select (rank, suit))
    {
      var card = App.Card(c.rank, c.suit);
      switch (App.Where(c.rank, c.suit))
      {
        // A grid card sits at x = 55 * rank + (Width - 545) / 2, y = 80 * suit - 60. At width
        // 1200, 7s (1, 1) is at (382, 20).
        case 0: Assert.Equal(new Point(55 * c.rank + (Program.Width - 545) / 2, 80 * c.suit - 60), card.Location()); break;
        case 1: Assert.Equal(Program.Height - 100, card.Top); Assert.InRange(card.Left, 316, Program.Width - 348 - 50); break;
        case 2: Assert.InRange(card.Left, 0, Program.gr.NullBasedArray[0].Left - 50); break;
        case 3: Assert.InRange(card.Left, Program.gr.NullBasedArray[1].Left, Program.Width - 50); break;
      }
    }
    Assert.Equal((Program.Width - 495) / 2, Program.gr.NullBasedArray[0].Left);
    Assert.Equal(new Point(Program.Width - 348, Program.Height - 230), Program.kozRect.Location());
    Assert.Equal(new Point(Program.Width - 204 + 33, Program.Height - 60), Program.razigrSWErect.NullBasedArray[0].Location());
  }

  [Fact]
  public void ResizingTheWindowLaysEverythingOutAgain()
  {
    App.Reset();
    App.Put("As Kd 7h", 1);
    App.Put("Qc", 2);
    App.Put("Jc", 3);
    Resize(1400, 850);
    CheckHands();
    Resize(1200, 700);
    CheckHands();

    App.Deal(SolveTests.S, SolveTests.W, SolveTests.Discard);
    App.Solve();
    Resize(1400, 850);
    CheckHands();
    // At width 1400 this is 700 - 415 + 138 = 423.
    Assert.Equal(1400 / 2 - 415 + 69 * 2, Program.tablres.NullBasedArray[1].NullBasedArray[1].Left);
    // 850 - 260 + 75 = 665, three 25 px steps below Height - 260.
    Assert.Equal(850 - 260 + 25 * 3, Program.menu.NullBasedArray[2].Top);
    // At width 1400, 8c is expected at (933, 20), an offset from the window's middle.
    Assert.Equal(new Point(1400 / 2 + 178 + 55, 20), App.Card(2, 2).Location());
    Resize(1200, 700);
    CheckHands();
  }
}

static class Objects
{
  public static Point Location(this ABCObjects.ObjectABC o) => new Point(o.Left, o.Top);
}
