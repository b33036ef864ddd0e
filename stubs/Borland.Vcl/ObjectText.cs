// Stand-in for Borland's VCL for .NET: conversion of streamed components between the binary form
// and the text form ("object Name: TClass ... end"), headless and written from the callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Borland.Delphi.System;

namespace Borland.Vcl.Classes
{
  public partial class Unit
  {
    /// <summary>Converts a component written in the binary form to the text form.</summary>
    public static void ObjectBinaryToText(TStream Input, TStream Output)
    {
      TReader Reader = new TReader(Input, 4096);
      StringBuilder sb = new StringBuilder();
      try
      {
        Reader.ReadSignature();
        new TBinaryToText(Reader, sb).ConvertObject("");
      }
      finally { Reader.Free(); }
      byte[] b = Encoding.UTF8.GetBytes(sb.ToString());
      Output.WriteBuffer(b, b.Length);
    }

    /// <summary>Converts the text form of a component to the binary form.</summary>
    public static void ObjectTextToBinary(TStream Input, TStream Output)
    {
      int size = (int)(Input.Size - Input.Position);
      byte[] buf = new byte[size];
      Input.ReadBuffer(ref buf, size);
      string text;
      if (size >= 3 && buf[0] == 0xEF && buf[1] == 0xBB && buf[2] == 0xBF) text = Encoding.UTF8.GetString(buf, 3, size - 3);
      else
      {
        try { text = new UTF8Encoding(false, true).GetString(buf); }
        catch (DecoderFallbackException) { text = Encoding.Latin1.GetString(buf); }
      }
      TWriter Writer = new TWriter(Output, 4096);
      try
      {
        Writer.WriteSignature();
        new TTextToBinary(new TTextParser(text), Writer).ConvertObject();
      }
      finally { Writer.Free(); }
    }
  }

  /// <summary>Writes the text form while reading the binary form.</summary>
  internal class TBinaryToText
  {
    readonly TReader R;
    readonly StringBuilder S;
    public TBinaryToText(TReader Reader, StringBuilder Output) { R = Reader; S = Output; }

    void Line(string Indent, string Text) => S.Append(Indent).Append(Text).Append("\r\n");

    public void ConvertObject(string Indent)
    {
      R.ReadPrefix(out TFilerFlags flags, out int pos);
      string kw = (flags & TFilerFlags.ffInherited) != 0 ? "inherited" : (flags & TFilerFlags.ffInline) != 0 ? "inline" : "object";
      string cls = R.ReadStr();
      string name = R.ReadStr();
      string head = kw + " " + (name != "" ? name + ": " : "") + cls;
      if ((flags & TFilerFlags.ffChildPos) != 0) head += " [" + pos + "]";
      Line(Indent, head);
      string inner = Indent + "  ";
      while (!R.EndOfList()) ConvertProperty(inner);
      R.ReadListEnd();
      while (!R.EndOfList()) ConvertObject(inner);
      R.ReadListEnd();
      Line(Indent, "end");
    }

    void ConvertProperty(string Indent)
    {
      string name = R.ReadStr();
      S.Append(Indent).Append(name).Append(" = ");
      ConvertValue(Indent);
      S.Append("\r\n");
    }

    void ConvertValue(string Indent)
    {
      string inner = Indent + "  ";
      switch (R.NextValue())
      {
        case TValueType.vaList:
          R.ReadValue();
          S.Append('(');
          while (!R.EndOfList())
          {
            S.Append("\r\n").Append(inner);
            ConvertValue(inner);
          }
          R.ReadListEnd();
          S.Append(')');
          break;
        case TValueType.vaInt8: case TValueType.vaInt16: case TValueType.vaInt32:
          S.Append(R.ReadInteger().ToString(CultureInfo.InvariantCulture));
          break;
        case TValueType.vaInt64:
          S.Append(R.ReadInt64().ToString(CultureInfo.InvariantCulture));
          break;
        case TValueType.vaExtended: case TValueType.vaDouble: case TValueType.vaSingle:
          S.Append(FloatText(R.ReadFloat()));
          break;
        case TValueType.vaCurrency:
          S.Append(((decimal)R.ReadVariant()).ToString("0.####", CultureInfo.InvariantCulture)).Append('c');
          break;
        case TValueType.vaDate:
          S.Append(FloatText(((DateTime)R.ReadVariant()).ToOADate())).Append('d');
          break;
        case TValueType.vaString: case TValueType.vaLString: case TValueType.vaWString: case TValueType.vaUTF8String:
          S.Append(QuotedText(R.ReadString(), inner));
          break;
        case TValueType.vaIdent: case TValueType.vaFalse: case TValueType.vaTrue: case TValueType.vaNil: case TValueType.vaNull:
          S.Append(R.ReadIdent());
          break;
        case TValueType.vaBinary:
          {
            R.ReadValue();
            byte[] b = R.ReadBytes(BitConverter.ToInt32(R.ReadBytes(4), 0));
            S.Append('{');
            for (int i = 0; i < b.Length; i++)
            {
              if (i % 32 == 0) S.Append("\r\n").Append(inner);
              S.Append(b[i].ToString("X2"));
            }
            S.Append('}');
            break;
          }
        case TValueType.vaSet:
          S.Append('[').Append(string.Join(", ", R.ReadSet())).Append(']');
          break;
        case TValueType.vaCollection:
          R.ReadValue();
          S.Append('<');
          while (!R.EndOfList())
          {
            S.Append("\r\n").Append(inner);
            TValueType v = R.NextValue();
            if (v == TValueType.vaInt8 || v == TValueType.vaInt16 || v == TValueType.vaInt32)
              S.Append('[').Append(R.ReadInteger().ToString(CultureInfo.InvariantCulture)).Append("] ");
            R.ReadListBegin();
            S.Append("item\r\n");
            while (!R.EndOfList()) ConvertProperty(inner + "  ");
            R.ReadListEnd();
            S.Append(inner).Append("end");
          }
          R.ReadListEnd();
          S.Append('>');
          break;
        default:
          throw new EReadError("Invalid property value");
      }
    }

    static string FloatText(double d)
    {
      string s = d.ToString("R", CultureInfo.InvariantCulture);
      if (s.IndexOf('.') < 0 && s.IndexOf('E') < 0 && s.IndexOf('N') < 0 && s.IndexOf('I') < 0) s += ".0";
      return s;
    }

    /// <summary>Printable characters between quotes, others as #code; long texts split with +.</summary>
    static string QuotedText(string Value, string Indent)
    {
      if (Value.Length == 0) return "''";
      StringBuilder r = new StringBuilder();
      bool inQuote = false;
      int lineLen = 0;
      for (int i = 0; i < Value.Length; i++)
      {
        if (lineLen >= 64 && i < Value.Length)
        {
          if (inQuote) { r.Append('\''); inQuote = false; }
          r.Append(" +\r\n").Append(Indent);
          lineLen = 0;
        }
        char c = Value[i];
        if (c >= ' ' && c < (char)127)
        {
          if (!inQuote) { r.Append('\''); inQuote = true; }
          r.Append(c == '\'' ? "''" : c.ToString());
        }
        else
        {
          if (inQuote) { r.Append('\''); inQuote = false; }
          r.Append('#').Append(((int)c).ToString(CultureInfo.InvariantCulture));
        }
        lineLen++;
      }
      if (inQuote) r.Append('\'');
      return r.ToString();
    }
  }

  public enum TParserToken { toEOF, toSymbol, toString, toInteger, toFloat, toWString }

  /// <summary>Splits the text form into identifiers, strings, numbers and symbols.</summary>
  internal class TTextParser
  {
    readonly string T;
    int P;
    public int Line = 1;
    public TParserToken Token;
    public char Symbol;
    public string TokenString = "";
    public string StringValue = "";
    public char FloatType;

    public TTextParser(string AText) { T = AText ?? ""; NextToken(); }

    public EParserError Error(string Msg) => new EParserError(Msg + " on line " + Line);

    void SkipBlanks()
    {
      while (P < T.Length)
      {
        char c = T[P];
        if (c == '\n') { Line++; P++; }
        else if (c <= ' ' || c == '\uFEFF') P++;
        else break;
      }
    }

    public TParserToken NextToken()
    {
      SkipBlanks();
      FloatType = '\0';
      if (P >= T.Length) { Token = TParserToken.toEOF; TokenString = ""; return Token; }
      char c = T[P];
      int start = P;
      if (char.IsLetter(c) || c == '_')
      {
        while (P < T.Length && (char.IsLetterOrDigit(T[P]) || T[P] == '_' || T[P] == '.')) P++;
        Token = TParserToken.toSymbol;
        TokenString = T.Substring(start, P - start);
        Symbol = '\0';
        return Token;
      }
      if (c == '\'' || c == '#')
      {
        StringBuilder sb = new StringBuilder();
        bool wide = false;
        while (P < T.Length && (T[P] == '\'' || T[P] == '#'))
        {
          if (T[P] == '#')
          {
            P++;
            int s = P;
            if (P < T.Length && T[P] == '$')
            {
              P++;
              while (P < T.Length && Uri.IsHexDigit(T[P])) P++;
              int v = int.Parse(T.Substring(s + 1, P - s - 1), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
              sb.Append((char)v);
              if (v > 255) wide = true;
            }
            else
            {
              while (P < T.Length && char.IsDigit(T[P])) P++;
              int v = int.Parse(T.Substring(s, P - s), CultureInfo.InvariantCulture);
              sb.Append((char)v);
              if (v > 255) wide = true;
            }
          }
          else
          {
            P++;
            while (true)
            {
              if (P >= T.Length || T[P] == '\n') throw Error("Unterminated string");
              if (T[P] == '\'')
              {
                if (P + 1 < T.Length && T[P + 1] == '\'') { sb.Append('\''); P += 2; continue; }
                P++;
                break;
              }
              if (T[P] > (char)255) wide = true;
              sb.Append(T[P++]);
            }
          }
        }
        StringValue = sb.ToString();
        TokenString = StringValue;
        Token = wide ? TParserToken.toWString : TParserToken.toString;
        return Token;
      }
      if (c == '$')
      {
        P++;
        while (P < T.Length && Uri.IsHexDigit(T[P])) P++;
        TokenString = T.Substring(start, P - start);
        Token = TParserToken.toInteger;
        return Token;
      }
      if (char.IsDigit(c) || ((c == '-' || c == '+') && P + 1 < T.Length && char.IsDigit(T[P + 1])))
      {
        P++;
        Token = TParserToken.toInteger;
        while (P < T.Length && char.IsDigit(T[P])) P++;
        if (P < T.Length && T[P] == '.' && P + 1 < T.Length && char.IsDigit(T[P + 1]))
        {
          Token = TParserToken.toFloat;
          P++;
          while (P < T.Length && char.IsDigit(T[P])) P++;
        }
        if (P < T.Length && (T[P] == 'e' || T[P] == 'E') && P + 1 < T.Length && (char.IsDigit(T[P + 1]) || T[P + 1] == '-' || T[P + 1] == '+'))
        {
          Token = TParserToken.toFloat;
          P += 2;
          while (P < T.Length && char.IsDigit(T[P])) P++;
        }
        TokenString = T.Substring(start, P - start);
        if (P < T.Length && (T[P] == 'c' || T[P] == 'C' || T[P] == 'd' || T[P] == 'D' || T[P] == 's' || T[P] == 'S') && !(P + 1 < T.Length && char.IsLetterOrDigit(T[P + 1])))
        {
          Token = TParserToken.toFloat;
          FloatType = char.ToLowerInvariant(T[P]);
          P++;
        }
        return Token;
      }
      P++;
      Token = TParserToken.toSymbol;
      Symbol = c;
      TokenString = c.ToString();
      return Token;
    }

    public bool IsSymbol(char C) => Token == TParserToken.toSymbol && Symbol == C && TokenString.Length == 1;
    public bool IsIdent(string S) => Token == TParserToken.toSymbol && Symbol == '\0' && string.Equals(TokenString, S, StringComparison.OrdinalIgnoreCase);
    public bool IsAnyIdent => Token == TParserToken.toSymbol && Symbol == '\0';

    public void CheckSymbol(char C)
    {
      if (!IsSymbol(C)) throw Error("'" + C + "' expected but '" + TokenString + "' found");
    }
    public string CheckIdent()
    {
      if (!IsAnyIdent) throw Error("Identifier expected but '" + TokenString + "' found");
      return TokenString;
    }

    /// <summary>Hex digits up to the closing brace (for binary data).</summary>
    public byte[] HexToBinary()
    {
      List<byte> r = new List<byte>();
      while (true)
      {
        while (P < T.Length && T[P] <= ' ') { if (T[P] == '\n') Line++; P++; }
        if (P >= T.Length) throw Error("'}' expected");
        if (T[P] == '}') { P++; break; }
        if (P + 1 >= T.Length || !Uri.IsHexDigit(T[P]) || !Uri.IsHexDigit(T[P + 1])) throw Error("Invalid binary value");
        r.Add(byte.Parse(T.Substring(P, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
        P += 2;
      }
      NextToken();
      return r.ToArray();
    }
  }

  /// <summary>Writes the binary form while parsing the text form.</summary>
  internal class TTextToBinary
  {
    readonly TTextParser P;
    readonly TWriter W;
    public TTextToBinary(TTextParser Parser, TWriter Writer) { P = Parser; W = Writer; }

    public void ConvertObject()
    {
      TFilerFlags flags = 0;
      if (P.IsIdent("inherited")) flags |= TFilerFlags.ffInherited;
      else if (P.IsIdent("inline")) flags |= TFilerFlags.ffInline;
      else if (!P.IsIdent("object")) throw P.Error("'object' expected but '" + P.TokenString + "' found");
      P.NextToken();
      string name = P.CheckIdent();
      string cls;
      P.NextToken();
      if (P.IsSymbol(':'))
      {
        P.NextToken();
        cls = P.CheckIdent();
        P.NextToken();
      }
      else { cls = name; name = ""; }
      int pos = 0;
      if (P.IsSymbol('['))
      {
        P.NextToken();
        pos = Convert.ToInt32(IntValue());
        P.NextToken();
        P.CheckSymbol(']');
        P.NextToken();
        flags |= TFilerFlags.ffChildPos;
      }
      W.WritePrefix(flags, pos);
      W.WriteStr(cls);
      W.WriteStr(name);
      while (!P.IsIdent("end") && !P.IsIdent("object") && !P.IsIdent("inherited") && !P.IsIdent("inline"))
      {
        if (P.Token == TParserToken.toEOF) throw P.Error("'end' expected");
        ConvertProperty();
      }
      W.WriteListEnd();
      while (!P.IsIdent("end"))
      {
        if (P.Token == TParserToken.toEOF) throw P.Error("'end' expected");
        ConvertObject();
      }
      W.WriteListEnd();
      P.NextToken();
    }

    void ConvertProperty()
    {
      string name = P.CheckIdent();
      P.NextToken();
      P.CheckSymbol('=');
      P.NextToken();
      W.WritePropName(name);
      ConvertValue();
    }

    long IntValue()
    {
      string s = P.TokenString;
      if (s.StartsWith("$")) return long.Parse(s.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
      return long.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
    }

    /// <summary>A string token with its + continuations.</summary>
    string StringValue(out bool Wide)
    {
      StringBuilder sb = new StringBuilder(P.StringValue);
      Wide = P.Token == TParserToken.toWString;
      P.NextToken();
      while (P.IsSymbol('+'))
      {
        P.NextToken();
        if (P.Token != TParserToken.toString && P.Token != TParserToken.toWString) throw P.Error("String expected");
        sb.Append(P.StringValue);
        Wide |= P.Token == TParserToken.toWString;
        P.NextToken();
      }
      return sb.ToString();
    }

    void WriteText(string S, bool Wide)
    {
      bool ascii = true;
      foreach (char c in S) if (c > (char)127) { ascii = false; break; }
      if (ascii || !Wide) { W.WriteString(S); return; }
      W.WriteValue(TValueType.vaWString);
      W.Write(BitConverter.GetBytes(S.Length));
      W.Write(Encoding.Unicode.GetBytes(S));
    }

    void ConvertValue()
    {
      switch (P.Token)
      {
        case TParserToken.toString:
        case TParserToken.toWString:
          {
            string s = StringValue(out bool wide);
            WriteText(s, wide);
            return;
          }
        case TParserToken.toInteger:
          W.WriteInteger(IntValue());
          P.NextToken();
          return;
        case TParserToken.toFloat:
          {
            string s = P.TokenString;
            double d = double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
            switch (P.FloatType)
            {
              case 'c': W.WriteValue(TValueType.vaCurrency); W.Write(BitConverter.GetBytes(decimal.ToInt64((decimal)d * 10000m))); break;
              case 'd': W.WriteValue(TValueType.vaDate); W.Write(BitConverter.GetBytes(d)); break;
              case 's': W.WriteValue(TValueType.vaSingle); W.Write(BitConverter.GetBytes((float)d)); break;
              default: W.WriteFloat(d); break;
            }
            P.NextToken();
            return;
          }
      }
      if (P.IsAnyIdent)
      {
        W.WriteIdent(P.TokenString);
        P.NextToken();
        return;
      }
      if (P.IsSymbol('['))
      {
        P.NextToken();
        List<string> names = new List<string>();
        while (!P.IsSymbol(']'))
        {
          names.Add(P.CheckIdent());
          P.NextToken();
          if (P.IsSymbol(',')) P.NextToken();
          else if (!P.IsSymbol(']')) throw P.Error("']' expected");
        }
        P.NextToken();
        W.WriteSet(names);
        return;
      }
      if (P.IsSymbol('('))
      {
        P.NextToken();
        W.WriteListBegin();
        while (!P.IsSymbol(')'))
        {
          if (P.Token == TParserToken.toEOF) throw P.Error("')' expected");
          ConvertValue();
        }
        P.NextToken();
        W.WriteListEnd();
        return;
      }
      if (P.IsSymbol('{'))
      {
        byte[] b = P.HexToBinary();
        W.WriteValue(TValueType.vaBinary);
        W.Write(BitConverter.GetBytes(b.Length));
        W.Write(b);
        return;
      }
      if (P.IsSymbol('<'))
      {
        P.NextToken();
        W.WriteValue(TValueType.vaCollection);
        while (!P.IsSymbol('>'))
        {
          if (P.IsSymbol('['))
          {
            P.NextToken();
            W.WriteInteger(IntValue());
            P.NextToken();
            P.CheckSymbol(']');
            P.NextToken();
          }
          if (!P.IsIdent("item")) throw P.Error("'item' expected but '" + P.TokenString + "' found");
          P.NextToken();
          W.WriteListBegin();
          while (!P.IsIdent("end"))
          {
            if (P.Token == TParserToken.toEOF) throw P.Error("'end' expected");
            ConvertProperty();
          }
          W.WriteListEnd();
          P.NextToken();
        }
        P.NextToken();
        W.WriteListEnd();
        return;
      }
      throw P.Error("Invalid property value");
    }
  }
}
