/*
 * Wraps plain arrays of sbyte, int, bool, jagged rows and ABCObjects shapes in fixed-length
 * containers, each allocating its array with a set length in the constructor. Each wrapper exposes
 * its backing array as a public field and offers an internal indexer. Depending on the type, the
 * indexer is either one-based (it subtracts one) or zero-based (it passes the index through). Each
 * wrapper also enumerates the raw array in storage order, has a Clone that copies slot values with
 * Array.Copy, and has == and != operators that compare slot by slot. The types share no state with
 * one another. A clone of a wrapper that holds references shares the referenced objects with its
 * source. The same number can land on different slots in different wrappers, so callers must
 * follow each type's indexing convention.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;


namespace pref6.CardGame
{
public sealed partial class SByteVector2 : IEnumerable, IEnumerable<sbyte>
{
   /// <summary>
   /// Backing storage, always indexed from zero; code that reads or writes this public field
   /// directly uses slot 0 for what the indexer calls element 1.
   /// </summary>
   public sbyte[] NullBasedArray;
   private void Set_Null()
   {
   }

   /// <summary>
   /// Allocates two slots, both 0 until assigned.
   /// </summary>
   public SByteVector2() => this.NullBasedArray = new sbyte[2];

   public SByteVector2 Clone()
   {
      SByteVector2 a = new SByteVector2();
      // Array.Copy copies both sbyte values into the new instance's own array, so later writes to
      // either instance leave the other unchanged.
      Array.Copy(this.NullBasedArray, a.NullBasedArray, 2);
      return a;
    }

   /// <summary>
   /// One-based: index 1 maps to NullBasedArray[0] and 2 to [1]; an argument of 0 or 3 becomes -1
   /// or 2 and the array throws IndexOutOfRangeException. IndexerName makes the compiled indexer
   /// property appear as index instead of Item.
   /// </summary>
   [IndexerName("index")] internal sbyte this[int param] { get => this.NullBasedArray[param - 1]; set => this.NullBasedArray[param - 1] = value; }

   /// <summary>
   /// Enumerates the backing array directly, so foreach yields slot 0 first, which is the element
   /// the indexer calls 1.
   /// </summary>
   public System.Collections.IEnumerator GetEnumerator() => ((IEnumerable) this.NullBasedArray).GetEnumerator();

   /// <summary>
   /// Single-dimensional arrays implement IEnumerable&lt;T&gt;, so this cast succeeds and yields
   /// typed sbyte values, unlike the non-generic enumerator, which yields them as object.
   /// </summary>
   IEnumerator<sbyte> IEnumerable<sbyte>.GetEnumerator() => ((IEnumerable<sbyte>) this.NullBasedArray).GetEnumerator();
   /// <summary>
   /// Compares by content, not identity: {1,2} against {1,3} matches at i = 0, differs at i = 1 and
   /// returns false, while two distinct instances holding {1,2} compare equal.
   /// </summary>
   public static bool operator ==(SByteVector2 a, SByteVector2 b)
   {
      // ReferenceEquals is used because writing b == null here would call this same operator
      // again; when b is null, the result is true only if a is null as well.
      if (ReferenceEquals(b, null)) return ReferenceEquals(a, null);
      for (int i = 0; i < 2; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return false;
      return true;
    }

   /// <summary>
   /// Mirrors == with the result inverted, returning true at the first differing slot and false
   /// only after both slots match.
   /// </summary>
   public static bool operator !=(SByteVector2 a, SByteVector2 b)
   {
      // With b null, the operands differ exactly when a is not null.
      if (ReferenceEquals(b, null)) return !ReferenceEquals(a, null);
      for (int i = 0; i < 2; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return true;
      return false;
    }
  }
}
namespace pref6.CardGame
{
public sealed partial class SByteVector30 : IEnumerable, IEnumerable<sbyte>
{
   public sbyte[] NullBasedArray;
   private void Set_Null()
   {
   }

   /// <summary>
   /// Thirty slots, all 0 until set; valid indexer arguments run from 1 to 30.
   /// </summary>
   public SByteVector30() => this.NullBasedArray = new sbyte[30];

   public SByteVector30 Clone()
   {
      SByteVector30 a = new SByteVector30();
      // All 30 sbyte values are copied, so the clone is fully independent of its source.
      Array.Copy(this.NullBasedArray, a.NullBasedArray, 30);
      return a;
    }

   /// <summary>
   /// One-based, as in the two-slot vector: index 30 reads slot 29, and index 0 throws.
   /// </summary>
   [IndexerName("index")] internal sbyte this[int param] { get => this.NullBasedArray[param - 1]; set => this.NullBasedArray[param - 1] = value; }

   public System.Collections.IEnumerator GetEnumerator() => ((IEnumerable) this.NullBasedArray).GetEnumerator();

   IEnumerator<sbyte> IEnumerable<sbyte>.GetEnumerator() => ((IEnumerable<sbyte>) this.NullBasedArray).GetEnumerator();
   /// <summary>
   /// Walks slots 0 to 29 and stops at the first mismatch, so vectors differing in slot 0 are
   /// settled after one comparison, while equal vectors need all 30.
   /// </summary>
   public static bool operator ==(SByteVector30 a, SByteVector30 b)
   {
      for (int i = 0; i < 30; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return false;
      return true;
    }

   /// <summary>
   /// Inverse of ==, returning true at the first slot whose values differ.
   /// </summary>
   public static bool operator !=(SByteVector30 a, SByteVector30 b)
   {
      for (int i = 0; i < 30; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return true;
      return false;
    }
  }
}
namespace pref6.CardGame
{
public sealed partial class SByteRow2 : IEnumerable, IEnumerable<sbyte>
{
   /// <summary>
   /// Zero-based backing store behind a one-based indexer, with the same layout as SByteVector2.
   /// </summary>
   public sbyte[] NullBasedArray;
   private void Set_Null()
   {
   }

   /// <summary>
   /// Two slots, both 0 initially.
   /// </summary>
   public SByteRow2() => this.NullBasedArray = new sbyte[2];

   public SByteRow2 Clone()
   {
      SByteRow2 a = new SByteRow2();
      // Both values are copied, so the clone and the source never share storage.
      Array.Copy(this.NullBasedArray, a.NullBasedArray, 2);
      return a;
    }

   /// <summary>
   /// Index 1 is slot 0 and index 2 is slot 1; any other argument throws.
   /// </summary>
   [IndexerName("index")] internal sbyte this[int param] { get => this.NullBasedArray[param - 1]; set => this.NullBasedArray[param - 1] = value; }

   public System.Collections.IEnumerator GetEnumerator() => ((IEnumerable) this.NullBasedArray).GetEnumerator();

   IEnumerator<sbyte> IEnumerable<sbyte>.GetEnumerator() => ((IEnumerable<sbyte>) this.NullBasedArray).GetEnumerator();
   /// <summary>
   /// For {0,5} against {0,5} both slots match and the result is true, even when a and b are
   /// different objects.
   /// </summary>
   public static bool operator ==(SByteRow2 a, SByteRow2 b)
   {
      // ReferenceEquals keeps the null test from re-entering this operator; a null b equals only a
      // null a.
      if (ReferenceEquals(b, null)) return ReferenceEquals(a, null);
      for (int i = 0; i < 2; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return false;
      return true;
    }

   public static bool operator !=(SByteRow2 a, SByteRow2 b)
   {
      // A null b differs from any non-null a and matches only a null one.
      if (ReferenceEquals(b, null)) return !ReferenceEquals(a, null);
      for (int i = 0; i < 2; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return true;
      return false;
    }
  }
}
namespace pref6.CardGame
{
public sealed partial class SByteRowGrid30 : IEnumerable, IEnumerable<SByteRow2[]>
{
   /// <summary>
   /// Jagged storage: 30 outer slots, each holding an array of SByteRow2 references whose length is
   /// set by whoever assigns it.
   /// </summary>
   public SByteRow2[][] NullBasedArray;
   private void Set_Null()
   {
   }

   /// <summary>
   /// Only the outer array is created, so every one of the 30 slots is null until a row array is
   /// assigned to it.
   /// </summary>
   public SByteRowGrid30() => this.NullBasedArray = new SByteRow2[30][];

   public SByteRowGrid30 Clone()
   {
      SByteRowGrid30 a = new SByteRowGrid30();
      // Copies the 30 inner-array references, not their contents, so the clone and the source
      // share the same row arrays and SByteRow2 objects; a write through either is visible in
      // both.
      Array.Copy(this.NullBasedArray, a.NullBasedArray, 30);
      return a;
    }

   /// <summary>
   /// One-based access to a whole inner array: index 1 returns slot 0. Reaching a single SByteRow2
   /// needs a second, zero-based array index on the result.
   /// </summary>
   [IndexerName("index")] internal SByteRow2[] this[int param] { get => this.NullBasedArray[param - 1]; set => this.NullBasedArray[param - 1] = value; }

   /// <summary>
   /// Yields the 30 inner arrays themselves, including any null slots, in storage order.
   /// </summary>
   public System.Collections.IEnumerator GetEnumerator() => ((IEnumerable) this.NullBasedArray).GetEnumerator();

   IEnumerator<SByteRow2[]> IEnumerable<SByteRow2[]>.GetEnumerator() => ((IEnumerable<SByteRow2[]>) this.NullBasedArray).GetEnumerator();
   public static bool operator ==(SByteRowGrid30 a, SByteRowGrid30 b)
   {
      // Arrays do not overload ==, so each slot is compared by reference. Two grids are equal only
      // when every slot holds the same array object or both hold null; separate arrays with
      // matching contents count as different.
      for (int i = 0; i < 30; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return false;
      return true;
    }

   public static bool operator !=(SByteRowGrid30 a, SByteRowGrid30 b)
   {
      // Inverse of ==, returning true as soon as one slot holds a different array reference.
      for (int i = 0; i < 30; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return true;
      return false;
    }
  }
}
namespace pref6.CardGame
{
public sealed partial class IntVector40 : IEnumerable, IEnumerable<int>
{
   /// <summary>
   /// Forty int values, stored zero-based.
   /// </summary>
   public int[] NullBasedArray;
   private void Set_Null()
   {
   }

   /// <summary>
   /// All 40 slots start at 0.
   /// </summary>
   public IntVector40() => this.NullBasedArray = new int[40];

   public IntVector40 Clone()
   {
      IntVector40 a = new IntVector40();
      // The int values themselves are copied, so the clone is independent.
      Array.Copy(this.NullBasedArray, a.NullBasedArray, 40);
      return a;
    }

   /// <summary>
   /// One-based: index 1 reads slot 0 and index 40 reads slot 39; 0 or 41 throws.
   /// </summary>
   [IndexerName("index")] internal int this[int param] { get => this.NullBasedArray[param - 1]; set => this.NullBasedArray[param - 1] = value; }

   public System.Collections.IEnumerator GetEnumerator() => ((IEnumerable) this.NullBasedArray).GetEnumerator();

   IEnumerator<int> IEnumerable<int>.GetEnumerator() => ((IEnumerable<int>) this.NullBasedArray).GetEnumerator();
   /// <summary>
   /// Value comparison over all 40 slots that stops at the first mismatch; for example, vectors
   /// that differ only at slot 39 run the full loop before returning false.
   /// </summary>
   public static bool operator ==(IntVector40 a, IntVector40 b)
   {
      for (int i = 0; i < 40; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return false;
      return true;
    }

   public static bool operator !=(IntVector40 a, IntVector40 b)
   {
      for (int i = 0; i < 40; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return true;
      return false;
    }
  }
}
namespace pref6.CardGame
{
public sealed partial class SByteVector28 : IEnumerable, IEnumerable<sbyte>
{
   public sbyte[] NullBasedArray;
   private void Set_Null()
   {
   }

   /// <summary>
   /// Twenty-eight slots, all 0 until set.
   /// </summary>
   public SByteVector28() => this.NullBasedArray = new sbyte[28];

   public SByteVector28 Clone()
   {
      SByteVector28 a = new SByteVector28();
      // Copies all 28 sbyte values into fresh storage.
      Array.Copy(this.NullBasedArray, a.NullBasedArray, 28);
      return a;
    }

   /// <summary>
   /// One-based: valid arguments are 1 to 28.
   /// </summary>
   [IndexerName("index")] internal sbyte this[int param] { get => this.NullBasedArray[param - 1]; set => this.NullBasedArray[param - 1] = value; }

   public System.Collections.IEnumerator GetEnumerator() => ((IEnumerable) this.NullBasedArray).GetEnumerator();

   IEnumerator<sbyte> IEnumerable<sbyte>.GetEnumerator() => ((IEnumerable<sbyte>) this.NullBasedArray).GetEnumerator();
   /// <summary>
   /// Returns true only when all 28 values match pairwise.
   /// </summary>
   public static bool operator ==(SByteVector28 a, SByteVector28 b)
   {
      for (int i = 0; i < 28; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return false;
      return true;
    }

   public static bool operator !=(SByteVector28 a, SByteVector28 b)
   {
      for (int i = 0; i < 28; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return true;
      return false;
    }
  }
}
namespace pref6.CardGame
{
public sealed partial class BoolRows30 : IEnumerable, IEnumerable<bool[]>
{
   /// <summary>
   /// Thirty references to bool arrays; the row lengths are not fixed by this class.
   /// </summary>
   public bool[][] NullBasedArray;
   private void Set_Null()
   {
   }

   /// <summary>
   /// Only the outer array is allocated, so each row is null until assigned.
   /// </summary>
   public BoolRows30() => this.NullBasedArray = new bool[30][];

   public BoolRows30 Clone()
   {
      BoolRows30 a = new BoolRows30();
      // Copies row references only, so the clone shares every bool[] row with the source, and
      // flipping a flag in one is visible in the other.
      Array.Copy(this.NullBasedArray, a.NullBasedArray, 30);
      return a;
    }

   /// <summary>
   /// One-based row access: index 1 returns the row in slot 0.
   /// </summary>
   [IndexerName("index")] internal bool[] this[int param] { get => this.NullBasedArray[param - 1]; set => this.NullBasedArray[param - 1] = value; }

   public System.Collections.IEnumerator GetEnumerator() => ((IEnumerable) this.NullBasedArray).GetEnumerator();

   IEnumerator<bool[]> IEnumerable<bool[]>.GetEnumerator() => ((IEnumerable<bool[]>) this.NullBasedArray).GetEnumerator();
   public static bool operator ==(BoolRows30 a, BoolRows30 b)
   {
      // Rows are compared by array identity, not content, so two separately built rows with
      // identical flags make the containers unequal.
      for (int i = 0; i < 30; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return false;
      return true;
    }

   public static bool operator !=(BoolRows30 a, BoolRows30 b)
   {
      // Returns true at the first slot whose row reference differs.
      for (int i = 0; i < 30; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return true;
      return false;
    }
  }
}
namespace pref6.CardGame
{
public sealed partial class BoolRowSet30 : IEnumerable, IEnumerable<bool[]>
{
   /// <summary>
   /// Same jagged layout as BoolRows30: 30 slots of bool arrays, each null until assigned.
   /// </summary>
   public bool[][] NullBasedArray;
   private void Set_Null()
   {
   }

   public BoolRowSet30() => this.NullBasedArray = new bool[30][];

   public BoolRowSet30 Clone()
   {
      BoolRowSet30 a = new BoolRowSet30();
      // Row references are copied, so the clone and the source share the same rows.
      Array.Copy(this.NullBasedArray, a.NullBasedArray, 30);
      return a;
    }

   /// <summary>
   /// Index 1 returns slot 0; the returned row is itself indexed from zero.
   /// </summary>
   [IndexerName("index")] internal bool[] this[int param] { get => this.NullBasedArray[param - 1]; set => this.NullBasedArray[param - 1] = value; }

   public System.Collections.IEnumerator GetEnumerator() => ((IEnumerable) this.NullBasedArray).GetEnumerator();

   IEnumerator<bool[]> IEnumerable<bool[]>.GetEnumerator() => ((IEnumerable<bool[]>) this.NullBasedArray).GetEnumerator();
   public static bool operator ==(BoolRowSet30 a, BoolRowSet30 b)
   {
      // Slot-by-slot reference comparison of the rows; equal contents in distinct arrays do not
      // count as a match.
      for (int i = 0; i < 30; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return false;
      return true;
    }

   public static bool operator !=(BoolRowSet30 a, BoolRowSet30 b)
   {
      for (int i = 0; i < 30; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return true;
      return false;
    }
  }
}
namespace pref6.CardGame
{
public sealed partial class BoolVector4 : IEnumerable, IEnumerable<bool>
{
   public bool[] NullBasedArray;
   private void Set_Null()
   {
   }

   /// <summary>
   /// Four flags, all false initially.
   /// </summary>
   public BoolVector4() => this.NullBasedArray = new bool[4];

   public BoolVector4 Clone()
   {
      BoolVector4 a = new BoolVector4();
      // The bool values are copied, so the clone is independent.
      Array.Copy(this.NullBasedArray, a.NullBasedArray, 4);
      return a;
    }

   /// <summary>
   /// Zero-based, unlike most wrappers here: valid indices are 0 to 3, and index 4 throws.
   /// </summary>
   [IndexerName("index")] internal bool this[int param] { get => this.NullBasedArray[param]; set => this.NullBasedArray[param] = value; }

   public System.Collections.IEnumerator GetEnumerator() => ((IEnumerable) this.NullBasedArray).GetEnumerator();

   IEnumerator<bool> IEnumerable<bool>.GetEnumerator() => ((IEnumerable<bool>) this.NullBasedArray).GetEnumerator();
   /// <summary>
   /// Compares the four flags by value and stops at the first difference.
   /// </summary>
   public static bool operator ==(BoolVector4 a, BoolVector4 b)
   {
      for (int i = 0; i < 4; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return false;
      return true;
    }

   public static bool operator !=(BoolVector4 a, BoolVector4 b)
   {
      for (int i = 0; i < 4; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return true;
      return false;
    }
  }
}
namespace pref6.CardGame
{
public sealed partial class RoundRectVector4 : IEnumerable, IEnumerable<ABCObjects.RoundRectABC>
{
   /// <summary>
   /// Four shape references, stored zero-based.
   /// </summary>
   public ABCObjects.RoundRectABC[] NullBasedArray;
   private void Set_Null()
   {
   }

   /// <summary>
   /// The constructor only allocates the array, so all four slots are null until shapes are
   /// assigned.
   /// </summary>
   public RoundRectVector4() => this.NullBasedArray = new ABCObjects.RoundRectABC[4];

   public RoundRectVector4 Clone()
   {
      RoundRectVector4 a = new RoundRectVector4();
      // Copies the four references, so the clone and the source point at the same shape objects.
      Array.Copy(this.NullBasedArray, a.NullBasedArray, 4);
      return a;
    }

   /// <summary>
   /// One-based: index 1 returns slot 0 and index 4 returns slot 3.
   /// </summary>
   [IndexerName("index")] internal ABCObjects.RoundRectABC this[int param] { get => this.NullBasedArray[param - 1]; set => this.NullBasedArray[param - 1] = value; }

   public System.Collections.IEnumerator GetEnumerator() => ((IEnumerable) this.NullBasedArray).GetEnumerator();

   IEnumerator<ABCObjects.RoundRectABC> IEnumerable<ABCObjects.RoundRectABC>.GetEnumerator() => ((IEnumerable<ABCObjects.RoundRectABC>) this.NullBasedArray).GetEnumerator();
   public static bool operator ==(RoundRectVector4 a, RoundRectVector4 b)
   {
      // The casts to object force reference comparison, bypassing any == the shape type may
      // define, so slots match only when they hold the same instance or are both null.
      for (int i = 0; i < 4; i++)
        if ((object) a.NullBasedArray[i] != (object) b.NullBasedArray[i])
          return false;
      return true;
    }

   public static bool operator !=(RoundRectVector4 a, RoundRectVector4 b)
   {
      for (int i = 0; i < 4; i++)
        if ((object) a.NullBasedArray[i] != (object) b.NullBasedArray[i])
          return true;
      return false;
    }
  }
}
namespace pref6.CardGame
{
public sealed partial class BoolFlags4 : IEnumerable, IEnumerable<bool>
{
   public bool[] NullBasedArray;
   private void Set_Null()
   {
   }

   /// <summary>
   /// Four flags, all false initially.
   /// </summary>
   public BoolFlags4() => this.NullBasedArray = new bool[4];

   public BoolFlags4 Clone()
   {
      BoolFlags4 a = new BoolFlags4();
      Array.Copy(this.NullBasedArray, a.NullBasedArray, 4);
      return a;
    }

   /// <summary>
   /// One-based, unlike BoolVector4 with the same storage: here index 1 reads slot 0, while
   /// BoolVector4[1] reads slot 1.
   /// </summary>
   [IndexerName("index")] internal bool this[int param] { get => this.NullBasedArray[param - 1]; set => this.NullBasedArray[param - 1] = value; }

   public System.Collections.IEnumerator GetEnumerator() => ((IEnumerable) this.NullBasedArray).GetEnumerator();

   IEnumerator<bool> IEnumerable<bool>.GetEnumerator() => ((IEnumerable<bool>) this.NullBasedArray).GetEnumerator();
   public static bool operator ==(BoolFlags4 a, BoolFlags4 b)
   {
      // Value comparison of the four flags.
      for (int i = 0; i < 4; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return false;
      return true;
    }

   public static bool operator !=(BoolFlags4 a, BoolFlags4 b)
   {
      for (int i = 0; i < 4; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return true;
      return false;
    }
  }
}
namespace pref6.CardGame
{
public sealed partial class SByteVector4 : IEnumerable, IEnumerable<sbyte>
{
   public sbyte[] NullBasedArray;
   private void Set_Null()
   {
   }

   /// <summary>
   /// Four sbyte slots, all 0 initially.
   /// </summary>
   public SByteVector4() => this.NullBasedArray = new sbyte[4];

   public SByteVector4 Clone()
   {
      SByteVector4 a = new SByteVector4();
      Array.Copy(this.NullBasedArray, a.NullBasedArray, 4);
      return a;
    }

   /// <summary>
   /// One-based: valid arguments are 1 to 4.
   /// </summary>
   [IndexerName("index")] internal sbyte this[int param] { get => this.NullBasedArray[param - 1]; set => this.NullBasedArray[param - 1] = value; }

   public System.Collections.IEnumerator GetEnumerator() => ((IEnumerable) this.NullBasedArray).GetEnumerator();

   IEnumerator<sbyte> IEnumerable<sbyte>.GetEnumerator() => ((IEnumerable<sbyte>) this.NullBasedArray).GetEnumerator();
   public static bool operator ==(SByteVector4 a, SByteVector4 b)
   {
      // Compares the four values pairwise and returns false at the first mismatch.
      for (int i = 0; i < 4; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return false;
      return true;
    }

   public static bool operator !=(SByteVector4 a, SByteVector4 b)
   {
      for (int i = 0; i < 4; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return true;
      return false;
    }
  }
}
namespace pref6.CardGame
{
public sealed partial class BoolVector8 : IEnumerable, IEnumerable<bool>
{
   public bool[] NullBasedArray;
   private void Set_Null()
   {
   }

   /// <summary>
   /// Eight flags, all false until set.
   /// </summary>
   public BoolVector8() => this.NullBasedArray = new bool[8];

   public BoolVector8 Clone()
   {
      BoolVector8 a = new BoolVector8();
      Array.Copy(this.NullBasedArray, a.NullBasedArray, 8);
      return a;
    }

   /// <summary>
   /// Zero-based: valid indices are 0 to 7.
   /// </summary>
   [IndexerName("index")] internal bool this[int param] { get => this.NullBasedArray[param]; set => this.NullBasedArray[param] = value; }

   public System.Collections.IEnumerator GetEnumerator() => ((IEnumerable) this.NullBasedArray).GetEnumerator();

   IEnumerator<bool> IEnumerable<bool>.GetEnumerator() => ((IEnumerable<bool>) this.NullBasedArray).GetEnumerator();
   public static bool operator ==(BoolVector8 a, BoolVector8 b)
   {
      // All eight flags must match for the result to be true.
      for (int i = 0; i < 8; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return false;
      return true;
    }

   public static bool operator !=(BoolVector8 a, BoolVector8 b)
   {
      for (int i = 0; i < 8; i++)
        if (a.NullBasedArray[i] != b.NullBasedArray[i])
          return true;
      return false;
    }
  }
}
namespace pref6.CardGame
{
public sealed partial class RectangleVector3 : IEnumerable, IEnumerable<ABCObjects.RectangleABC>
{
   public ABCObjects.RectangleABC[] NullBasedArray;
   private void Set_Null()
   {
   }

   /// <summary>
   /// Three null shape slots until assigned.
   /// </summary>
   public RectangleVector3() => this.NullBasedArray = new ABCObjects.RectangleABC[3];

   public RectangleVector3 Clone()
   {
      RectangleVector3 a = new RectangleVector3();
      // Copies references, so shapes are shared with the source.
      Array.Copy(this.NullBasedArray, a.NullBasedArray, 3);
      return a;
    }

   /// <summary>
   /// Zero-based: indices 0 to 2.
   /// </summary>
   [IndexerName("index")] internal ABCObjects.RectangleABC this[int param] { get => this.NullBasedArray[param]; set => this.NullBasedArray[param] = value; }

   public System.Collections.IEnumerator GetEnumerator() => ((IEnumerable) this.NullBasedArray).GetEnumerator();

   IEnumerator<ABCObjects.RectangleABC> IEnumerable<ABCObjects.RectangleABC>.GetEnumerator() => ((IEnumerable<ABCObjects.RectangleABC>) this.NullBasedArray).GetEnumerator();
   public static bool operator ==(RectangleVector3 a, RectangleVector3 b)
   {
      // Reference comparison through object, so the shapes must be the same instances.
      for (int i = 0; i < 3; i++)
        if ((object) a.NullBasedArray[i] != (object) b.NullBasedArray[i])
          return false;
      return true;
    }

   public static bool operator !=(RectangleVector3 a, RectangleVector3 b)
   {
      for (int i = 0; i < 3; i++)
        if ((object) a.NullBasedArray[i] != (object) b.NullBasedArray[i])
          return true;
      return false;
    }
  }
}
namespace pref6.CardGame
{
public sealed partial class RectangleVector2 : IEnumerable, IEnumerable<ABCObjects.RectangleABC>
{
   public ABCObjects.RectangleABC[] NullBasedArray;
   private void Set_Null()
   {
   }

   /// <summary>
   /// Two null shape slots until assigned.
   /// </summary>
   public RectangleVector2() => this.NullBasedArray = new ABCObjects.RectangleABC[2];

   public RectangleVector2 Clone()
   {
      RectangleVector2 a = new RectangleVector2();
      Array.Copy(this.NullBasedArray, a.NullBasedArray, 2);
      return a;
    }

   /// <summary>
   /// Zero-based: indices 0 and 1 only.
   /// </summary>
   [IndexerName("index")] internal ABCObjects.RectangleABC this[int param] { get => this.NullBasedArray[param]; set => this.NullBasedArray[param] = value; }

   public System.Collections.IEnumerator GetEnumerator() => ((IEnumerable) this.NullBasedArray).GetEnumerator();

   IEnumerator<ABCObjects.RectangleABC> IEnumerable<ABCObjects.RectangleABC>.GetEnumerator() => ((IEnumerable<ABCObjects.RectangleABC>) this.NullBasedArray).GetEnumerator();
   public static bool operator ==(RectangleVector2 a, RectangleVector2 b)
   {
      // Slots match only on identical shape references or a pair of nulls.
      for (int i = 0; i < 2; i++)
        if ((object) a.NullBasedArray[i] != (object) b.NullBasedArray[i])
          return false;
      return true;
    }

   public static bool operator !=(RectangleVector2 a, RectangleVector2 b)
   {
      for (int i = 0; i < 2; i++)
        if ((object) a.NullBasedArray[i] != (object) b.NullBasedArray[i])
          return true;
      return false;
    }
  }
}
namespace pref6.CardGame
{
public sealed partial class RectangleVector5 : IEnumerable, IEnumerable<ABCObjects.RectangleABC>
{
   public ABCObjects.RectangleABC[] NullBasedArray;
   private void Set_Null()
   {
   }

   /// <summary>
   /// Five null shape slots until assigned.
   /// </summary>
   public RectangleVector5() => this.NullBasedArray = new ABCObjects.RectangleABC[5];

   public RectangleVector5 Clone()
   {
      RectangleVector5 a = new RectangleVector5();
      // The clone shares all five shape objects with its source.
      Array.Copy(this.NullBasedArray, a.NullBasedArray, 5);
      return a;
    }

   /// <summary>
   /// Zero-based: indices 0 to 4.
   /// </summary>
   [IndexerName("index")] internal ABCObjects.RectangleABC this[int param] { get => this.NullBasedArray[param]; set => this.NullBasedArray[param] = value; }

   public System.Collections.IEnumerator GetEnumerator() => ((IEnumerable) this.NullBasedArray).GetEnumerator();

   IEnumerator<ABCObjects.RectangleABC> IEnumerable<ABCObjects.RectangleABC>.GetEnumerator() => ((IEnumerable<ABCObjects.RectangleABC>) this.NullBasedArray).GetEnumerator();
   public static bool operator ==(RectangleVector5 a, RectangleVector5 b)
   {
      for (int i = 0; i < 5; i++)
        if ((object) a.NullBasedArray[i] != (object) b.NullBasedArray[i])
          return false;
      return true;
    }

   public static bool operator !=(RectangleVector5 a, RectangleVector5 b)
   {
      for (int i = 0; i < 5; i++)
        if ((object) a.NullBasedArray[i] != (object) b.NullBasedArray[i])
          return true;
      return false;
    }
  }
}
namespace pref6.CardGame
{
public sealed partial class RectangleVector8 : IEnumerable, IEnumerable<ABCObjects.RectangleABC>
{
   public ABCObjects.RectangleABC[] NullBasedArray;
   private void Set_Null()
   {
   }

   /// <summary>
   /// Eight null shape slots until assigned.
   /// </summary>
   public RectangleVector8() => this.NullBasedArray = new ABCObjects.RectangleABC[8];

   public RectangleVector8 Clone()
   {
      RectangleVector8 a = new RectangleVector8();
      Array.Copy(this.NullBasedArray, a.NullBasedArray, 8);
      return a;
    }

   /// <summary>
   /// Zero-based: indices 0 to 7, with 8 throwing.
   /// </summary>
   [IndexerName("index")] internal ABCObjects.RectangleABC this[int param] { get => this.NullBasedArray[param]; set => this.NullBasedArray[param] = value; }

   public System.Collections.IEnumerator GetEnumerator() => ((IEnumerable) this.NullBasedArray).GetEnumerator();

   IEnumerator<ABCObjects.RectangleABC> IEnumerable<ABCObjects.RectangleABC>.GetEnumerator() => ((IEnumerable<ABCObjects.RectangleABC>) this.NullBasedArray).GetEnumerator();
   public static bool operator ==(RectangleVector8 a, RectangleVector8 b)
   {
      // Compares by reference and stops at the first differing shape.
      for (int i = 0; i < 8; i++)
        if ((object) a.NullBasedArray[i] != (object) b.NullBasedArray[i])
          return false;
      return true;
    }

   public static bool operator !=(RectangleVector8 a, RectangleVector8 b)
   {
      for (int i = 0; i < 8; i++)
        if ((object) a.NullBasedArray[i] != (object) b.NullBasedArray[i])
          return true;
      return false;
    }
  }
}
namespace pref6.CardGame
{
public sealed partial class RectangleVector6 : IEnumerable, IEnumerable<ABCObjects.RectangleABC>
{
   public ABCObjects.RectangleABC[] NullBasedArray;
   private void Set_Null()
   {
   }

   /// <summary>
   /// Six null shape slots until assigned.
   /// </summary>
   public RectangleVector6() => this.NullBasedArray = new ABCObjects.RectangleABC[6];

   public RectangleVector6 Clone()
   {
      RectangleVector6 a = new RectangleVector6();
      Array.Copy(this.NullBasedArray, a.NullBasedArray, 6);
      return a;
    }

   /// <summary>
   /// One-based, unlike the other rectangle wrappers: index 1 reads slot 0 and index 6 reads slot
   /// 5, while index 0 throws.
   /// </summary>
   [IndexerName("index")] internal ABCObjects.RectangleABC this[int param] { get => this.NullBasedArray[param - 1]; set => this.NullBasedArray[param - 1] = value; }

   public System.Collections.IEnumerator GetEnumerator() => ((IEnumerable) this.NullBasedArray).GetEnumerator();

   IEnumerator<ABCObjects.RectangleABC> IEnumerable<ABCObjects.RectangleABC>.GetEnumerator() => ((IEnumerable<ABCObjects.RectangleABC>) this.NullBasedArray).GetEnumerator();
   public static bool operator ==(RectangleVector6 a, RectangleVector6 b)
   {
      // Identity comparison through object across all six slots.
      for (int i = 0; i < 6; i++)
        if ((object) a.NullBasedArray[i] != (object) b.NullBasedArray[i])
          return false;
      return true;
    }

   public static bool operator !=(RectangleVector6 a, RectangleVector6 b)
   {
      for (int i = 0; i < 6; i++)
        if ((object) a.NullBasedArray[i] != (object) b.NullBasedArray[i])
          return true;
      return false;
    }
  }
}
namespace pref6.CardGame
{
public sealed partial class PolygonVector4 : IEnumerable, IEnumerable<ABCObjects.RegularPolygonABC>
{
   public ABCObjects.RegularPolygonABC[] NullBasedArray;
   private void Set_Null()
   {
   }

   /// <summary>
   /// Four null polygon slots until assigned.
   /// </summary>
   public PolygonVector4() => this.NullBasedArray = new ABCObjects.RegularPolygonABC[4];

   public PolygonVector4 Clone()
   {
      PolygonVector4 a = new PolygonVector4();
      // Copies the four polygon references, so the clone and the source share the same polygon
      // objects.
      Array.Copy(this.NullBasedArray, a.NullBasedArray, 4);
      return a;
    }

   /// <summary>
   /// Zero-based: indices 0 to 3.
   /// </summary>
   [IndexerName("index")] internal ABCObjects.RegularPolygonABC this[int param] { get => this.NullBasedArray[param]; set => this.NullBasedArray[param] = value; }

   public System.Collections.IEnumerator GetEnumerator() => ((IEnumerable) this.NullBasedArray).GetEnumerator();

   IEnumerator<ABCObjects.RegularPolygonABC> IEnumerable<ABCObjects.RegularPolygonABC>.GetEnumerator() => ((IEnumerable<ABCObjects.RegularPolygonABC>) this.NullBasedArray).GetEnumerator();
   public static bool operator ==(PolygonVector4 a, PolygonVector4 b)
   {
      // The casts to object make this a reference comparison; equal-looking polygons that are
      // distinct objects do not match.
      for (int i = 0; i < 4; i++)
        if ((object) a.NullBasedArray[i] != (object) b.NullBasedArray[i])
          return false;
      return true;
    }

   public static bool operator !=(PolygonVector4 a, PolygonVector4 b)
   {
      for (int i = 0; i < 4; i++)
        if ((object) a.NullBasedArray[i] != (object) b.NullBasedArray[i])
          return true;
      return false;
    }
  }
}
