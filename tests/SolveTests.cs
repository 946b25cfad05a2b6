/*
 * Tests of the program's solver. Contract picks the contract by clicking its settings. The tests
 * then solve fixed deals and compare the result table and cell switching with expected values, and
 * compare the program's own search, through Search.Solver, with Search.Tricks over every deal in
 * the theory.
 */
using System.Linq;
using pref6.CardGame;
using Xunit;

[Collection("app")]
public class SolveTests
{
  // S holds the 8 top trumps and ♣Т ♣К; E gets ♦8 ♦7 and the hearts
  public const string S = "As Ks Qs Js Ts 9s 8s 7s Ac Kc", W = "Qc Jc Tc 9c Ad Kd Qd Jd Td 9d", Discard = "8c 7c";

  public static void Contract(int trump, int leader, bool miser, int declarer)
  {
    // Option index 1 is miser. The trump option is only clicked for non-miser contracts, and trump
    // 0 (no trump) maps to the fifth option.
    App.Setting(150, 130, Program.mizrect.NullBasedArray[miser ? 1 : 0]);
    if (!miser) App.Setting(300, 220, Program.kozMast.NullBasedArray[trump == 0 ? 4 : trump - 1]);
    App.Setting(330, 130, Program.hoditSWErect.NullBasedArray[leader - 1]);
    App.Setting(300, 50, Program.razigrSWErect.NullBasedArray[declarer - 1]);
  }

  [Fact]
  public void ReadyFillsTheTableWithTheDeclarersBestTricks()
  {
    App.Deal(S, W, Discard);
    Contract(1, 1, false, 1);
    App.Solve();
    uint[] hands = { Search.Mask(S), Search.Mask(W), ~(Search.Mask(S) | Search.Mask(W) | Search.Mask(Discard)) };
    for (int leader = 1; leader <= 3; leader++)
    {
      // With spades trump, S holds all eight spades plus ♣A ♣K, so S takes all 10 tricks whoever
      // leads.
      Assert.Equal(10, App.Cell(leader, 1));
      for (int trump = 2; trump <= 5; trump++)
        Assert.Equal(Search.Tricks(hands, leader, trump % 5, false, 1), App.Cell(leader, trump));
    }
    // The solved contract's cell (leader 1, trump 1) is pink, and another row's cell in that
    // column is grey.
    Assert.Equal(GraphABC.GraphABC.RGB(255, 190, 190), Program.tablres.NullBasedArray[1].NullBasedArray[1].Color);
    Assert.Equal(GraphABC.GraphABC.RGB(240, 240, 240), Program.tablres.NullBasedArray[2].NullBasedArray[1].Color);
    Assert.True(Program.resultsText.Take(3).All(t => t.Visible) && int.Parse(Program.resultsText[0].Text) > 0);
    Assert.Equal("10", Program.num_vz.Text);
    Assert.True(Program.num_vz.Visible && Program.tablresText.Visible && !Program.formRaskladText.Visible);
  }

  [Fact]
  public void AnotherCellSwitchesTrumpAndLeader()
  {
    App.Deal(S, W, Discard);
    Contract(1, 1, false, 1);
    App.Solve();
    // The indices match leader and trump numbers. The asserts that follow expect W (2) to lead and
    // hearts (4) to be trump.
    var cell = Program.tablres.NullBasedArray[2].NullBasedArray[4];
    App.Click(cell);
    App.Until(() => !Program.changeraskl);
    App.Move(5, 300);
    Assert.Equal(4, Program.TrumpSuit);
    Assert.Equal(2, Program.cheyhod);
    Assert.Equal("W", Program.hoditSWE.Text);
    Assert.Equal("♥", Program.kozText.Text);
    Assert.Equal(cell.Number.ToString(), Program.num_vz.Text);
    // The pink mark moves to the chosen cell, and the first cell turns grey.
    Assert.Equal(GraphABC.GraphABC.RGB(255, 190, 190), cell.Color);
    Assert.Equal(GraphABC.GraphABC.RGB(240, 240, 240), Program.tablres.NullBasedArray[1].NullBasedArray[1].Color);
  }

  // the solver's hash blocks and move rows, and the discard's cards, compared with null
  [Fact]
  public void TheSolversBlocksAndRowsCompareWithNull()
  {
    FourByteBlock f = new FourByteBlock(), nf = null;
    TwentyEightByteBlock t = new TwentyEightByteBlock(), nt = null;
    Assert.True(f != null && !(f == null) && null != f && nf == null && t != null && !(t == null) && null != t && nt == null);
    Assert.True(new SByteRow2() != null && new SByteVector2() != null);
  }

  // the program's solver against a plain full search
  [Theory]
  [InlineData("7s 8s 9s 7c 8c 9c 7d 8d 7h 8h", "Ts Js Tc Jc 9d Td Jd 9h Th Jh", 0, 2, true, 1, 0)]
  [InlineData(S, W, 1, 3, false, 1, 10)]
  [InlineData("As Qs 9s Kc Jc 8c Ad Td 7h Kh", "Ks Js 8s Ac Qc 9c Kd 9d Ah 9h", 3, 2, false, 1, -1)]
  [InlineData("As Qs 9s Kc Jc 8c Ad Td 7h Kh", "Ks Js 8s Ac Qc 9c Kd 9d Ah 9h", 0, 3, false, 2, -1)]
  [InlineData("Ts 8s 7s 9c 7c Jd 8d 9h 8h 7h", "Ks Js 8c Ac Qc 9d Kd Qh Th Jh", 0, 1, true, 1, -1)]
  public void TheSolverFindsWhatAFullSearchFinds(string s, string w, int trump, int leader, bool miser, int declarer, int known)
  {
    App.Reset();
    uint all = Search.Mask(s) | Search.Mask(w);
    uint e = 0;
    // E takes the 10 lowest bits held by neither S nor W. The other two unheld cards stay out of
    // play.
    for (int c = 0, n = 0; n < 10; c++)
      if ((all >> c & 1) == 0) { e |= 1u << c; n++; }
    uint[] hands = { Search.Mask(s), Search.Mask(w), e };
    int full = Search.Tricks(hands, leader, trump, miser, declarer);
    // A known value of -1 means no fixed expectation. Otherwise the full search must give that
    // count, for example 10 for S's eight trumps.
    if (known >= 0) Assert.Equal(known, full);
    Assert.Equal(full, Search.Solver(hands, leader, trump, miser, declarer));
  }
}
