/*
 * Holds the whole state of the program as static fields of Program. The loop started from Main,
 * the mouse handlers and the tests all share these fields, and the tests read and set them
 * directly rather than through methods.
 */
using System.Drawing;
using ABCObjects;

namespace pref6.CardGame
{
  public partial class Program
  {
    public static void Main()
    {
      // Main ends when InitializeGame returns. The tests run it on a background thread and count
      // the game as started once GraphABC.OnMouseUp is set.
      InitializeGame();
    }

    // the window and its objects
    public static int Width, Height, Width0, Height0;
    /// <summary>
    /// One shape per card, fetched as Karta[rank].NullBasedArray[suit - 1]. VisualRasklad moves
    /// this same object into a hand rather than making a new one.
    /// </summary>
    public static RoundRectGrid8 Karta = new RoundRectGrid8();
    public static BoolFlagsGrid8 KartaHod = new BoolFlagsGrid8(), KartaColor = new BoolFlagsGrid8(), Kartasnos = new BoolFlagsGrid8();
    // where a card is: 0 grid, 1..3 hand of S, W, E, 4..6 trick pile of S, W, E, 7 discard in play, 8 discard while forming, 9 discard of "all layouts"
    public static SByteVectorGrid8 KartaCoords = new SByteVectorGrid8();
    /// <summary>
    /// gr[0] and gr[1] bound the hand strips: W's cards end 15 px left of gr[0].Left, and E's start
    /// 15 px right of gr[1].Left.
    /// </summary>
    public static RectangleVector3 gr = new RectangleVector3(), hoditSWErect = new RectangleVector3(), razigrSWErect = new RectangleVector3();
    /// <summary>
    /// Choice 0 sets TrumpSuit 1, choice 3 sets 4, and choice 4 sets 0 (no trump), shown as БК.
    /// </summary>
    public static RectangleVector5 kozMast = new RectangleVector5();
    public static RectangleVector2 mizrect = new RectangleVector2();
    /// <summary>
    /// Item k is drawn at Top = Height - 260 + 25 * (k + 1), so App.Menu(7), which starts a new
    /// deal, clicks menu[6].
    /// </summary>
    public static RectangleVector8 menu = new RectangleVector8();
    public static RectangleRows5 tablres = new RectangleRows5();
    /// <summary>
    /// Arrow 0 sends a grid card to the discard and a placed card back to the grid. Arrows 1..3
    /// send a card to S, W or E.
    /// </summary>
    public static PolygonVector4 movearrow = new PolygonVector4();
    public static TextABC txtW, txtE, txtS, txtSnos, txtSnosAll, txtSnos1, num_vz, num_hd, formRaskladText, tablresText,
      changeRaskladText1, changeRaskladText2, kozRect, kozText, hoditSWE, MiserYesNoText, razigrSWE;
    public static TextABC[] resultsText;
    public static RectangleABC gotovoRect, allrasklRect, continRect;
    public static int ClickedRank, ClickedSuit, kozText_sh, PosX, PosY, PosX1, PileCountS, PileCountW, PileCountE, list_h, list_w, list_hZ;
    public static string CardName;

    // the deal and the contract
    public static HandVector3 Rasklad = new HandVector3(), Rasklad0 = new HandVector3();
    /// <summary>
    /// Slots 0..2 count the cards in S's, W's and E's hands, and each one reaches 10 when the deal
    /// is complete.
    /// </summary>
    public static SByteVector4 numberofkarta = new SByteVector4();
    public static SByteVector2[] snos, Rasklad_20;
    /// <summary>
    /// TrumpSuit is 0 for no trump and otherwise a suit 1..4. cheyhod and Declarer are players
    /// 1..3, standing for S, W and E.
    /// </summary>
    public static int TrumpSuit, cheyhod, Declarer, Koz_temp, k_tmp, chh_tmp, HashTrump, hshcheyhod, hshigr;
    public static bool Miser, hshMiser;

    // the play; the tricks of the declarer and of the two defenders after him in turn
    public static int n_hoda, DeclarerTricks, Defender1Tricks, Defender2Tricks, sRes, sRes0, sRes_tmp, PlayerToMove, SuitToPlay, ChosenRow, ChosenColumn, ColumnCount;
    public static Point[] PlayedCards;
    public static SByteVector30 vk = new SByteVector30(), chh = new SByteVector30(), sR = new SByteVector30(), n23 = new SByteVector30();
    public static SByteVector2 Res = new SByteVector2();
    public static bool[] optimkartaNum;
    public static bool MustFollow;

    // the solver
    public static sbyte[] SuitOrder;
    public static sbyte[][] strmas, table;
    public static FourByteBlockRows11 OrderHistory = new FourByteBlockRows11();
    public static SByteRowGrid30 TrueKarta = new SByteRowGrid30();
    public static BoolRows30 hsh_n = new BoolRows30();
    public static BoolRowSet30 sRbool = new BoolRowSet30();
    public static SByteVector28 hshR = new SByteVector28();
    public static IntVector40 arr = new IntVector40();
    public static uint HashValue;
    public static int shift, Counter, SearchStart, ReturnDepth, NodeCount, RecordCount, CollisionCount;
    public static bool TryHigherCards, hshbool, IsReturn, Resbool;

    // all layouts for S
    public static SByteVector30 u = new SByteVector30(), num = new SByteVector30();
    public static IntVector40 summsRes = new IntVector40();
    public static TrickCounterVector3 summcount = new TrickCounterVector3();
    public static int[] summsResF;
    public static TrickCounter[] summcountF;
    public static int raskl_count, LayoutIndex, MoveIndexFirst, SuitCountW, SuitCountE;
    public static bool Unseen;

    // what the mouse handlers tell the loop
    public static BoolVector4 moveofkarta = new BoolVector4();
    public static BoolVector8 menubool = new BoolVector8();
    public static bool evnts, IsDealt, gotovo, gotovo0, gotovoAll, gotovoAll0, allRaskl, fullraskl, raschet, newRasklad, endofplay,
      kozRectbool, Pikbool, Trefbool, Bubbool, Chervbool, BKbool, hodRectbool, Sbool, Wbool, Ebool, mizRectbool, miserYesbool,
      miserNobool, razigrRectbool, Srazigrbool, Wrazigrbool, Erazigrbool, stop, razigrend, beginRasklad, @switch, myhodbool,
      myhodclick, vernhod, mousenot, pokazoptim, hodprog, first_igr, switch_end, switch_begin, changeraskl, changebool,
      ResarrayRaskl, oprKartaHod, ClickFlag;
  }
}
