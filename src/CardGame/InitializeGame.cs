/*
 * Sets up the window and every on-screen object for a three-hand card solver (hands S, W and E, 32
 * cards in four suits of eight ranks), resets the shared static state, then runs an endless
 * polling loop that never returns. Mouse handlers only set boolean flags, and each pass of the
 * loop acts on them: it repaints when evnts is set, re-lays out objects after a window resize, and
 * then follows one of two phases. Before a deal is confirmed (IsDealt false) it drives the setup
 * screen: selector buttons, discards and the readiness buttons. After confirmation it first
 * computes either a table of optimal trick counts or statistics over all W/E deals, then serves
 * play requests through MakeMove, ReturnMove, OptimizeLayout and optimkarta. Each action flag is
 * cleared inside its own branch, so a request runs once per flag set.
 */
using System;
using System.Drawing;
using GraphABC;
using ABCObjects;
namespace pref6.CardGame
{
  public partial class Program
  {
    /// <summary>
    /// Never returns: after building the scene it stays in the polling loop, so the locals declared
    /// below (moveLabel, miserLabel, playerLabel) stay in scope for the resize code.
    /// </summary>
    public static void InitializeGame()
    {
          // Sets a 1200x700 base size, then maximizes the window. The real size is read back into
          // Width and Height because every layout formula below is relative to them.
          GraphABC.GraphABC.SetWindowSize(1200, 700);
          GraphABC.GraphABC.CenterWindow();
          GraphABC.GraphABC.MaximizeWindow();
          Width = GraphABC.GraphABC.WindowWidth();
          Height = GraphABC.GraphABC.WindowHeight();
          // TopMost is turned off so the maximized window does not stay above other windows.
          GraphABC.GraphABC.MainForm().TopMost = false;
          GraphABC.GraphABC.SetWindowTitle("преф-решатель");
          GraphABC.GraphABC.ClearWindow(GraphABC.GraphABC.RGB(230, 245, 230));
          // Drawing objects are locked, so objects are repainted only by the explicit
          // RedrawObjects calls. Without the lock, every property change during setup would
          // trigger its own repaint.
          ABCObjects.ABCObjects.LockDrawingObjects();
          // Two vertical 2-pixel lines frame a central area 495 pixels wide. For Width 1200 they
          // sit at x = 352 and x = 847; gr[2] is a horizontal line at y = 360 spanning that area.
          gr.NullBasedArray[0] = new ABCObjects.RectangleABC((Width - 495) / 2, 0, 2, Height, Color.White);
          gr.NullBasedArray[0].BorderColor = Color.Blue;
          gr.NullBasedArray[1] = new ABCObjects.RectangleABC((Width + 495) / 2, 0, 2, Height, Color.White);
          gr.NullBasedArray[1].BorderColor = Color.Blue;
          gr.NullBasedArray[2] = new ABCObjects.RectangleABC((Width - 495) / 2, 360, 495, 2, Color.White);
          gr.NullBasedArray[2].BorderColor = Color.Blue;
          // Centres the W label in the strip left of gr[0]: with gr[0].Left = 352 it lands at (352
          // - 54) / 2 = 149.
          txtW = new ABCObjects.TextABC((gr.NullBasedArray[0].Left - 54) / 2, 5, 40, "W", Color.Black);
          txtW.Color = Color.Brown;
          // Centres the E label in the strip right of gr[1]: with Width 1200 and Left 847 that
          // gives 847 + (1200 - 847 - 34) / 2 = 1006.
          txtE = new ABCObjects.TextABC((gr.NullBasedArray[1].Left) + (Width - gr.NullBasedArray[1].Left - 34) / 2, 5, 40, "E", Color.Black);
          txtE.Color = Color.Brown;
          txtS = new ABCObjects.TextABC((Width - 30) / 2, 400, 40, "S", Color.Black);
          txtS.Color = Color.Blue;
          // Both discard labels start hidden. txtSnos is shown with the results table and
          // txtSnosAll with the all-deals statistics; txtSnos1 stays visible during setup.
          txtSnos = new ABCObjects.TextABC(Width / 2 + 98, 45, 28, "Снос:", Color.Black);
          txtSnos.Color = Color.Blue;
          txtSnos.Visible = false;
          txtSnosAll = new ABCObjects.TextABC(Width - 280, 45, 28, "Снос:", Color.Black);
          txtSnosAll.Color = Color.Blue;
          txtSnosAll.Visible = false;
          txtSnos1 = new ABCObjects.TextABC(Width / 2 + 279, 95, 20, "cнос", Color.Black);
          txtSnos1.Color = Color.Blue;
          // Suit 1, rank 1 is a valid card index, so clicked-card lookups never start from 0.
          ClickedRank = 1;
          ClickedSuit = 1;
          // Builds the 8x4 card grid: column k is the rank (1 = seven up to 8 = ace, per the texts
          // below) and row h is the suit. With Width 1200, card (1,1) sits at x = 55 + 327 = 382,
          // y = 20, and card (8,4) at x = 767, y = 260.
          for (int k = 1; k <= 8; ++k)
          {
            for (int h = 1; h <= 4; ++h)
            {
              Karta[k].NullBasedArray[h-1] = new ABCObjects.RoundRectABC(55 * k + (Width - 545) / 2, 80 * h - 60, 50, 75, 5, System.Drawing.Color.White);
              Karta[k].NullBasedArray[h-1].BorderColor = Color.Brown;
              Karta[k].NullBasedArray[h-1].BorderWidth = 3;
              Karta[k].NullBasedArray[h-1].Color = GraphABC.GraphABC.RGB(245, 240, 240);
              // Every card starts clickable (KartaHod), unmarked (KartaColor), not discarded
              // (Kartasnos) and at place code 0. Code 0 means the card is in this grid; the resize
              // code reads these codes to decide where each card is drawn.
              KartaHod[k].NullBasedArray[h-1] = true;
              KartaColor[k].NullBasedArray[h-1] = false;
              Kartasnos[k].NullBasedArray[h-1] = false;
              KartaCoords[k].NullBasedArray[h-1] = 0;
            }
          }
          // Suit rows run spades, clubs, diamonds, hearts (h = 1..4). This order is shared with
          // kozMast, tablres and the card-name switch in the statistics output.
          Karta[1].NullBasedArray[0].Text = "7♠";
          Karta[2].NullBasedArray[0].Text = "8♠";
          Karta[3].NullBasedArray[0].Text = "9♠";
          Karta[4].NullBasedArray[0].Text = "10♠";
          Karta[5].NullBasedArray[0].Text = "В♠";
          Karta[6].NullBasedArray[0].Text = "Д♠";
          Karta[7].NullBasedArray[0].Text = "К♠";
          Karta[8].NullBasedArray[0].Text = "Т♠";
          Karta[1].NullBasedArray[1].Text = "7♣";
          Karta[2].NullBasedArray[1].Text = "8♣";
          Karta[3].NullBasedArray[1].Text = "9♣";
          Karta[4].NullBasedArray[1].Text = "10♣";
          Karta[5].NullBasedArray[1].Text = "В♣";
          Karta[6].NullBasedArray[1].Text = "Д♣";
          Karta[7].NullBasedArray[1].Text = "К♣";
          Karta[8].NullBasedArray[1].Text = "Т♣";
          Karta[1].NullBasedArray[2].Text = "7♦";
          Karta[2].NullBasedArray[2].Text = "8♦";
          Karta[3].NullBasedArray[2].Text = "9♦";
          Karta[4].NullBasedArray[2].Text = "10♦";
          Karta[5].NullBasedArray[2].Text = "В♦";
          Karta[6].NullBasedArray[2].Text = "Д♦";
          Karta[7].NullBasedArray[2].Text = "К♦";
          Karta[8].NullBasedArray[2].Text = "Т♦";
          Karta[1].NullBasedArray[3].Text = "7♥";
          Karta[2].NullBasedArray[3].Text = "8♥";
          Karta[3].NullBasedArray[3].Text = "9♥";
          Karta[4].NullBasedArray[3].Text = "10♥";
          Karta[5].NullBasedArray[3].Text = "В♥";
          Karta[6].NullBasedArray[3].Text = "Д♥";
          Karta[7].NullBasedArray[3].Text = "К♥";
          Karta[8].NullBasedArray[3].Text = "Т♥";
          for (int k = 1; k <= 8; ++k)
          {
            for (int h = 1; h <= 4; ++h)
            {
              // Only the two-character "10" label (k = 4) gets the larger 0.7 scale; every other
              // face uses 0.5.
              if (k != 4)
                Karta[k].NullBasedArray[h-1].TextScale = 0.5;
              else Karta[k].NullBasedArray[h-1].TextScale = 0.7;
              // Rows 3 and 4 (diamonds and hearts) get red text.
              if (h > 2)
                Karta[k].NullBasedArray[h-1].FontColor = Color.Red;
            }
          }
          // Rasklad[player][suit] holds a hand as rank numbers per suit; all three players (1 = S,
          // 2 = W, 3 = E) start with empty suits.
          for (int k = 1; k <= 3; ++k)
          {
            for (int h = 1; h <= 4; ++h)
            {
              Rasklad[k].NullBasedArray[h-1] = new sbyte [0];
            }
          }

          // Allocates 2,000,001 empty rows in table. The all-deals mode below enlarges it to
          // 20,000,001 and then restores this size.
          Array.Resize(ref table, 2000001);
          for (int k = 0; k <= 2000000; ++k)
            table[k] = new sbyte [0];
          Random rnd = new Random();
          // Fills the 40 entries of arr with random integers from a default-seeded Random, so the
          // values differ from run to run.
          for (int k = 0; k <= 39; ++k)
            arr.NullBasedArray[k] = rnd.Next();
          SuitOrder = new sbyte [4];
          strmas = new sbyte [4][];

          // Default game settings: trump is suit 1, player 1 (S) leads and declares, no miser,
          // move counter n_hoda at 1, and all trick counts at zero.
          TrumpSuit = 1;
          cheyhod = 1;
          shift = 0;
          n_hoda = 1;
          Defender1Tricks = 0;
          Defender2Tricks = 0;
          DeclarerTricks = 0;
          sRes = 0;
          Declarer = 1;
          Miser = false;
          kozText_sh = 0;
          // numberofkarta is read with index k-1 (0..2), while moveofkarta is written at indices
          // 1..3.
          for (int k = 1; k <= 3; ++k)
          {
            numberofkarta.NullBasedArray[k-1] = 0;
            moveofkarta.NullBasedArray[k] = false;
          }
          // num_vz shows the current optimal result and num_hd the move counter. Both stay hidden
          // until the results table has been computed.
          num_vz = new ABCObjects.TextABC(gr.NullBasedArray[0].Left + 35, Height - 220, 20, "" + sRes, Color.Black);
          num_vz.Color = Color.Green;
          num_vz.Visible = false;
          num_hd = new ABCObjects.TextABC(gr.NullBasedArray[0].Left + 225, Height - 220, 20, "текущий ход: " + (n_hoda - 1), Color.Black);
          num_hd.Color = Color.Blue;
          num_hd.Visible = false;
          // Setup-phase prompt, hidden once the calculation starts and shown again at the end of
          // play.
          formRaskladText = new ABCObjects.TextABC(Width / 2 - 140, 480, 20, "сформируйте расклад", Color.Black);
          formRaskladText.Color = Color.Green;
          // The results-table caption and its two help lines are shown together only in the table
          // phase.
          tablresText = new ABCObjects.TextABC(Width / 2 - 273, 135, 20, "Таблица результатов", Color.Black);
          tablresText.Visible = false;
          changeRaskladText1 = new ABCObjects.TextABC(Width / 2 - 261, 170, 10, "(чтобы изменить козырь или первый ход,", Color.Black);
          changeRaskladText1.Visible = false;
          changeRaskladText2 = new ABCObjects.TextABC(Width / 2 - 237, 185, 10, "щёлкните по выбранной ячейке)", Color.Black);
          changeRaskladText2.Visible = false;
          // Confirmation button for a complete deal; its visibility follows gotovo in the setup
          // branch of the loop.
          gotovoRect = new ABCObjects.RectangleABC(Width / 2 - 75, 340, 150, 50, Color.Silver);
          gotovoRect.BorderColor = Color.Black;
          gotovoRect.BorderWidth = 2;
          gotovoRect.Text = "готово?";
          gotovoRect.TextScale = 0.7;
          gotovoRect.Visible = false;
          // Button for the all-deals analysis; its visibility follows gotovoAll.
          allrasklRect = new ABCObjects.RectangleABC(5, 60, 340, 50, Color.Silver);
          allrasklRect.BorderColor = Color.Black;
          allrasklRect.BorderWidth = 2;
          allrasklRect.Text = "рассчитать все расклады для S";
          allrasklRect.TextScale = 0.9;
          allrasklRect.Visible = false;
          // continRect is shown once the all-deals statistics are finished.
          continRect = new ABCObjects.RectangleABC(Width - 300, 330, 200, 50, Color.Silver);
          continRect.BorderColor = Color.Black;
          continRect.BorderWidth = 2;
          continRect.Text = "продолжить?";
          continRect.TextScale = 0.7;
          continRect.Visible = false;
          // Trump display. kozText is moved up or down by kozText_sh when the no-trump label uses
          // a smaller font.
          kozRect = new ABCObjects.TextABC(Width - 348, Height - 230, 20, "козырь:", Color.Black);
          kozRect.Color = Color.Brown;
          kozText = new ABCObjects.TextABC(Width - 214, Height - 250, 40, "♠", Color.Black);
          kozText.Color = Color.Black;
          // Five trump buttons, 35 pixels wide and spaced 33 apart, so neighbours overlap by 2
          // pixels and share a border. Index 4 is the no-trump choice and uses a smaller text
          // scale for its two-letter label.
          for (int k = 0; k <= 4; ++k)
          {
            kozMast.NullBasedArray[k] = new ABCObjects.RectangleABC(Width - 348 + 33 * k, Height - 190, 35, 35, Color.LightGray);
            kozMast.NullBasedArray[k].BorderColor = Color.Black;
            kozMast.NullBasedArray[k].BorderWidth = 2;
            if (k < 4)
              kozMast.NullBasedArray[k].TextScale = 0.9;
            else kozMast.NullBasedArray[k].TextScale = 0.7;
            switch (k)
            {
              case 0:
              case 1:
                kozMast.NullBasedArray[k].FontColor = Color.Black;
                break;
              case 2:
              case 3:
                kozMast.NullBasedArray[k].FontColor = Color.Red;
                break;
              case 4:
                kozMast.NullBasedArray[k].FontColor = Color.Brown;
                break;
            }
            kozMast.NullBasedArray[k].Visible = false;
          }
          kozMast.NullBasedArray[0].Text = "♠";
          kozMast.NullBasedArray[1].Text = "♣";
          kozMast.NullBasedArray[2].Text = "♦";
          kozMast.NullBasedArray[3].Text = "♥";
          kozMast.NullBasedArray[4].Text = "БК";
          // These three labels are locals, yet the resize branch still moves them, because the
          // loop runs inside this same method.
          TextABC moveLabel = new ABCObjects.TextABC(Width - 348, Height - 145, 20, "ход:", Color.Black);
          moveLabel.Color = Color.Brown;
          hoditSWE = new ABCObjects.TextABC(Width - 271, Height - 155, 30, "S", Color.Black);
          hoditSWE.Color = Color.Blue;
          // Leader selector buttons for S, W and E, shown while hodRectbool is set.
          for (int k = 1; k <= 3; ++k)
          {
            hoditSWErect.NullBasedArray[k - 1] = new ABCObjects.RectangleABC(Width - 381 + 33 * k, Height - 105, 35, 35, Color.LightGray);
            hoditSWErect.NullBasedArray[k - 1].BorderColor = Color.Black;
            hoditSWErect.NullBasedArray[k - 1].BorderWidth = 2;
            hoditSWErect.NullBasedArray[k - 1].FontColor = Color.Brown;
            hoditSWErect.NullBasedArray[k - 1].Visible = false;
          }
          hoditSWErect.NullBasedArray[0].Text = "S";
          hoditSWErect.NullBasedArray[1].Text = "W";
          hoditSWErect.NullBasedArray[2].Text = "E";
          TextABC miserLabel = new ABCObjects.TextABC(Width - 200, Height - 145, 20, "мизер?", Color.Black);
          miserLabel.Color = Color.Brown;
          MiserYesNoText = new ABCObjects.TextABC(Width - 78, Height - 155, 30, "нет", Color.Black);
          MiserYesNoText.Color = Color.Blue;
          // Two miser buttons: index 0 for "no", index 1 for "yes".
          for (int k = 1; k <= 2; ++k)
          {
            mizrect.NullBasedArray[k - 1] = new ABCObjects.RectangleABC(Width - 250 + 52 * k, Height - 105, 54, 35, Color.LightGray);
            mizrect.NullBasedArray[k - 1].BorderColor = Color.Black;
            mizrect.NullBasedArray[k - 1].BorderWidth = 2;
            mizrect.NullBasedArray[k - 1].FontColor = Color.Brown;
            mizrect.NullBasedArray[k - 1].Visible = false;
          }
          mizrect.NullBasedArray[0].Text = "нет";
          mizrect.NullBasedArray[1].Text = "да";
          TextABC playerLabel = new ABCObjects.TextABC(Width - 348, Height - 60, 20, "играет:", Color.Black);
          playerLabel.Color = Color.Brown;
          razigrSWE = new ABCObjects.TextABC(Width - 224, Height - 70, 30, "S", Color.Black);
          razigrSWE.Color = Color.Red;
          // Declarer selector buttons for S, W and E, shown while razigrRectbool is set.
          for (int k = 1; k <= 3; ++k)
          {
            razigrSWErect.NullBasedArray[k - 1] = new ABCObjects.RectangleABC(Width - 204 + 33 * k, Height - 60, 35, 35, Color.LightGray);
            razigrSWErect.NullBasedArray[k - 1].BorderColor = Color.Black;
            razigrSWErect.NullBasedArray[k - 1].BorderWidth = 2;
            razigrSWErect.NullBasedArray[k - 1].FontColor = Color.Brown;
            razigrSWErect.NullBasedArray[k - 1].Visible = false;
          }
          razigrSWErect.NullBasedArray[0].Text = "S";
          razigrSWErect.NullBasedArray[1].Text = "W";
          razigrSWErect.NullBasedArray[2].Text = "E";

          // Eight stacked menu buttons, 25 pixels apart but 27 tall, so neighbours overlap. Their
          // order matches the texts below: show/hide optimal moves, program move, play to end,
          // undo, to first move, change deal, new deal, all deals.
          for (int k = 1; k <= 8; ++k)
          {
            menu.NullBasedArray[k - 1] = new ABCObjects.RectangleABC(10, Height - 260 + 25 * k, 305, 27, GraphABC.GraphABC.RGB(230, 230, 230));
            menu.NullBasedArray[k - 1].BorderColor = Color.Black;
            menu.NullBasedArray[k - 1].BorderWidth = 2;
            menu.NullBasedArray[k - 1].FontColor = Color.Brown;
            menu.NullBasedArray[k - 1].Visible = false;
          }
          menu.NullBasedArray[0].Text = "показать оптимальные ходы";
          menu.NullBasedArray[1].Text = "ход программы";
          menu.NullBasedArray[2].Text = "разыграть до конца";
          menu.NullBasedArray[3].Text = "вернуть ход";
          menu.NullBasedArray[4].Text = "к первому ходу";
          menu.NullBasedArray[5].Text = "изменить расклад";
          menu.NullBasedArray[6].Text = "новый расклад";
          menu.NullBasedArray[7].Text = "рассчитать все расклады для S";
          // tablres[k][h] has five rows and six columns. Column 1 holds row labels; row 1 holds
          // trump symbols; rows 2..4 hold results for leaders S, W, E. Row 5 has only a label
          // cell.
          for (int k = 1; k <= 5; ++k)
          {
            for (int h = 1; h <= 6; ++h)
            {
              // The two header labels in column 1 are half-height (21 px) at y = 5 and y = 25.
              if (k <= 2 && h == 1)
              {
                tablres[k].NullBasedArray[h-1] = new ABCObjects.RectangleABC(Width / 2 - 346, -15 + 20 * k, 70, 21, GraphABC.GraphABC.RGB(190, 255, 190));
                if (k == 2)
                  tablres[k].NullBasedArray[h-1].Color = GraphABC.GraphABC.RGB(220, 240, 255);
              }
              else
              {
                // The leader labels S, W, E are placed one row lower than their data: label row k
                // sits at y = -39 + 28k (45, 73, 101 for k = 3..5).
                if (h == 1)
                {
                  if (k == 1)
                    tablres[k].NullBasedArray[h-1] = new ABCObjects.RectangleABC(Width / 2 - 415 + 69 * h, -75 + 40 * k, 70, 41, GraphABC.GraphABC.RGB(220, 240, 255));
                  else
                    tablres[k].NullBasedArray[h-1] = new ABCObjects.RectangleABC(Width / 2 - 415 + 69 * h, -39 + 28 * k, 70, 29, GraphABC.GraphABC.RGB(220, 240, 255));
                }
                else if (k < 5)
                {
                  // Data cells: the trump header row is 41 px tall at y = 5, and result rows k =
                  // 2..4 sit at y = -11 + 28k (45, 73, 101). So data row k lines up with label row
                  // k+1.
                  if (k == 1)
                    tablres[k].NullBasedArray[h-1] = new ABCObjects.RectangleABC(Width / 2 - 415 + 69 * h, -35 + 40 * k, 70, 41, GraphABC.GraphABC.RGB(190, 255, 190));
                  else
                    tablres[k].NullBasedArray[h-1] = new ABCObjects.RectangleABC(Width / 2 - 415 + 69 * h, -11 + 28 * k, 70, 29, GraphABC.GraphABC.RGB(240, 240, 240));
                }
              }
              // Row 5 has no cells beyond column 1, so this guard (repeated wherever tablres is
              // walked) keeps those positions from being touched.
              if (h == 1 || k < 5)
              {
                tablres[k].NullBasedArray[h-1].BorderColor = Color.Black;
                tablres[k].NullBasedArray[h-1].BorderWidth = 1;
                tablres[k].NullBasedArray[h-1].Visible = false;
              }
            }
          }
          // resultsText starts with three counters (nodes, records, collisions). Later phases
          // resize the array to add or drop lines.
          Array.Resize(ref resultsText, 3);
          resultsText[0] = new ABCObjects.TextABC(10, 5, 10, "узлов: ", Color.Black);
          resultsText[1] = new ABCObjects.TextABC(10, 20, 10, "записей: ", Color.Black);
          resultsText[2] = new ABCObjects.TextABC(10, 35, 10, "коллизий: ", Color.Black);
          for (int k = 0; k <= 2; ++k)
            resultsText[k].Visible = false;
          // The spade header tablres[1][1] is left empty here; it gets its text (spade or the
          // miser label) when the table is computed.
          tablres[1].NullBasedArray[0].Text = "козырь";
          tablres[2].NullBasedArray[0].Text = "1-й ход";
          tablres[1].NullBasedArray[0].TextScale = 1;
          tablres[2].NullBasedArray[0].TextScale = 1;
          tablres[1].NullBasedArray[2].Text = "♣";
          tablres[1].NullBasedArray[3].Text = "♦";
          tablres[1].NullBasedArray[4].Text = "♥";
          tablres[1].NullBasedArray[5].Text = "БК";
          tablres[1].NullBasedArray[3].FontColor = Color.Red;
          tablres[1].NullBasedArray[4].FontColor = Color.Red;
          tablres[1].NullBasedArray[5].FontColor = Color.Brown;
          tablres[1].NullBasedArray[5].TextScale = 0.7;
          tablres[3].NullBasedArray[0].Text = "S";
          tablres[4].NullBasedArray[0].Text = "W";
          tablres[5].NullBasedArray[0].Text = "E";
          // Four yellow triangles are rotated 0, 90, 180 and 270 degrees and labelled N, E, S, W.
          // They start hidden at a fixed spot.
          for (int k = 0; k <= 3; ++k)
          {
            movearrow.NullBasedArray[k] = new ABCObjects.RegularPolygonABC(100, 100, 23, 3, System.Drawing.Color.Yellow);
            movearrow.NullBasedArray[k].BorderWidth = 2;
            movearrow.NullBasedArray[k].BorderColor = Color.Brown;
            movearrow.NullBasedArray[k].TextScale = 0.5;
            movearrow.NullBasedArray[k].Visible = false;
          }
          movearrow.NullBasedArray[0].Text = "N";
          movearrow.NullBasedArray[3].Text = "E";
          movearrow.NullBasedArray[3].Angle = 90;
          movearrow.NullBasedArray[1].Text = "S";
          movearrow.NullBasedArray[1].Angle = 180;
          movearrow.NullBasedArray[2].Text = "W";
          movearrow.NullBasedArray[2].Angle = 270;
          // PlayedCards records the moves in order as (rank, suit) in (X, Y). snos holds the
          // discarded cards; the all-deals code reads its first two entries.
          PlayedCards = new System.Drawing.Point [0];
          snos = new SByteVector2 [0];
          // Twenty preallocated slots hold the cards not in S's hand and not discarded, when all
          // W/E deals are enumerated.
          Rasklad_20 = new SByteVector2 [20];
          for (int k = 0; k <= 20 - 1; ++k)
            Rasklad_20[k] = new SByteVector2();

          IsDealt = false;
          gotovo = false;
          kozRectbool = false;
          Pikbool = false;
          Trefbool = false;
          Bubbool = false;
          Chervbool = false;
          BKbool = false;
          hodRectbool = false;
          endofplay = false;
          Sbool = false;
          Wbool = false;
          Ebool = false;
          mizRectbool = false;
          miserYesbool = false;
          miserNobool = false;
          // raschet true means the first loop pass after confirmation runs the full calculation
          // before any play.
          raschet = true;
          newRasklad = false;
          gotovo0 = false;
          allRaskl = false;
          // stop starts true; the auto-play and rewind loops set it false while they run.
          stop = true;
          razigrend = false;
          beginRasklad = false;
          @switch = false;
          myhodbool = false;
          vernhod = false;
          evnts = false;
          Resbool = false;
          IsReturn = false;
          mousenot = false;
          pokazoptim = false;
          hodprog = false;
          first_igr = true;
          switch_end = false;
          switch_begin = false;
          changeraskl = false;
          fullraskl = false;
          changebool = false;
          gotovoAll = false;
          gotovoAll0 = false;
          ResarrayRaskl = false;
          // Only the first seven menu flags are cleared.
          for (int k = 1; k <= 7; ++k)
            menubool.NullBasedArray[k - 1] = false;
          ReturnDepth = 0;
          oprKartaHod = false;

          // Draws the finished scene once before any input arrives.
          ABCObjects.ABCObjects.RedrawObjects();
      // The handlers only record clicks and set flags; all actual work happens in the loop below.
      GraphABC.GraphABC.OnMouseDown = MouseDown;
      GraphABC.GraphABC.OnMouseMove = MouseMove;
      GraphABC.GraphABC.OnMouseUp = MouseUp;
      // Polling loop. Each pass repaints if needed, checks the window size, then runs the branch
      // for the current phase.
      while (true)
      {
        // A repaint is requested through evnts, so several changes in one pass produce a single
        // redraw.
        if (evnts)
        {
          ABCObjects.ABCObjects.RedrawObjects();
          evnts = false;
        }
        // The previous size is kept so that a resize clamped back to the old size does not trigger
        // a full relayout.
        Width0 = Width;
        Height0 = Height;
        if (Width != GraphABC.GraphABC.WindowWidth() || Height != GraphABC.GraphABC.WindowHeight())
        {
          Width = GraphABC.GraphABC.WindowWidth();
          Height = GraphABC.GraphABC.WindowHeight();
          // Clamps the layout to at least 1200x700. Example: if the window shrinks to 1100 wide,
          // Width is clamped back to 1200, equals Width0, and nothing is moved.
          if (Width < 1200) Width = 1200;
          if (Height < 700) Height = 700;
          // Every position below repeats the formula used at creation, so objects keep the same
          // places relative to the new width and height.
          if (Width != Width0 || Height != Height0)
          {
            evnts = true;
            gr.NullBasedArray[0].Left = (Width - 495) / 2;
            gr.NullBasedArray[1].Left = (Width + 495) / 2;
            gr.NullBasedArray[2].Left = (Width - 495) / 2;
            gotovoRect.Left = Width / 2 - 75;
            continRect.Left = Width - 300;
            txtS.Left = (Width - 30) / 2;
            txtW.Left = (gr.NullBasedArray[0].Left - 54) / 2;
            txtE.Left = (gr.NullBasedArray[1].Left) + (Width - gr.NullBasedArray[1].Left - 34) / 2;
            txtSnosAll.Left = Width - 280;
            txtSnos.Left = Width / 2 + 98;
            txtSnos1.Left = Width / 2 + 279;
            num_vz.MoveTo(gr.NullBasedArray[0].Left + 35, Height - 220);
            num_hd.MoveTo(gr.NullBasedArray[0].Left + 225, Height - 220);
            tablresText.Left = Width / 2 - 273;
            changeRaskladText1.Left = Width / 2 - 261;
            changeRaskladText2.Left = Width / 2 - 237;
            formRaskladText.Left = Width / 2 - 140;
            if (ResarrayRaskl)
              for (int k = 0; k <= 3; ++k)
                resultsText[k].Left = Width - 200;
            kozRect.MoveTo(Width - 348, Height - 230);
            // kozText_sh keeps the no-trump label's 12-pixel downward shift across resizes.
            kozText.MoveTo(Width - 214, Height + kozText_sh - 250);
            for (int k = 0; k <= 4; ++k)
              kozMast.NullBasedArray[k].MoveTo(Width - 348 + 33 * k, Height - 190);
            moveLabel.MoveTo(Width - 348, Height - 145);
            hoditSWE.MoveTo(Width - 271, Height - 155);
            for (int k = 1; k <= 3; ++k)
              hoditSWErect.NullBasedArray[k - 1].MoveTo(Width - 381 + 33 * k, Height - 105);
            miserLabel.MoveTo(Width - 200, Height - 145);
            MiserYesNoText.MoveTo(Width - 78, Height - 155);
            for (int k = 1; k <= 2; ++k)
              mizrect.NullBasedArray[k - 1].MoveTo(Width - 250 + 52 * k, Height - 105);
            playerLabel.MoveTo(Width - 348, Height - 60);
            razigrSWE.MoveTo(Width - 224, Height - 70);
            for (int k = 1; k <= 3; ++k)
              razigrSWErect.NullBasedArray[k - 1].MoveTo(Width - 204 + 33 * k, Height - 60);

            // Only the horizontal position of table cells depends on Width; their tops are fixed.
            for (int k = 1; k <= 5; ++k)
            {
              for (int h = 1; h <= 6; ++h)
              {
                if (h == 1 || k < 5)
                  tablres[k].NullBasedArray[h-1].Left = Width / 2 - 415 + 69 * h;
              }
            }
            for (int k = 1; k <= 8; ++k)
              menu.NullBasedArray[k - 1].Top = Height - 260 + 25 * k;
            // Cards still in the grid (code 0) only need a new x; the other place codes are
            // handled separately below.
            for (int k = 1; k <= 8; ++k)
            {
              for (int h = 1; h <= 4; ++h)
              {
                if (KartaCoords[k].NullBasedArray[h-1] == 0)
                  Karta[k].NullBasedArray[h-1].Left = 55 * k + (Width - 545) / 2;
              }
            }
            // Cards with codes 7, 8 and 9 are laid out in a row, 55 pixels apart, counted by
            // LayoutIndex. The walk goes suit 4 down to 1 and rank 8 down to 1, so the rows are
            // ordered by suit and descending rank.
            LayoutIndex = 1;
            for (int k = 4; k >= 1; --k)
            {
              for (int h = 8; h >= 1; --h)
              {
                // Code 7 row starts at Width/2 + 178 + 55.
                if (KartaCoords[h].NullBasedArray[k-1] == 7)
                {
                  Karta[h].NullBasedArray[k-1].Left = Width / 2 + 178 + 55 * LayoutIndex;
                  LayoutIndex = LayoutIndex + 1;
                }
                // Code 8 is the place where discarded cards are put at the end of play (see
                // endofplay); this row starts at 55 + (Width + 400) / 2.
                if (KartaCoords[h].NullBasedArray[k-1] == 8)
                {
                  Karta[h].NullBasedArray[k-1].Left = 55 * LayoutIndex + (Width + 400) / 2;
                  LayoutIndex = LayoutIndex + 1;
                }
                // Code 9 cards are moved with MoveTo, so both x and y are set (near the top
                // right).
                if (KartaCoords[h].NullBasedArray[k-1] == 9)
                {
                  Karta[h].NullBasedArray[k-1].MoveTo(Width - 200 + 55 * LayoutIndex, 20);
                  LayoutIndex = LayoutIndex + 1;
                }
              }
            }

            // Hands that still hold cards are redrawn by VisualRasklad for their player.
            if (numberofkarta.NullBasedArray[0] > 0)
              VisualRasklad(1);
            if (numberofkarta.NullBasedArray[1] > 0)
            VisualRasklad(2);
            if (numberofkarta.NullBasedArray[2] > 0)
              VisualRasklad(3);
            // Pile counters start at 3 so that the first three cards give an x offset of 20 * (3 /
            // 3) = 20. Integer division advances the pile by 20 pixels every three cards: counts
            // 3..5 share one x, 6..8 the next.
            PileCountS = 3;
            PileCountW = 3;
            PileCountE = 3;
            // Walks every played card in order: k from n_hoda down to 2 gives PlayedCards indices
            // 0 to n_hoda - 2.
            for (int k = n_hoda; k >= 2; --k)
            {
              // Codes 4, 5 and 6 mark cards in the S, W and E piles. The S pile runs along the
              // bottom.
              if (KartaCoords[PlayedCards[n_hoda - k].X].NullBasedArray[PlayedCards[n_hoda - k].Y-1] == 4)
              {
                Karta[PlayedCards[n_hoda - k].X].NullBasedArray[PlayedCards[n_hoda - k].Y-1].MoveTo(Width / 2 - 260 + 20 * (PileCountS / 3), Height - 180);
                ++PileCountS;
              }
              if (KartaCoords[PlayedCards[n_hoda - k].X].NullBasedArray[PlayedCards[n_hoda - k].Y-1] == 5)
              {
                // For the W pile only the top is reset, to Min(Height - 655, 95); its x is left
                // unchanged.
                Karta[PlayedCards[n_hoda - k].X].NullBasedArray[PlayedCards[n_hoda - k].Y-1].Top = PABCSystem.PABCSystem.Min(Height - 655, 95);
                ++PileCountW;
              }
              if (KartaCoords[PlayedCards[n_hoda - k].X].NullBasedArray[PlayedCards[n_hoda - k].Y-1] == 6)
              {
                Karta[PlayedCards[n_hoda - k].X].NullBasedArray[PlayedCards[n_hoda - k].Y-1].MoveTo(Width - 41 - 20 * (PileCountE / 3), PABCSystem.PABCSystem.Min(Height - 655, 95));
                ++PileCountE;
              }
            }

            // A trick is in progress unless n_hoda % 3 == 1, so its card or cards on the table are
            // re-centred. Seats have fixed x offsets from the centre: S -25, W -45, E -5.
            if (n_hoda % 3 != 1)
            {
              // The lead card was played by cheyhod, so its offset comes from the leader's seat.
              switch (cheyhod)
              {
                case 1:
                  PosX1 = Width / 2 - 25;
                  break;
                case 2:
                  PosX1 = Width / 2 - 45;
                  break;
                case 3:
                  PosX1 = Width / 2 - 5;
                  break;
              }
              // With n_hoda % 3 == 2 one card is on the table, at index n_hoda - 2. With n_hoda %
              // 3 == 0 the lead is at n_hoda - 3.
              if (n_hoda % 3 == 2)
                Karta[PlayedCards[n_hoda - 2].X].NullBasedArray[PlayedCards[n_hoda - 2].Y-1].Left = PosX1;
              else Karta[PlayedCards[n_hoda - 3].X].NullBasedArray[PlayedCards[n_hoda - 3].Y-1].Left = PosX1;
              // The second card belongs to the seat after the leader (S to W to E to S). Example:
              // cheyhod = 1 (S) gives W's offset, -45.
              if (n_hoda % 3 == 0)
              {
                switch (cheyhod)
                {
                  case 1:
                    PosX1 = Width / 2 - 45;
                    break;
                  case 2:
                    PosX1 = Width / 2 - 5;
                    break;
                  case 3:
                    PosX1 = Width / 2 - 25;
                    break;
                }
                Karta[PlayedCards[n_hoda - 2].X].NullBasedArray[PlayedCards[n_hoda - 2].Y-1].Left = PosX1;
              }
            }
          }
        }
        // IsDealt separates the play phase (deal confirmed) from the setup phase in the else
        // branch.
        if (IsDealt)
        {
          // raschet runs the expensive calculation once per confirmed deal, then clears itself at
          // the end.
          if (raschet)
          {
            formRaskladText.Visible = false;
            for (int k = 1; k <= 3; ++k)
              gr.NullBasedArray[k - 1].Visible = false;
            txtSnos1.Visible = false;
            // All-deals mode: fixes S's hand and the discards, and gathers results over the ways
            // the remaining cards can be split between W and E.
            if (ResarrayRaskl)
            {
              txtE.Visible = false;
              txtW.Visible = false;
              txtS.Visible = false;
              for (int k = 0; k <= 2; ++k)
                resultsText[k].Visible = false;
              txtSnosAll.Visible = true;

              // The current leader and declarer are saved and restored after the enumeration;
              // meanwhile S is forced to be declarer.
              hshcheyhod = cheyhod;
              hshigr = Declarer;
              // The search counters are reset so the numbers shown afterwards belong to this run
              // only.
              Declarer = 1;

              razigrSWE.Text = "S";
              NodeCount = 0;
              RecordCount = 0;
              CollisionCount = 0;
              // копирование расклада 1,2,3
              for (int k = 1; k <= 3; ++k)
              {
                // Rasklad0 is a full copy of all three hands. The enumeration rewrites the W and E
                // hands in Rasklad, and they are restored from this copy afterwards.
                for (int h = 4; h >= 1; --h)
                {
                  Rasklad0[k].NullBasedArray[h-1] = new sbyte [Rasklad[k].NullBasedArray[h-1].Length];
                  for (int z = 0; z <= Rasklad[k].NullBasedArray[h-1].Length - 1; ++z)
                  {
                    Rasklad0[k].NullBasedArray[h-1][z] = Rasklad[k].NullBasedArray[h-1][z];
                  }
                }
              }

              //расклад 20 взяток
              LayoutIndex = 0;
              // Collects the cards that are neither in S's hand nor among the first two discards,
              // suit by suit from rank 8 down to 1. The first ten found go to W's counts, the rest
              // to E's. This needs snos to hold at least two entries.
              for (int h = 1; h <= 4; ++h)
              {
                SuitCountW = 0;
                SuitCountE = 0;
                for (int k = 8; k >= 1; --k)
                {
                  // A card starts as unseen and is excluded if it matches a discard or is found in
                  // S's hand.
                  Unseen = true;
                  // в снос
                  if (snos[0].NullBasedArray[0] == h && snos[0].NullBasedArray[1] == k ||
                      snos[1].NullBasedArray[0] == h && snos[1].NullBasedArray[1] == k)
                    Unseen = false;
                  // The scan stops as soon as Unseen turns false.
                  for (MoveIndexFirst = 0; MoveIndexFirst <= Rasklad[1].NullBasedArray[h-1].Length - 1 && Unseen; ++MoveIndexFirst)
                    if (Rasklad[1].NullBasedArray[h-1][MoveIndexFirst] == k)
                      Unseen = false;
                  if (Unseen)
                  {
                    // Rasklad_20 keeps (suit, rank) of each unseen card in collection order, which
                    // is the order the two hands are filled from below.
                    Rasklad_20[LayoutIndex].NullBasedArray[0] = (sbyte)h;
                    Rasklad_20[LayoutIndex].NullBasedArray[1] = (sbyte)k;
                    //раскладываем по комбам
                    if (LayoutIndex < 10)
                      ++SuitCountW;
                    else ++SuitCountE;
                    ++LayoutIndex;
                  }
                }
                //запись расклада 20
                Rasklad[2].NullBasedArray[h-1] = new sbyte [SuitCountW];
                // Only the sizes are set here; the ranks are copied in the next loop.
                Rasklad[3].NullBasedArray[h-1] = new sbyte [SuitCountE];
              }
              // Fills W, then E, suit by suit from Rasklad_20 in the same order, so the starting
              // split gives W the first ten collected cards, highest ranks first within each suit.
              LayoutIndex = 0;
              for (int k = 2; k <= 3; ++k)
              {
                for (int h = 1; h <= 4; ++h)
                {
                  for (int z = 0; z <= Rasklad[k].NullBasedArray[h-1].Length - 1; ++z)
                  {
                    Rasklad[k].NullBasedArray[h-1][z] = Rasklad_20[LayoutIndex].NullBasedArray[1];
                    ++LayoutIndex;
                  }
                }
                // The two hands now hold ten cards each.
                numberofkarta.NullBasedArray[k-1] = 10;
              }
              // Results are indexed 0..2 by first leader (S blind, W, E) and by trick count 0..10.
              // Every sum and histogram bin is cleared before the enumeration.
              for (int k = 1; k <= 3; ++k)
              {
                summsRes.NullBasedArray[k-1] = 0;
                for (int h = 0; h <= 10; ++h)
                  summcount.NullBasedArray[k-1].NullBasedArray[h] = 0;
              }
              // raskl_count counts the deals and is the divisor of every average printed below.
              // Its current value is shown at the right of the screen.
              raskl_count = 0;
              Array.Resize(ref resultsText, 4);
              resultsText[3] = new ABCObjects.TextABC(Width - 200, 120, 10, "" + raskl_count, Color.Black);
              resultsText[3].Visible = true;
              ABCObjects.ABCObjects.RedrawObjects();

              ////подсчет количества расскладов
              summsResF = new int [0];
              // One accumulator is added for each distinct lead choice of S. A new group starts at
              // each suit's first card, or where the gap to the previous rank is more than 1. The
              // ranks are read as stored in descending order. Example: S holds 8, 7, 5 in a suit;
              // 8 starts a group, 7 joins it, and 5 starts a second, giving two entries.
              summcountF = new TrickCounter [0];
              for (int k = 1; k <= 4; k++)
              {
                for (int h = 0; h <= Rasklad[1].NullBasedArray[k-1].Length - 1; ++h)
                  if (h == 0 || Rasklad[1].NullBasedArray[k-1][h - 1] - Rasklad[1].NullBasedArray[k-1][h] > 1)
                  {
                    Array.Resize(ref summsResF, summsResF.Length + 1);
                    Array.Resize(ref summcountF, summcountF.Length + 1);
                    summcountF[summcountF.Length - 1] = new TrickCounter();
                  }
              }
              // Each per-lead accumulator gets its sum and its 11 trick-count bins (0..10) set to
              // zero.
              for (int k = 0; k <= summcountF.Length - 1; ++k)
              {
                summsResF[k] = 0;
                for (int h = 0; h <= 10; ++h)
                  summcountF[k].NullBasedArray[h] = 0;
              }
              // The enumeration gets a ten-times larger table; it is shrunk back to 2,000,001
              // entries once the results are printed.
              Array.Resize(ref table, 20000001);
              for (int k = 0; k <= 20000000; ++k)
                table[k] = new sbyte [0];
              // All ten entries of u are set to 10 before the enumeration starts from level 0.
              for (int k = 0; k <= 9; k++)
                u.NullBasedArray[k] = 10;


              // VseRaskl(0) runs the enumeration. The counters and sums zeroed above are read back
              // from here on.
              VseRaskl(0);
              ////развертывание расклада
              for (int k = 1; k <= 3; ++k)
              {
                // The original hands are copied back from Rasklad0. LayoutIndex is used only for W
                // and E (k > 1), where it sums the suit lengths to restore numberofkarta.
                if (k > 1)
                  LayoutIndex = 0;
                for (int h = 1; h <= 4; ++h)
                {
                  Rasklad[k].NullBasedArray[h-1] = new sbyte [Rasklad0[k].NullBasedArray[h-1].Length];
                  for (int m_ = 0; m_ <= Rasklad0[k].NullBasedArray[h-1].Length - 1; ++m_)
                  {
                    Rasklad[k].NullBasedArray[h-1][m_] = Rasklad0[k].NullBasedArray[h-1][m_];
                  }
                  if (k > 1)
                    LayoutIndex = LayoutIndex + Rasklad[k].NullBasedArray[h-1].Length;
                }
                if (k > 1)
                  numberofkarta.NullBasedArray[k-1] = (sbyte)(LayoutIndex);
              }
              // The search counters are shown at the right edge, 15 pixels apart from y = 150.
              resultsText[0].Text = "" + NodeCount;
              resultsText[1].Text = "" + RecordCount;
              resultsText[2].Text = "" + CollisionCount;
              for (int k = 0; k <= 2; ++k)
              {
                resultsText[k].MoveTo(Width - 200, 150 + 15 * k);
                resultsText[k].Visible = true;
              }
              resultsText[3].Text = "" + raskl_count;

              // Index 4 is the header for S's blind first lead; the lines that follow are appended
              // one element at a time.
              Array.Resize(ref resultsText, 5);
              resultsText[4] = new ABCObjects.TextABC(10, 10, 15, "1й ход S (втёмную):", Color.Black);
              // LayoutIndex now walks the per-lead accumulators in the same order in which they
              // were created above.
              LayoutIndex = 0;

              //list_w и list_h - координаты выводимого текста
              list_h = 1;
              // Text is placed in columns 200 pixels wide. list_w is the column x offset, list_h
              // counts lines and list_hZ counts extra 10-pixel gaps, so y = 20 * list_h + 10 *
              // list_hZ.
              list_hZ = 1;
              list_w = 0;
              // Repeats the group test used to build summcountF, so each header matches its
              // accumulator by position.
              for (int k = 1; k <= 4; k++)
              {
                for (int h = 0; h <= Rasklad[1].NullBasedArray[k-1].Length - 1; ++h)
                  if (h == 0 || Rasklad[1].NullBasedArray[k-1][h - 1] - Rasklad[1].NullBasedArray[k-1][h] > 1)
                  {
                    Array.Resize(ref resultsText, resultsText.Length + 1);
                    // Rank numbers 1..8 map to the faces 7, 8, 9, 10, В, Д, К, Т, as in the card
                    // grid.
                    switch (Rasklad[1].NullBasedArray[k-1][h])
                    {
                      case 1:
                        CardName = "7";
                        break;
                      case 2:
                        CardName = "8";
                        break;
                      case 3:
                        CardName = "9";
                        break;
                      case 4:
                        CardName = "10";
                        break;
                      case 5:
                        CardName = "В";
                        break;
                      case 6:
                        CardName = "Д";
                        break;
                      case 7:
                        CardName = "К";
                        break;
                      case 8:
                        CardName = "Т";
                        break;
                    }
                    // Suit numbers 1..4 add the spade, club, diamond or heart sign.
                    switch (k)
                    {
                      case 1:
                        CardName = CardName + "♠";
                        break;
                      case 2:
                        CardName = CardName + "♣";
                        break;
                      case 3:
                        CardName = CardName + "♦";
                        break;
                      case 4:
                        CardName = CardName + "♥";
                        break;
                    }
                    resultsText[resultsText.Length - 1] = new ABCObjects.TextABC(10 + list_w, 20 * list_h + 10 * list_hZ, 15, CardName + " :", Color.Black);
                    // Suits 3 and 4 (diamonds and hearts) are printed in red.
                    if (k > 2)
                      resultsText[resultsText.Length-1].Color = Color.Red;
                    list_h = list_h + 1;
                    list_hZ = list_hZ + 1;
                    // MoveIndexFirst counts the lines written after this header. It starts at 1
                    // for the average line and grows by one for each non-empty trick bin; the
                    // column-break code uses it to find the block.
                    MoveIndexFirst = 1;
                    // Only trick counts that occurred are listed, each with the number of deals
                    // giving that many tricks.
                    for (int z = 0; z <= 10; ++z)
                    {
                      if (summcountF[LayoutIndex].NullBasedArray[z] > 0)
                      {
                        Array.Resize(ref resultsText, resultsText.Length + 1);
                        resultsText[resultsText.Length - 1] = new ABCObjects.TextABC(10 + list_w, 20 * list_h - 5 + 10 * list_hZ, 10, "раскладов: " + summcountF[LayoutIndex].NullBasedArray[z] + " взяток: " + z, Color.Black);
                        list_h = list_h + 1;
                        MoveIndexFirst = MoveIndexFirst + 1;
                      }
                    }
                    Array.Resize(ref resultsText, resultsText.Length + 1);
                    // Average trick count rounded to four decimals: a sum of 37 over 10 deals
                    // prints 3.7.
                    resultsText[resultsText.Length - 1] = new ABCObjects.TextABC(10 + list_w, 20 * list_h - 5 + 10 * list_hZ, 10, "среднее кол-во взяток: " + (PABCSystem.PABCSystem.Round(((double)(summsResF[LayoutIndex])) / ((double)(raskl_count)) * 10000.0) / 10000.0), Color.Black);
                    ++LayoutIndex;
                    list_h = list_h + 1;
                    list_hZ = list_hZ + 1;

                    // When the last line passes the bottom margin (20 pixels in the first column,
                    // 110 in later ones), the block just written moves to the top of a new column
                    // 200 pixels to the right.
                    if (list_w == 0 && resultsText[resultsText.Length - 1].Top > Height - 20 ||
                      list_w > 0 && resultsText[resultsText.Length - 1].Top > Height - 110)
                    {
                      list_h = 1;
                      list_w = list_w + 200;

                      // The block is the header plus MoveIndexFirst lines. With two bins and the
                      // average (MoveIndexFirst = 3), the header is at Length - 4 and its lines at
                      // Length - 3 .. Length - 1.
                      resultsText[resultsText.Length - MoveIndexFirst - 1].MoveTo(10 + list_w, 10);
                      for (int m_ = resultsText.Length - MoveIndexFirst; m_ <= resultsText.Length - 1; ++m_)
                      {
                        resultsText[m_].MoveTo(10 + list_w, 20 * list_h + 15);
                        ++list_h;
                      }
                      // After a column break the next block starts below the moved one, with two
                      // gap units.
                      list_hZ = 2;
                    }
                  }
              }
              // Three more blocks use the per-leader totals: S's first lead in the open, then W
              // leading, then E leading.
              for (int k = 1; k <= 3; ++k)
              {
                Array.Resize(ref resultsText, resultsText.Length + 1);
                switch (k)
                {
                  case 1:
                    resultsText[resultsText.Length - 1] = new ABCObjects.TextABC(10 + list_w, 20 * list_h + 10 * list_hZ, 15, "1й ход S (встветлую):", Color.Black);
                    break;
                  case 2:
                    resultsText[resultsText.Length - 1] = new ABCObjects.TextABC(10 + list_w, 20 * list_h + 10 * list_hZ, 15, "1й ход W:", Color.Black);
                    break;
                  case 3:
                    resultsText[resultsText.Length - 1] = new ABCObjects.TextABC(10 + list_w, 20 * list_h + 10 * list_hZ, 15, "1й ход E:", Color.Black);
                    break;
                }
                list_h = list_h + 1;
                list_hZ = list_hZ + 1;
                // The same block counting and column-break logic as the per-lead blocks above.
                MoveIndexFirst = 1;
                for (int z = 0; z <= 10; ++z)
                {
                  if (summcount.NullBasedArray[k-1].NullBasedArray[z] > 0)
                  {
                    Array.Resize(ref resultsText, resultsText.Length + 1);
                    resultsText[resultsText.Length - 1] = new ABCObjects.TextABC(10 + list_w, 20 * list_h - 5 + 10 * list_hZ, 10, "раскладов: " + summcount.NullBasedArray[k-1].NullBasedArray[z] + " взяток: " + z, Color.Black);
                    list_h = list_h + 1;
                    MoveIndexFirst = MoveIndexFirst + 1;
                  }
                }
                Array.Resize(ref resultsText, resultsText.Length + 1);
                resultsText[resultsText.Length - 1] = new ABCObjects.TextABC(10 + list_w, 20 * list_h - 5 + 10 * list_hZ, 10, "среднее кол-во взяток: " + (PABCSystem.PABCSystem.Round(((double)(summsRes.NullBasedArray[k-1])) / ((double)(raskl_count)) * 10000.0) / 10000.0), Color.Black);
                list_h = list_h + 1;
                list_hZ = list_hZ + 1;

                if (list_w == 0 && resultsText[resultsText.Length - 1].Top > Height - 20 ||
                    list_w > 0 && resultsText[resultsText.Length - 1].Top > Height - 110)
                {
                  list_h = 1;
                  list_w = list_w + 200;

                  resultsText[resultsText.Length - MoveIndexFirst - 1].MoveTo(10 + list_w, 10);
                  for (int m_ = resultsText.Length - MoveIndexFirst; m_ <= resultsText.Length - 1; ++m_)
                  {
                    resultsText[m_].MoveTo(10 + list_w, 20 * list_h + 15);
                    ++list_h;
                  }
                  list_hZ = 2;
                }
              }
              // The saved leader and declarer are restored and the table is shrunk back, so normal
              // play sees the state it had before the enumeration.
              cheyhod = hshcheyhod;
              Declarer = hshigr;
              Array.Resize(ref table, 2000001);
              for (int k = 0; k <= 2000000; ++k)
                table[k] = new sbyte [0];

              // The statistics stay on screen, and continRect is offered to go on.
              continRect.Visible = true;
              ABCObjects.ABCObjects.RedrawObjects();
            }
            else
            {
              tablresText.Visible = true;
              changeRaskladText1.Visible = true;
              changeRaskladText2.Visible = true;
              txtSnos.Visible = true;
              // The miser table has one column; otherwise there are five columns: four trump suits
              // plus no-trump.
              if (Miser)
              {
                ColumnCount = 1;
                tablres[1].NullBasedArray[1].Text = "МИЗЕР";
              }
              else
              {
                ColumnCount = 5;
                tablres[1].NullBasedArray[1].Text = "♠";
              }
              // The user's leader and trump are saved, because the loop below overwrites both for
              // every cell.
              hshcheyhod = cheyhod;
              HashTrump = TrumpSuit;
              SearchStart = 1;
              for (int k = 1; k <= 5; ++k)
                tablres[k].NullBasedArray[0].Visible = true;
              ABCObjects.ABCObjects.RedrawObjects();
              // Fills the table cell by cell. Column k uses trump k (k = 5 means no trump,
              // TrumpSuit 0); row h + 1 uses leader h. Each cell's result is found by
              // OptimizeLayout(1) on a fresh transpRasklad.
              for (int k = 1; k <= ColumnCount; ++k)
              {
                if (!Miser)
                {
                  // In miser the trump set by the user is kept, since there is only one column.
                  if (k < 5) TrumpSuit = k; else TrumpSuit = 0;
                }
                tablres[1].NullBasedArray[k].Visible = true;
                for (int h = 1; h <= 3; ++h)
                {
                  // cheyhod and chh[0] are both set to the trial leader before transpRasklad reads
                  // them.
                  cheyhod = h;
                  chh.NullBasedArray[0] = (sbyte)(h);
                  Resbool = false;
                  transpRasklad(true);
                  OptimizeLayout(1);
                  // The cell that matches the user's settings is highlighted, and its result
                  // becomes the reference sRes0 for later play. Column 5 counts as a match when
                  // the saved trump is 0. In miser only the leader has to match.
                  if ((Miser || (k == HashTrump || k == 5 && HashTrump == 0)) && h == hshcheyhod)
                  {
                    sRes0 = sRes;
                    tablres[h + 1].NullBasedArray[k].Color = GraphABC.GraphABC.RGB(255, 190, 190);
                    // ChosenColumn is k + 1, so changeraskl later reads the same cell as
                    // tablres[ChosenRow][ChosenColumn - 1].
                    ChosenRow = h + 1;
                    ChosenColumn = k + 1;
                  }
                  else tablres[h + 1].NullBasedArray[k].Color = GraphABC.GraphABC.RGB(240, 240, 240);
                  // The cell shows the result the search left in sRes for this trump and leader.
                  tablres[h + 1].NullBasedArray[k].Number = sRes;
                  tablres[h + 1].NullBasedArray[k].Visible = true;
                  ABCObjects.ABCObjects.RedrawObjects();
                }
              }
              // Dropping extra lines from the array leaves only the three counters, which are
              // refreshed with the totals of all searches.
              Array.Resize(ref resultsText, 3);
              resultsText[0].Text = "" + NodeCount;
              resultsText[1].Text = "" + RecordCount;
              resultsText[2].Text = "" + CollisionCount;
              for (int k = 0; k <= 2; ++k)
                resultsText[k].Visible = true;
              // The loop left the last trial leader and trump in place, so the user's choice is
              // restored. transpRasklad is run again so that play starts from that arrangement.
              cheyhod = hshcheyhod;
              TrumpSuit = HashTrump;
              sRes = sRes0;
              sRes_tmp = sRes;
              chh.NullBasedArray[0] = (sbyte)(cheyhod);
              // sRes_tmp keeps a copy of the current result.
              transpRasklad(true);
              num_vz.Color = Color.Green;
              num_vz.Visible = true;
              num_vz.Text = "" + sRes0;
              num_hd.Text = "текущий ход: " + (n_hoda - 1);
              num_hd.Visible = true;
              // The menu is reset to its default labels and shown, since it only appears once the
              // table exists.
              menu.NullBasedArray[0].Text = "показать оптимальные ходы";
              for (int k = 1; k <= 8; ++k)
              {
                menu.NullBasedArray[k - 1].TextScale = 0.8;
                menu.NullBasedArray[k - 1].Color = GraphABC.GraphABC.RGB(230, 230, 230);
                menu.NullBasedArray[k - 1].Visible = true;
              }

              // oprKartaHod asks the next pass to work out which cards may be played.
              oprKartaHod = true;
              evnts = true;
            }
            raschet = false;
          }
          else
          {
            // Works out the legal cards: every card is disabled first, then only the moving
            // player's legal cards are enabled again.
            if (oprKartaHod)
            {
              for (int k = 1; k <= 8; ++k)
              {
                for (int h = 1; h <= 4; ++h)
                  KartaHod[k].NullBasedArray[h-1] = false;
              }
              // After move 30 (ten tricks of three cards) nothing is enabled.
              if (n_hoda <= 30)
              {
                MustFollow = false;
                // Seat order is S to W to E to S. The lead (n_hoda % 3 == 1) is cheyhod's turn,
                // the second card is the next seat's, the third the seat before the leader.
                // Example: cheyhod = 3 gives E, then S, then W.
                switch (n_hoda % 3)
                {
                  case 1:
                    PlayerToMove = cheyhod;
                    break;
                  case 2:
                    if (cheyhod == 3) PlayerToMove = 1; else PlayerToMove = cheyhod + 1;
                    MustFollow = true;
                    // The second player must follow the lead suit. If void, they must play a trump
                    // when trumps exist and they hold one; otherwise any card is allowed.
                    SuitToPlay = PlayedCards[n_hoda - 2].Y;
                    // отсутствие карты при фиктивном ходе и козыре
                    if (Rasklad[PlayerToMove].NullBasedArray[SuitToPlay-1].Length == 0)
                      if (TrumpSuit > 0 && Rasklad[PlayerToMove].NullBasedArray[TrumpSuit-1].Length > 0)
                        SuitToPlay = TrumpSuit;
                      else MustFollow = false;
                    break;
                  case 0:
                    // The third player follows the lead card at index n_hoda - 3 under the same
                    // rule.
                    if (cheyhod == 1) PlayerToMove = 3; else PlayerToMove = cheyhod - 1;
                    MustFollow = true;
                    SuitToPlay = PlayedCards[n_hoda - 3].Y;
                    // отсутствие карты при фиктивном ходе и козыре
                    if (Rasklad[PlayerToMove].NullBasedArray[SuitToPlay-1].Length == 0)
                      if (TrumpSuit > 0 && Rasklad[PlayerToMove].NullBasedArray[TrumpSuit-1].Length > 0)
                        SuitToPlay = TrumpSuit;
                      else MustFollow = false;
                    break;
                }
                // A free choice enables the player's whole hand; otherwise only the required suit
                // is enabled.
                if (!MustFollow)
                {
                  for (int k = 1; k <= 4; ++k)
                  {
                    for (int m_ = 0; m_ <= Rasklad[PlayerToMove].NullBasedArray[k-1].Length - 1; ++m_)
                      KartaHod[Rasklad[PlayerToMove].NullBasedArray[k-1][m_]].NullBasedArray[k-1] = true;
                  }
                }
                else
                {
                  for (int m_ = 0; m_ <= Rasklad[PlayerToMove].NullBasedArray[SuitToPlay-1].Length - 1; ++m_)
                    KartaHod[Rasklad[PlayerToMove].NullBasedArray[SuitToPlay-1][m_]].NullBasedArray[SuitToPlay-1] = true;
                }
              }
              oprKartaHod = false;
            }
            // Toggles the optimal-move display and updates the first menu button's text to match.
            if (pokazoptim)
            {
              @switch = !@switch;
              if (@switch)
              {
                menu.NullBasedArray[0].Text = "скрыть оптимальные ходы";
                // mousenot is raised while optimkarta runs and lowered afterwards.
                mousenot = true;
                optimkarta(true);
                mousenot = false;
              }
              else
              {
                menu.NullBasedArray[0].Text = "показать оптимальные ходы";
                not_optimkarta();
              }
              evnts = true;
              pokazoptim = false;
            }
            // Plays the card the user clicked for the player whose turn it is, found the same way
            // as in the legality step.
            if (myhodbool)
            {
              switch (n_hoda % 3)
              {
                case 1:
                  PlayerToMove = cheyhod;
                  break;
                case 2:
                  if (cheyhod == 3) PlayerToMove = 1; else PlayerToMove = cheyhod + 1;
                  break;
                case 0:
                  if (cheyhod == 1) PlayerToMove = 3; else PlayerToMove = cheyhod - 1;
                  break;
              }
              SuitToPlay = ClickedSuit;
              LayoutIndex = 0;
              // Finds the position of the clicked rank in that player's suit. The clicked card
              // must be in that hand, or the index runs past the end of the array.
              while (Rasklad[PlayerToMove].NullBasedArray[SuitToPlay-1][LayoutIndex] != ClickedRank)
                LayoutIndex = LayoutIndex + 1;

              // The label is updated before the counter is incremented; from move 30 on it shows
              // the end-of-play text.
              if (n_hoda < 30)
                num_hd.Text = "" + n_hoda;
              else num_hd.Text = "розыгрыш окончен";
              // MakeMove takes the 1-based position of the card within the suit.
              MakeMove((sbyte)(n_hoda), (sbyte)(SuitToPlay), (sbyte)(LayoutIndex + 1), true);
              ++n_hoda;
              mousenot = true;
              // The solver is re-run from the new move up to move 28. The result turns red when it
              // differs from the reference sRes0, which shows a move that changed the outcome.
              if (n_hoda <= 28)
              {
                SearchStart = n_hoda;
                Resbool = false;
                OptimizeLayout((sbyte)(n_hoda));
                if (sRes == sRes0)
                  num_vz.Color = Color.Green;
                else num_vz.Color = Color.Red;
                num_vz.Text = "" + sRes;
                sRes_tmp = sRes;
              }
              if (@switch)
                optimkarta(true);
              mousenot = false;
              oprKartaHod = true;
              evnts = true;
              myhodbool = false;
            }
            // Lets the program play the next move using the card in Res (suit, position).
            if (hodprog)
            {
              if (n_hoda < 30)
                num_hd.Text = "" + n_hoda;
              else num_hd.Text = "розыгрыш окончен";
              mousenot = true;
              // When the display is on, optimkarta(true) already ran after the last change, so Res
              // is used as it stands. Otherwise it is computed here first.
              if (!@switch)
                optimkarta(false);
              MakeMove((sbyte)(n_hoda), Res.NullBasedArray[0], Res.NullBasedArray[1], true);
              ++n_hoda;
              if (@switch)
                optimkarta(true);
              mousenot = false;
              oprKartaHod = true;
              evnts = true;
              hodprog = false;
            }
            // Plays best moves one after another until move 30 is done or stop becomes true. The
            // display and menu text are then reset.
            if (razigrend)
            {
              stop = false;
              while (!stop && n_hoda <= 30)
              {
                if (n_hoda < 30)
                  num_hd.Text = "" + n_hoda;
                else num_hd.Text = "розыгрыш окончен";
                optimkarta(false);
                MakeMove((sbyte)(n_hoda), Res.NullBasedArray[0], Res.NullBasedArray[1], true);
                ++n_hoda;
              }
              mousenot = true;
              stop = true;
              switch_end = false;
              menu.NullBasedArray[2].Text = "разыграть до конца";
              if (@switch)
                optimkarta(true);
              mousenot = false;
              oprKartaHod = true;
              evnts = true;
              razigrend = false;
            }
            // Undoes the last move and re-runs the solver for the position now reached.
            if (vernhod)
            {
              --n_hoda;
              ReturnMove((sbyte)(n_hoda), true, true);
              SearchStart = n_hoda;
              Resbool = false;
              num_hd.Text = "текущий ход: " + (n_hoda - 1);
              mousenot = true;
              OptimizeLayout((sbyte)(n_hoda));
              if (sRes == sRes0)
                num_vz.Color = Color.Green;
              else num_vz.Color = Color.Red;
              sRes_tmp = sRes;
              num_vz.Text = "" + sRes;

              if (@switch)
                optimkarta(true);
              mousenot = false;
              oprKartaHod = true;
              evnts = true;
              vernhod = false;
            }
            // Undoes moves one by one back to move 1, then evaluates the start position once.
            if (beginRasklad)
            {
              stop = false;
              while (!stop && n_hoda > 1)
              {
                --n_hoda;
                ReturnMove((sbyte)(n_hoda), true, false);
                num_hd.Text = "текущий ход: " + (n_hoda - 1);
              }
              mousenot = true;
              stop = true;
              switch_begin = false;
              menu.NullBasedArray[4].Text = "к первому ходу";
              SearchStart = n_hoda;
              Resbool = false;
              OptimizeLayout((sbyte)(n_hoda));
              if (sRes == sRes0)
                num_vz.Color = Color.Green;
              else num_vz.Color = Color.Red;
              sRes_tmp = sRes;
              num_vz.Text = "" + sRes;
              if (@switch)
                optimkarta(true);
              mousenot = false;
              oprKartaHod = true;
              evnts = true;
              beginRasklad = false;
            }
            // Applies a new trump or leader chosen in the results table. All moves are undone, the
            // card colours are reset and the hands are redrawn.
            if (changeraskl)
            {
              for (int k = n_hoda - 1; k >= 1; --k)
                ReturnMove((sbyte)(k), false, false);
              n_hoda = 1;

              for (int k = 1; k <= 8; ++k)
              {
                for (int h = 4; h >= 1; --h)
                {
                  KartaColor[k].NullBasedArray[h-1] = false;
                  Karta[k].NullBasedArray[h-1].Color = GraphABC.GraphABC.RGB(245, 240, 240);
                  Karta[k].NullBasedArray[h-1].BorderColor = Color.Brown;
                  Karta[k].NullBasedArray[h-1].TextVisible = true;
                  KartaHod[k].NullBasedArray[h-1] = false;
                }
              }
              // Each card's place code is set to its owner's player number (1..3), which marks it
              // as being in that hand.
              for (int k = 1; k <= 3; ++k)
              {
                for (int h = 4; h >= 1; --h)
                {
                  for (int z = Rasklad[k].NullBasedArray[h-1].Length - 1; z >= 0; --z)
                  {
                    KartaCoords[Rasklad[k].NullBasedArray[h-1][z]].NullBasedArray[h-1] = (sbyte)(k);
                  }
                }
              }
              for (int k = 1; k <= 3; ++k)
                VisualRasklad((sbyte)(k));

              // k_tmp and chh_tmp hold the newly chosen trump and leader; the trump is not changed
              // in miser.
              if (!Miser)
                TrumpSuit = k_tmp;
              cheyhod = chh_tmp;

              hshcheyhod = cheyhod;
              HashTrump = TrumpSuit;
              // The reference result is read back from the chosen table cell, so no new search is
              // needed to set sRes0.
              sRes0 = tablres[ChosenRow].NullBasedArray[ChosenColumn-1].Number;
              sRes = sRes0;
              sRes_tmp = sRes;
              chh.NullBasedArray[0] = (sbyte)(cheyhod);
              SearchStart = 1;
              Resbool = false;
              // The layout is rebuilt for the new leader and trump before play resumes.
              transpRasklad(true);
              num_vz.Color = Color.Green;
              num_vz.Text = "" + sRes0;
              num_hd.Text = "текущий ход: " + (n_hoda - 1);

              // The leader's label turns blue and the other two brown.
              switch (cheyhod)
              {
                case 1:
                  hoditSWE.Text = "S";
                  txtS.Color = Color.Blue;
                  txtW.Color = Color.Brown;
                  txtE.Color = Color.Brown;
                  break;
                case 2:
                  hoditSWE.Text = "W";
                  txtW.Color = Color.Blue;
                  txtE.Color = Color.Brown;
                  txtS.Color = Color.Brown;
                  break;
                case 3:
                  hoditSWE.Text = "E";
                  txtE.Color = Color.Blue;
                  txtW.Color = Color.Brown;
                  txtS.Color = Color.Brown;
                  break;
              }

              // The no-trump label uses a smaller font and is shifted 12 pixels down; kozText_sh
              // remembers this shift for the resize code.
              if (!Miser)
              {
                switch (TrumpSuit)
                {
                  case 1:
                    kozText.Text = "♠";
                    kozText.Color = Color.Black;
                    kozText.FontSize = 40;
                    kozText_sh = 0;
                    kozText.Top = Height - 250;
                    break;
                  case 2:
                    kozText.Text = "♣";
                    kozText.Color = Color.Black;
                    kozText.FontSize = 40;
                    kozText_sh = 0;
                    kozText.Top = Height - 250;
                    break;
                  case 3:
                    kozText.Text = "♦";
                    kozText.Color = Color.Red;
                    kozText.FontSize = 40;
                    kozText_sh = 0;
                    kozText.Top = Height - 250;
                    break;
                  case 4:
                    kozText.Text = "♥";
                    kozText.Color = Color.Red;
                    kozText.FontSize = 40;
                    kozText_sh = 0;
                    kozText.Top = Height - 250;
                    break;
                  case 0:
                    kozText.Text = "БК";
                    kozText.Color = Color.Brown;
                    kozText.FontSize = 28;
                    kozText_sh = 12;
                    kozText.Top = Height - 238;
                    break;
                }
              }

              if (@switch)
                optimkarta(true);
              oprKartaHod = true;
              evnts = true;
              changeraskl = false;
            }
          }
        }
        else
        {
          // Setup phase: each selector group is shown or hidden as a whole, following its flag.
          if (kozRectbool)
          {
            for (int k = 1; k <= 5; ++k)
              kozMast.NullBasedArray[k - 1].Visible = true;
          }
          else
            for (int k = 1; k <= 5; ++k)
              kozMast.NullBasedArray[k - 1].Visible = false;
          if (hodRectbool)
          {
            for (int k = 1; k <= 3; ++k)
              hoditSWErect.NullBasedArray[k - 1].Visible = true;
          }
          else
            for (int k = 1; k <= 3; ++k)
              hoditSWErect.NullBasedArray[k - 1].Visible = false;
          if (mizRectbool)
          {
            for (int k = 1; k <= 2; ++k)
              mizrect.NullBasedArray[k - 1].Visible = true;
          }
          else
            for (int k = 1; k <= 2; ++k)
              mizrect.NullBasedArray[k - 1].Visible = false;
          if (razigrRectbool)
          {
            for (int k = 1; k <= 3; ++k)
              razigrSWErect.NullBasedArray[k - 1].Visible = true;
          }
          else
            for (int k = 1; k <= 3; ++k)
              razigrSWErect.NullBasedArray[k - 1].Visible = false;
          // Returns from play to the setup screen. All moves are undone, the outputs are hidden,
          // and raschet is set so the next confirmation recalculates.
          if (endofplay)
          {
            for (int k = 0; k <= resultsText.Length - 1; ++k)
              resultsText[k].Visible = false;
            num_vz.Visible = false;
            num_hd.Visible = false;
            raschet = true;
            for (int k = n_hoda - 1; k >= 1; --k)
              ReturnMove((sbyte)(k), false, false);
            n_hoda = 1;
            // Hands are redrawn only when the same deal is kept; a new deal resets every card to
            // the grid just below.
            if (!newRasklad)
              for (int k = 1; k <= 3; ++k)
                VisualRasklad((sbyte)(k));
            switch (cheyhod)
            {
              case 1:
                hoditSWE.Text = "S";
                txtS.Color = Color.Blue;
                txtW.Color = Color.Brown;
                txtE.Color = Color.Brown;
                break;
              case 2:
                hoditSWE.Text = "W";
                txtW.Color = Color.Blue;
                txtE.Color = Color.Brown;
                txtS.Color = Color.Brown;
                break;
              case 3:
                hoditSWE.Text = "E";
                txtE.Color = Color.Blue;
                txtW.Color = Color.Brown;
                txtS.Color = Color.Brown;
                break;
            }
            // Discarded cards go back to the code-8 row and stop being discards. Every other card
            // becomes clickable again.
            LayoutIndex = 1;
            for (int k = 4; k >= 1; --k)
            {
              for (int h = 8; h >= 1; --h)
              {
                KartaColor[h].NullBasedArray[k-1] = false;
                Karta[h].NullBasedArray[k-1].Color = GraphABC.GraphABC.RGB(245, 240, 240);
                Karta[h].NullBasedArray[k-1].BorderColor = Color.Brown;
                Karta[h].NullBasedArray[k-1].TextVisible = true;
                if (Kartasnos[h].NullBasedArray[k-1])
                {
                  Karta[h].NullBasedArray[k-1].MoveTo(55 * LayoutIndex + (Width + 400) / 2, 20);
                  KartaCoords[h].NullBasedArray[k-1] = 8;
                  Kartasnos[h].NullBasedArray[k-1] = false;
                  LayoutIndex = LayoutIndex + 1;
                }
                else KartaHod[h].NullBasedArray[k-1] = true;
              }
            }
            for (int k = 1; k <= 8; ++k)
              menu.NullBasedArray[k - 1].Visible = false;
            for (int k = 1; k <= 5; ++k)
            {
              for (int h = 1; h <= 6; ++h)
              {
                if (h == 1 || k < 5)
                  tablres[k].NullBasedArray[h-1].Visible = false;
              }
            }
            txtSnos.Visible = false;
            txtSnosAll.Visible = false;
            txtSnos1.Visible = true;
            tablresText.Visible = false;
            changeRaskladText1.Visible = false;
            changeRaskladText2.Visible = false;
            formRaskladText.Visible = true;
            for (int k = 1; k <= 3; ++k)
              gr.NullBasedArray[k - 1].Visible = true;

            // Place codes are rebuilt from the hands, so the resize code draws each card with its
            // owner.
            for (int k = 1; k <= 3; ++k)
            {
              for (int h = 4; h >= 1; --h)
              {
                for (int z = Rasklad[k].NullBasedArray[h-1].Length - 1; z >= 0; --z)
                  KartaCoords[Rasklad[k].NullBasedArray[h-1][z]].NullBasedArray[h-1] = (sbyte)(k);
              }
            }
            // When a new deal follows, the repaint is requested from that branch instead.
            if (!newRasklad)
              evnts = true;
            endofplay = false;
          }
          // Clears the deal: all cards go back to the grid with code 0, every hand and the discard
          // list are emptied, and the readiness flags are reset.
          if (newRasklad)
          {
            fullraskl = false;
            gotovo = false;
            allRaskl = false;
            gotovoAll = false;
            for (int k = 1; k <= 8; ++k)
            {
              for (int h = 4; h >= 1; --h)
              {
                Karta[k].NullBasedArray[h-1].MoveTo(55 * k + (Width - 545) / 2, 80 * h - 60);
                KartaCoords[k].NullBasedArray[h-1] = 0;
              }
            }
            for (int k = 1; k <= 3; ++k)
            {
              for (int h = 4; h >= 1; --h)
              {
                Rasklad[k].NullBasedArray[h-1] = new sbyte [0];
              }
            }
            for (int k = 1; k <= 3; ++k)
              numberofkarta.NullBasedArray[k-1] = 0;
            snos = new SByteVector2 [0];
            evnts = true;
            newRasklad = false;
          }
          // The readiness state is re-checked only after an event. The discard row is disabled
          // when the deal becomes complete and all cards are re-enabled when it stops being
          // complete.
          if (evnts)
          {
            if (fullraskl)
            {
              gotovo = true;
              // gotovo0 still holds the previous state here, so the cards are changed only at the
              // moment the state flips.
              if (gotovo != gotovo0)
              {
                for (int k = 8; k >= 1; --k)
                {
                  for (int z = 4; z >= 1; --z)
                  {
                    if (KartaCoords[k].NullBasedArray[z-1] == 8)
                      KartaHod[k].NullBasedArray[z-1] = false;
                  }
                }
              }
            }
            else
            {
              gotovo = false;
              if (gotovo != gotovo0)
              {
                for (int k = 8; k >= 1; --k)
                {
                  for (int z = 4; z >= 1; --z)
                    KartaHod[k].NullBasedArray[z-1] = true;
                }
              }
            }
          }
          if (evnts)
          {
            if (allRaskl)
              gotovoAll = true;
            else gotovoAll = false;
          }
          if (evnts)
          {
            if (gotovo)
              gotovoRect.Visible = true;
            else gotovoRect.Visible = false;
          }
          // A change in readiness requests one more repaint and records the new state, so the
          // button's visibility catches up on the next pass.
          if (gotovo != gotovo0)
          {
            evnts = true;
            gotovo0 = gotovo;
          }
          if (evnts)
          {
            if (gotovoAll)
              allrasklRect.Visible = true;
            else allrasklRect.Visible = false;
          }
          // The all-deals button is handled the same way through gotovoAll0.
          if (gotovoAll != gotovoAll0)
          {
            evnts = true;
            gotovoAll0 = gotovoAll;
          }
        }
      }
    }
  }
}
