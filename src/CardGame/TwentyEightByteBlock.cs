/*
 * Stores twenty-eight signed bytes in a zero-based array behind a one-based indexer, with Clone
 * copying the values into a new block, enumeration yielding them first to last, and == and !=
 * comparing two blocks element by element.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace pref6.CardGame
{
    public sealed partial class TwentyEightByteBlock : IEnumerable, IEnumerable<sbyte>
    {
        public sbyte[] NullBasedArray;

        public TwentyEightByteBlock()
        {
            NullBasedArray = new sbyte[28];
        }
        
        public TwentyEightByteBlock Clone()
        {
            var r = new TwentyEightByteBlock();
            Array.Copy(NullBasedArray, r.NullBasedArray, 28);
            return r;
        }

        /// <summary>
        /// Valid positions are 1 to 28, so this[28] maps to NullBasedArray[27], while this[0] or
        /// this[29] throws IndexOutOfRangeException.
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

        /// <summary>
        /// Typed enumeration goes through the array's generic interface, so a foreach over
        /// IEnumerable&lt;sbyte&gt; gets sbyte values directly rather than boxed objects.
        /// </summary>
        IEnumerator<sbyte> IEnumerable<sbyte>.GetEnumerator()
        {
            return ((IEnumerable<sbyte>) NullBasedArray).GetEnumerator();
        }

        public static bool operator ==(TwentyEightByteBlock a, TwentyEightByteBlock b)
        {
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return ReferenceEquals(a, b);
            for (int i = 0; i < 28; i++)
            {
                if (a.NullBasedArray[i] != b.NullBasedArray[i])
                    return false;
            }
            return true;
        }
        
        public static bool operator !=(TwentyEightByteBlock a, TwentyEightByteBlock b)
        {
            // Mirrors == exactly: a null on either side gives true unless both are null, and
            // otherwise the first differing position makes the result true.
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return !ReferenceEquals(a, b);
            for (int i = 0; i < 28; i++)
            {
                if (a.NullBasedArray[i] != b.NullBasedArray[i])
                    return true;
            }
            return false;
        }
    }
}
