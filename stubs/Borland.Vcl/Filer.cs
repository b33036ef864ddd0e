// Stand-in for Borland's VCL for .NET: the filer classes of Borland.Vcl.Classes (readers and
// writers of the VCL binary value format), headless and written from the callers.
using System;
using System.Text;
using Borland.Delphi.System;

namespace Borland.Vcl.Classes
{
  public delegate void TReaderProc(TReader Reader);
  public delegate void TWriterProc(TWriter Writer);
  public delegate void TStreamProc(TStream Stream);

  public enum TValueType : byte
  {
    vaNull, vaList, vaInt8, vaInt16, vaInt32, vaExtended, vaString, vaIdent, vaFalse, vaTrue,
    vaBinary, vaSet, vaLString, vaNil, vaCollection, vaSingle, vaCurrency, vaDate, vaWString,
    vaInt64, vaUTF8String, vaDouble
  }

  /// <summary>Common base of TReader and TWriter.</summary>
  public abstract partial class TFiler : IDisposable
  {
    protected internal TStream FStream;
    public object Root { get; set; }
    public object Ancestor { get; set; }
    public object LookupRoot { get; set; }

    protected TFiler(TStream Stream) { FStream = Stream; }

    public abstract void DefineProperty(string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData);
    public abstract void DefineBinaryProperty(string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData);
    public virtual void Dispose() { }
  }

  /// <summary>Reads values written by TWriter.</summary>
  public partial class TReader : TFiler
  {
    public TReader(TStream Stream) : base(Stream) { }

    /// <summary>Set while a DefineProperties call may claim the named property.</summary>
    internal string FPropName;
    internal bool FPropClaimed;

    public override void DefineProperty(string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData)
    {
      if (ReadData != null && !FPropClaimed && string.Equals(Name, FPropName, StringComparison.OrdinalIgnoreCase))
      {
        ReadData(this);
        FPropClaimed = true;
      }
    }
    public override void DefineBinaryProperty(string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData)
    {
      if (ReadData != null && !FPropClaimed && string.Equals(Name, FPropName, StringComparison.OrdinalIgnoreCase))
      {
        if (ReadValue() != TValueType.vaBinary) throw new EReadError("Invalid property value");
        int n = ReadRawInt32();
        byte[] b = ReadBytes(n);
        TMemoryStream m = new TMemoryStream();
        try
        {
          m.WriteBuffer(b, n);
          m.Position = 0;
          ReadData(m);
        }
        finally { m.Free(); }
        FPropClaimed = true;
      }
    }

    public byte ReadByte()
    {
      byte b = 0;
      if (FStream.Read(ref b, 1) != 1) throw new EReadError("Stream read error");
      return b;
    }
    public byte[] ReadBytes(int Count)
    {
      byte[] b = new byte[Count];
      FStream.ReadBuffer(ref b, Count);
      return b;
    }
    internal int ReadRawInt32() => BitConverter.ToInt32(ReadBytes(4), 0);

    public TValueType ReadValue() => (TValueType)ReadByte();
    public TValueType NextValue()
    {
      TValueType v = ReadValue();
      FStream.Seek(-1, TSeekOrigin.soCurrent);
      return v;
    }
    public bool EndOfList() => NextValue() == TValueType.vaNull;

    void CheckValue(TValueType Expected)
    {
      if (ReadValue() != Expected) throw new EReadError("Invalid property value");
    }
    public void ReadListBegin() => CheckValue(TValueType.vaList);
    public void ReadListEnd() => CheckValue(TValueType.vaNull);

    /// <summary>Reads a short string: a length byte and that many single-byte characters.</summary>
    public string ReadStr() => Encoding.Latin1.GetString(ReadBytes(ReadByte()));

    public string ReadString()
    {
      switch (ReadValue())
      {
        case TValueType.vaString: return Encoding.Latin1.GetString(ReadBytes(ReadByte()));
        case TValueType.vaLString: return Encoding.Latin1.GetString(ReadBytes(ReadRawInt32()));
        case TValueType.vaWString: return Encoding.Unicode.GetString(ReadBytes(ReadRawInt32() * 2));
        case TValueType.vaUTF8String: return Encoding.UTF8.GetString(ReadBytes(ReadRawInt32()));
        default: throw new EReadError("Invalid property value");
      }
    }

    public int ReadInteger()
    {
      switch (ReadValue())
      {
        case TValueType.vaInt8: return (sbyte)ReadByte();
        case TValueType.vaInt16: return BitConverter.ToInt16(ReadBytes(2), 0);
        case TValueType.vaInt32: return ReadRawInt32();
        default: throw new EReadError("Invalid property value");
      }
    }
    public long ReadInt64()
    {
      if (NextValue() == TValueType.vaInt64) { ReadValue(); return BitConverter.ToInt64(ReadBytes(8), 0); }
      return ReadInteger();
    }
    public bool ReadBoolean()
    {
      TValueType v = ReadValue();
      if (v == TValueType.vaTrue) return true;
      if (v == TValueType.vaFalse) return false;
      throw new EReadError("Invalid property value");
    }
    public char ReadChar() => ReadString()[0];
    public string ReadIdent()
    {
      switch (ReadValue())
      {
        case TValueType.vaIdent: return ReadStr();
        case TValueType.vaFalse: return "False";
        case TValueType.vaTrue: return "True";
        case TValueType.vaNil: return "nil";
        case TValueType.vaNull: return "Null";
        default: throw new EReadError("Invalid property value");
      }
    }
    public double ReadFloat()
    {
      switch (ReadValue())
      {
        case TValueType.vaDouble: return BitConverter.ToDouble(ReadBytes(8), 0);
        case TValueType.vaSingle: return BitConverter.ToSingle(ReadBytes(4), 0);
        case TValueType.vaExtended: return Extended.ToDouble(ReadBytes(10));
        case TValueType.vaInt8: return (sbyte)ReadByte();
        case TValueType.vaInt16: return BitConverter.ToInt16(ReadBytes(2), 0);
        case TValueType.vaInt32: return ReadRawInt32();
        default: throw new EReadError("Invalid property value");
      }
    }
  }

  /// <summary>Writes values in the VCL binary format.</summary>
  public partial class TWriter : TFiler
  {
    public TWriter(TStream Stream) : base(Stream) { }

    /// <summary>The property name the next DefineProperty writes under, set by the component writer.</summary>
    internal string FPropPath = "";

    public override void DefineProperty(string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData)
    {
      if (HasData && WriteData != null)
      {
        WritePropName(FPropPath + Name);
        WriteData(this);
      }
    }
    public override void DefineBinaryProperty(string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData)
    {
      if (HasData && WriteData != null)
      {
        WritePropName(FPropPath + Name);
        TMemoryStream m = new TMemoryStream();
        try
        {
          WriteData(m);
          WriteValue(TValueType.vaBinary);
          byte[] b = m.Memory;
          Write(BitConverter.GetBytes(b.Length));
          Write(b);
        }
        finally { m.Free(); }
      }
    }

    public void Write(byte[] Bytes) => FStream.WriteBuffer(Bytes, Bytes.Length);
    public void WriteValue(TValueType Value) => FStream.Write((byte)Value);
    public void WriteStr(string S)
    {
      byte[] b = Encoding.Latin1.GetBytes(S ?? "");
      FStream.Write((byte)b.Length);
      Write(b);
    }
    public void WritePropName(string Name) => WriteStr(Name);
    public void WriteListBegin() => WriteValue(TValueType.vaList);
    public void WriteListEnd() => WriteValue(TValueType.vaNull);

    /// <summary>ASCII text goes as a short or long string, anything else as UTF-8.</summary>
    public void WriteString(string Value)
    {
      Value ??= "";
      bool ascii = true;
      foreach (char c in Value) if (c > 0x7F) { ascii = false; break; }
      if (!ascii)
      {
        WriteValue(TValueType.vaUTF8String);
        byte[] u = Encoding.UTF8.GetBytes(Value);
        Write(BitConverter.GetBytes(u.Length));
        Write(u);
      }
      else if (Value.Length <= 255)
      {
        WriteValue(TValueType.vaString);
        WriteStr(Value);
      }
      else
      {
        WriteValue(TValueType.vaLString);
        Write(BitConverter.GetBytes(Value.Length));
        Write(Encoding.Latin1.GetBytes(Value));
      }
    }
    public void WriteInteger(int Value)
    {
      if (Value >= sbyte.MinValue && Value <= sbyte.MaxValue) { WriteValue(TValueType.vaInt8); FStream.Write((byte)(sbyte)Value); }
      else if (Value >= short.MinValue && Value <= short.MaxValue) { WriteValue(TValueType.vaInt16); Write(BitConverter.GetBytes((short)Value)); }
      else { WriteValue(TValueType.vaInt32); Write(BitConverter.GetBytes(Value)); }
    }
    public void WriteInteger(long Value)
    {
      if (Value >= int.MinValue && Value <= int.MaxValue) WriteInteger((int)Value);
      else { WriteValue(TValueType.vaInt64); Write(BitConverter.GetBytes(Value)); }
    }
    public void WriteBoolean(bool Value) => WriteValue(Value ? TValueType.vaTrue : TValueType.vaFalse);
    /// <summary>
    /// A "Null" identifier goes out here as vaIdent followed by its text. The VCL's writer gives it
    /// the single value vaNull, which ReadIdent above turns back into "Null".
    /// </summary>
    public void WriteIdent(string Ident)
    {
      if (string.Equals(Ident, "False", StringComparison.OrdinalIgnoreCase)) WriteValue(TValueType.vaFalse);
      else if (string.Equals(Ident, "True", StringComparison.OrdinalIgnoreCase)) WriteValue(TValueType.vaTrue);
      else if (string.Equals(Ident, "nil", StringComparison.OrdinalIgnoreCase)) WriteValue(TValueType.vaNil);
      else { WriteValue(TValueType.vaIdent); WriteStr(Ident); }
    }
    public void WriteFloat(double Value)
    {
      WriteValue(TValueType.vaExtended);
      Write(Extended.FromDouble(Value));
    }
  }

  /// <summary>The 80-bit floating point layout of the binary format.</summary>
  internal static class Extended
  {
    public static byte[] FromDouble(double d)
    {
      byte[] r = new byte[10];
      if (d == 0) return r;
      long bits = BitConverter.DoubleToInt64Bits(d);
      bool neg = bits < 0;
      int exp = (int)((bits >> 52) & 0x7FF);
      ulong frac = (ulong)bits & 0xFFFFFFFFFFFFFUL;
      ulong mant = (frac << 11) | 0x8000000000000000UL;
      int e = exp - 1023 + 16383;
      BitConverter.GetBytes(mant).CopyTo(r, 0);
      ushort se = (ushort)(e | (neg ? 0x8000 : 0));
      BitConverter.GetBytes(se).CopyTo(r, 8);
      return r;
    }
    public static double ToDouble(byte[] b)
    {
      ulong mant = BitConverter.ToUInt64(b, 0);
      ushort se = BitConverter.ToUInt16(b, 8);
      if (mant == 0) return 0;
      int e = (se & 0x7FFF) - 16383;
      double r = mant / System.Math.Pow(2, 63) * System.Math.Pow(2, e);
      return (se & 0x8000) != 0 ? -r : r;
    }
  }
}
