// Stand-in for the Small Basic runtime library, written from the calls of src/Program.cs.
using System;

namespace Microsoft.SmallBasic.Library
{
  public static class Program
  {
    public static Primitive Directory => AppContext.BaseDirectory.TrimEnd(System.IO.Path.DirectorySeparatorChar);

    public static void End() => Environment.Exit(0);
  }
}
