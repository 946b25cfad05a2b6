/*
 * UI tests that drive the program through the same deal and check the trick count it shows against
 * the plain full search in Search. Best deals the fixed hands, sets the contract and solves it,
 * reading the result from num_vz. Leads caches, for each card S can lead, the tricks the declarer
 * takes after it. Play hovers over a card and clicks it, Menu waits for Idle before choosing a
 * menu item, and each test then compares the program's state with these figures.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using pref6.CardGame;
using Xunit;

[Collection("app")]
public class PlayTests
{
  const string S = "As Qs 9s Kc Jc 8c Ad Td 7h Kh", W = "Ks Js 8s Ac Qc 9c Kd 9d Ah 9h", Discard = "Qh Jh";
  /// <summary>
  /// The third hand is every card in neither S, W nor Discard: 32 - 10 - 10 - 2 = 10 cards.
  /// </summary>
  static readonly uint[] Hands = { Search.Mask(S), Search.Mask(W), ~(Search.Mask(S) | Search.Mask(W) | Search.Mask(Discard)) };
  static readonly Color Green = GraphABC.GraphABC.RGB(200, 245, 200);

  static int Best(int trump = 1, bool miser = false)
  {
    App.Deal(S, W, Discard);
    SolveTests.Contract(trump, 1, miser, 1);
    App.Solve();
    return int.Parse(Program.num_vz.Text);
  }

  /// <summary>
  /// Uses the same bit layout as Search.Mask, so the ace of spades (rank 8, suit 1) is bit 7.
  /// </summary>
  static int Bit((int rank, int suit) c) => 8 * (c.suit - 1) + c.rank - 1;

  // S's cards and what the declarer takes after leading each of them
  static Dictionary<(int rank, int suit), int> leads;

  /// <summary>
  /// Filled on first use and kept in a static field for all tests of the class; the values depend
  /// only on the fixed Hands, with spades trump, S leading and S declaring.
  /// </summary>
  static Dictionary<(int rank, int suit), int> Leads() =>
    leads = leads ?? App.Cards(S).ToDictionary(c => c, c => Search.Tricks(Hands, 1, 1, false, 1, Bit(c)));

  /// <summary>
  /// Copies each suit array of the player's hand, so a snapshot taken before play can be compared
  /// with the hands after moves are taken back.
  /// </summary>
  static sbyte[][] Rasklad(int player) => Program.Rasklad.NullBasedArray[player - 1].NullBasedArray.Select(a => a.ToArray()).ToArray();

  static void Play(int rank, int suit)
  {
    var c = App.Card(rank, suit);
    // The pointer first leaves the card and then comes back to a point inside it, and the card
    // must be yellow under the pointer before the click.
    App.Move(5, 300);
    App.Move(c.Left + 25, c.Top + 37);
    Assert.Equal(Color.Yellow, c.Color);
    App.Click(c.Left + 25, c.Top + 37);
    // The wait runs until both flags are clear, moving the pointer away the whole time.
    App.Until(() => !Program.myhodbool && !Program.oprKartaHod, meanwhile: () => App.Move(5, 300));
  }

  static void Idle() => App.Until(() => Program.stop && !Program.oprKartaHod && !Program.hodprog && !Program.razigrend && !Program.vernhod && !Program.beginRasklad);

  [Fact]
  public void OnlyLegalCardsPlayAndTheNumberTurnsRedAfterALosingCard()
  {
    int best = Best();
    // bad is the first lead that gives the declarer fewer than best tricks, and good is the first
    // lead that keeps best.
    var bad = Leads().First(l => l.Value < best).Key;
    var good = Leads().First(l => l.Value == best).Key;
    Assert.Equal(Color.Green, Program.num_vz.Color);

    Play(good.rank, good.suit);
    Assert.Equal(Color.Green, Program.num_vz.Color);
    Assert.Equal(best.ToString(), Program.num_vz.Text);
    // After it is played, the card sits centred horizontally at height 300.
    Assert.Equal(new Point(Program.Width / 2 - 25, 300), new Point(App.Card(good.rank, good.suit).Left, App.Card(good.rank, good.suit).Top));
    Assert.Equal("1", Program.num_hd.Text);
    // Menu item 4 returns to move 1, so the losing card is then played from the same position.
    Menu(4, () => Program.n_hoda == 1);
    Idle();

    Play(bad.rank, bad.suit);
    // After a losing lead, the number turns red and shows the tricks left after that lead.
    Assert.Equal(Color.Red, Program.num_vz.Color);
    Assert.Equal(Leads()[bad].ToString(), Program.num_vz.Text);
    var follow = App.Cards(W).Where(c => c.suit == bad.suit).ToList();
    foreach (var c in App.Cards(W))
    {
      App.Move(5, 300);
      App.Move(App.Card(c.rank, c.suit).Left + 25, App.Card(c.rank, c.suit).Top + 37);
      // A card of W is yellow exactly when it follows the led suit, or when W has none of that
      // suit.
      Assert.Equal(follow.Count == 0 || follow.Contains(c), App.Card(c.rank, c.suit).Color == Color.Yellow);
    }
  }

  static void Menu(int item, System.Func<bool> outcome) { Idle(); App.Menu(item, outcome); }

  [Fact]
  public void TheOptimalCardsTurnGreen()
  {
    int best = Best();
    // Menu item 1 toggles the display. The condition waits for the item's text to switch between
    // "скрыть" and "показать".
    Menu(1, () => !Program.pokazoptim && Program.menu.NullBasedArray[0].Text == "скрыть оптимальные ходы");
    foreach (var l in Leads())
      Assert.Equal(l.Value == best, App.Card(l.Key.rank, l.Key.suit).Color == Green);
    Menu(1, () => !Program.pokazoptim && Program.menu.NullBasedArray[0].Text == "показать оптимальные ходы");
    Assert.DoesNotContain(App.Cards(S), c => App.Card(c.rank, c.suit).Color == Green);
  }

  [Fact]
  public void TheProgramsMoveIsOptimal()
  {
    int best = Best();
    Menu(2, () => !Program.hodprog && Program.n_hoda == 2);
    // PlayedCards holds rank in X and suit in Y, matching the key of Leads.
    Point lead = Program.PlayedCards[0];
    Assert.Equal(best, Leads()[(lead.X, lead.Y)]);
  }

  [Theory]
  [InlineData(1, false)]
  [InlineData(0, true)]
  public void PlayToTheEndGivesTheDeclarerTheShownTricksAndStopStopsIt(int trump, bool miser)
  {
    int best = Best(trump, miser);
    Menu(3, () => Program.n_hoda > 3);
    // Called without Idle, because Idle would wait for stop. The second choice of item 3 halts
    // play that is still running.
    App.Menu(3, () => Program.stop && !Program.razigrend);
    // Ten tricks of three cards each are 30 plays, so n_hoda is 31 only after the last one. A
    // value of 4 to 30 means play stopped partway.
    Assert.InRange(Program.n_hoda, 4, 30);
    Menu(3, () => Program.n_hoda == 31 && !Program.razigrend);
    Assert.Equal(best, Program.DeclarerTricks);
    Assert.Equal(10 - best, Program.Defender1Tricks + Program.Defender2Tricks);
  }

  [Fact]
  public void TakingMovesBackRestoresHandsAndNumber()
  {
    int best = Best();
    var hands = new[] { 1, 2, 3 }.Select(Rasklad).ToArray();
    // Three cards are played, one per menu choice, moving n_hoda from 1 to 4.
    for (int n = 2; n <= 4; n++) Menu(2, () => !Program.hodprog && Program.n_hoda == n);
    Point[] trick = Program.PlayedCards.ToArray();
    Menu(4, () => Program.n_hoda == 3);
    Idle();
    for (int j = 0; j < 3; j++)
      Assert.Equal((sbyte)((Program.cheyhod + j - 1) % 3 + 1), Program.KartaCoords.NullBasedArray[trick[j].X - 1].NullBasedArray[trick[j].Y - 1]);
    // The third card, taken back, is again in its owner's suit row.
    Assert.Contains((sbyte)trick[2].X, Program.Rasklad.NullBasedArray[Program.KartaCoords.NullBasedArray[trick[2].X - 1].NullBasedArray[trick[2].Y - 1] - 1].NullBasedArray[trick[2].Y - 1]);
    Menu(4, () => Program.n_hoda == 2);
    Menu(4, () => Program.n_hoda == 1);
    Idle();
    Assert.Equal(hands, new[] { 1, 2, 3 }.Select(Rasklad).ToArray());
    Assert.Equal(best.ToString(), Program.num_vz.Text);
    Assert.Equal(Color.Green, Program.num_vz.Color);
  }

  [Fact]
  public void BackToTheFirstMoveTakesAllCardsBackAndStopStopsIt()
  {
    int best = Best();
    var hands = new[] { 1, 2, 3 }.Select(Rasklad).ToArray();
    Menu(3, () => Program.n_hoda == 31 && !Program.razigrend);
    Menu(5, () => Program.n_hoda < 28);
    // Called without Idle, so it interrupts the step-back that is running. n_hoda must then lie
    // between 2 and 27.
    App.Menu(5, () => Program.stop && !Program.beginRasklad);
    Assert.InRange(Program.n_hoda, 2, 27);
    Menu(5, () => Program.n_hoda == 1 && !Program.beginRasklad);
    Idle();
    Assert.Equal(hands, new[] { 1, 2, 3 }.Select(Rasklad).ToArray());
    Assert.Equal(best.ToString(), Program.num_vz.Text);
    Assert.All(App.Cards(S), c => Assert.Equal(1, App.Where(c.rank, c.suit)));
  }

  [Fact]
  public void ChangeDealGoesBackToFormingWithTheSameHands()
  {
    Best();
    var hands = new[] { 1, 2, 3 }.Select(Rasklad).ToArray();
    Menu(2, () => !Program.hodprog && Program.n_hoda == 2);
    Menu(6, () => !Program.IsDealt && !Program.endofplay);
    App.Until(() => Program.gotovoRect.Visible, meanwhile: () => App.Move(5, 300));
    Assert.Equal(hands, new[] { 1, 2, 3 }.Select(Rasklad).ToArray());
    for (int p = 1; p <= 3; p++)
      foreach (var c in App.Cards(p == 1 ? S : p == 2 ? W : "Ts 7s Tc 7c Qd Jd 8d 7d Th 8h"))
        Assert.Equal(p, App.Where(c.rank, c.suit));
    // The discarded cards are located at place 8.
    Assert.All(App.Cards(Discard), c => Assert.Equal(8, App.Where(c.rank, c.suit)));
    Assert.True(Program.formRaskladText.Visible && !Program.tablresText.Visible && !Program.menu.NullBasedArray[0].Visible);
  }

  [Fact]
  public void NewDealEmptiesTheHands()
  {
    Best();
    Menu(7, () => !Program.IsDealt && !Program.endofplay && !Program.newRasklad);
    for (int rank = 1; rank <= 8; rank++)
      for (int suit = 1; suit <= 4; suit++)
      {
        Assert.Equal(0, App.Where(rank, suit));
        // Empty cards lie in one row, 55 pixels apart per rank. For Width 1245, rank 1 sits at 55
        // + 350 = 405.
        Assert.Equal(55 * rank + (Program.Width - 545) / 2, App.Card(rank, suit).Left);
      }
    Assert.All(new[] { 1, 2, 3 }, p => Assert.Equal(0, Program.numberofkarta.NullBasedArray[p - 1]));
    Assert.All(Program.Rasklad.NullBasedArray.SelectMany(h => h.NullBasedArray), a => Assert.Empty(a));
  }
}
