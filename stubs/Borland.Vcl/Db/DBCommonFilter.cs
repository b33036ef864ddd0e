// Stand-in for Borland's VCL for .NET: the filter expression nodes and their encoding of the
// Borland.Vcl.DBCommon unit that 006 does not hold, written from how TExprParser calls them.
// Compiled into the DB units' project, since it uses their types.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Borland.Vcl.Classes;
using Borland.Vcl.Db;

namespace Borland.Vcl.DBCommon
{
  /// <summary>A node of a parsed filter expression.</summary>
  public partial class TExprNode
  {
    public TExprNode FNext;
    public TExprNodeKind FKind;
    public TCANOperator FOperator;
    public object FData;
    public TExprNode FLeft;
    public TExprNode FRight;
    public TFieldType FDataType;
    public int FDataSize;
    public TList FArgs;
    public TExprScopeKind FScopeKind;
  }

  /// <summary>
  /// Makes the nodes of one expression and encodes a tree of them into filter bytes, all words
  /// little-endian:
  ///   header, CANEXPRSIZE bytes: version (CANEXPRVERSION), total size, node count,
  ///     start of the nodes (CANEXPRSIZE), start of the literals;
  ///   each node: NODEClass and TCANOperator as 32-bit values (CANHDRSIZE bytes), then word operands
  ///     holding offsets of other nodes (from the start of the nodes; the root is at 0) or of
  ///     literals (from the start of the literals):
  ///     nodeUNARY (NOT, IS NULL, IS NOT NULL): operand;
  ///     nodeBINARY (AND, OR, arithmetic, assignment, IN, comparisons of non-strings): left, right;
  ///     nodeCOMPARE (comparisons with a string operand and LIKE): case-insensitive (0/1),
  ///       partial length, left, right; 'abc*' compared for equality matches the first 3 characters
  ///       unless foNoPartialCompare;
  ///     nodeLIST (the right side of IN): count, elements;
  ///     nodeFIELD: one-based field number, name;
  ///     nodeCONST: field map code of the type, size, value (size 0: NULL);
  ///     nodeFUNC: argument count, name, arguments.
  ///   Literals: names and strings as UTF-8 ending in 0; smallint, word and boolean 2 bytes,
  ///   integer 4, largeint 8, float, BCD and dates (OLE date) 8.
  /// </summary>
  public partial class TFilterExpr
  {
    internal TDataSet FDataSet;
    internal TFilterOptions FOptions;
    internal TParserOptions FParserOptions;
    internal string FFieldName;
    internal TBits FDependentFields;
    internal byte[] FFieldMap;
    internal TExprNode FNodes;
    public int FExprBufSize;

    private List<byte> FNodeBuf;
    private List<byte> FLiteralBuf;
    private int FNodeCount;

    public TFilterExpr(TDataSet DataSet, TFilterOptions Options, TParserOptions ParserOptions, string FieldName,
      TBits DepFields, byte[] FieldMap)
    {
      FDataSet = DataSet; FOptions = Options; FParserOptions = ParserOptions; FFieldName = FieldName;
      FDependentFields = DepFields; FFieldMap = FieldMap;
    }

    public void Free() => Borland.Delphi.System.TObjectHelper.Free(this);

    /// <summary>A new node; a field node takes its field's type and size and marks it as a dependent field.</summary>
    public TExprNode NewNode(TExprNodeKind Kind, TCANOperator Operator, object Data, TExprNode Left, TExprNode Right)
    {
      TExprNode Result = new TExprNode { FKind = Kind, FOperator = Operator, FData = Data, FLeft = Left, FRight = Right, FNext = FNodes };
      FNodes = Result;
      if (Kind == TExprNodeKind.enField && FDataSet != null)
      {
        TField Field = FDataSet.FieldByName(Data as string);
        Result.FDataType = Field.DataType;
        Result.FDataSize = Field.Size;
        if ((FParserOptions & TParserOptions.poFieldDepend) != 0 && FDependentFields != null)
          FDependentFields[Field.FieldNo - 1] = true;
      }
      return Result;
    }

    /// <summary>The bytes of the expression whose root is Root; FExprBufSize gets their count.</summary>
    public byte[] GetFilterData(TExprNode Root)
    {
      FNodeBuf = new List<byte>();
      FLiteralBuf = new List<byte>();
      FNodeCount = 0;
      PutNode(Root);
      int Total = Unit.CANEXPRSIZE + FNodeBuf.Count + FLiteralBuf.Count;
      List<byte> Result = new List<byte>(Total);
      foreach (int W in new[] { Unit.CANEXPRVERSION, Total, FNodeCount, Unit.CANEXPRSIZE, Unit.CANEXPRSIZE + FNodeBuf.Count })
        Result.AddRange(BitConverter.GetBytes((ushort)W));
      Result.AddRange(FNodeBuf);
      Result.AddRange(FLiteralBuf);
      FExprBufSize = Total;
      return Result.ToArray();
    }

    private static bool IsString(TFieldType T) =>
      T == TFieldType.ftString || T == TFieldType.ftFixedChar || T == TFieldType.ftWideString || T == TFieldType.ftGuid ||
      T == TFieldType.ftMemo || T == TFieldType.ftFmtMemo;

    private int PutNode(TExprNode Node)
    {
      int Offset = FNodeBuf.Count;
      FNodeCount++;
      switch (Node.FKind)
      {
        case TExprNodeKind.enField:
          Header(NODEClass.nodeFIELD, TCANOperator.coFIELD2);
          Word(FDataSet?.FindField(Node.FData as string)?.FieldNo ?? 0);
          Word(PutText(Node.FData as string));
          break;
        case TExprNodeKind.enConst:
          PutConst(Node);
          break;
        case TExprNodeKind.enFunc:
          int Count = Node.FArgs?.Count ?? 0;
          Header(NODEClass.nodeFUNC, TCANOperator.coFUNC2);
          Word(Count);
          Word(PutText(Convert.ToString(Node.FData)));
          int Args = Reserve(Count);
          for (int I = 0; I < Count; I++) SetWord(Args + 2 * I, PutNode((TExprNode)Node.FArgs[I]));
          break;
        default:
          PutOperator(Node);
          break;
      }
      return Offset;
    }

    private void PutOperator(TExprNode Node)
    {
      TCANOperator Op = Node.FOperator;
      if (Op == TCANOperator.coNOT || Op == TCANOperator.coISBLANK || Op == TCANOperator.coNOTBLANK)
      {
        Header(NODEClass.nodeUNARY, Op);
        int Operand = Reserve(1);
        SetWord(Operand, PutNode(Node.FLeft));
        return;
      }
      int Partial = 0;
      bool Compare = Op == TCANOperator.coLIKE || (Op >= TCANOperator.coEQ && Op <= TCANOperator.coLE &&
        (IsString(Node.FLeft.FDataType) || IsString(Node.FRight.FDataType)));
      if (Compare && Op == TCANOperator.coEQ && (FOptions & TFilterOptions.foNoPartialCompare) == 0 &&
        Node.FRight.FKind == TExprNodeKind.enConst && Node.FRight.FData is string S && S.EndsWith("*"))
      {
        Partial = S.Length - 1;
        Node.FRight.FData = S.Substring(0, Partial);
      }
      Header(Compare ? NODEClass.nodeCOMPARE : NODEClass.nodeBINARY, Op);
      if (Compare)
      {
        Word((FOptions & TFilterOptions.foCaseInsensitive) != 0 ? 1 : 0);
        Word(Partial);
      }
      int Operands = Reserve(2);
      SetWord(Operands, PutNode(Node.FLeft));
      SetWord(Operands + 2, Op == TCANOperator.coIN ? PutList(Node.FArgs) : PutNode(Node.FRight));
    }

    private int PutList(TList Items)
    {
      int Offset = FNodeBuf.Count;
      FNodeCount++;
      Header(NODEClass.nodeLIST, TCANOperator.coLIST2);
      Word(Items.Count);
      int Elements = Reserve(Items.Count);
      for (int I = 0; I < Items.Count; I++) SetWord(Elements + 2 * I, PutNode((TExprNode)Items[I]));
      return Offset;
    }

    private void PutConst(TExprNode Node)
    {
      Header(NODEClass.nodeCONST, TCANOperator.coCONST2);
      int Code = (int)Node.FDataType < FFieldMap.Length ? FFieldMap[(int)Node.FDataType] : 0;
      byte[] Value = ConstBytes(Node);
      Word(Code);
      Word(Value == null ? 0 : Value.Length);
      Word(Value == null ? 0 : PutLiteral(Value));
    }

    private byte[] ConstBytes(TExprNode Node)
    {
      object V = Node.FData;
      if (V == null || V is DBNull) return null;
      switch (Node.FDataType)
      {
        case TFieldType.ftSmallint: case TFieldType.ftWord:
          return BitConverter.GetBytes((short)Number(V));
        case TFieldType.ftBoolean:
          bool B = V is string T ? Borland.Vcl.SysUtils.Unit.SameText(T,
            Borland.Delphi.System.Unit.LoadResString(typeof(Borland.Vcl.DBConsts.Unit), "Borland.Vcl.DBConsts:STextTrue")) : Number(V) != 0;
          return BitConverter.GetBytes((short)(B ? 1 : 0));
        case TFieldType.ftInteger: case TFieldType.ftAutoInc:
          return BitConverter.GetBytes((int)Number(V));
        case TFieldType.ftLargeint:
          return BitConverter.GetBytes((long)Number(V));
        case TFieldType.ftFloat: case TFieldType.ftCurrency: case TFieldType.ftBCD: case TFieldType.ftFMTBcd:
          return BitConverter.GetBytes(Number(V));
        case TFieldType.ftDate: case TFieldType.ftTime: case TFieldType.ftDateTime: case TFieldType.ftTimeStamp:
          DateTime D = V is DateTime DT ? DT : DateTime.Parse(Convert.ToString(V), CultureInfo.InvariantCulture);
          return BitConverter.GetBytes(D.ToOADate());
        default:
          return Text(Convert.ToString(V, CultureInfo.InvariantCulture));
      }
    }

    private static double Number(object V) =>
      V is string S ? Borland.Vcl.SysUtils.Unit.StrToFloat(S) : Convert.ToDouble(V, CultureInfo.InvariantCulture);

    private static byte[] Text(string S)
    {
      byte[] Bytes = Encoding.UTF8.GetBytes(S ?? "");
      Array.Resize(ref Bytes, Bytes.Length + 1);
      return Bytes;
    }

    private int PutText(string S) => PutLiteral(Text(S));

    private int PutLiteral(byte[] Value)
    {
      int Offset = FLiteralBuf.Count;
      FLiteralBuf.AddRange(Value);
      return Offset;
    }

    private void Header(NODEClass Class, TCANOperator Op)
    {
      FNodeBuf.AddRange(BitConverter.GetBytes((int)Class));
      FNodeBuf.AddRange(BitConverter.GetBytes((int)Op));
    }

    private void Word(int W) => FNodeBuf.AddRange(BitConverter.GetBytes((ushort)W));

    private int Reserve(int Words)
    {
      int At = FNodeBuf.Count;
      for (int I = 0; I < Words; I++) Word(0);
      return At;
    }

    private void SetWord(int At, int W)
    {
      FNodeBuf[At] = (byte)W;
      FNodeBuf[At + 1] = (byte)(W >> 8);
    }
  }
}
