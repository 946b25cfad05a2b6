/*
 * Drives the running program with mouse moves and clicks through App, then checks its static
 * fields and where the cards are drawn. FormTests put cards into the hands and the discard, and
 * ContractTests pick trump, leader, declarer and misère in the settings. Each test calls App.Reset
 * first, because all the tests share the one program and its state.
 */
using System.Linq;
using pref6.CardGame;
using Xunit;

[Collection("app")]
public class FormTests
{
  static sbyte[] Hand(int player, int suit) => Program.Rasklad.NullBasedArray[player - 1].NullBasedArray[suit - 1];

  [Fact]
  public void CardsGoToTheHandsAndTheDiscardTillTheDealIsComplete()
  {
    App.Reset();
    var ace = App.Card(8, 1);
    App.Move(ace.Left + 25, ace.Top + 37);
    for (int arrow = 0; arrow < 4; arrow++) Assert.True(Program.movearrow.NullBasedArray[arrow].Visible, $"{arrow} {ace.Color} {Program.KartaHod.NullBasedArray[7].NullBasedArray[0]} {string.Join(",", Program.numberofkarta.NullBasedArray)} {Program.snos.Length}");
    Assert.Equal(ace.Left + 2, Program.movearrow.NullBasedArray[0].Left);

    // S takes 7s, As and Kd. Spades are kept highest first, as ranks 8 and 1, and Kd is rank 7 in
    // suit 3.
    App.Put("7s As Kd", 1);
    Assert.Equal(new sbyte[] { 8, 1 }, Hand(1, 1));
    Assert.Equal(new sbyte[] { 7 }, Hand(1, 3));
    Assert.Equal(3, Program.numberofkarta.NullBasedArray[0]);
    Assert.All(App.Cards("As 7s Kd"), c => Assert.Equal(Program.Height - 100, App.Card(c.rank, c.suit).Top));
    // Left to right, the row runs by suit and then by falling rank: As, 7s, Kd.
    Assert.True(App.Card(8, 1).Left < App.Card(1, 1).Left && App.Card(1, 1).Left < App.Card(7, 3).Left);

    App.Put("Qh", 2);
    App.Put("Jh", 3);
    // Cards are 50 px wide, so W's Qh lies wholly left of gr[0], and E's Jh starts right of
    // gr[1].Left.
    Assert.True(App.Card(6, 4).Left + 50 < Program.gr.NullBasedArray[0].Left);
    Assert.True(App.Card(5, 4).Left > Program.gr.NullBasedArray[1].Left);
    App.Put("8c", 0);
    // 8c is rank 2 of suit 2. Place 8 is the discard while forming, which is drawn at top 20.
    Assert.Equal(8, App.Where(2, 2));
    Assert.Equal(20, App.Card(2, 2).Top);

    App.Put("Ks Qs Js Ts 9s 8s Ac", 1);
    App.Put("Kh Th 9h 8h 7h Ad Qd Jd Td", 2);
    App.Put("9d", 0);
    App.Until(() => Program.gotovoRect.Visible, meanwhile: () => App.Move(5, 300));
    // Once S and W hold ten cards each and the discard holds two, E's hand fills with the other
    // ten by itself.
    Assert.All(new[] { 1, 2, 3 }, p => Assert.Equal(10, Program.numberofkarta.NullBasedArray[p - 1]));
    // E holds every club that is left. Ac is S's and 8c is discarded, so K Q J T 9 7 remain, which
    // are ranks 7, 6, 5, 4, 3, 1.
    Assert.Equal(new sbyte[] { 7, 6, 5, 4, 3, 1 }, Hand(3, 2));
    var shown = Enumerable.Range(1, 3).SelectMany(p => App.Cards(
      "As Ks Qs Js Ts 9s 8s 7s Ac Kc Qc Jc Tc 9c 7c Ad Kd Qd Jd Td 8d 7d Ah Kh Qh Jh Th 9h 8h 7h")
      .Where(c => App.Where(c.rank, c.suit) == p)).ToList();
    foreach (var a in shown)
      foreach (var b in shown)
        if (a != b)
        {
          var x = App.Card(a.rank, a.suit); var y = App.Card(b.rank, b.suit);
          // Two 50 x 75 card rectangles overlap when they intersect on both axes.
          Assert.False(x.Left < y.Left + 50 && y.Left < x.Left + 50 && x.Top < y.Top + 75 && y.Top < x.Top + 75, "cards overlap");
        }
    Assert.False(Program.allrasklRect.Visible);
  }

  [Fact]
  public void AHandTakesTenCardsTheDiscardTwoAndTheLastTwoFillTheDiscard()
  {
    App.Reset();
    App.Put("As Ks Qs Js Ts 9s 8s 7s Ac Kc", 1);
    var queen = App.Card(6, 2);
    App.Move(queen.Left + 25, queen.Top + 37);
    // S already holds ten cards, so the arrow to S is not shown.
    Assert.False(Program.movearrow.NullBasedArray[1].Visible);
    App.Put("Qc Jc", 0);
    App.Move(queen.Left + 25, queen.Top + 37);
    App.Move(App.Card(4, 2).Left + 25, App.Card(4, 2).Top + 37);
    // With Qc and Jc in the discard, hovering the grid's Tc shows no arrow 0, because the discard
    // is full.
    Assert.False(Program.movearrow.NullBasedArray[0].Visible);
    App.Until(() => Program.allrasklRect.Visible, meanwhile: () => App.Move(5, 300));

    App.Put("Qc", 0);
    Assert.Equal(0, App.Where(6, 2));
    // Back in the grid, Qc (rank 6) sits at x = 55 * 6 + (Width - 545) / 2.
    Assert.Equal(55 * 6 + (Program.Width - 545) / 2, App.Card(6, 2).Left);
    App.Put("Tc 9c 8c 7c Ad Kd Qd Jd Td", 2);
    App.Put("9d 8d 7d Ah Kh Qh Jh Th 9h 8h", 3);
    App.Put("7h", 2);
    App.Until(() => Program.gotovoRect.Visible, meanwhile: () => App.Move(5, 300));
    // W's tenth card completes the hands, so Qc, the one card left in the grid, joins Jc in the
    // discard.
    Assert.Equal(8, App.Where(6, 2));
    Assert.Equal(8, App.Where(5, 2));
  }
}

[Collection("app")]
public class ContractTests
{
  static int W => Program.Width;
  static int H => Program.Height;

  [Fact]
  public void TrumpLeaderMisereAndDeclarerAreSetWithTheMouse()
  {
    App.Reset();
    // The label is hovered at (Width - 300, Height - 220), and choice 3 makes hearts trump.
    App.Setting(300, 220, Program.kozMast.NullBasedArray[3]);
    Assert.Equal(4, Program.TrumpSuit);
    Assert.Equal("♥", Program.kozText.Text);
    App.Setting(330, 130, Program.hoditSWErect.NullBasedArray[1]);
    Assert.Equal(2, Program.cheyhod);
    Assert.Equal("W", Program.hoditSWE.Text);
    App.Setting(300, 50, Program.razigrSWErect.NullBasedArray[2]);
    Assert.Equal(3, Program.Declarer);
    Assert.Equal("E", Program.razigrSWE.Text);

    App.Setting(150, 130, Program.mizrect.NullBasedArray[1]);
    App.Setting(150, 130, Program.mizrect.NullBasedArray[1]);
    Assert.True(Program.Miser);
    Assert.Equal("да", Program.MiserYesNoText.Text);
    // While misère is on, the trump text is hidden. Turning misère off brings back TrumpSuit 4 as
    // it was.
    Assert.False(Program.kozText.Visible);
    App.Setting(150, 130, Program.mizrect.NullBasedArray[0]);
    Assert.False(Program.Miser);
    Assert.Equal(4, Program.TrumpSuit);
    Assert.True(Program.kozText.Visible);

    App.Setting(300, 220, Program.kozMast.NullBasedArray[4]);
    Assert.Equal(0, Program.TrumpSuit);
    Assert.Equal("БК", Program.kozText.Text);
    App.Setting(330, 130, Program.hoditSWErect.NullBasedArray[0]);
    App.Setting(300, 50, Program.razigrSWErect.NullBasedArray[0]);
    App.Setting(300, 220, Program.kozMast.NullBasedArray[0]);
    Assert.Equal(1, Program.cheyhod);
    Assert.Equal(1, Program.Declarer);
    Assert.Equal(1, Program.TrumpSuit);
  }

  [Fact]
  public void TheChoicesShowWhileTheirLabelIsHovered()
  {
    App.Reset();
    App.Move(W - 300, H - 220);
    // The choices show only while the mouse stays on the label, so the move is repeated while the
    // test waits.
    App.Until(() => Program.kozMast.NullBasedArray[0].Visible, meanwhile: () => App.Move(W - 300, H - 220));
    App.Move(W - 300, H - 300);
    App.Until(() => !Program.kozMast.NullBasedArray[0].Visible, meanwhile: () => App.Move(W - 300, H - 300));
  }
}
