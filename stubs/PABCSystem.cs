// Stand-in for PascalABC.NET's system unit PABCSystem: only the functions that src/ calls.
using System;
using System.Threading;

namespace PABCSystem
{
  public static class PABCSystem
  {
    // as in Pascal, an array that was never allocated has length 0
    public static int Length(Array a) => a == null ? 0 : a.Length;

    public static void Sleep(int ms) => Thread.Sleep(ms);

    public static int Min(int a, int b) => Math.Min(a, b);

    public static uint Abs(uint a) => a;

    public static long Round(double x) => (long)Math.Round(x, MidpointRounding.AwayFromZero);
  }
}
