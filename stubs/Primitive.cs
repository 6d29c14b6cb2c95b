// Stand-in for the Small Basic runtime library, written from the calls of src/Program.cs.
// A value is text; it is read as a number, or as an array of key=value; pairs, where an operation
// needs one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Microsoft.SmallBasic.Library
{
#pragma warning disable CS0660, CS0661 // == and != compare values as the runtime does; nothing hashes them
  public struct Primitive
  {
    private readonly string text;

    private Primitive(string text)
    {
      this.text = text;
    }

    internal decimal Number
    {
      get
      {
        return IsNumber(out decimal number) ? number : 0;
      }
    }

    public Primitive this[Primitive index]
    {
      get
      {
        List<(string Key, string Value)> entries = ReadArray() ?? new List<(string Key, string Value)>();
        int at = entries.FindIndex(entry => string.Equals(entry.Key, index.ToString(), StringComparison.OrdinalIgnoreCase));
        return at < 0 ? default : new Primitive(entries[at].Value);
      }
    }

    public static implicit operator Primitive(string value) => new Primitive(value);
    public static implicit operator Primitive(int value) => FromNumber(value);
    public static implicit operator Primitive(double value) => FromNumber((decimal)value);
    public static implicit operator Primitive(bool value) => new Primitive(value ? "True" : "False");
    public static implicit operator bool(Primitive value) => string.Equals(value.ToString(), "True", StringComparison.OrdinalIgnoreCase);

    public static Primitive operator ==(Primitive left, Primitive right) =>
      left.IsNumber(out decimal l) && right.IsNumber(out decimal r) ? l == r : left.ToString() == right.ToString();
    public static Primitive operator !=(Primitive left, Primitive right) => !(left == right);
    public static Primitive operator <(Primitive left, Primitive right) => left.Number < right.Number;
    public static Primitive operator <=(Primitive left, Primitive right) => left.Number <= right.Number;
    public static Primitive operator >(Primitive left, Primitive right) => left.Number > right.Number;
    public static Primitive operator >=(Primitive left, Primitive right) => left.Number >= right.Number;

    public static Primitive operator +(Primitive left, Primitive right) =>
      left.IsNumber(out decimal l) && right.IsNumber(out decimal r) ? FromNumber(l + r) : left.ToString() + right.ToString();
    public static Primitive operator -(Primitive left, Primitive right) => FromNumber(left.Number - right.Number);
    public static Primitive operator *(Primitive left, Primitive right) => FromNumber(left.Number * right.Number);
    public static Primitive operator /(Primitive left, Primitive right) => FromNumber(left.Number / right.Number);

    public static Primitive op_And(Primitive left, Primitive right) => left && right;
    public static Primitive op_Or(Primitive left, Primitive right) => left || right;

    public static Primitive SetArrayValue(Primitive value, Primitive array, Primitive index)
    {
      List<(string Key, string Value)> entries = array.ReadArray() ?? new List<(string Key, string Value)>();
      int at = entries.FindIndex(entry => string.Equals(entry.Key, index.ToString(), StringComparison.OrdinalIgnoreCase));
      if (at < 0)
      {
        entries.Add((index.ToString(), value.ToString()));
      }
      else
      {
        entries[at] = (entries[at].Key, value.ToString());
      }
      StringBuilder result = new StringBuilder();
      foreach ((string key, string entryValue) in entries)
      {
        result.Append(Escape(key)).Append('=').Append(Escape(entryValue)).Append(';');
      }
      return new Primitive(result.ToString());
    }

    public override string ToString() => text ?? "";

    internal static Primitive FromNumber(decimal number) =>
      new Primitive(number.ToString("0.############################", CultureInfo.InvariantCulture));

    private bool IsNumber(out decimal number) =>
      decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);

    private static string Escape(string part) => part.Replace(@"\", @"\\").Replace("=", @"\=").Replace(";", @"\;");

    // Reads the text as key=value; pairs, with '\' escaping the next character; null when it is no array.
    private List<(string Key, string Value)> ReadArray()
    {
      List<(string Key, string Value)> entries = new List<(string Key, string Value)>();
      StringBuilder part = new StringBuilder();
      string key = null;
      string value = ToString();
      for (int n = 0; n < value.Length; n++)
      {
        if (value[n] == '\\' && n + 1 < value.Length)
        {
          part.Append(value[++n]);
        }
        else if (value[n] == '=' && key == null)
        {
          key = part.ToString();
          part.Clear();
        }
        else if (value[n] == ';' && key != null)
        {
          entries.Add((key, part.ToString()));
          key = null;
          part.Clear();
        }
        else if (value[n] == '=' || value[n] == ';')
        {
          return null;
        }
        else
        {
          part.Append(value[n]);
        }
      }
      return key == null && part.Length == 0 ? entries : null;
    }
  }
}
