using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using ABCObjects;
using pref6.CardGame;
using Xunit;

// All of the program's state is static: one running program for the whole test run, its loop on a
// thread of its own as Main starts it, driven through the handlers that the window calls.
[CollectionDefinition("app")]
public class AppCollection : ICollectionFixture<App> { }

public class App : IDisposable
{
  /// <summary>
  /// A background thread, so a Main that loops for ever does not keep the test host alive.
  /// </summary>
  static readonly Thread loop = new Thread(Program.Main) { IsBackground = true };

  // the size the program laid itself out for at start, and the window's client size then
  public static readonly System.Drawing.Size Laid, Client;

  static App()
  {
    loop.Start();
    // Main sets the mouse handlers once its setup is done, so Laid and Client are read only after
    // that.
    Until(() => GraphABC.GraphABC.OnMouseUp != null);
    Laid = new System.Drawing.Size(Program.Width, Program.Height);
    Client = GraphABC.GraphABC.MainForm().ClientSize;
  }

  // the program stops before the test host exits: Mono may crash when its window is still painting then
  public void Dispose()
  {
    loop.Abort();
    // The window is disposed only after the loop has ended, so Main no longer touches it.
    loop.Join();
    OnWindow(GraphABC.GraphABC.MainForm().Dispose);
  }

  public static void Until(Func<bool> done, int seconds = 60, Action meanwhile = null)
  {
    var clock = Stopwatch.StartNew();
    while (!done())
    {
      // A timeout fails the test instead of hanging the run. A condition that already holds
      // returns at once.
      Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out");
      meanwhile?.Invoke();
      Thread.Sleep(5);
    }
  }

  /// <summary>
  /// Invoke runs the handler on the window's thread and waits for it, as a real mouse event would.
  /// </summary>
  static void OnWindow(Action a) => GraphABC.GraphABC.MainForm().Invoke(a);

  public static void Move(int x, int y) => OnWindow(() => GraphABC.GraphABC.OnMouseMove(x, y, 0));

  public static void Click(int x, int y)
  {
    Move(x, y);
    // Down and up are sent in one Invoke, so nothing runs between them. The moves before and after
    // keep the hover state at the click point.
    OnWindow(() => { GraphABC.GraphABC.OnMouseDown(x, y, 1); GraphABC.GraphABC.OnMouseUp(x, y, 1); });
    Move(x, y);
  }

  // a click at an object, then the mouse moves on until the program shows the outcome
  public static void Click(ObjectABC o, Func<bool> outcome = null)
  {
    // The point is 8 px inside the object's top-left corner.
    Click(o.Left + 8, o.Top + 8);
    if (outcome != null) Until(outcome, meanwhile: () => Move(o.Left + 8, o.Top + 8));
  }

  // cards as "As Kc Td 7h": rank 789TJQKA = 1..8, suit scdh = 1..4
  public static (int rank, int suit)[] Cards(string s) => s.Split(' ').Select(c => ("789TJQKA".IndexOf(c[0]) + 1, "scdh".IndexOf(c[1]) + 1)).ToArray();

  public static RoundRectABC Card(int rank, int suit) => Program.Karta.NullBasedArray[rank - 1].NullBasedArray[suit - 1];

  /// <summary>
  /// Going by the tests: 0 is the grid, 1..3 are S, W and E, and 8 is the discard.
  /// </summary>
  public static int Where(int rank, int suit) => Program.KartaCoords.NullBasedArray[rank - 1].NullBasedArray[suit - 1];

  // hover the card, then the arrow (0 up, 1 S, 2 W, 3 E), and click it
  public static void Put(int rank, int suit, int arrow)
  {
    Move(5, 300);
    // The mouse is kept off the cards until KartaHod lets this card move.
    Until(() => Program.KartaHod.NullBasedArray[rank - 1].NullBasedArray[suit - 1], meanwhile: () => Move(5, 300));
    RoundRectABC c = Card(rank, suit);
    int l = c.Left, t = c.Top;
    // This is the middle of a 50×75 card.
    Move(l + 25, t + 37);
    Assert.Equal(System.Drawing.Color.Yellow, c.Color);
    Assert.True(Program.movearrow.NullBasedArray[arrow].Visible, "no arrow " + arrow);
    // Arrow offsets from the card's corner: above (25,-10), below (25,80), left (-5,36), right
    // (55,36).
    int[] x = { 25, 25, -5, 55 }, y = { -10, 80, 36, 36 };
    Click(l + x[arrow], t + y[arrow]);
  }

  public static void Put(string cards, int arrow)
  {
    foreach (var c in Cards(cards)) Put(c.rank, c.suit, arrow);
  }

  // back to an empty grid: the menu's "новый расклад" while playing, the arrows while forming
  public static void Reset()
  {
    if (Program.IsDealt)
    {
      // Wait until the solver is idle and stopped before the menu is used.
      Until(() => !Program.raschet && !Program.oprKartaHod && Program.stop);
      Menu(7, () => !Program.IsDealt);
    }
    Until(() => !Program.newRasklad && !Program.endofplay);
    // First the hand cards go back to the grid, then the discard goes back.
    for (int rank = 1; rank <= 8; rank++)
      for (int suit = 1; suit <= 4; suit++)
        if (Where(rank, suit) != 0 && Where(rank, suit) != 8) Put(rank, suit, 0);
    for (int rank = 1; rank <= 8; rank++)
      for (int suit = 1; suit <= 4; suit++)
        if (Where(rank, suit) != 0) Put(rank, suit, 0);
    Until(() => !Program.gotovo && !Program.gotovoAll, meanwhile: () => Move(5, 300));
  }

  public static void Menu(int item, Func<bool> outcome)
  {
    // Item i is a 25 px row starting at Height-260+25*i. For example, Height 700 and item 7 give y
    // = 627.
    int y = Program.Height - 260 + 25 * item + 12;
    Click(100, y);
    Until(outcome, meanwhile: () => Move(100, y));
  }

  // S, W and E in the settings: hover the label, then click the choice
  public static void Setting(int labelX, int labelY, ABCObjects.RectangleABC choice)
  {
    Move(Program.Width - labelX, Program.Height - labelY);
    Click(choice.Left + 15, choice.Top + 15);
  }

  // deals S's and W's hands and the discard: E's hand fills by itself
  public static void Deal(string s, string w, string discard)
  {
    Reset();
    Put(s, 1);
    Put(w, 2);
    Put(discard, 0);
    Until(() => Program.gotovoRect.Visible, meanwhile: () => Move(5, 300));
  }

  // "готово?": the table fills
  public static void Solve()
  {
    Click(Program.gotovoRect, () => Program.IsDealt && !Program.raschet && !Program.oprKartaHod);
  }

  public static int Cell(int leader, int column) => Program.tablres.NullBasedArray[leader].NullBasedArray[column].Number;
}
