/*
 * Keeps a collection of named TParam items, looked up by name without regard to case, and moves
 * values into and out of them singly or as variant arrays. A semicolon-separated name list is
 * turned into TParam objects by GetParamList, through ParamByName and FindParam, before values are
 * packed or unpacked by position. ParseSQL rewrites each :name marker in an SQL string as a ?
 * placeholder and can create one parameter per marker in text order. DefineProperties registers
 * ReadBinaryData, so stored parameters are rebuilt from a stream. FOwner is returned by GetOwner
 * and, when it is a TDataSet, is passed to ParamByName's error.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Vcl.Classes;
using Borland.Vcl.Contnrs;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Variants;

namespace Borland.Vcl.Db
{
    public class TParams : TCollection
    {
        /// <summary>
        /// Owner object returned by GetOwner; GetDataSet hands it to errors only when it is a
        /// TDataSet.
        /// </summary>
        internal MarshalByRefObject FOwner;
        //===================================================================
        [return: Variant]
        internal object GetParamValue([In] string ParamName)
        {
            // A name without ';' is a single parameter; anything else is treated as a list and
            // answered with an array.
            if (Borland.Delphi.System.Unit.Pos(";", ParamName) == 0)
            {
                return this.ParamByName(ParamName).Value;
            }
            else
            {
                // The list is built with false and does not own the parameters, so freeing it in
                // the finally block leaves them in the collection.
                TObjectList lstTemp = new TObjectList(false);
                try
                {
                    this.GetParamList(lstTemp, ParamName);
                    // The array is sized to the list, bounds 0 to Count-1, so "A;B" gives two
                    // elements with A's value at index 0.
                    object val = Borland.Vcl.Variants.Unit.VarArrayCreate(new int[] { 0, lstTemp.Count - 1 }, 12);
                    
                    int Last = lstTemp.Count - 1;
                    int I = 0;
                    if (Last >= 0)
                    {
                        do
                        {
                            VariantHelper.set_Items(val, new int[] { I }, ((TParam)lstTemp.get_Items(I)).Value);
                        }
                        while (I++ != Last);
                    }
                    return val;
                }
                finally
                {
                    lstTemp.Free();
                }
            }
        }

        /// <summary>
        /// Clears the collection, then reads a 2-byte version and a parameter count. Per parameter
        /// it reads the name, a type byte, a data-type byte, the data unless the type is ftUnknown,
        /// a null flag and a bound flag.
        /// </summary>
        internal void ReadBinaryData(TStream Stream)
        {
            int I = 0;
            TParam TempParam = null;
            ushort Version = 0;
            byte[] Bytes = null;
            int ICount = 0;
            int WSize = 0;
            
            this.Clear();
            // Versions above 2 are rejected. Version 2 uses 4-byte counts and lengths, and lower
            // versions use 2-byte counts and data lengths with a 1-byte name length.
            Stream.ReadBuffer(ref Version, 2);
            if (Version > 2) Unit.DatabaseError(Delphi.System.Unit.__n1ed976cf218efd4876055e6d(typeof(Borland.Vcl.DBConsts.Unit), "Borland.Vcl.DBConsts:SInvalidVersion"), null);
            if (Version == 2)
                Stream.ReadBuffer(ref WSize, 4);
            else
                Stream.ReadBuffer(ref WSize, 2);
            int Last = WSize - 1;
            int First = 0;
            I = Last;
            if (I >= First)
            {
                do
                {
                    TempParam = this.Add() as TParam;
                    ICount = 0;
                    if (Version == 2)
                        Stream.ReadBuffer(ref ICount, 4);
                    else
                        Stream.ReadBuffer(ref ICount, 1);
                    // The buffer is resized to the exact length before each read, because
                    // ReadBuffer fills the whole array and StringOf converts all of it.
                    ResizeBytes(ref Bytes, ICount);
                    Stream.ReadBuffer(Bytes, ICount);
                    TempParam.Name = Borland.Delphi.System.Unit.StringOf(Bytes);
                    ResizeBytes(ref Bytes, 1);
                    Stream.ReadBuffer(Bytes, 1);
                    TempParam.FParamType = (TParamType)Bytes[0];
                    ResizeBytes(ref Bytes, 1);
                    Stream.ReadBuffer(Bytes, 1);
                    TempParam.FDataType = (TFieldType)Bytes[0];

                    if (TempParam.DataType != TFieldType.ftUnknown)
                    {
                        ICount = 0;
                        if (Version == 2)
                            Stream.ReadBuffer(ref ICount, 4);
                        else
                            Stream.ReadBuffer(ref ICount, 2);
                        ResizeBytes(ref Bytes, ICount);
                        Stream.ReadBuffer(Bytes, ICount);
                        // Blob, graphic through typed-binary and Oracle blob/clob types are stored
                        // with SetBlobData and the byte count; every other type goes through
                        // SetData.
                        if ((TempParam.DataType == TFieldType.ftBlob) || ((TempParam.DataType >= TFieldType.ftGraphic) && (TempParam.DataType <= TFieldType.ftTypedBinary)) || ((TempParam.DataType >= TFieldType.ftOraBlob) && (TempParam.DataType <= TFieldType.ftOraClob)))
                            TempParam.SetBlobData(Bytes, ICount);
                        else
                            TempParam.SetData(Bytes);
                    }
                    ResizeBytes(ref Bytes, 1);
                    Stream.ReadBuffer(Bytes, 1);
                    // A nonzero flag replaces whatever SetData stored with Null, so a typed but
                    // null value survives the round trip.
                    if (Bytes[0] != 0) TempParam.FData = Borland.Vcl.Variants.Unit.Null();

                    // Bytes still has length 1 from the resize above, so the bound flag reuses it
                    // without another resize.
                    Stream.ReadBuffer(Bytes, 1);
                    TempParam.FBound = Bytes[0] != 0;
                }
                while (I-- != First);
            }

        }

        /// <summary>
        /// Replaces Bytes with a new array of Length (negative gives 0) and copies over as much of
        /// the old prefix as fits; old 5 bytes resized to 3 keeps the first 3.
        /// </summary>
        private static void ResizeBytes(ref byte[] Bytes, int Length)
        {
            byte[] OldBytes = Bytes;
            Bytes = new byte[(Length < 0) ? 0 : Length];
            if (Length > 0 && OldBytes != null)
            {
                int CopyCount = OldBytes.Length;
                if (CopyCount > Length) CopyCount = Length;
                if (CopyCount > 0) System.Array.Copy(OldBytes, Bytes, CopyCount);
            }
        }

        /// <summary>
        /// Mirrors GetParamValue: a single name sets one parameter, and a list is assigned element
        /// by element from the array by position.
        /// </summary>
        internal void SetParamValue([In] string ParamName, [In()] [Variant] object Value)
        {
            if (Borland.Delphi.System.Unit.Pos(";", ParamName) == 0)
            {
                this.ParamByName(ParamName).Value = Value;
            }
            else
            {
                TObjectList lstTemp = new TObjectList(false);
                try
                {
                    this.GetParamList(lstTemp, ParamName);

                    int Last = lstTemp.Count - 1;
                    int First = 0;
                    int I = First;
                    if (Last >= First)
                    {
                        do
                        {
                            ((TParam)lstTemp.get_Items(I)).Value = Borland.Vcl.Variants.VariantHelper.get_Items(Value, new int[] { I });
                        }
                        while (I++ != Last);
                    }
                }
                finally
                {
                    lstTemp.Free();
                }
            }
        }
        //===========================================================================
        internal TParam GetItem(int Index)
        {
            // The indexer returns whatever ParamRef yields for the stored item rather than the
            // stored item itself.
            TParam P = base.get_Items(Index) as TParam;
            P = P.ParamRef();
            return P;
        }
        //===========================================================================
        internal void SetItem(int Index, TParam Value)
        {
            // Forwards to the TCollectionItem overload so the collection's own set logic runs.
            this.SetItem(Index, Value as TCollectionItem);
        }
        //===========================================================================
        protected internal override void AssignTo(MarshalByRefObject Dest)
        {
            // Copying into another TParams is done by the target's Assign; other targets fall back
            // to the base behaviour.
            if (Dest is TParams)
                (Dest as TParams).Assign(this);
            else
                base.AssignTo(Dest);
        }
        //===========================================================================
        protected internal override void DefineProperties(TFiler Filer)
        {
            base.DefineProperties(Filer);
            // Only a reader is registered (the writer is null), so a "Data" property is read from
            // a stream but never written.
            Filer.DefineBinaryProperty("Data", new TStreamProc(this.ReadBinaryData), null, false);
        }
        //===========================================================================
        protected internal TDataSet GetDataSet()
        {
            if (FOwner is TDataSet)
                return FOwner as TDataSet;
            else
                return null;
        }
        //===========================================================================
        protected internal override MarshalByRefObject GetOwner()
        {
            return FOwner;
        }
        //===========================================================================
        protected internal override void Update(TCollectionItem Item)
        {
            // Each item's FParamRef is cleared before the base notification, so a reference cached
            // through GetItem is not kept across a change.
            int Last = base.Count - 1;
            int I = 0;
            if (Last >= 0)
            {
                do
                {
                    this[I].FParamRef = null;
                }
                while (I++ != Last);
            }
            base.Update(Item);
        }


        //===================================================================
        public void AssignValues(TParams Value)
        {
            // Copies by name, not position: parameters in Value with no same-named match here are
            // skipped, and ones only here are left alone.
            int Last = Value.Count - 1;
            int I = 0;
            if (Last >= 0)
            {
                do
                {
                    TParam P = this.FindParam(Value[I].Name);
                    if ((object)P != null)
                        P.Assign(Value[I]);
                }
                while (I++ != Last);
            }
        }
        //===================================================================
        public TParams() : 
                base(TParam.az.ga)
        {
        }

        //===========================================================================
        public void AddParam(TParam Value)
        {
            // Setting Collection moves the parameter into this collection; setting it to null
            // below detaches it without freeing it.
            Value.Collection = this;
        }

        //===========================================================================
        public void RemoveParam(TParam Value)
        {
            Value.Collection = null;
        }

        //===========================================================================
        public TParam CreateParam(TFieldType FldType, [In] string ParamName, TParamType ParamType)
        {
            // ParamType and Name are set before DataType on the freshly added item.
            TParam Result = this.Add() as TParam;
            Result.ParamType = ParamType;
            Result.Name = ParamName;
            Result.DataType = FldType;
            return Result;
        }

        //===========================================================================
        public void GetParamList(TObjectList List, [In] string ParamNames)
        {
            int FieldPos = 1;
            // ExtractFieldName returns the next name and advances FieldPos, so the loop ends once
            // FieldPos passes the string length; a null or empty string adds nothing.
            while (FieldPos <= ((ParamNames == null)?0:ParamNames.Length))
            {
                // Each name goes through ParamByName, so an unknown name raises the not-found
                // error instead of adding null.
                List.Add(this.ParamByName(Unit.ExtractFieldName(ParamNames, ref FieldPos)));
            }
        }
        //===========================================================================
        public bool IsEqual(TParams Value)
        {
            // Equality requires the same count and pairwise equal parameters in the same order;
            // two empty collections compare equal.
            bool Result = base.Count == Value.Count;
            
            if (Result)
            {
                int Last = base.Count - 1;
                int I = 0;
                if (Last >= 0)
                {
                    do
                    {
                        Result = this[I].IsEqual(Value[I]);
                        if (!Result)
                        {
                            break;
                        }
                    }
                    while (I++ != Last);
                }

            }
            return Result;
        }
        //===========================================================================
        public string ParseSQL(string SQL, bool DoCreate)
        {
            int I;
            char c;
            bool InQuoteChar = false;
            bool FieldSign = false;
            // N never changes, so each XOR with it below simply flips InQuoteChar at every literal
            // character.
            bool N = true;
            System.Text.StringBuilder Temp = new System.Text.StringBuilder(SQL);
            
            int SQLLen;
            string Result = SQL;
            // With DoCreate the collection is emptied first, so the result holds exactly the
            // markers found, in text order.
            if (DoCreate) base.Clear();
            SQLLen = ((SQL == null)?0:SQL.Length);
            //===========================================================================
            if (SQLLen != 0)
            {
                I = 1;
                do
                {
                    int StartPos;
                    c = Temp[I - 1];
                    // A colon outside quotes followed by a character other than a colon starts a
                    // parameter name; "::" is handled in the else branch.
                    if ((c == ':') && (!InQuoteChar) && (I <= (SQLLen - 1)) && (Temp[I] != ':'))
                    {
                        StartPos = I;
                        // The scan stops at a name delimiter unless inside quotes, and also at the
                        // last character.
                        while ((c != '\0') && ((I < SQLLen) && (InQuoteChar || !Unit.NameDelimiter(c))))
                        {
                            I++;
                            c = Temp[I - 1];
                            if (Unit.IsLiteral(c))
                            {
                                InQuoteChar = InQuoteChar ^ N;
                                // A literal directly after the colon marks a quoted name, which ev
                                // later extracts without its quotes.
                                if (I == (StartPos + 1)) FieldSign = true;
                            }
                        }
                        if ((I == SQLLen) && (!Unit.NameDelimiter(c))) I++;
                        string ParamName;
                        if (FieldSign)
                        {
                            ParamName = ev(Temp, StartPos + 1, I);
                            FieldSign = false;
                        }
                        else
                            ParamName = Temp.ToString(StartPos, I - StartPos - 1);
                        if (DoCreate) (this.Add() as TParam).Name = ParamName;
                        // The colon and the name are removed and a single ? put in their place, so
                        // "a=:p" becomes "a=?".
                        Temp.Remove(StartPos - 1, I - StartPos);
                        Temp.Insert(StartPos - 1, '?');
                        // The text shrinks by the removed characters minus the inserted ?, so in
                        // the example SQLLen goes from 4 to 3.
                        SQLLen = SQLLen - (I - StartPos - 1);
                        I = StartPos + 1;
                    }
                    else
                    {
                        if ((c == ':') && (!InQuoteChar) && (I <= (SQLLen - 1)) && (Temp[I] == ':'))
                        {
                            // An escaped "::" loses one colon, so a literal ":" stays in the
                            // result and is not taken as a parameter.
                            Temp.Remove(I - 1, 1);
                            SQLLen--;
                        }
                        else
                            if (Unit.IsLiteral(c)) InQuoteChar = InQuoteChar ^ N;
                    }
                    I++;
                }
                while ((c != '\0') && (I <= SQLLen));
                Result = Temp.ToString();
            }
            return Result;
        }
        //===========================================================================
        public TParam ParamByName([In] string Value)
        {
            TParam Result = this.FindParam(Value);
            // A missing name raises the not-found error formatted with the name, passing the
            // owning dataset when FOwner is one.
            if (Result == null)
                Unit.DatabaseErrorFmt(Borland.Delphi.System.Unit.__n1ed976cf218efd4876055e6d(typeof(Borland.Vcl.DBConsts.Unit), "Borland.Vcl.DBConsts:SParameterNotFound"), new object[] { Value }, GetDataSet());
            return Result;
        }
        //===========================================================================
        public TParam FindParam([In] string Value)
        {
            TParam Result;
            int Last = base.Count - 1;
            int I = 0;
            if (Last >= 0)
            {
                do
                {
                    Result = base.get_Items(I) as TParam;
                    // SameText makes the lookup case-insensitive, and the first match in
                    // collection order wins; no match returns null.
                    if (SysUtils.Unit.SameText(Result.Name, Value))
                    {
                        return Result;
                    }
                }
                while (I++ != Last);
            }
            return null;
        }
        //===========================================================================
        [IndexerName("Items")]
        [Browsable(false)]
        public TParam this[int Index]
        {
            get { return GetItem(Index); }
            set { SetItem(Index, value); }
        }
        //===========================================================================
        [SpecialName]
        [return: Variant]
        public object get_ParamValues([In] string ParamName)
        {
            return GetParamValue(ParamName);
        }

        //===========================================================================
        [SpecialName]
        public void set_ParamValues([In] string ParamName, [In()] [Variant] object Value)
        {
            SetParamValue(ParamName, Value);
        }
        //===========================================================================
        private static string ev(System.Text.StringBuilder SB, int StartPos, int EndPos)
        {
            string Result;
            if (Unit.IsLiteral(SB[StartPos - 1]))
                Result = SB.ToString(StartPos, EndPos - StartPos - 1);
            else
                Result = SB.ToString(StartPos - 1, EndPos - StartPos);
            // A closing literal at the end is dropped by keeping only the first Length - 1
            // characters.
            if (Unit.IsLiteral(Result[Result.Length - 1]))
            {
                int Idx = Result.Length - 1;

                if(Result == null) Result = string.Empty;
                if (Idx > Result.Length)
                    Result = Result.PadRight(Idx);
                else
                    Result = Result.Substring(0, Idx);
            }
            return Result;
        }
    }
}
