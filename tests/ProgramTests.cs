/*
 * Each test copies the built program into its own temporary folder and starts it with dotnet. It
 * types menu replies on standard input and checks the printed text or the itemData.txt and
 * salesData.txt files written there. Most tests enter the fixed items and sales in one run and ask
 * a question in a second run, so the data has to survive between runs in those files. xUnit builds
 * a new instance for each test, so every test gets a fresh folder, which Dispose removes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

/// <summary>
/// Runs the built program as its users do, from a fresh folder with the data files beside it,
/// typing the menu's lines on standard input.
/// </summary>
public class ProgramTests : IDisposable
{
  // Pen P1 20 2.5, Book B1 10 12, Bag G1 40 30.
  private static readonly string[] Items = { "B", "Pen", "P1", "20", "2.5", "1", "Book", "B1", "10", "12", "1", "Bag", "G1", "40", "30", "0", "" };
  // 5/3/24 P1 3, 6/3/24 B1 8, 12/3/24 P1 2, 20/4/24 G1 5, 25/4/24 B1 2: balances P1 15, B1 0, G1 35.
  private static readonly string[] Sales = { "C", "5", "3", "24", "P1", "3", "1", "6", "3", "24", "B1", "8", "1", "12", "3", "24", "P1", "2", "1", "20", "4", "24", "G1", "5", "1", "25", "4", "24", "B1", "2", "0", "" };
  /// <summary>
  /// Set per instance, so tests never share data files, even when they run in parallel.
  /// </summary>
  private readonly string folder = Directory.CreateTempSubdirectory().FullName;

  public ProgramTests()
  {
    // dotnet needs the runtimeconfig and deps files beside Program.dll to start it, and the
    // program loads SmallBasicLibrary.dll from that folder.
    foreach (string file in new[] { "Program.dll", "Program.runtimeconfig.json", "Program.deps.json", "SmallBasicLibrary.dll" })
    {
      File.Copy(Path.Combine(AppContext.BaseDirectory, file), Path.Combine(folder, file));
    }
  }

  public void Dispose()
  {
    // The delete is recursive because the runs leave their data files in the folder.
    Directory.Delete(folder, true);
  }

  [Fact]
  public void ShowDataListsItemsAndSalesSavedInAnEarlierRun()
  {
    Run(Items, Sales);
    // The only reply shown is "A", so every row listed here was read back from the files of the
    // first run.
    string output = Run(new[] { "A", "" });
    Assert.Contains(" | 1     | Pen     | P1     | 20      | 2.5      | ", output);
    Assert.Contains(" | 3     | Bag     | G1     | 40      | 30      | ", output);
    Assert.Contains(" | 5     | 25/4/24  | B1       | 2          | ", output);
  }

  [Fact]
  public void AddItemsKeepsTheItemsLoadedOnTheNextStart()
  {
    Run(Items);
    Run(new[] { "B", "Cap", "C1", "5", "1", "0", "" });
    string[] lines = File.ReadAllLines(Path.Combine(folder, "itemData.txt"));
    Assert.Equal("4", lines[0]);
    Assert.StartsWith("itemName=Pen;itemCode=P1;stockQty=20;priceUnit=2.5;", lines[1]);
    Assert.StartsWith("itemName=Cap;itemCode=C1;stockQty=5;priceUnit=1;", lines[4]);
  }

  [Fact]
  public void AddSalesSavesEachSaleWithItsDate()
  {
    Run(Items, Sales);
    string[] lines = File.ReadAllLines(Path.Combine(folder, "salesData.txt"));
    // One count line plus one line for each of the five sales.
    Assert.Equal(6, lines.Length);
    Assert.Equal("5", lines[0]);
    Assert.StartsWith("day=5;month=3;year=24;salesDate=5/3/24;itemCode=P1;salesQty=3;", lines[1]);
    Assert.StartsWith("day=25;month=4;year=24;salesDate=25/4/24;itemCode=B1;salesQty=2;", lines[5]);
  }

  [Fact]
  public void Question1TotalsSalesByDayWeekAndMonth()
  {
    string output = Report("1");
    // Day 6 is B1 8 × 12 = 96. Week 1 adds P1 3 × 2.5 = 7.5, giving 103.5 over 11 units. Month 3
    // adds P1 2 × 2.5 = 5, giving 108.5 over 13 units. Month 4 is G1 5 × 30 + B1 2 × 12 = 174 over
    // 7 units.
    Assert.Contains(" In day 6, total sales is RM96 with total item sales 8 item", output);
    Assert.Contains(" Total sales in week 1 is RM103.5 with total item sales 11", output);
    Assert.Contains(" Total sales in week 2 is RM5 with total item sales 2", output);
    Assert.Contains(" Total sales in week 4 is RM24 with total item sales 2", output);
    Assert.Contains(" In month 3, total sales is RM108.5 with total item sales 13 item", output);
    Assert.Contains(" In month 4, total sales is RM174 with total item sales 7 item", output);
  }

  [Fact]
  public void Question2FlagsItemsBelowAQuarterOfTheirStockAsHighDemand()
  {
    string output = Report("2");
    // Book's balance is 0, below 10 / 4 = 2.5. Bag has 35 against 10 and Pen has 15 against 5, so
    // neither qualifies.
    Assert.Contains(" Book(B1) is a high demand item", output);
    Assert.Contains(" Bag(G1) is a low demand item", output);
    Assert.Contains(" Pen(P1) is a low demand item", output);
  }

  [Fact]
  public void Question3ShowsTheBalanceAfterEachSale()
  {
    string output = Report("3");
    // Pen goes 20 − 3 = 17, then 17 − 2 = 15. Book goes 10 − 8 = 2, then 2 − 2 = 0.
    Assert.Contains(" In 5/3/24, the item Pen(P1) has a balance of 17", output);
    Assert.Contains(" In 12/3/24, the item Pen(P1) has a balance of 15", output);
    Assert.Contains(" In 25/4/24, the item Book(B1) has a balance of 0", output);
  }

  [Fact]
  public void Question4ShowsEachItemsLatestBalance()
  {
    string output = Report("4");
    // The expected order runs from the item with the latest sale (Book, 25/4/24) back to the
    // earliest (Pen, 12/3/24).
    Assert.Contains(" Book(B1) has balance of 0\n Bag(G1) has balance of 35\n Pen(P1) has balance of 15\n", output);
  }

  [Fact]
  public void Question5ReportsStockBelowATenth()
  {
    string output = Report("5");
    // Only Book's 0 is below a tenth of its stock, which is 1. Bag's 35 is above 4 and Pen's 15 is
    // above 2.
    Assert.Contains(" The item Book(B1) has critical stock left", output);
    // Splitting on the phrase gives one piece more than its count, so skipping the first piece
    // leaves exactly the occurrences.
    Assert.Single(output.Split("critical stock left").Skip(1));
  }

  [Fact]
  public void Question6ShowsSalesOfEachItemByWeek()
  {
    string output = Report("6");
    Assert.Contains(" In month 3, week 1, total sales for B1 is RM96", output);
    Assert.Contains(" In month 3, week 2, total sales for P1 is RM5", output);
    Assert.Contains(" In month 4, week 3 , total sales for G1 is RM150", output);
    Assert.Contains(" In month 4, week 4, total sales for B1 is RM24", output);
  }

  [Fact]
  public void Question7PairsEachHighDemandItemOnce()
  {
    Run(Items, Sales);
    // These sales leave every item high demand, so the second question 7 has no Low item to offer.
    string output = Run(new[] { "7", "", "C", "26", "4", "24", "G1", "26", "1", "26", "4", "24", "P1", "11", "0", "", "7", "" });
    // The first 7 runs before the extra sales. Those sales take Bag to 35 − 26 = 9, under 10, and
    // Pen to 15 − 11 = 4, under 5.
    Assert.Contains(" Book(B1) is a very high product. I think thats in the future, the product should be paired along with Pen(P1) because", output);
    Assert.Single(output.Split("because that item is a low sales product.").Skip(1));
  }

  [Fact]
  public void Question8AveragesUnitsSoldOverThirtyDays()
  {
    string output = Report("8");
    // Pen sold 3 + 2 = 5 units in March, and 5 / 30 = 0.1666….
    Assert.Contains(" In month 3, Pen(P1) average sales a day is 0.16666", output);
    Assert.Contains(" In month 4, Book(B1) average sales a day is 0.33333", output);
  }

  [Fact]
  public void DeleteAllRemovesBothFilesAndTheirRowsFromTheSameRun()
  {
    Run(Items, Sales);
    // "z" confirms the delete, and the "A" in the same run must list nothing that was loaded at
    // its start.
    string output = Run(new[] { "Z", "z", "", "A", "" });
    Assert.False(File.Exists(Path.Combine(folder, "itemData.txt")));
    Assert.False(File.Exists(Path.Combine(folder, "salesData.txt")));
    // Only the output after the success message is checked, so earlier text cannot match.
    string listing = output.Substring(output.IndexOf("Deleting data SUCCESS"));
    Assert.DoesNotContain("Pen", listing);
    Assert.DoesNotContain("5/3/24", listing);
  }

  [Fact]
  public void ExitThanksTheUser()
  {
    string output = Run(new[] { "0", "" });
    // Choosing 0 at once means the menu is printed a single time.
    Assert.Single(output.Split("Welcome to Main Menu").Skip(1));
    Assert.Contains(" Thank you for using our apps", output);
  }

  [Fact]
  public void WrongRepliesAskAgainOrKeepTheData()
  {
    Run(Items, Sales);
    string output = Run(new[] { "C", "1", "4", "24", "26", "3", "24", "5", "1", "25", "G1", "1", "0", "", "Z", "n", "", "x", "0", "" });
    // The dates 1/4/24 and 26/3/24 are asked for again, so the Day prompt appears three times.
    // 5/1/25 is then saved as the sixth sale.
    Assert.Equal(3, output.Split(" Day : ").Length - 1);
    Assert.StartsWith("day=5;month=1;year=25;", File.ReadAllLines(Path.Combine(folder, "salesData.txt"))[6]);
    // "n" refuses the delete, so both files stay.
    Assert.Contains(" Deleting data FAILED", output);
    Assert.True(File.Exists(Path.Combine(folder, "itemData.txt")));
    // The menu is printed before each of the four choices: C, Z, the unknown x, and 0.
    Assert.Equal(4, output.Split("Welcome to Main Menu").Length - 1);
    Assert.Contains(" Thank you for using our apps", output);
  }

  // Enters the items and sales in one run, then asks the question in the next.
  private string Report(string code)
  {
    Run(Items, Sales);
    return Run(new[] { code, "" });
  }

  // Starts the program, types the lines and closes its input, which ends it as closing its
  // window would; gives back what it printed.
  private string Run(params string[][] lines)
  {
    ProcessStartInfo start = new ProcessStartInfo("dotnet", "Program.dll")
    {
      WorkingDirectory = folder,
      RedirectStandardInput = true,
      RedirectStandardOutput = true,
    };
    using Process process = Process.Start(start);
    // Output is read while the input is still being written, so a full output pipe cannot block
    // the program before it reads its replies.
    Task<string> output = process.StandardOutput.ReadToEndAsync();
    // The final newline makes the last reply a complete line for the program to read.
    process.StandardInput.Write(string.Join("\n", lines.SelectMany(line => line)) + "\n");
    process.StandardInput.Close();
    // Without an end, a run that waits on a reply would hang the test. After 30 000 ms the whole
    // process tree is killed.
    if (!process.WaitForExit(30000))
    {
      process.Kill(true);
      Assert.Fail("The program did not end within 30 seconds");
    }
    // The result is complete once the program has ended and closed its output.
    return output.Result;
  }
}
