// Stand-in for the Small Basic runtime library, written from the calls of src/Program.cs.
// Paths use '\' as the folder separator; a missing file or line reads empty.
using System;

namespace Microsoft.SmallBasic.Library
{
  public static class File
  {
    public static Primitive ReadContents(Primitive filePath)
    {
      string path = LocalPath(filePath);
      return System.IO.File.Exists(path) ? System.IO.File.ReadAllText(path) : "";
    }

    public static Primitive ReadLine(Primitive filePath, Primitive lineNumber)
    {
      string path = LocalPath(filePath);
      string[] lines = System.IO.File.Exists(path) ? System.IO.File.ReadAllLines(path) : new string[0];
      return lineNumber >= 1 && lineNumber <= lines.Length ? lines[(int)lineNumber.Number - 1] : "";
    }

    public static void AppendContents(Primitive filePath, Primitive contents) =>
      System.IO.File.AppendAllText(LocalPath(filePath), contents.ToString() + Environment.NewLine);

    public static void DeleteFile(Primitive filePath) => System.IO.File.Delete(LocalPath(filePath));

    private static string LocalPath(Primitive filePath) => filePath.ToString().Replace('\\', System.IO.Path.DirectorySeparatorChar);
  }
}
