/*
 * Holds four signed bytes in a zero-based array behind a one-based indexer, with Clone making an
 * independent copy, enumeration in array order, and == and != comparing two blocks value by value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace pref6.CardGame
{
    public sealed partial class FourByteBlock : IEnumerable, IEnumerable<sbyte>
    {
        public sbyte[] NullBasedArray;

        public FourByteBlock()
        {
            NullBasedArray = new sbyte[4];
        }
        
        /// <summary>
        /// Returns a fresh block whose own array receives all four values, so later writes to
        /// either block leave the other unchanged.
        /// </summary>
        public FourByteBlock Clone()
        {
            var r = new FourByteBlock();
            Array.Copy(NullBasedArray, r.NullBasedArray, 4);
            return r;
        }

        /// <summary>
        /// Positions run from 1 to 4 and are shifted down by one, so this[1] reads
        /// NullBasedArray[0], while this[0] or this[5] throws IndexOutOfRangeException from the
        /// array access.
        /// </summary>
        [IndexerName("index")]
        internal sbyte this[int idx]
        {
            get
            {
                return NullBasedArray[idx - 1];
            }

            set
            {
                NullBasedArray[idx - 1] = value;
            }
        }
        
        public IEnumerator GetEnumerator()
        {
            return NullBasedArray.GetEnumerator();
        }

        IEnumerator<sbyte> IEnumerable<sbyte>.GetEnumerator()
        {
            return ((IEnumerable<sbyte>) NullBasedArray).GetEnumerator();
        }

        public static bool operator ==(FourByteBlock a, FourByteBlock b)
        {
            // Two null references compare equal, and a null against a block compares unequal;
            // otherwise the values are compared position by position.
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return ReferenceEquals(a, b);
            for (int i = 0; i < 4; i++)
            {
                if (a.NullBasedArray[i] != b.NullBasedArray[i])
                    return false;
            }
            return true;
        }
        
        public static bool operator !=(FourByteBlock a, FourByteBlock b)
        {
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return !ReferenceEquals(a, b);
            for (int i = 0; i < 4; i++)
            {
                if (a.NullBasedArray[i] != b.NullBasedArray[i])
                    return true;
            }
            return false;
        }
    }
}
