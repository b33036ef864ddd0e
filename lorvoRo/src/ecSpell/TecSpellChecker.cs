/*
 * Marks words that fail a spelling check as highlight ranges. When Finished is called through
 * IecSyntClient, an active checker reruns its analysis. ValidateRange splits a span of text into
 * words with SkipChars and sends each one through CheckSubWord to CheckWord, which consults the
 * dictionary and an optional OnCheckWord handler. The assigned dictionary holds this checker as a
 * client, and AddToDictionary calls RemoveErrors to drop the ranges for a newly accepted word.
 * ValidateRange works in 1-based positions, highlight ranges in 0-based ones.
 */
using ixteLio;

namespace ecSpell
{
	[Borland.Delphi.TUnitNameAttribute("ecSpell")]
	public partial class TecSpellChecker : ecExtHighlight.TCustomHighlighter, ixteLio.IecSyntClient
	{
		internal void FormatChanged()
		{
		}

		void ixteLio.IecSyntClient.FormatChanged()
		{
			this.FormatChanged();
		}

		internal void Finished()
		{
			if (Active)
			{
				RunAnalysis();
			}
		}

		void ixteLio.IecSyntClient.Finished()
		{
			this.Finished();
		}

		internal void SetDictionary([System.Runtime.InteropServices.In] TecDictionary Value)
		{
			// object.Equals treats two nulls as equal, so assigning the same dictionary, or null
			// again, neither clears nor reruns anything.
			if (!object.Equals(FDictionary, Value))
			{
				// Unregister from the old dictionary before the reference is replaced; afterwards
				// it could no longer be reached.
				if (FDictionary != null)
				{
					FDictionary.RemoveClient(this);
				}
				FDictionary = Value;
				if (FDictionary != null)
				{
					FDictionary.AddClient(this);
				}
				Clear();
				RunAnalysis();
			}
		}

		/// <summary>
		/// Checks the words from AStart to AEnd, both 1-based with AEnd exclusive, and returns
		/// AStart - 1 where scanning stops. It returns AEnd when AStart lies past the text or
		/// OnCheckText handles the text. Example: "ab cd", AStart 1, AEnd 10: AEnd becomes 6, "ab"
		/// and "cd" are checked at 1 and 4, scanning stops at 6 and 5 is returned.
		/// </summary>
		protected internal override int ValidateRange([System.Runtime.InteropServices.In] string AText, int AStart, int AEnd)
		{
			int S = 0;
			unchecked
			{
				CheckTextState perm = default(CheckTextState);
				perm.AText = AText;
				// Result takes AEnd before the clamp below, so the OnCheckText path returns the
				// caller's original AEnd.
				int Result = AEnd;
				perm.N = perm.AText?.Length??0;
				if (AStart <= perm.N)
				{
					if (AEnd > perm.N)
					{
						AEnd = perm.N + 1;
					}
					if (FOnCheckText != null)
					{
						FOnCheckText(this, perm.AText, AStart, AEnd);
					}
					else
					{
						// AText[AStart - 2] is the character before AStart; if it is a word
						// character, AStart is inside a word, and the rest of that word is skipped
						// rather than checked as a fragment.
						if (AStart > 1 && IsWordChar(perm.AText[AStart - 1 - 1]))
						{
							SkipChars(this, ref perm, ref AStart, true);
						}
						SkipChars(this, ref perm, ref AStart, false);
						if (AStart < AEnd)
						{
							do
							{
								S = AStart;
								SkipChars(this, ref perm, ref S, true);
								if (S > AStart)
								{
									CheckSubWord(ref perm, this, AStart, S - AStart);
								}
								else
								{
									S++;
								}
								AStart = S;
								SkipChars(this, ref perm, ref AStart, false);
							} while (! (AStart >= AEnd));
						}
						// A word that starts before AEnd is scanned to its end, so the result can
						// exceed AEnd - 1.
						Result = AStart - 1;
					}
				}
				return Result;
			}
		}

		/// <summary>
		/// Empty or null words and words starting with a digit always pass. Otherwise the
		/// dictionary's verdict, or false without a dictionary, goes to OnCheckWord, which may
		/// change it. With neither a handler nor a dictionary, every word passes.
		/// </summary>
		protected internal bool CheckWord([System.Runtime.InteropServices.In] string AWord)
		{
			unchecked
			{
				bool Result = false;
				if ((AWord?.Length??0) == 0 || evriLin.Units.evriLin.IsDigit(AWord[0]))
				{
					Result = true;
				}
				else
				{
					if (FDictionary != null)
					{
						Result = FDictionary.CheckWord(AWord);
					}
					else
					{
						Result = false;
					}
					if (FOnCheckWord != null)
					{
						FOnCheckWord(this, AWord, ref Result);
					}
					else if (FDictionary == null)
					{
						Result = true;
					}
				}
				return Result;
			}
		}

		/// <summary>
		/// Deletes the highlight ranges matching AWord and returns how many were deleted, or 0
		/// without an editor. R.StartPos + 1 and R.EndPos - R.StartPos invert CheckSubWord's
		/// mapping back to a 1-based start and a length.
		/// </summary>
		protected internal int RemoveErrors([System.Runtime.InteropServices.In] string AWord)
		{
			ecLists.TRange R = null;
			int I = 0;
			int Cnt = 0;
			unchecked
			{
				int Result = 0;
				if (Editor != null)
				{
					Cnt = Editor.Lines.TextLength();
					// Walks backwards so Delete(I) only shifts entries already visited; ranges
					// starting at or past the text length are kept.
					for (I = FRanges.Count - 1; I >= 0; I--)
					{
						R = FRanges[I];
						if (R.StartPos < Cnt && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(Editor.Lines.FText, R.StartPos + 1, R.EndPos - R.StartPos), AWord) == 0)
						{
							FRanges.Delete(I);
							Result++;
						}
					}
				}
				return Result;
			}
		}

		/// <summary>
		/// True only with an editor and either a check handler or an active dictionary entry that
		/// is not special or, if special, has words; an empty dictionary gives false.
		/// </summary>
		protected internal bool GetCanCheck()
		{
			unchecked
			{
				bool Result = Editor != null;
				if (Result)
				{
					Result = FOnCheckText != null || FOnCheckWord != null;
					if (! Result && FDictionary != null)
					{
						for (int i = 0, loopCnt = FDictionary.Count; i < loopCnt; i++)
						{
							if (FDictionary[i].Active)
							{
								if (! FDictionary.IsSpecial(FDictionary[i]) || FDictionary[i].Words.Count > 0)
								{
									Result = true;
									break;
								}
							}
						}
					}
				}
				return Result;
			}
		}

		/// <summary>
		/// Drops the underscore from the shared word-character test and adds the apostrophe, so
		/// "don't" is one word and "a_b" is two.
		/// </summary>
		protected internal bool IsWordChar(char C)
		{
			unchecked
			{
				return (evriLin.Units.evriLin.IsWordChar(C) && C != '_') || C == '\'';
			}
		}

		static TecSpellChecker()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ecSpell.Units.ecSpell).TypeHandle);
		}

		public TecSpellChecker(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			Style.FormatType = TFormatType.ftBackGround;
			Style.BgColor = (Borland.Vcl.TColor)536870911;
			Style.BorderColorBottom = (Borland.Vcl.TColor)255;
			Style.BorderTypeBottom = TBorderLineType.blWavyLine;
		}

		public bool AddToDictionary([System.Runtime.InteropServices.In] string AWord, TecDictionaryWords Dict)
		{
			unchecked
			{
				bool Result = false;
				if (FDictionary != null)
				{
					Result = Dict.Active && Dict.AddWord(AWord);
					if (Result)
					{
						RemoveErrors(AWord);
					}
				}
				return Result;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public bool CanCheck
		{
			get
			{
				return GetCanCheck();
			}
		}

		[System.ComponentModel.Browsable(true)]
		public TecDictionary Dictionary
		{
			get
			{
				return FDictionary;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetDictionary(value);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TCheckWordEvent get_OnCheckWord()
		{
			return FOnCheckWord;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnCheckWord(TCheckWordEvent Value)
		{
			FOnCheckWord = Value;
		}

		/// <summary>
		/// Holds one handler only: add replaces the current handler instead of combining with it,
		/// and remove clears it only when given that same delegate.
		/// </summary>
		public event TCheckWordEvent OnCheckWord
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnCheckWord(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCheckWord() == (object)value)
				{
					set_OnCheckWord(null);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public TCheckTextEvent get_OnCheckText()
		{
			return FOnCheckText;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void set_OnCheckText(TCheckTextEvent Value)
		{
			FOnCheckText = Value;
		}

		public event TCheckTextEvent OnCheckText
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnCheckText(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if ((object)get_OnCheckText() == (object)value)
				{
					set_OnCheckText(null);
				}
			}
		}

		[System.ComponentModel.Browsable(true)]
		public new ixteLio.TSyntaxFormat Style
		{
			get
			{
				return base.Style;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.Style = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		public new lorvoRo.TCustomSyntaxMemo Editor
		{
			get
			{
				return base.Editor;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.Editor = value;
			}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue((short)(-1))]
		public new bool Active
		{
			get
			{
				return base.Active;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.Active = value;
			}
		}

		[System.ComponentModel.DefaultValue((short)(-1))]
		[System.ComponentModel.Browsable(true)]
		public new bool Highlighting
		{
			get
			{
				return base.Highlighting;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				base.Highlighting = value;
			}
		}

		/// <summary>
		/// s is 1-based while highlight ranges are 0-based: s 4 with len 2 adds the range 3 to 5. A
		/// zero-length word adds nothing.
		/// </summary>
		private static void CheckSubWord([System.Runtime.InteropServices.In] ref CheckTextState State, [System.Runtime.InteropServices.In] TecSpellChecker Self, int s, int len)
		{
			if (len > 0 && ! Self.CheckWord(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(State.AText, s, len)))
			{
				Self.AddHltRange(s - 1, s + len - 1);
			}
		}

		/// <summary>
		/// The XOR picks which kind of character to skip: with WordChar true, Pos passes word
		/// characters, and with false, non-word characters. Pos ends on the first character of the
		/// other kind, or at N + 1.
		/// </summary>
		private static void SkipChars([System.Runtime.InteropServices.In] TecSpellChecker Self, [System.Runtime.InteropServices.In] ref CheckTextState State, ref int Pos, bool WordChar)
		{
			unchecked
			{
				while (Pos <= State.N && WordChar ^ ! Self.IsWordChar(State.AText[Pos - 1]))
				{
					Pos = Pos + 1;
				}
			}
		}

		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class SpellCheckerFactory : ecExtHighlight.TCustomHighlighter.HighlighterMetaclass
		{
			public SpellCheckerFactory()
			{
				base.FInstanceTypeHandle = typeof(TecSpellChecker).TypeHandle;
				FClassParent = ecExtHighlight.TCustomHighlighter.HighlighterMetaclass.zk;
			}

			static SpellCheckerFactory()
			{
				zt = new TecSpellChecker.SpellCheckerFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TecSpellChecker).TypeHandle);
			}

			public override object CreateHighlighter(System.ComponentModel.Component AOwner)
			{
				return new TecSpellChecker(AOwner);
			}
		}
	}
}
