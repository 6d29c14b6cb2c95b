// Stand-in for the Small Basic runtime library, written from the calls of src/Program.cs.
// On a console there is nothing to set up or tear down.
namespace Microsoft.SmallBasic.Library.Internal
{
  public static class SmallBasicApplication
  {
    public static void BeginProgram()
    {
    }

    public static void EndProgram()
    {
    }
  }
}
