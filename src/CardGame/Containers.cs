/*
 * Fixed-size tables for the program's static state, each a public 0-based array NullBasedArray
 * behind an internal indexer named index. Most indexers subtract 1, so the src code addresses
 * ranks 1..8, suits 1..4 and players 1..3 as they are. The tests reach NullBasedArray with 0-based
 * indexes instead. FourByteBlockRows11 and TrickCounter subtract 0 because their first slot stands
 * for trick or count 0. Each constructor fills every slot with a new element, except SuitVector4,
 * whose four rank arrays start as null.
 */
using System.Runtime.CompilerServices;


namespace pref6.CardGame
{
// the 8 ranks of the 4 x 8 card grid: Karta[rank].NullBasedArray[suit - 1]
public sealed partial class RoundRectGrid8
{
   /// <summary>
   /// Slot i holds rank i + 1, so through the indexer Karta[0] or Karta[9] throws
   /// IndexOutOfRangeException.
   /// </summary>
   public RoundRectVector4[] NullBasedArray;

   public RoundRectGrid8()
   {
      this.NullBasedArray = new RoundRectVector4[8];
      for (int i = 0; i < 8; i++)
        this.NullBasedArray[i] = new RoundRectVector4();
   }

   /// <summary>
   /// Setting through the indexer replaces the whole row object, so a reference to the old row
   /// taken earlier no longer reaches the table.
   /// </summary>
   [IndexerName("index")] internal RoundRectVector4 this[int param] { get => this.NullBasedArray[param - 1]; set => this.NullBasedArray[param - 1] = value; }
}

public sealed partial class BoolFlagsGrid8
{
   public BoolFlags4[] NullBasedArray;

   public BoolFlagsGrid8()
   {
      this.NullBasedArray = new BoolFlags4[8];
      for (int i = 0; i < 8; i++)
        this.NullBasedArray[i] = new BoolFlags4();
   }

   [IndexerName("index")] internal BoolFlags4 this[int param] { get => this.NullBasedArray[param - 1]; set => this.NullBasedArray[param - 1] = value; }
}

public sealed partial class SByteVectorGrid8
{
   public SByteVector4[] NullBasedArray;

   public SByteVectorGrid8()
   {
      this.NullBasedArray = new SByteVector4[8];
      for (int i = 0; i < 8; i++)
        this.NullBasedArray[i] = new SByteVector4();
   }

   [IndexerName("index")] internal SByteVector4 this[int param] { get => this.NullBasedArray[param - 1]; set => this.NullBasedArray[param - 1] = value; }
}

// the 5 rows of the results table
public sealed partial class RectangleRows5
{
   public RectangleVector6[] NullBasedArray;

   public RectangleRows5()
   {
      this.NullBasedArray = new RectangleVector6[5];
      for (int i = 0; i < 5; i++)
        this.NullBasedArray[i] = new RectangleVector6();
   }

   [IndexerName("index")] internal RectangleVector6 this[int param] { get => this.NullBasedArray[param - 1]; set => this.NullBasedArray[param - 1] = value; }
}

// the order of the suits after each trick 0..10
public sealed partial class FourByteBlockRows11
{
   public FourByteBlock[] NullBasedArray;

   public FourByteBlockRows11()
   {
      this.NullBasedArray = new FourByteBlock[11];
      for (int i = 0; i < 11; i++)
        this.NullBasedArray[i] = new FourByteBlock();
   }

   /// <summary>
   /// Subtracting 0 keeps trick numbers as they are: the 11 slots take tricks 0..10.
   /// </summary>
   [IndexerName("index")] internal FourByteBlock this[int param] { get => this.NullBasedArray[param - 0]; set => this.NullBasedArray[param - 0] = value; }
}

// one hand: the ranks of each of the 4 suits
public sealed partial class SuitVector4
{
   public sbyte[][] NullBasedArray;

   /// <summary>
   /// The suits stay null until a hand is assigned. PABCSystem.Length reads a null suit as length
   /// 0, but Array.Sort in FormRasklad throws on one.
   /// </summary>
   public SuitVector4() => this.NullBasedArray = new sbyte[4][];

   [IndexerName("index")] internal sbyte[] this[int param] { get => this.NullBasedArray[param - 1]; set => this.NullBasedArray[param - 1] = value; }
}

// the hands of S, W, E
public sealed partial class HandVector3
{
   public SuitVector4[] NullBasedArray;

   public HandVector3()
   {
      this.NullBasedArray = new SuitVector4[3];
      for (int i = 0; i < 3; i++)
        this.NullBasedArray[i] = new SuitVector4();
   }

   [IndexerName("index")] internal SuitVector4 this[int param] { get => this.NullBasedArray[param - 1]; set => this.NullBasedArray[param - 1] = value; }
}

// how many deals gave 0..10 tricks
public sealed partial class TrickCounter
{
   public int[] NullBasedArray;

   /// <summary>
   /// Slot t counts the deals that gave t tricks, with t from 0 to 10 used as the index directly.
   /// </summary>
   public TrickCounter() => this.NullBasedArray = new int[11];

   [IndexerName("index")] internal int this[int param] { get => this.NullBasedArray[param - 0]; set => this.NullBasedArray[param - 0] = value; }
}

public sealed partial class TrickCounterVector3
{
   public TrickCounter[] NullBasedArray;

   public TrickCounterVector3()
   {
      this.NullBasedArray = new TrickCounter[3];
      for (int i = 0; i < 3; i++)
        this.NullBasedArray[i] = new TrickCounter();
   }

   [IndexerName("index")] internal TrickCounter this[int param] { get => this.NullBasedArray[param - 1]; set => this.NullBasedArray[param - 1] = value; }
}
}
