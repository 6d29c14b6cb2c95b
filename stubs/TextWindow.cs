// Stand-in for the Small Basic runtime library, written from the calls of src/Program.cs.
// The text window is the console: standard output and lines read from standard input.
using System;

namespace Microsoft.SmallBasic.Library
{
  public static class TextWindow
  {
    public static Primitive ForegroundColor
    {
      set
      {
        Console.ForegroundColor = Enum.Parse<ConsoleColor>(value.ToString(), true);
      }
    }

    public static void Write(Primitive data) => Console.Write(data.ToString());

    public static void WriteLine(Primitive data) => Console.WriteLine(data.ToString());

    // Once standard input has ended the program ends, as it does when its window is closed.
    public static Primitive Read()
    {
      string line = Console.ReadLine();
      if (line == null)
      {
        Program.End();
      }
      return line;
    }

    public static Primitive ReadNumber() => Primitive.FromNumber(Read().Number);

    public static void PauseIfVisible()
    {
    }
  }
}
