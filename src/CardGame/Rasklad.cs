using System;

namespace pref6.CardGame
{
  public partial class Program
  {
    // keeps a suit of a hand highest first: the solver reads index 0 as the top card
    public static void FormRasklad(sbyte player, sbyte suit)
    {
      Array.Sort(Rasklad[player].NullBasedArray[suit - 1]);
      Array.Reverse(Rasklad[player].NullBasedArray[suit - 1]);
    }

    // lays out the cards of a hand in the player's area, by suit and highest first:
    // S in one row at the bottom between the menu and the settings,
    // W and E in rows in the strips left and right of the middle, below the trick piles and the discard
    public static void VisualRasklad(sbyte player)
    {
      int left, right, top;
      switch (player)
      {
        case 1:
          left = 320;
          right = Width - 353;
          top = Height - 100;
          break;
        case 2:
          left = 10;
          right = gr.NullBasedArray[0].Left - 15;
          top = 180;
          break;
        default:
          left = gr.NullBasedArray[1].Left + 15;
          right = Width - 10;
          top = 180;
          break;
      }
      int n = 0;
      for (int suit = 1; suit <= 4; suit++)
        n += PABCSystem.PABCSystem.Length(Rasklad[player].NullBasedArray[suit - 1]);
      int step = 55;
      // For W and E a row of k cards spans step*(k-1)+50, so adding 5 before dividing by the 55
      // step lets the last card fit exactly.
      int perRow = (right - left + 5) / step;
      if (player == 1)
      {
        // S always gets one row; the step narrows so all n cards fit. With 12 cards over 600
        // pixels, the step becomes 550/11 = 50.
        perRow = Math.Max(n, 1);
        if (n > 1)
          step = Math.Min(step, (right - left - 50) / (n - 1));
      }
      // Centres the first row. Any further rows start at the same x.
      int x0 = left + (right - left - 50 - step * (Math.Min(n, perRow) - 1)) / 2;
      int i = 0;
      for (int suit = 1; suit <= 4; suit++)
        for (int k = 0; k < PABCSystem.PABCSystem.Length(Rasklad[player].NullBasedArray[suit - 1]); k++)
        {
          ABCObjects.RoundRectABC card = Karta[Rasklad[player].NullBasedArray[suit - 1][k]].NullBasedArray[suit - 1];
          card.MoveTo(x0 + step * (i % perRow), top + 80 * (i / perRow));
          // Each card is brought forward so it lies over the one before it.
          card.ToFront();
          i++;
        }
    }
  }
}
