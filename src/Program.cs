/*
 * Runs a text-menu stock and sales program over two files in the program's folder, itemData.txt
 * and salesData.txt. Each file holds a row count on its first line, followed by one stored array
 * per row. Each pass of the main loop reloads both files into the shared items and sales arrays,
 * then findbalance works out a running stock balance for every sale and the latest balance per
 * item in lastsales, which the reports read. The entry options add rows in memory, then rewrite
 * each file and its backup copy in full. All routines talk through static fields, including loop
 * counters, so the order of calls matters.
 */
using Microsoft.SmallBasic.Library;
using Microsoft.SmallBasic.Library.Internal;

/// <summary>
/// The shop's stock and sales program: the main menu, the item and sales files and the reports.
/// </summary>
internal sealed class _SmallBasicProgram
{
  /// <summary>
  /// Set to the text True only by menu option 0; the main loop tests it before each pass.
  /// </summary>
  private static Primitive endtheprogram;
  private static Primitive choose;
  /// <summary>
  /// Takes whatever is typed at each Press ENTER prompt; the read is there only to pause until the
  /// user presses Enter.
  /// </summary>
  private static Primitive uselessbutton;
  private static Primitive path;
  private static Primitive i;
  /// <summary>
  /// Number of item rows, read from the first line of itemData.txt and raised by itemdata as rows
  /// are entered; loops over items run from 1 to this value.
  /// </summary>
  private static Primitive line1;
  private static Primitive items;
  /// <summary>
  /// Number of sales rows, read from the first line of salesData.txt and raised by salesdata; loops
  /// over sales run from 1 to this value.
  /// </summary>
  private static Primitive line2;
  private static Primitive sales;
  /// <summary>
  /// One entry per item code, holding the fields of that item's latest sale row with its running
  /// balance; findbalance fills indexes 1 to f.
  /// </summary>
  private static Primitive lastsales;
  private static Primitive j;
  /// <summary>
  /// After findbalance this holds the number of entries in lastsales, which several reports loop
  /// to. itemdata and saveitemdata reuse it as the item row counter. The next menu pass sets it
  /// again through findbalance.
  /// </summary>
  private static Primitive f;
  private static Primitive g;
  private static Primitive x;
  private static Primitive repeat;
  /// <summary>
  /// question_1 uses this as an array of per-group sums, and question_6 uses it as a plain number
  /// for each row.
  /// </summary>
  private static Primitive total;
  private static Primitive q;
  private static Primitive day;
  private static Primitive month;
  private static Primitive prediction;
  private static Primitive convertmonth;
  private static Primitive convertday;
  private static Primitive paired;
  private static Primitive lowitems;
  private static Primitive average;
  private static Primitive delete;

  /// <summary>
  /// Both files are reloaded and balances recomputed on every pass before the menu is drawn, so
  /// each report reflects the last save. Letter codes are accepted in either case. Numbered codes
  /// compare the typed text with numbers. Any other input draws the menu again.
  /// </summary>
  internal static void _Main()
  {
    SmallBasicApplication.BeginProgram();
    TextWindow.ForegroundColor = "cyan";
    while (endtheprogram != "True")
    {
      loaditemdata();
      loadsalesdata();
      findbalance();
      TextWindow.WriteLine("                      Welcome to Main Menu     ");
      TextWindow.WriteLine("");
      TextWindow.WriteLine(" __________________________________________________________");
      TextWindow.WriteLine(" |   Codes   |              Type of Option                 |");
      TextWindow.WriteLine(" |___________|_____________________________________________|");
      TextWindow.WriteLine(" |     A     |  Show current itemData and Sales data       |");
      TextWindow.WriteLine(" |     B     |  Enter another data for itemFile            |");
      TextWindow.WriteLine(" |     C     |  Enter another data for salesData           |");
      TextWindow.WriteLine(" |___________|_____________________________________________|");
      TextWindow.WriteLine(" |   Codes   |               Question                      |");
      TextWindow.WriteLine(" |___________|_____________________________________________|");
      TextWindow.WriteLine(" |     1     |  Total sales(daily,weekly, and monthly)     |");
      TextWindow.WriteLine(" |     2     |  Show high and demand item                  |");
      TextWindow.WriteLine(" |     3     |  Stock balance for specific date            |");
      TextWindow.WriteLine(" |     4     |  Current stock balance                      |");
      TextWindow.WriteLine(" |     5     |  Checking critical stock item               |");
      TextWindow.WriteLine(" |     6     |  Sales per item(weekly)                     |");
      TextWindow.WriteLine(" |     7     |  Prediction on future sales                 |");
      TextWindow.WriteLine(" |     8     |  Average sales each item per month          |");
      TextWindow.WriteLine(" |     0     |  Exit the program                           |");
      TextWindow.WriteLine(" |           |                                             |");
      TextWindow.WriteLine(" |           |                                             |");
      TextWindow.WriteLine(" |           |                                             |");
      TextWindow.WriteLine(" |___________|_____________________________________________|");
      TextWindow.WriteLine(" |   Codes   |  Highly not recommended                     |");
      TextWindow.WriteLine(" |___________|_____________________________________________|");
      TextWindow.WriteLine(" |     Z     |  Delete all the data                        |");
      TextWindow.WriteLine(" |___________|_____________________________________________|");
      TextWindow.WriteLine("");
      TextWindow.Write(" Choose any option based on the code : ");
      choose = TextWindow.Read();
      if (Primitive.op_Or(choose == "A", choose == "a"))
      {
        itemandsalesdata();
      }
      else if (Primitive.op_Or(choose == "B", choose == "b"))
      {
        itemdatafile();
      }
      else if (Primitive.op_Or(choose == "C", choose == "c"))
      {
        salesdatafile();
      }
      else if (choose == 1)
      {
        question_1();
      }
      else if (choose == 2)
      {
        question_2();
      }
      else if (choose == 3)
      {
        question_3();
      }
      else if (choose == 4)
      {
        question_4();
      }
      else if (choose == 5)
      {
        question_5();
      }
      else if (choose == 6)
      {
        question_6();
      }
      else if (choose == 7)
      {
        question_7();
      }
      else if (choose == 8)
      {
        question_8();
      }
      else if (choose == 0)
      {
        // This is the only option that ends the loop; the farewell and the final Enter prompt
        // follow it.
        endtheprogram = "True";
      }
      else if (Primitive.op_Or(choose == "Z", choose == "z"))
      {
        // Nothing is deleted from this choice alone; deleteallfile asks for its own z
        // confirmation.
        deleteallfile();
      }
    }
    TextWindow.WriteLine("");
    TextWindow.WriteLine(" Thank you for using our apps");
    TextWindow.WriteLine("");
    TextWindow.Write(" Press ENTER to end the program : ");
    uselessbutton = TextWindow.ReadNumber();
    Program.End();
    TextWindow.PauseIfVisible();
    SmallBasicApplication.EndProgram();
  }

  /// <summary>
  /// Fills items[1] to items[count] from itemData.txt and leaves line1 at that count, which every
  /// later item loop uses as its upper bound.
  /// </summary>
  internal static void loaditemdata()
  {
    path = Program.Directory;
    i = 1;
    line1 = 0;
    while (i <= File.ReadLine(path + @"\itemData.txt", 1))
    {
      line1 = i;
      items = Primitive.SetArrayValue(File.ReadLine(path + @"\itemData.txt", i + 1), items, i);
      i = i + 1;
    }
  }

  internal static void loadsalesdata()
  {
    path = Program.Directory;
    i = 1;
    line2 = 0;
    while (i <= File.ReadLine(path + @"\salesData.txt", 1))
    {
      line2 = i;
      sales = Primitive.SetArrayValue(File.ReadLine(path + @"\salesData.txt", i + 1), sales, i);
      i = i + 1;
    }
  }

  /// <summary>
  /// Works in two phases. The first computes, in file order, each sale's remaining stock of its
  /// item. The second collects the latest of those rows per item code into lastsales. Both need
  /// loaditemdata and loadsalesdata to have run first in the same pass.
  /// </summary>
  internal static void findbalance()
  {
    lastsales = 0;
    i = 1;
    while (i <= line1)
    {
      // temp starts as the stock on file and is lowered by each matching sale. stockQty itself is
      // left unchanged, and the demand, critical-stock and average reports compare balances
      // against it.
      items = Primitive.SetArrayValue(Primitive.SetArrayValue(items[i]["stockQty"], items[i], "temp"), items, i);
      i = i + 1;
    }
    j = 1;
    while (j <= line2)
    {
      i = 1;
      while (i <= line1)
      {
        if (sales[j]["itemcode"] == items[i]["itemCode"])
        {
          // Each matching sale stores the item's balance after that sale and carries it forward in
          // temp. With stockQty 10 and two sales of 3 and then 2, the first sale gets balance 7,
          // the second gets 5, and temp ends at 5.
          sales = Primitive.SetArrayValue(Primitive.SetArrayValue(items[i]["temp"], sales[j], "balance"), sales, j);
          sales = Primitive.SetArrayValue(Primitive.SetArrayValue(sales[j]["balance"] - sales[j]["salesQty"], sales[j], "balance"), sales, j);
          items = Primitive.SetArrayValue(Primitive.SetArrayValue(sales[j]["balance"], items[i], "temp"), items, i);
        }
        i = i + 1;
      }
      j = j + 1;
    }
    // Index 0 is seeded with code 0 before the search below, which scans lastsales from index 1.
    f = 0;
    lastsales = Primitive.SetArrayValue(Primitive.SetArrayValue(0, lastsales[f], "itemCode"), lastsales, f);
    // Walks the sales backwards, so the first row kept for each item code is its latest sale. In
    // the 10/3/2 example, lastsales holds balance 5 for that item.
    j = line2;
    while (j >= 1)
    {
      // g searches lastsales for an entry with this sale's code; the break leaves g at the first
      // match.
      g = 1;
      while (g <= line2)
      {
        if (lastsales[g]["itemCode"] == sales[j]["itemCode"])
        {
          break;
        }
        g = g + 1;
      }
      // g passing line2 means no earlier entry has this code, so a new entry is appended. After
      // this loop, f is the number of distinct items in lastsales, and questions 2, 4, 7 and 8 use f
      // as that count.
      if (g > line2)
      {
        f = f + 1;
        lastsales = Primitive.SetArrayValue(Primitive.SetArrayValue(sales[j]["itemCode"], lastsales[f], "itemCode"), lastsales, f);
        lastsales = Primitive.SetArrayValue(Primitive.SetArrayValue(sales[j]["balance"], lastsales[f], "balance"), lastsales, f);
        lastsales = Primitive.SetArrayValue(Primitive.SetArrayValue(sales[j]["SalesDate"], lastsales[f], "SalesDate"), lastsales, f);
        lastsales = Primitive.SetArrayValue(Primitive.SetArrayValue(sales[j]["day"], lastsales[f], "day"), lastsales, f);
        lastsales = Primitive.SetArrayValue(Primitive.SetArrayValue(sales[j]["month"], lastsales[f], "month"), lastsales, f);
        lastsales = Primitive.SetArrayValue(Primitive.SetArrayValue(sales[j]["year"], lastsales[f], "year"), lastsales, f);
      }
      j = j - 1;
    }
  }

  /// <summary>
  /// Prints every loaded item row and sales row, numbered by their position in the arrays, and then
  /// waits for Enter.
  /// </summary>
  internal static void itemandsalesdata()
  {
    TextWindow.WriteLine("");
    TextWindow.WriteLine("                     Item Data                         ");
    TextWindow.WriteLine(" _____________________________________________________");
    TextWindow.WriteLine(" | Unit  | ItemName | ItemCode | StockQty | PriceUnit |");
    TextWindow.WriteLine(" |_______|__________|__________|__________|___________|");
    i = 1;
    while (i <= line1)
    {
      TextWindow.WriteLine(" | " + i + "     | " + items[i]["itemName"] + "     | " + items[i]["itemCode"] + "     | " + items[i]["stockQty"] + "      | " + items[i]["priceUnit"] + "      | ");
      i = i + 1;
    }
    TextWindow.WriteLine(" |_______|__________|__________|__________|___________|");
    TextWindow.WriteLine("");
    TextWindow.WriteLine("                   Sales Data                         ");
    TextWindow.WriteLine(" ______________________________________________");
    TextWindow.WriteLine(" | Unit  | SalesDate | ItemCode   | SalesQty   |");
    TextWindow.WriteLine(" |_______|___________|____________|____________|");
    x = 1;
    while (x <= line2)
    {
      TextWindow.WriteLine(" | " + x + "     | " + sales[x]["salesDate"] + "  | " + sales[x]["itemCode"] + "       | " + sales[x]["salesQty"] + "          | ");
      x = x + 1;
    }
    TextWindow.WriteLine(" |_______|___________|____________|____________|");
    TextWindow.WriteLine("");
    TextWindow.WriteLine("");
    TextWindow.WriteLine("");
    TextWindow.Write(" Press ENTER to go back to Main Menu : ");
    uselessbutton = TextWindow.ReadNumber();
  }

  /// <summary>
  /// Collects the new rows first, then deletes both item files and writes them again in full from
  /// memory. The backup is rewritten on every save, so it matches the main file as of that save.
  /// </summary>
  internal static void itemdatafile()
  {
    itemdata();
    File.DeleteFile(Program.Directory + @"\itemData.txt");
    File.DeleteFile(Program.Directory + @"\itemData(backup).txt");
    saveitemdata();
    TextWindow.WriteLine("");
    TextWindow.WriteLine("");
    TextWindow.Write(" Press ENTER to go back to Main Menu : ");
    uselessbutton = TextWindow.ReadNumber();
  }

  /// <summary>
  /// New rows start at line1 + 1. f marks the row being entered and j drives the loop, so the loop
  /// goes on only while the answer to the repeat question keeps raising f.
  /// </summary>
  internal static void itemdata()
  {
    line1 = line1 + 1;
    f = line1;
    j = line1;
    // Answering 1 raises f and line1 together, so j stays within f and the next row is prompted.
    // Answering 0 leaves f as it is and j passes it. Any other number also ends the loop, without
    // the closing table.
    while (j <= f)
    {
      table1();
      TextWindow.WriteLine("");
      TextWindow.Write(" Please enter ItemName : ");
      // TextWindow.Read stores the typed text as it is. stockQty and priceUnit are used later in
      // arithmetic by the balance and sales reports.
      items = Primitive.SetArrayValue(Primitive.SetArrayValue(TextWindow.Read(), items[f], "itemName"), items, f);
      table1();
      TextWindow.WriteLine(" | " + f + "     | " + items[f]["itemName"] + "     |");
      TextWindow.WriteLine("");
      TextWindow.Write(" Please enter ItemCode : ");
      items = Primitive.SetArrayValue(Primitive.SetArrayValue(TextWindow.Read(), items[f], "itemCode"), items, f);
      table1();
      TextWindow.WriteLine(" | " + f + "     | " + items[f]["itemName"] + "     | " + items[f]["itemCode"] + "     | ");
      TextWindow.WriteLine("");
      TextWindow.Write(" Please enter StockQty : ");
      items = Primitive.SetArrayValue(Primitive.SetArrayValue(TextWindow.Read(), items[f], "stockQty"), items, f);
      table1();
      TextWindow.WriteLine(" | " + f + "     | " + items[f]["itemName"] + "     | " + items[f]["itemCode"] + "     | " + items[f]["stockQty"] + "      | ");
      TextWindow.WriteLine("");
      TextWindow.Write(" Please enter PriceUnit : ");
      items = Primitive.SetArrayValue(Primitive.SetArrayValue(TextWindow.Read(), items[f], "priceUnit"), items, f);
      table1();
      TextWindow.WriteLine(" | " + f + "     | " + items[f]["itemName"] + "     | " + items[f]["itemCode"] + "     | " + items[f]["stockQty"] + "      | " + items[f]["priceUnit"] + "      | ");
      TextWindow.WriteLine("");
      TextWindow.Write(" You want to input another unit?(1 for yes and 0 for no) : ");
      repeat = TextWindow.ReadNumber();
      if (repeat == 1)
      {
        f = f + 1;
        line1 = line1 + 1;
      }
      if (repeat == 0)
      {
        // f is raised only for this call, so table1, which prints rows 1 to f - 1, includes the
        // row just finished. It is lowered again so saveitemdata writes exactly f rows.
        f = f + 1;
        table1();
        f = f - 1;
        TextWindow.WriteLine(" |_______|__________|__________|__________|___________|");
      }
      j = j + 1;
    }
  }

  /// <summary>
  /// Prints the item table header and rows 1 to f - 1, the rows before the one being entered. It
  /// counts with the shared i.
  /// </summary>
  internal static void table1()
  {
    TextWindow.WriteLine(" _____________________________________________________");
    TextWindow.WriteLine(" | Unit  | ItemName | ItemCode | StockQty | PriceUnit |");
    TextWindow.WriteLine(" |_______|__________|__________|__________|___________|");
    if (f != 1)
    {
      i = 1;
      while (i <= f - 1)
      {
        TextWindow.WriteLine(" | " + i + "     | " + items[i]["itemName"] + "     | " + items[i]["itemCode"] + "     | " + items[i]["stockQty"] + "      | " + items[i]["priceUnit"] + "      | ");
        i = i + 1;
      }
    }
  }

  /// <summary>
  /// Writes the count first and then rows 1 to f to both files, in the layout loaditemdata reads
  /// back. After itemdata, f and line1 hold the same value, so the count matches the rows written.
  /// </summary>
  internal static void saveitemdata()
  {
    File.AppendContents(Program.Directory + @"\itemData.txt", line1);
    File.AppendContents(Program.Directory + @"\itemData(backup).txt", line1);
    i = 1;
    while (i <= f)
    {
      File.AppendContents(Program.Directory + @"\itemData.txt", items[i]);
      File.AppendContents(Program.Directory + @"\itemData(backup).txt", items[i]);
      i = i + 1;
    }
  }

  /// <summary>
  /// Same flow as itemdatafile, for the sales file and its backup: collect rows, delete both files,
  /// then write them again from memory.
  /// </summary>
  internal static void salesdatafile()
  {
    salesdata();
    File.DeleteFile(Program.Directory + @"\salesData.txt");
    File.DeleteFile(Program.Directory + @"\salesData(backup).txt");
    savesalesdata();
    TextWindow.WriteLine("");
    TextWindow.WriteLine("");
    TextWindow.Write(" Press ENTER to go back to Main Menu : ");
    uselessbutton = TextWindow.ReadNumber();
  }

  /// <summary>
  /// New rows start at line2 + 1. j marks the row being entered and x drives the loop. The repeat
  /// answer works as in itemdata.
  /// </summary>
  internal static void salesdata()
  {
    line2 = line2 + 1;
    j = line2;
    x = line2;
    while (x <= j)
    {
      table2();
      TextWindow.WriteLine("");
      TextWindow.WriteLine(" Please enter Sales Dates(Use format DD/MM/YY) : ");
      do
      {
        TextWindow.Write(" Day : ");
        // ReadNumber is used for the date parts, so the order check below compares numbers. For
        // example, day 5 of month 3 after a row with day 20 of month 2 passes, because the month
        // is larger even though the day is smaller.
        sales = Primitive.SetArrayValue(Primitive.SetArrayValue(TextWindow.ReadNumber(), sales[j], "day"), sales, j);
        TextWindow.Write(" Month : ");
        sales = Primitive.SetArrayValue(Primitive.SetArrayValue(TextWindow.ReadNumber(), sales[j], "month"), sales, j);
        TextWindow.Write(" Year : ");
        sales = Primitive.SetArrayValue(Primitive.SetArrayValue(TextWindow.ReadNumber(), sales[j], "year"), sales, j);
        // A new date is compared only with the row just before it, entry j - 1, by year, then month,
        // then day. The prompt repeats until the date passes this check, which keeps the file in the
        // order that question 1's grouping depends on.
        if (Primitive.op_Or(sales[j]["year"] < sales[j - 1]["year"], Primitive.op_And(sales[j]["year"] == sales[j - 1]["year"], Primitive.op_Or(sales[j]["month"] < sales[j - 1]["month"], Primitive.op_And(sales[j]["month"] == sales[j - 1]["month"], sales[j]["day"] < sales[j - 1]["day"])))))
        {
          TextWindow.WriteLine("");
          TextWindow.WriteLine(" The date cannot be lower than previous data");
          TextWindow.WriteLine("");
        }
      }
      while (Primitive.op_Or(sales[j]["year"] < sales[j - 1]["year"], Primitive.op_And(sales[j]["year"] == sales[j - 1]["year"], Primitive.op_Or(sales[j]["month"] < sales[j - 1]["month"], Primitive.op_And(sales[j]["month"] == sales[j - 1]["month"], sales[j]["day"] < sales[j - 1]["day"])))));
      // salesDate is built from the three numbers with slashes and no padding. question_1 compares
      // this text to decide where daily groups break.
      sales = Primitive.SetArrayValue(Primitive.SetArrayValue(sales[j]["day"] + "/" + sales[j]["month"] + "/" + sales[j]["year"], sales[j], "salesDate"), sales, j);
      table2();
      TextWindow.WriteLine(" | " + j + "     | " + sales[j]["salesDate"] + "  | ");
      TextWindow.WriteLine("");
      TextWindow.Write(" Please enter ItemCode : ");
      sales = Primitive.SetArrayValue(Primitive.SetArrayValue(TextWindow.Read(), sales[j], "itemCode"), sales, j);
      table2();
      TextWindow.WriteLine(" | " + j + "     | " + sales[j]["salesDate"] + "  | " + sales[j]["itemCode"] + "       | ");
      TextWindow.WriteLine("");
      TextWindow.Write(" Please enter Sales Quantity : ");
      sales = Primitive.SetArrayValue(Primitive.SetArrayValue(TextWindow.Read(), sales[j], "salesQty"), sales, j);
      table2();
      TextWindow.WriteLine(" | " + j + "     | " + sales[j]["salesDate"] + "  | " + sales[j]["itemCode"] + "       | " + sales[j]["salesQty"] + "          | ");
      TextWindow.WriteLine("");
      TextWindow.Write(" You want to input another unit?(1 for yes and 0 for no) : ");
      repeat = TextWindow.ReadNumber();
      if (repeat == 1)
      {
        j = j + 1;
        line2 = line2 + 1;
      }
      if (repeat == 0)
      {
        // j is raised only for this call, so table2 includes the row just finished, and then it is
        // set back.
        j = j + 1;
        table2();
        j = j - 1;
        TextWindow.WriteLine(" |_______|___________|____________|____________|");
      }
      x = x + 1;
    }
  }

  /// <summary>
  /// Prints the sales table header and rows 1 to j - 1. It counts with the shared x, the same field
  /// salesdata loops on. When j is above 1 it leaves x at j, and salesdata's x = x + 1 steps on
  /// from there. In the 0 branch, the call made with j raised leaves x at the old j + 1, so the
  /// loop ends.
  /// </summary>
  internal static void table2()
  {
    TextWindow.WriteLine(" ______________________________________________");
    TextWindow.WriteLine(" | Unit  | SalesDate | ItemCode   | SalesQty   |");
    TextWindow.WriteLine(" |_______|___________|____________|____________|");
    if (j != 1)
    {
      x = 1;
      while (x <= j - 1)
      {
        TextWindow.WriteLine(" | " + x + "     | " + sales[x]["salesDate"] + "  | " + sales[x]["itemCode"] + "       | " + sales[x]["salesQty"] + "          | ");
        x = x + 1;
      }
    }
  }

  /// <summary>
  /// Writes the count and then rows 1 to j to both files. After salesdata, j equals line2, so the
  /// count matches the rows written.
  /// </summary>
  internal static void savesalesdata()
  {
    File.AppendContents(Program.Directory + @"\salesData.txt", line2);
    File.AppendContents(Program.Directory + @"\salesData(backup).txt", line2);
    x = 1;
    while (x <= j)
    {
      File.AppendContents(Program.Directory + @"\salesData.txt", sales[x]);
      File.AppendContents(Program.Directory + @"\salesData(backup).txt", sales[x]);
      x = x + 1;
    }
  }

  /// <summary>
  /// Prints three summaries of quantity and money: by run of equal dates, by day-of-month week, and
  /// by run of equal months. Setting total to 0 first clears the sums from any earlier call.
  /// </summary>
  internal static void question_1()
  {
    TextWindow.WriteLine("");
    TextWindow.WriteLine(" QUESTION 1");
    total = 0;
    q = 0;
    TextWindow.WriteLine("");
    TextWindow.WriteLine(" Daily");
    j = 1;
    while (j <= line2)
    {
      // A new daily group starts only when the date differs from the previous row's date.
      // Consecutive rows with the same date are merged, so the grouping depends on the rows being
      // in date order.
      if (sales[j]["salesDate"] != sales[j - 1]["salesDate"])
      {
        q = q + 1;
      }
      day = Primitive.SetArrayValue(sales[j]["day"], day, q);
      // Example: two rows in one group with quantities 2 and 3 of an item priced 5 give daily 5
      // and priceDaily 25, shown on one line under that group's day.
      total = Primitive.SetArrayValue(Primitive.SetArrayValue(total[q]["daily"] + sales[j]["salesQty"], total[q], "daily"), total, q);
      i = 1;
      while (i <= line1)
      {
        if (sales[j]["itemcode"] == items[i]["itemCode"])
        {
          // Money is quantity times the matching item's priceUnit. A row whose code matches no
          // item adds to the quantity but not to the money.
          total = Primitive.SetArrayValue(Primitive.SetArrayValue(total[q]["priceDaily"] + sales[j]["salesQty"] * items[i]["priceUnit"], total[q], "priceDaily"), total, q);
        }
        i = i + 1;
      }
      j = j + 1;
    }
    x = 1;
    while (x <= q)
    {
      TextWindow.WriteLine(" In day " + day[x] + ", total sales is RM" + total[x]["priceDaily"] + " with total item sales " + total[x]["daily"] + " item");
      x = x + 1;
    }
    TextWindow.WriteLine("");
    TextWindow.WriteLine(" Weekly");
    j = 1;
    while (j <= line2)
    {
      // The day array is refilled by row index here. The week buckets ignore month and year, so
      // day 10 of any month adds to week 2, and days 22 to 31 all fall in week 4.
      day = Primitive.SetArrayValue(sales[j]["day"], day, j);
      if (day[j] <= 7)
      {
        total = Primitive.SetArrayValue(Primitive.SetArrayValue(total[1]["weekly"] + sales[j]["salesQty"], total[1], "weekly"), total, 1);
        i = 1;
        while (i <= line1)
        {
          if (sales[j]["itemcode"] == items[i]["itemCode"])
          {
            total = Primitive.SetArrayValue(Primitive.SetArrayValue(total[1]["priceWeekly"] + sales[j]["salesQty"] * items[i]["priceUnit"], total[1], "priceWeekly"), total, 1);
          }
          i = i + 1;
        }
      }
      else if (Primitive.op_And(day[j] > 7, day[j] <= 14))
      {
        total = Primitive.SetArrayValue(Primitive.SetArrayValue(total[2]["weekly"] + sales[j]["salesQty"], total[2], "weekly"), total, 2);
        i = 1;
        while (i <= line1)
        {
          if (sales[j]["itemcode"] == items[i]["itemCode"])
          {
            total = Primitive.SetArrayValue(Primitive.SetArrayValue(total[2]["priceWeekly"] + sales[j]["salesQty"] * items[i]["priceUnit"], total[2], "priceWeekly"), total, 2);
          }
          i = i + 1;
        }
      }
      else if (Primitive.op_And(day[j] > 14, day[j] <= 21))
      {
        total = Primitive.SetArrayValue(Primitive.SetArrayValue(total[3]["weekly"] + sales[j]["salesQty"], total[3], "weekly"), total, 3);
        i = 1;
        while (i <= line1)
        {
          if (sales[j]["itemcode"] == items[i]["itemCode"])
          {
            total = Primitive.SetArrayValue(Primitive.SetArrayValue(total[3]["priceWeekly"] + sales[j]["salesQty"] * items[i]["priceUnit"], total[3], "priceWeekly"), total, 3);
          }
          i = i + 1;
        }
      }
      else if (day[j] > 21)
      {
        total = Primitive.SetArrayValue(Primitive.SetArrayValue(total[4]["weekly"] + sales[j]["salesQty"], total[4], "weekly"), total, 4);
        i = 1;
        while (i <= line1)
        {
          if (sales[j]["itemcode"] == items[i]["itemCode"])
          {
            total = Primitive.SetArrayValue(Primitive.SetArrayValue(total[4]["priceWeekly"] + sales[j]["salesQty"] * items[i]["priceUnit"], total[4], "priceWeekly"), total, 4);
          }
          i = i + 1;
        }
      }
      j = j + 1;
    }
    // All four weeks are printed every time, whether or not any row fell in them.
    q = 1;
    while (q <= 4)
    {
      TextWindow.WriteLine(" Total sales in week " + q + " is RM" + total[q]["priceWeekly"] + " with total item sales " + total[q]["weekly"]);
      q = q + 1;
    }
    TextWindow.WriteLine("");
    TextWindow.WriteLine(" Monthly");
    q = 0;
    j = 1;
    while (j <= line2)
    {
      // A new monthly group starts when the month differs from the last group's month. Its sums go
      // under separate monthly keys of the same total entries the daily groups used, so the two
      // sets do not mix.
      if (month[q] != sales[j]["month"])
      {
        q = q + 1;
      }
      month = Primitive.SetArrayValue(sales[j]["month"], month, q);
      total = Primitive.SetArrayValue(Primitive.SetArrayValue(total[q]["monthly"] + sales[j]["salesQty"], total[q], "monthly"), total, q);
      i = 1;
      while (i <= line1)
      {
        if (sales[j]["itemcode"] == items[i]["itemCode"])
        {
          total = Primitive.SetArrayValue(Primitive.SetArrayValue(total[q]["priceMonthly"] + sales[j]["salesQty"] * items[i]["priceUnit"], total[q], "priceMonthly"), total, q);
        }
        i = i + 1;
      }
      j = j + 1;
    }
    x = 1;
    while (x <= q)
    {
      TextWindow.WriteLine(" In month " + month[x] + ", total sales is RM" + total[x]["priceMonthly"] + " with total item sales " + total[x]["monthly"] + " item");
      x = x + 1;
    }
    TextWindow.WriteLine("");
    TextWindow.WriteLine("");
    TextWindow.Write(" Press ENTER to go back to Main Menu : ");
    uselessbutton = TextWindow.ReadNumber();
  }

  /// <summary>
  /// An item counts as high demand when its latest balance is below a quarter of stockQty. With
  /// stockQty 20, a balance of 4 is high and a balance of 5 is low. Only items that have at least
  /// one sale appear, since the loop runs over lastsales.
  /// </summary>
  internal static void question_2()
  {
    TextWindow.WriteLine("");
    TextWindow.WriteLine(" QUESTION 2");
    prediction = 0;
    x = 1;
    while (x <= f)
    {
      i = 1;
      while (i <= line1)
      {
        if (lastsales[x]["itemCode"] == items[i]["itemCode"])
        {
          if (lastsales[x]["balance"] < items[i]["stockQty"] / 4)
          {
            prediction = Primitive.SetArrayValue(Primitive.SetArrayValue("True", prediction[i], "High"), prediction, i);
            TextWindow.WriteLine(" " + items[i]["itemName"] + "(" + lastsales[x]["itemCode"] + ") is a high demand item");
          }
          else
          {
            prediction = Primitive.SetArrayValue(Primitive.SetArrayValue("True", prediction[i], "Low"), prediction, i);
            TextWindow.WriteLine(" " + items[i]["itemName"] + "(" + lastsales[x]["itemCode"] + ") is a low demand item");
          }
        }
        i = i + 1;
      }
      x = x + 1;
    }
    TextWindow.WriteLine("");
    TextWindow.WriteLine("");
    TextWindow.Write(" Press ENTER to go back to Main Menu : ");
    uselessbutton = TextWindow.ReadNumber();
  }

  /// <summary>
  /// Lists every sale row that matches an item, with the balance findbalance stored for it, that is
  /// the stock left just after that sale.
  /// </summary>
  internal static void question_3()
  {
    TextWindow.WriteLine("");
    TextWindow.WriteLine(" QUESTION 3");
    j = 1;
    while (j <= line2)
    {
      i = 1;
      while (i <= line1)
      {
        if (sales[j]["itemcode"] == items[i]["itemCode"])
        {
          TextWindow.WriteLine(" In " + sales[j]["salesDate"] + ", the item " + items[i]["itemName"] + "(" + sales[j]["itemCode"] + ") has a balance of " + sales[j]["balance"]);
        }
        i = i + 1;
      }
      j = j + 1;
    }
    TextWindow.WriteLine("");
    TextWindow.WriteLine("");
    TextWindow.Write(" Press ENTER to go back to Main Menu : ");
    uselessbutton = TextWindow.ReadNumber();
  }

  /// <summary>
  /// Lists each sold item once with its balance after its latest sale, taken from lastsales. Items
  /// with no sales are not listed.
  /// </summary>
  internal static void question_4()
  {
    TextWindow.WriteLine("");
    TextWindow.WriteLine(" QUESTION 4");
    x = 1;
    while (x <= f)
    {
      i = 1;
      while (i <= line1)
      {
        if (lastsales[x]["itemCode"] == items[i]["itemCode"])
        {
          TextWindow.WriteLine(" " + items[i]["itemName"] + "(" + lastsales[x]["itemCode"] + ") has balance of " + lastsales[x]["balance"]);
        }
        i = i + 1;
      }
      x = x + 1;
    }
    TextWindow.WriteLine("");
    TextWindow.WriteLine("");
    TextWindow.Write(" Press ENTER to go back to Main Menu : ");
    uselessbutton = TextWindow.ReadNumber();
  }

  /// <summary>
  /// A sale row is flagged when its balance is below a tenth of stockQty. With stockQty 50, any row
  /// with a balance under 5 is flagged. An item is printed once for every such row, not once per
  /// item.
  /// </summary>
  internal static void question_5()
  {
    TextWindow.WriteLine("");
    TextWindow.WriteLine(" QUESTION 5");
    j = 1;
    while (j <= line2)
    {
      i = 1;
      while (i <= line1)
      {
        if (Primitive.op_And(sales[j]["itemcode"] == items[i]["itemCode"], sales[j]["balance"] < items[i]["stockQty"] * 0.1))
        {
          TextWindow.WriteLine(" The item " + items[i]["itemName"] + "(" + sales[j]["itemcode"] + ") has critical stock left");
        }
        i = i + 1;
      }
      j = j + 1;
    }
    TextWindow.WriteLine("");
    TextWindow.WriteLine("");
    TextWindow.Write(" Press ENTER to go back to Main Menu : ");
    uselessbutton = TextWindow.ReadNumber();
  }

  /// <summary>
  /// Prints one line per sale row, never summed across rows. The month must match one of 1 to 12 to
  /// print, and the day picks the week. A row with quantity 3 at price 4 on day 9 of month 2 prints
  /// as month 2, week 2, RM12.
  /// </summary>
  internal static void question_6()
  {
    TextWindow.WriteLine("");
    TextWindow.WriteLine(" QUESTION 6");
    j = 1;
    while (j <= line2)
    {
      convertmonth = sales[j]["month"];
      q = 1;
      while (q <= 12)
      {
        if (convertmonth == q)
        {
          convertday = sales[j]["day"];
          if (convertday <= 7)
          {
            i = 1;
            while (i <= line1)
            {
              if (sales[j]["itemcode"] == items[i]["itemCode"])
              {
                total = sales[j]["salesQty"] * items[i]["priceUnit"];
                TextWindow.WriteLine(" In month " + convertmonth + ", week 1, total sales for " + sales[j]["itemCode"] + " is RM" + total);
              }
              i = i + 1;
            }
          }
          else if (Primitive.op_And(convertday <= 14, convertday > 7))
          {
            i = 1;
            while (i <= line1)
            {
              if (sales[j]["itemcode"] == items[i]["itemCode"])
              {
                total = sales[j]["salesQty"] * items[i]["priceUnit"];
                TextWindow.WriteLine(" In month " + convertmonth + ", week 2, total sales for " + sales[j]["itemCode"] + " is RM" + total);
              }
              i = i + 1;
            }
          }
          else if (Primitive.op_And(convertday <= 21, convertday > 14))
          {
            i = 1;
            while (i <= line1)
            {
              if (sales[j]["itemcode"] == items[i]["itemCode"])
              {
                total = sales[j]["salesQty"] * items[i]["priceUnit"];
                TextWindow.WriteLine(" In month " + convertmonth + ", week 3 , total sales for " + sales[j]["itemCode"] + " is RM" + total);
              }
              i = i + 1;
            }
          }
          else if (convertday > 21)
          {
            i = 1;
            while (i <= line1)
            {
              if (sales[j]["itemcode"] == items[i]["itemCode"])
              {
                total = sales[j]["salesQty"] * items[i]["priceUnit"];
                TextWindow.WriteLine(" In month " + convertmonth + ", week 4, total sales for " + sales[j]["itemCode"] + " is RM" + total);
              }
              i = i + 1;
            }
          }
        }
        q = q + 1;
      }
      j = j + 1;
    }
    TextWindow.WriteLine("");
    TextWindow.WriteLine("");
    TextWindow.Write(" Press ENTER to go back to Main Menu : ");
    uselessbutton = TextWindow.ReadNumber();
  }

  /// <summary>
  /// Classifies items with the same quarter-of-stock rule as question_2 and counts in lowitems the
  /// items that are low. It then suggests pairing each high item with one low item.
  /// </summary>
  internal static void question_7()
  {
    TextWindow.WriteLine("");
    TextWindow.WriteLine(" QUESTION 7");
    prediction = 0;
    lowitems = 0;
    x = 1;
    while (x <= f)
    {
      i = 1;
      while (i <= line1)
      {
        if (lastsales[x]["itemCode"] == items[i]["itemCode"])
        {
          if (lastsales[x]["balance"] < items[i]["stockQty"] / 4)
          {
            prediction = Primitive.SetArrayValue(Primitive.SetArrayValue("True", prediction[i], "High"), prediction, i);
          }
          else
          {
            prediction = Primitive.SetArrayValue(Primitive.SetArrayValue("True", prediction[i], "Low"), prediction, i);
            lowitems = lowitems + 1;
          }
        }
        i = i + 1;
      }
      x = x + 1;
    }
    i = 1;
    while (i <= line1)
    {
      // A pairing is offered only while some item is flagged Low, as the search below needs one.
      if (Primitive.op_And(prediction[i]["High"] == "True", lowitems > 0))
      {
        TextWindow.Write(" " + items[i]["itemName"] + "(" + items[i]["itemCode"] + ") is a very high product. I think thats in the future, the product should be paired along with ");
        paired = "false";
        x = 1;
        while (x <= line1)
        {
          if (paired != "True")
          {
            // The search starts from x = 1, so if item 1 is flagged Low it is chosen without a
            // draw. Otherwise Math.GetRandomNumber draws from 1 to line1 until it hits an item
            // flagged Low.
            while (prediction[x]["Low"] != "True")
            {
              x = Math.GetRandomNumber(line1);
            }
            TextWindow.WriteLine(items[x]["itemName"] + "(" + items[x]["itemCode"] + ") because that item is a low sales product.");
            // paired is set after the first pairing is printed, so each high-demand item gets one
            // pairing.
            paired = "True";
          }
          x = x + 1;
        }
      }
      i = i + 1;
    }
    TextWindow.WriteLine("");
    TextWindow.WriteLine("");
    TextWindow.Write(" Press ENTER to go back to Main Menu : ");
    uselessbutton = TextWindow.ReadNumber();
  }

  /// <summary>
  /// Here month is a plain counter from 1 to 12, which replaces the array question_1 keeps in the
  /// same field. Each entry is keyed by its lastsales index x.
  /// </summary>
  internal static void question_8()
  {
    TextWindow.WriteLine("");
    TextWindow.WriteLine(" QUESTION 8");
    average = 0;
    month = 1;
    while (month <= 12)
    {
      x = 1;
      while (x <= f)
      {
        // Each item is listed only under the month of its latest sale, because lastsales keeps just
        // the most recent row per item.
        if (month == lastsales[x]["month"])
        {
          i = 1;
          while (i <= line1)
          {
            if (lastsales[x]["itemCode"] == items[i]["itemCode"])
            {
              // totalSales is all units sold since the stock on file, and the average divides by a
              // fixed 30 days. With stockQty 10 and a latest balance of 5, totalSales is 5 and
              // averageSales is 5 / 30, about 0.17.
              average = Primitive.SetArrayValue(Primitive.SetArrayValue(items[i]["stockQty"] - lastsales[x]["balance"], average[x], "totalSales"), average, x);
              average = Primitive.SetArrayValue(Primitive.SetArrayValue(average[x]["totalSales"] / 30, average[x], "averageSales"), average, x);
              TextWindow.WriteLine(" In month " + month + ", " + items[i]["itemName"] + "(" + lastsales[x]["itemCode"] + ") average sales a day is " + average[x]["averageSales"] + " per month");
            }
            i = i + 1;
          }
        }
        x = x + 1;
      }
      month = month + 1;
    }
    TextWindow.WriteLine("");
    TextWindow.WriteLine("");
    TextWindow.Write(" Press ENTER to go back to Main Menu : ");
    uselessbutton = TextWindow.ReadNumber();
  }

  /// <summary>
  /// Deletes only the two main files, and only when z or Z is typed. The backup copies written by
  /// the save routines are kept, as the banner tells the user.
  /// </summary>
  internal static void deleteallfile()
  {
    TextWindow.WriteLine("");
    TextWindow.WriteLine("");
    TextWindow.WriteLine("");
    TextWindow.WriteLine("******************************( Open file 'itemData(backup)' and 'salesData(backup)' to check back your previous data )******************************");
    TextWindow.WriteLine("");
    TextWindow.Write(" Do you really wish to delete all the file?(press 'z' to confirm) : ");
    delete = TextWindow.Read();
    if (Primitive.op_Or(delete == "Z", delete == "z"))
    {
      File.DeleteFile(Program.Directory + @"\itemData.txt");
      File.DeleteFile(Program.Directory + @"\salesData.txt");
      TextWindow.WriteLine("");
      TextWindow.WriteLine(" Deleting data SUCCESS");
    }
    else
    {
      TextWindow.WriteLine("");
      TextWindow.WriteLine(" Deleting data FAILED");
    }
    TextWindow.WriteLine("");
    TextWindow.WriteLine("");
    TextWindow.Write(" Press ENTER to go back to Main Menu : ");
    uselessbutton = TextWindow.ReadNumber();
  }
}
