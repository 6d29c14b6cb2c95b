// Stand-in for the Small Basic runtime library, written from the calls of src/Program.cs.
using System;

namespace Microsoft.SmallBasic.Library
{
  public static class Math
  {
    public static Primitive GetRandomNumber(Primitive maxNumber) => Random.Shared.Next(1, (int)maxNumber.Number + 1);
  }
}
