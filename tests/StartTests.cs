/*
 * After a reset, checks that the window opens titled and laid out for at least 1200×700. All 32
 * cards must show their rank and suit in a grid: the left edge is 55 * rank + (Width - 545) / 2,
 * and the top is 80 * suit - 60, so suit 1 is at 20 and suit 4 at 260. The setting labels must be
 * visible, while gotovoRect and the result table stay hidden.
 */
using System.Linq;
using ABCObjects;
using pref6.CardGame;
using Xunit;

[Collection("app")]
public class StartTests
{
  [Fact]
  public void TheWindowOpensOnTheDealFormingScreen()
  {
    App.Reset();
    Assert.Equal("преф-решатель", GraphABC.GraphABC.MainForm().Text);
    Assert.Equal(App.Client, App.Laid);
    Assert.True(App.Laid.Width >= 1200 && App.Laid.Height >= 700, "laid out for " + App.Laid);
    string[] ranks = { "7", "8", "9", "10", "В", "Д", "К", "Т" };
    string[] suits = { "♠", "♣", "♦", "♥" };
    for (int rank = 1; rank <= 8; rank++)
      for (int suit = 1; suit <= 4; suit++)
      {
        RoundRectABC card = App.Card(rank, suit);
        Assert.Equal(ranks[rank - 1] + suits[suit - 1], card.Text);
        Assert.True(card.Visible);
        Assert.Equal(55 * rank + (Program.Width - 545) / 2, card.Left);
        Assert.Equal(80 * suit - 60, card.Top);
      }
    var shown = ABCObjects.ABCObjects.All.Where(o => o.Visible).Select(o => o.Text).ToList();
    foreach (string label in new[] { "сформируйте расклад", "козырь:", "ход:", "мизер?", "играет:", "W", "E", "S" })
      Assert.Contains(label, shown);
    Assert.False(Program.gotovoRect.Visible);
    Assert.False(Program.tablresText.Visible);
  }
}
