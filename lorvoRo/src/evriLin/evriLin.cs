/*
 * Stores a multi-line text as one string plus a sorted list of 0-based offsets at which each line
 * begins, and exposes it through the TStrings line interface. Line reads slice the string using
 * those offsets, while edits go through InsertTxt or DeleteTxt, which patch the offset list in
 * place and report the change, or through whole-text setters that rebuild the list with GetLines.
 * Every change raises the single OnChange handler with a position, a signed character count and
 * the change in line count, with -1 as the position for a full replacement. Caret points (X
 * column, Y line) and flat offsets are converted by CaretToStr and StrToCaret, which clamp columns
 * so they never land inside a line break.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;

namespace evriLin
{
	[TUnitName("evriLin")]
	public class TSyntMemoStrings : TStrings, IDisposable
	{
		/// <summary>
		/// 0-based start offsets of each line in FText, kept in ascending order; a break at the
		/// very end of the text adds no empty last line.
		/// </summary>
		internal TList FLines = new TList();
		internal TTextChangedEvent FOnChange = null;
		public string FText = "";
		internal TTextCoding FTextCoding = TTextCoding.tcAnsi;
		internal TList FUndoList = new TObjectList();
		internal int FRedoCount = 0;
		internal TTextFormat FTextFormat = TTextFormat.tfDefault;
		internal bool FSkipSignature = false;
		protected internal bool Disposed_;

		internal void UpdateLines()
		{
			GetLines(FText, FLines);
		}

		internal void GetLines([In]string AText, TList List)
		{
			List.Clear();
			int Len = AText != null ? AText.Length : 0;
			if (Len != 0)
			{
				int i = 1;
				int j = 1;
				while (j <= Len)
				{
					if (Units.evriLin.IsLineBreak(AText[j - 1]))
					{
						// i is 1-based, so i - 1 stores a 0-based offset; for "ab\r\ncd" the list
						// becomes [0, 4].
						List.Add(i - 1);
						// A CR followed by an LF is consumed as one break, so CRLF counts as a
						// single line end.
						if (AText[j - 1] == '\r')
						{
							++j;
							if (j > Len)
							{
								// Returning here leaves out the empty line after a trailing break,
								// so "ab\r\n" yields just [0]; InsertTxt adds that start itself
								// when it needs it.
								return;
							}

						}
						if (AText[j - 1] == '\n')
						{
							++j;
							if (j > Len)
							{
								return;
							}

						}
						i = j;
					}
					else
					{
						++j;
					}

				}


				List.Add(i - 1);
			}

		}

		internal char GetChar(int Index)
		{
			char Result = FText[Index - 1];
			return Result;
		}

		internal void SetChar(int Index, [In]char Value)
		{
			bool WasBreaking = Units.evriLin.IsLineBreak(FText[Index - 1]);
			FText = FText.Substring(0, Index - 1) + Value + FText.Substring(Index);
			// Offsets are rebuilt only when a break is added or removed, since a plain character
			// swap keeps every line start in place.
			if (Units.evriLin.IsLineBreak(Value) | WasBreaking)
			{
				UpdateLines();
			}

			Changed(Index - 1, 0, 0);
		}

		internal void ReadDataAnsi(TReader Reader)
		{
			Reader.ReadListBegin();
			BeginUpdate();
			try
			{
				Clear();
				while (!Reader.EndOfList())
				{
					Add(Reader.ReadString());
				}

			}
			finally
			{
				EndUpdate();
			}

			Reader.ReadListEnd();
		}

		internal void WriteDataAnsi(TWriter Writer)
		{
			Writer.WriteListBegin();
			int i = 0;
			int writerCount = Count;
			while (i != writerCount)
			{
				Writer.WriteString(Get(i));
				++i;
			}

			Writer.WriteListEnd();
		}

		protected internal override void DefineProperties(TFiler Filer)
		{
			FilerHolder Holder;
			Holder.Filer = Filer;
			Holder.Filer.DefineProperty("Strings", ReadDataAnsi, WriteDataAnsi, ShouldSerializeStrings(this, ref Holder));
		}

		protected internal override string Get(int Index)
		{
			string Result = FText.Substring(LineIndex(Index) - 1, LineLength(Index));
			return Result;
		}

		protected internal override int GetCount()
		{
			int Result = FLines.Count;
			return Result;
		}

		protected internal override string GetTextStr()
		{
			string Result = FText;
			return Result;
		}

		protected internal override void Put(int Index, [In]string S)
		{
			int P = (int)FLines[Index];
			// Only the visible text is replaced, so the line keeps its original break characters.
			DeleteTxt(P, LineLength(Index));
			InsertTxt(S, P);
		}

		protected internal override void SetTextStr([In]string Value)
		{
			FText = Value;
			UpdateLines();
			Changed(-1, 0, 0);
		}

		protected internal void Changed(int Pos, int Count, int LineChange)
		{
			if (FOnChange != null)
			{
				FOnChange(this, Pos, Count, LineChange);
			}

		}

		[System.ComponentModel.Browsable(false)]
		public event TTextChangedEvent OnChange
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnChange(value);
			}


			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnChange() == (object)value)
				{
					set_OnChange(null);
				}


			}


		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TTextChangedEvent get_OnChange()
		{
			TTextChangedEvent Result = FOnChange;

			return Result;
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnChange(TTextChangedEvent Value)
		{

			FOnChange = Value;
		}


		public TSyntMemoStrings()
		{
			UpdateLines();
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FLines.Free();
				FUndoList.Free();
				Disposed_ = true;
			}

		}

		[System.Runtime.CompilerServices.IndexerName("Chars")]
		[System.ComponentModel.Browsable(false)]
		public char this[int Index]
		{
			get
			{
				char Result = GetChar(Index);

				return Result;
			}


			[param: In]
			set
			{
				SetChar(Index, value);

			}


		}

		public override void Clear()
		{
			FText = "";
			UpdateLines();
			Changed(-1, 0, 0);
		}

		public override void Delete(int Index)
		{
			// LineSpace includes the break characters, so the whole line and its line end are
			// removed.
			DeleteTxt(LineIndex(Index) - 1, LineSpace(Index));
		}

		private static void InsertLineOffset([In]TSyntMemoStrings Self, int Line, int Index)
		{
			if (Line >= Self.FLines.Count)
			{
				Self.FLines.Add(Index);
			}
			else
			{
				Self.FLines.Insert(Line, Index);
			}

		}

		private static bool ShouldSerializeStrings([In]TSyntMemoStrings Self, [In]ref FilerHolder Holder)
		{
			bool Result;
			if (Holder.Filer.Ancestor != null)
			{
				Result = true;
				if (Holder.Filer.Ancestor is TSyntMemoStrings)
				{
					// With an ancestor the text is written whenever it differs from it, or always
					// if the ancestor is not this type; without one it is written only if there
					// are lines.
					Result = !Self.Equals((TStrings)(Holder.Filer.Ancestor as TSyntMemoStrings));
				}

			}
			else
			{
				Result = Self.Count > 0;
			}

			return Result;
		}

		public override void Insert(int Index, [In]string S)
		{
			if ((Index < 0) || (Index > FLines.Count))
			{
				Error(Borland.Delphi.Units.System.LoadResString(typeof(Units.evriLin), "evriLin:SecListIndexError"), Index);
			}

			try
			{
				if (Index == FLines.Count)
				{
					// Both of the first two branches prepend CRLF, and !IsNullEnd implies lines
					// exist, so CRLF is added whenever the list already has lines and an empty
					// list takes S bare.
					if (!IsNullEnd())
					{
						InsertTxt("\r\n" + S, FText != null ? FText.Length : 0);
					}
					else if (GetCount() > 0)
					{
						InsertTxt("\r\n" + S, FText != null ? FText.Length : 0);
					}
					else
					{
						InsertTxt(S, FText != null ? FText.Length : 0);
					}

				}
				else
				{
					// Inserting before an existing line puts S and a new break at that line's
					// start offset, pushing the old line down.
					InsertTxt(S + "\r\n", (int)FLines[Index]);
				}

			}
			finally
			{
			}

		}

		public override void AddStrings(TStrings Strings)
		{
			if (Strings.Count != 0)
			{
				int FirstLength = FText != null ? FText.Length : 0;
				int Count = GetCount();
				// A CRLF is added only when the text has lines and does not already end in a
				// break, and FirstLength is taken before this, so the reported count includes it.
				if ((Count > 0) && IsNullEnd())
				{
					FText += "\r\n";
				}

				int OldCount = base.Count;
				FText = FText + Strings.Text;
				UpdateLines();
				Changed(FirstLength, (FText != null ? FText.Length : 0) - FirstLength, base.Count - OldCount);
			}

		}

		public int LineLength(int Index)
		{
			int Result;
			if (FLines.Count == 0)
			{
				Result = 0;
			}
			else
			{
				Result = LineSpace(Index);
				int BeginPos = (int)FLines[Index];
				while ((Result > 0) && Units.evriLin.IsLineBreak(FText[BeginPos + Result - 1]))
				{
					--Result;
				}

			}

			return Result;
		}

		public int LineSpace(int Index)
		{
			int Result;
			if (FLines.Count == 0)
			{
				Result = 0;
			}
			else if (Index < FLines.Count - 1)
			{
				Result = (int)FLines[Index + 1] - (int)FLines[Index];
			}
			else
			{
				// The last line runs to the end of the text, since no following offset bounds it.
				Result = (FText != null ? FText.Length : 0) - (int)FLines.Last();
			}

			return Result;
		}

		public int LineIndex(int Index)
		{
			int Result = (int)FLines[Index] + 1;
			return Result;
		}

		public void InsertTxt([In]string s, int Pos)
		{
			int i;
			int j;
			int k;
			int SaveCount = FLines.Count;
			TPoint p = StrToCaret(Pos);
			int Slen = s != null ? s.Length : 0;
			// Round-tripping the offset through a caret point clamps it to the end of that line's
			// content, so text is never inserted between a CR and its LF.
			Pos = CaretToStr(p);
			Units.evriLin.InsertStr(s, ref FText, Pos + 1);
			if (FLines.Count == 0)
			{
				UpdateLines();
			}
			else
			{
				TList Splitted = new TList();
				try
				{
					GetLines(s, Splitted);
					i = p.Y + 1;
					j = FLines.Count - 1;
					k = i;
					if (j >= k)
					{
						j++;
						do
						{
							// Lines after the insertion line shift by the inserted length before
							// the new line starts are added.
							FLines[k] = (int)FLines[k] + Slen;
							k++;
						} while (k != j);
					}

					FLines.Capacity = FLines.Count + Splitted.Count;
					int li = 1;
					int dl = Splitted.Count - 1;
					j = li;
					if (dl >= j)
					{
						dl++;
						do
						{
							// Each offset after the first that GetLines finds inside s is relative
							// to s, so it is shifted by the insertion point, the line start plus
							// p.X.
							InsertLineOffset(this, p.Y + j, (int)FLines[p.Y] + p.X + (int)Splitted[j]);
							j++;
						} while (j != dl);
					}

					if ((Slen > 0) && Units.evriLin.IsLineBreak(s[Slen - 1]))
					{
						// GetLines omits the empty line after a trailing break in s, so its start
						// is added here. For example, inserting "X\r\n" at 1 into "ab\r\ncd" with
						// offsets [0, 4] moves 4 to 7, adds 4, and gives [0, 4, 7] for
						// "aX\r\nb\r\ncd".
						InsertLineOffset(this, p.Y + Splitted.Count, (int)FLines[p.Y] + p.X + Slen);
					}

				}
				finally
				{
					Splitted.Free();
				}
			}

			// Pos is the clamped offset, so listeners see where the text actually went rather than
			// the requested offset.
			Changed(Pos, Slen, FLines.Count - SaveCount);
		}

		public void DeleteTxt(int Pos, int Count)
		{
			int j;
			int k;
			int i;
			int SaveCount = FLines.Count;
			TPoint p = StrToCaret(Pos);
			Units.evriLin.DeleteStr(ref FText, Pos + 1, Count);
			int mk = FLines.Count - 1;
			k = p.Y + 1;
			j = mk;
			// Lines are walked from the last down to just after the caret's line, so deleting an
			// entry does not shift entries still to be visited.
			if (k <= j)
			{
				k--;
				do
				{
					i = (int)FLines[j];
					// A line whose start falls inside or at the end of the removed range is merged
					// into the caret line, and later lines move back; with Pos 2 and Count 2, a
					// line at 4 is dropped and one at 7 becomes 5.
					if (i <= Pos + Count)
					{
						FLines.Delete(j);
					}
					else
					{
						FLines[j] = i - Count;
					}

					j--;
				} while (j != k);
			}

			Changed(Pos, -Count, FLines.Count - SaveCount);
		}

		public string SubString(int Pos, int Count)
		{
			string Result = "";
			int Len = FText != null ? FText.Length : 0;
			if (Pos < 1)
			{
				Pos = 1;
			}

			// Pos is 1-based and Count is clipped to the text's end; with length 5, Pos 4 and
			// Count 10 yields the last 2 characters.
			if (Count > Len - Pos + 1)
			{
				Count = Len - Pos + 1;
			}

			if (Count > 0)
			{
				Result = FText.Substring(Pos - 1, Count);
			}

			return Result;
		}

		public int TextLength()
		{
			int Result = FText != null ? FText.Length : 0;
			return Result;
		}

		public bool IsNullEnd()
		{
			// True when there are no lines or the last line has no trailing break, that is, when
			// the text does not end in a line break.
			bool Result = !((FLines.Count != 0) && (LineSpace(FLines.Count - 1) != LineLength(FLines.Count - 1)));
			return Result;
		}

		public bool IsLineEmpty(int Line)
		{
			bool Result = Units.evriLin.IsStringEmpty(base[Line]);
			return Result;
		}

		public bool ContainUnicode()
		{
			bool Result = false;
			return Result;
		}

		public int CaretToStr([In]TPoint p)
		{
			int Result;
			// Lines past the end map to the text length and negative lines to 0, and columns
			// beyond a line's content are clamped to its length.
			if (p.Y >= base.Count)
			{
				Result = TextLength();
			}
			else if (p.Y < 0)
			{
				Result = 0;
			}
			else
			{
				Result = LineIndex(p.Y) - 1;
				if (p.X > LineLength(p.Y))
				{
					Result += LineLength(p.Y);
				}
				else
				{
					Result += p.X;
				}

			}

			return Result;
		}

		public TPoint StrToCaret(int p)
		{
			TPoint Result = new TPoint();
			if (p <= 0)
			{
				Result = Borland.Vcl.Units.Types.Point(0, 0);
			}
			else
			{
				ecLists.Units.ecLists.QuickSearch(FLines, Units.evriLin.CompareLineIndex, p, ref Result.Y);
				// A line index outside the list falls back to the origin instead of raising an
				// error.
				if ((Result.Y >= FLines.Count) || (Result.Y < 0))
				{
					Result = Borland.Vcl.Units.Types.Point(0, 0);
				}
				else
				{
					Result.X = p - (int)FLines[Result.Y];
					if (Result.X > LineLength(Result.Y))
					{
						Result.X = LineLength(Result.Y);
					}

				}

			}

			return Result;
		}

		[System.ComponentModel.Browsable(false)]
		public TTextCoding TextCoding
		{
			get
			{
				TTextCoding Result = FTextCoding;
				return Result;
			}

			set
			{
				FTextCoding = value;
			}


		}

		[System.ComponentModel.Browsable(false)]
		public TTextFormat TextFormat
		{
			get
			{
				TTextFormat Result = FTextFormat;
				return Result;
			}

			set
			{
				FTextFormat = value;
			}


		}

		[System.ComponentModel.Browsable(false)]
		public bool SkipSignature
		{
			get
			{
				bool Result = FSkipSignature;
				return Result;
			}

			set
			{
				FSkipSignature = value;
			}


		}

		[System.ComponentModel.Browsable(false)]
		public TList UndoList
		{
			get
			{
				TList Result = FUndoList;
				return Result;
			}

		}

		[System.ComponentModel.Browsable(false)]
		public int RedoCount
		{
			get
			{
				int Result = FRedoCount;
				return Result;
			}

			set
			{
				FRedoCount = value;
			}


		}

		private struct FilerHolder
		{
			public TFiler Filer;
		}

	}

	[TUnitName("evriLin")]
	public class TzStringList : TStringList
	{
	}

}
