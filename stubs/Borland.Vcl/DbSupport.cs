// Stand-in for Borland's VCL for .NET: the stream, collection and System routines the DB units call.
using System;

namespace Borland.Vcl.Classes
{
  public abstract partial class TStream
  {
    /// <summary>Reads Count bytes (little-endian, up to the value's size) into Buffer; the rest of it is left as it was.</summary>
    public void ReadBuffer(ref int Buffer, int Count)
    {
      byte[] b = new byte[4];
      BitConverter.GetBytes(Buffer).CopyTo(b, 0);
      byte[] r = new byte[Count];
      ReadBuffer(ref r, Count);
      Array.Copy(r, b, System.Math.Min(Count, 4));
      Buffer = BitConverter.ToInt32(b, 0);
    }

    public void ReadBuffer(ref ushort Buffer, int Count)
    {
      int V = Buffer;
      ReadBuffer(ref V, System.Math.Min(Count, 2));
      Buffer = (ushort)V;
    }

    /// <summary>Reads Count bytes into the start of Buffer.</summary>
    public void ReadBuffer(byte[] Buffer, int Count)
    {
      if (Count != 0 && Read(ref Buffer, 0, Count) != Count) throw new EReadError("Stream read error");
    }
  }

  public partial class TCollection
  {
    /// <summary>Assigns Value to the item at Index.</summary>
    protected internal void SetItem(int Index, TCollectionItem Value) => set_Items(Index, Value);
  }
}

namespace Borland.Delphi.System
{
  public partial class Unit
  {
    /// <summary>Bytes as a string, one character a byte.</summary>
    public static string StringOf(byte[] Bytes)
    {
      if (Bytes == null) return "";
      char[] c = new char[Bytes.Length];
      for (int i = 0; i < c.Length; i++) c[i] = (char)Bytes[i];
      return new string(c);
    }
  }
}
