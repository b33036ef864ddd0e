/*
 * Holds user overrides of the default key bindings of editor commands and resolves keys against
 * them. FKeys holds TecOverKey entries, each pairing a command number with two key slots. A
 * command with no entry uses the two keys of its TecCommand in ecKeyMap.Unit.ecCommands. SetKey
 * and SetEmpty create an entry only when a change departs from those defaults, and remove it once
 * it matches them again. CommandForKey and CheckDuplicate search the entries first, then the
 * defaults of commands without an entry. The list is persisted through the KeyInfo filer property
 * as a flat integer list, can be read and written as text through AsString, and most remaining
 * members forward component and object behaviour to TComponentHelper, TPersistentHelper and
 * TObjectHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Borland.Delphi;
namespace ecKeyMap
{
	using System.ComponentModel;
	using System.Runtime.Versioning;
	using Borland.Delphi.System;
	using Borland.Vcl.Classes;
	using Borland.Vcl.Contnrs;
	using Borland.Vcl.Dialogs;
	using Borland.Vcl.Variants;
	using System.Runtime.InteropServices;

	
	[Borland.Delphi.TUnitNameAttribute("ecKeyMap")]
	public partial class TSyntKeyMapping : Component, System.IDisposable, IComponentEvents, IPersistent
	{
		/// <summary>
		/// Override entries in list order; KeyInfo returns the first entry for a command, so when
		/// the list is built only through SetKey and SetEmpty there is at most one entry per
		/// command.
		/// </summary>
		internal TObjectList FKeys;
		/// <summary>
		/// Set by the first Dispose so that later calls do nothing.
		/// </summary>
		protected internal bool Disposed_;

		/// <summary>
		/// Rebuilds entries from the flat integer list that WriteData produces. fieldIndex cycles
		/// 0, 1, 2, so every three integers become Command, Key[0] and Key[1], and an entry joins
		/// FKeys only when its third value arrives. Example: 5, 10, 20, 7, 30, 0 yields two
		/// entries, command 5 with keys 10 and 20, and command 7 with keys 30 and 0. Entries are
		/// appended, so anything already in FKeys stays.
		/// </summary>
		internal void ReadData(TReader Reader)
		{
			Reader.ReadListBegin();
			int fieldIndex = 0;
			TecOverKey overKey = null;
			while (!Reader.EndOfList())
			{
				switch (fieldIndex)
				{
				case 0:
					overKey = new TecOverKey();
					overKey.Command = Reader.ReadInteger();
					break;
				case 1:
					overKey.Key[0] = (uint)Reader.ReadInteger();
					break;
				case 2:
					overKey.Key[1] = (uint)Reader.ReadInteger();
					this.FKeys.Add(overKey);
					overKey = null;
					break;
				}
				fieldIndex++;
				// Wraps back so the next integer starts a new entry.
				if (fieldIndex == 3)
				{
					fieldIndex = 0;
				}
			}
			Reader.ReadListEnd();
			// Releases a partially read override, which exists only when the list length is not a
			// multiple of three. After a complete triple overKey is null and nothing is freed.
			overKey?.Free();
		}
		/// <summary>
		/// Writes three integers per entry in list order, the layout ReadData expects; keys are
		/// cast to int for the writer and ReadData casts them back to uint.
		/// </summary>
		internal void WriteData(TWriter Writer)
		{
			Writer.WriteListBegin();
			for (int i = 0; i < this.FKeys.Count; i++)
			{
				TecOverKey overKey = (this.FKeys.get_Items(i) as TecOverKey);
				Writer.WriteInteger(overKey.Command);
				Writer.WriteInteger((int)overKey.Key[0]);
				Writer.WriteInteger((int)overKey.Key[1]);
			}
			Writer.WriteListEnd();
		}
		
		internal int GetCount()
		{
			return this.FKeys.Count;
		}
		
		internal TecOverKey GetItem(int Index)
		{
			return (this.FKeys.get_Items(Index) as TecOverKey);
		}
		
		/// <summary>
		/// Joins the AsString text of each entry in parentheses, in list order: two entries with
		/// texts a and b give "(a)(b)", and an empty mapping gives an empty string. SetAsString
		/// reads this form back.
		/// </summary>
		internal string GetAsString()
		{
			string text = "";
			for (int i = 0; i < this.Count; i++)
			{
				text = string.Concat(text, "(", this[i].AsString, ")");
			}
			return text;
		}
		
		/// <summary>
		/// Replaces all entries with those parsed from Value, taking the text between a "(" and the
		/// following ")" as one entry's AsString.
		/// </summary>
		internal void SetAsString(string Value)
		{
			// Clearing first means the result holds only what Value describes.
			this.Clear();
			int position;
			
			do
			{
				// The loop stops when no "(" is left, and also when a "(" has no later ")",
				// because position then holds the zero from the inner search.
				position = Borland.Delphi.System.Unit.Pos("(", Value);
				if (position > 0)
				{
					Borland.Delphi.System.Unit.__n69a0037439630d3c9fbaef53(ref Value, 1, position);
					position = Borland.Delphi.System.Unit.Pos(")", Value);
					if (position > 0)
					{
						TecOverKey overKey = new TecOverKey();
						// If assigning AsString throws, Add is skipped, the new entry is freed,
						// and parsing goes on with the next parenthesised group.
						try
						{
							overKey.AsString = Borland.Delphi.System.Unit.__n96faef23f3f411bd0cf79c45(Value, 1, position - 1);
							this.Add(overKey);
						}
						catch (Exception ex)
						{
							object exceptObject = (ex is RuntimeWrappedException) ? ((RuntimeWrappedException)ex).WrappedException : ex;
							Borland.Delphi.System.Unit.__n27183e02080b4dd4d85181a9 = exceptObject;
							overKey.Free();
							Borland.Delphi.System.Unit.__n27183e02080b4dd4d85181a9 = null;
						}
						Borland.Delphi.System.Unit.__n69a0037439630d3c9fbaef53(ref Value, 1, position);
					}
				}
				
			}
			while (position != 0);
		}
		
		/// <summary>
		/// Registers KeyInfo with ReadData and WriteData as its reader and writer; the last
		/// argument is true only when entries exist, so an empty mapping stores no KeyInfo data.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TComponentHelper.DefineProperties(this, Filer);
			Filer.DefineProperty("KeyInfo", new TReaderProc(this.ReadData), new TWriterProc(this.WriteData), this.FKeys.Count > 0);
		}
		/// <summary>
		/// Sends the interface call to the virtual method so that subclass overrides take effect;
		/// every other explicit IComponentEvents and IPersistent implementation below follows the
		/// same pattern.
		/// </summary>
		void IPersistent.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}
		
		/// <summary>
		/// TComponentHelper.Create sets up the component part, and FKeys must be created here
		/// because every list method dereferences it.
		/// </summary>
		public TSyntKeyMapping(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
			this.FKeys = new TObjectList();
		}
		/// <summary>
		/// The Disposed_ guard makes FKeys free and base disposal run once.
		/// </summary>
		public virtual void Dispose()
		{
			if (!this.Disposed_)
			{
				this.FKeys.Free();
				base.Dispose();
				this.Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Copies the entries of another mapping into new TecOverKey objects, setting Command and
		/// both key slots, instead of sharing the source's objects. A source that is not a
		/// TSyntKeyMapping is ignored, and the current entries stay.
		/// </summary>
		public virtual void Assign(System.MarshalByRefObject Source)
		{
			if (Source is TSyntKeyMapping)
			{
				TSyntKeyMapping srcMapping = (TSyntKeyMapping)(Source);
				this.FKeys.Clear();
				for (int i = 0; i < srcMapping.FKeys.Count; i++)
				{
					TecOverKey overKey = new TecOverKey();
					overKey.Command = (srcMapping.FKeys.get_Items(i) as TecOverKey).Command;
					overKey.Key[0] = (srcMapping.FKeys.get_Items(i) as TecOverKey).Key[0];
					overKey.Key[1] = (srcMapping.FKeys.get_Items(i) as TecOverKey).Key[1];
					this.FKeys.Add(overKey);
				}
			}
		}
		
		public void Clear()
		{
			this.FKeys.Clear();
		}
		
		/// <summary>
		/// Appends as given, without checking for another entry of the same command; KeyInfo
		/// returns the earliest one.
		/// </summary>
		public void Add(TecOverKey KeyInfo)
		{
			this.FKeys.Add(KeyInfo);
		}
		
		/// <summary>
		/// Passes this mapping to ecKeyMapDlg.Unit.EditKeyMapping and returns its result.
		/// </summary>
		public bool Customize()
		{
			return ecKeyMapDlg.Unit.EditKeyMapping(this);
		}
		
		/// <summary>
		/// Linear search by command number; returns the first matching entry, or null when the
		/// command uses its defaults.
		/// </summary>
		public TecOverKey KeyInfo(int Command)
		{
			for (int i = 0; i < this.FKeys.Count; i++)
			{
				if ((this.FKeys.get_Items(i) as TecOverKey).Command == Command)
				{
					return (this.FKeys.get_Items(i) as TecOverKey);
				}
			}
			return null;
		}
		
		/// <summary>
		/// Removing the entry makes the command fall back to the keys of its TecCommand.
		/// </summary>
		public void SetDefault(int Command)
		{
			this.FKeys.Remove(this.KeyInfo(Command));
		}
		
		/// <summary>
		/// Clears key slot KeyIdx of a command known to ecCommands and ignores unknown commands.
		/// KeyIdx is expected to be 0 or 1, because it indexes the two slots and 1 - KeyIdx picks
		/// the other slot.
		/// </summary>
		public void SetEmpty(int Command, int KeyIdx)
		{
			TecOverKey overKey;
			
			TecCommand cmd = ecKeyMap.Unit.ecCommands.FindCommand(Command);
			if (cmd != null)
			{
				overKey = this.KeyInfo(Command);
				if (overKey != null)
				{
					overKey.Key[KeyIdx] = 0u;
					// Drops an entry that now equals the defaults. Example: with defaults (K, 0),
					// an entry (K, J) whose slot 1 is cleared becomes (K, 0) and is removed.
					if (overKey.Key[0] == cmd.Key[0] && overKey.Key[1] == cmd.Key[1])
					{
						this.FKeys.Remove(overKey);
					}
				}
				else if (cmd.Key[KeyIdx] != 0u)
				{
					// Without an entry, one is made only if the default slot is non-zero, and the
					// other default slot is kept: defaults (K, J) with KeyIdx 0 give the entry (0,
					// J). A default slot that is already zero needs no entry.
					overKey = new TecOverKey();
					overKey.Command = Command;
					overKey.Key[KeyIdx] = 0u;
					overKey.Key[1 - KeyIdx] = cmd.Key[1 - KeyIdx];
					this.FKeys.Add(overKey);
				}
			}
		}
		
		/// <summary>
		/// Sets key slot Index of a command to Key while keeping the override list minimal against
		/// the command's defaults; commands not in ecCommands are ignored.
		/// </summary>
		public void SetKey(int Command, uint Key, int Index)
		{
			TecOverKey overKey;
			
			TecCommand cmd = ecKeyMap.Unit.ecCommands.FindCommand(Command);
			if (cmd != null)
			{
				overKey = this.KeyInfo(Command);
				// Any non-zero Index is treated as slot 1, so only slots 0 and 1 are written.
				if (Index != 0)
				{
					Index = 1;
				}
				if (overKey != null)
				{
					overKey.Key[Index] = Key;
					// An entry equal to the defaults is removed, so setting a default key back
					// restores the no-override state. Example: with defaults (K, 0) and entry (K,
					// J), SetKey(command, 0, 1) gives (K, 0), which is removed.
					if (overKey.Key[0] == cmd.Key[0] && overKey.Key[1] == cmd.Key[1])
					{
						this.FKeys.Remove(overKey);
					}
				}
				else if (cmd.Key[Index] != Key)
				{
					// A new entry is made only when Key differs from that default slot, and the
					// other slot is copied from the defaults: with defaults (K, 0),
					// SetKey(command, J, 1) gives the entry (K, J).
					overKey = new TecOverKey();
					overKey.Command = Command;
					overKey.Key[1 - Index] = cmd.Key[1 - Index];
					overKey.Key[Index] = Key;
					this.FKeys.Add(overKey);
				}
			}
		}
		
		/// <summary>
		/// Finds the command bound to aKey, comparing the low 16 bits and the upper 16 bits of key
		/// values separately. Entries in FKeys are searched first, then the defaults of commands
		/// without an entry, so an overridden command's default keys never match. The result is the
		/// command on a full match, -1 when only the low 16 bits match and aKey's upper 16 bits are
		/// zero, and 0 when nothing matches.
		/// </summary>
		public int CommandForKey(uint aKey)
		{
			int command = 0;
			
			for (int i = 0; i < this.FKeys.Count; i++)
			{
				TecOverKey overKey = (this.FKeys.get_Items(i) as TecOverKey);
				for (int keyIdx = 0; keyIdx < 2; keyIdx++)
				{
					// Example: aKey 0x00000041 against slot 0x00020041 matches on the low bits but
					// not the upper bits, and aKey's upper bits are zero, so the result is -1. The
					// same slot against aKey 0x00010041 fits neither case, so command stays 0 and
					// the search goes on.
					if ((overKey.Key[keyIdx] & 65535u) == (aKey & 65535u))
					{
						if (aKey >> 16 == overKey.Key[keyIdx] >> 16)
						{
							command = overKey.Command;
						}
						else if (aKey >> 16 == 0u)
						{
							command = -1;
						}
						// Returns at the first non-zero result, so list order decides between
						// several matching entries.
						if (command != 0)
						{
							return command;
						}
					}
				}
			}
			
			for (int i = 0; i < ecKeyMap.Unit.ecCommands.Count; i++)
			{
				TecCommand cmd = ecKeyMap.Unit.ecCommands[i];
				for (int keyIdx = 0; keyIdx < 2; keyIdx++)
				{
					// KeyInfo == null skips every command that has an entry, even one whose entry
					// leaves this slot as it was.
					if ((cmd.Key[keyIdx] & 65535u) == (aKey & 65535u) && this.KeyInfo(cmd.Command) == null)
					{
						if (aKey >> 16 == cmd.Key[keyIdx] >> 16)
						{
							command = cmd.Command;
						}
						else if (aKey >> 16 == 0u)
						{
							command = -1;
						}
						if (command != 0)
						{
							return command;
						}
					}
				}
			}
			// Still 0 here, since every non-zero result has already been returned.
			return command;
		}
		
		/// <summary>
		/// Looks for another command already using exactly aKey, compared as a whole value, and
		/// skips SkipCmd. On the first conflict it asks whether to reset that key, and on Yes
		/// clears the conflicting slot through SetEmpty. It returns after the first conflict
		/// whatever the answer, so at most one conflict is handled per call.
		/// </summary>
		public void CheckDuplicate(uint aKey, int SkipCmd)
		{
			for (int i = 0; i < this.FKeys.Count; i++)
			{
				TecOverKey overKey = (this.FKeys.get_Items(i) as TecOverKey);
				if (overKey.Command != SkipCmd)
				{
					for (int keyIdx = 0; keyIdx < 2; keyIdx++)
					{
						if (overKey.Key[keyIdx] == aKey)
						{
							if (Borland.Vcl.Dialogs.Unit.MessageDlg(string.Concat(new string[]
							{
								"Key combination ",
								ecKeyMap.Unit.ecKeyToString(aKey),
								" is also used for command \"",
								ecKeyMap.Unit.ecCommands.FindCommand(overKey.Command).Description,
								"\". Do you want to reset it?"
							}), TMsgDlgType.mtWarning, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo, 0) == Borland.Vcl.Controls.Unit.mrYes)
							{
								// Clearing the slot can remove the entry if it then equals the
								// defaults; the return that follows keeps the loop from going on
								// over the changed list.
								this.SetEmpty(overKey.Command, keyIdx);
							}
							return;
						}
					}
				}
			}

			for (int i = 0; i < ecKeyMap.Unit.ecCommands.Count; i++)
			{
				TecCommand cmd = ecKeyMap.Unit.ecCommands[i];
				// Default bindings count only for commands without an entry, since an entry
				// replaces both default slots.
				if (cmd.Command != SkipCmd && this.KeyInfo(cmd.Command) == null)
				{
					for (int keyIdx = 0; keyIdx < 2; keyIdx++)
					{
						if (cmd.Key[keyIdx] == aKey)
						{
							if (Borland.Vcl.Dialogs.Unit.MessageDlg(string.Concat(new string[]
							{
								"Key combination ",
								ecKeyMap.Unit.ecKeyToString(aKey),
								" is also used for command \"",
								cmd.Description,
								"\". Do you want to reset it?"
							}), TMsgDlgType.mtWarning, TMsgDlgButtons.mbYes | TMsgDlgButtons.mbNo, 0) == Borland.Vcl.Controls.Unit.mrYes)
							{
								// With no entry for this command, SetEmpty adds one that has this
								// slot zero and keeps the other default slot.
								this.SetEmpty(cmd.Command, keyIdx);
							}
							return;
						}
					}
				}
			}
		}

		#region Items
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[System.ComponentModel.BrowsableAttribute(false)]
		public TecOverKey this[int Index]
		{
			get
			{
				return this.GetItem(Index);
			}
		}
        #endregion Items

        #region Properties
        [System.ComponentModel.BrowsableAttribute(false)]
        public int Count
        {
            get
            {
                return this.GetCount();
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public string get_AsString()
        {
            return this.GetAsString();
        }
        
        [System.Runtime.CompilerServices.SpecialName]
        public void set_AsString(string Value)
        {
            this.SetAsString(Value);
        }
        
        /// <summary>
        /// Reports AsString as not stored; persistence goes through the KeyInfo property defined in
        /// DefineProperties.
        /// </summary>
        public bool stored_AsString()
        {
            return false;
        }
        
        [return: TComponentName]
        protected internal string GetName()
        {
            return TComponentHelper.GetName(this);
        }
        #endregion Properties

        #region Name
        #region get_Name
        [System.Runtime.CompilerServices.SpecialName]
        [return: TComponentName]
        public string get_Name()
        {
            return this.GetName();
        }
        #endregion get_Name

        #region SetName
        protected internal virtual void SetName([In][TComponentName] string NewName)
        {
            TComponentHelper.SetName(this, NewName);
        }
        void IComponentEvents.SetName(string NewName)
        {
            this.SetName(NewName);
        }
        #endregion SetName

        #region set_Name
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Name([In][TComponentName] string NewName)
        {
            this.SetName(NewName);
        }
        #endregion set_Name

        #region stored_Name
        public bool stored_Name()
        {
            return TComponentHelper.stored_Name(this);
        }
        #endregion stored_Name
        #endregion Name

        #region Tag
        #region GetTag
        [return: Variant]
		protected internal object GetTag()
		{
			return TComponentHelper.GetTag(this);
		}
        #endregion GetTag
        
        #region Tag
        [Variant]
		[System.ComponentModel.BrowsableAttribute(true)]
		public object Tag
		{
			[return: Variant]
		    get
		    {
		        return this.GetTag();
		    }
			[param: Variant]
		    set
		    {
		        this.SetTag(value);
		    }
		}
		#endregion Tag
		
		#region SetTag
        protected internal void SetTag([Variant]object Value) 
        {
            TComponentHelper.SetTag(this, Value);
        }
        #endregion SetTag
        #endregion Tag

        #region ChangeName
        protected internal void ChangeName([In][TComponentName] string NewName)
        {
            TComponentHelper.ChangeName(this, NewName);
        }
        #endregion ChangeName

        #region GetChildren
        protected internal virtual void GetChildren(TGetChildProc Proc, Component Root) 
        {
            TComponentHelper.GetChildren(this, Proc, Root);
        }
        void IComponentEvents.GetChildren(TGetChildProc Proc, Component Root)
        {
            this.GetChildren(Proc, Root);
        }
        #endregion GetChildren

        #region GetChildOwner
        protected internal virtual Component GetChildOwner()
        {
            return TComponentHelper.GetChildOwner(this);
        }
        Component IComponentEvents.GetChildOwner()
        {
            return this.GetChildOwner();
        }
        #endregion GetChildOwner

        #region GetChildParent
        protected internal virtual Component GetChildParent()
        {
            return TComponentHelper.GetChildParent(this);
        }
        Component IComponentEvents.GetChildParent()
        {
            return this.GetChildParent();
        }
        #endregion GetChildParent

        #region GetOwner
        protected internal virtual System.MarshalByRefObject GetOwner()
        {
            return TComponentHelper.GetOwner(this);
        }
        System.MarshalByRefObject IPersistent.GetOwner()
        {
            return this.GetOwner();
        }
        #endregion GetOwner

        #region GetSiteObject
        protected internal TComponentSite GetSiteObject()
        {
            return TComponentHelper.GetSiteObject(this);
        }
        #endregion GetSiteObject
        
        #region HandleDisposed
        protected internal void HandleDisposed(object Sender, System.EventArgs Args)
        {
            TComponentHelper.HandleDisposed(this, Sender, Args);
        }
        #endregion HandleDisposed

        #region VMT
        #region Loaded
        protected internal virtual void Loaded()
        {
            TComponentHelper.Loaded(this);
        }
        void IComponentEvents.Loaded()
        {
            this.Loaded();
        }
        #endregion Loaded

        #region Notification
        protected internal virtual void Notification(Component AComponent, TOperation Operation)
        {
            TComponentHelper.Notification(this, AComponent, Operation);
        }
        void IComponentEvents.Notification(Component AComponent, TOperation Operation)
        {
            this.Notification(AComponent, Operation);
        }
        #endregion Notification

        #region PaletteCreated
        protected internal virtual void PaletteCreated()
        {
            TComponentHelper.PaletteCreated(this);
        }
        void IComponentEvents.PaletteCreated()
        {
            this.PaletteCreated();
        }
        #endregion PaletteCreated

        #region ReadState
        protected internal virtual void ReadState(TReader Reader)
        {
            TComponentHelper.ReadState(this, Reader);
        }
        void IComponentEvents.ReadState(TReader Reader)
        {
            this.ReadState(Reader);
        }
        #endregion ReadState

        #region SetAncestor
        protected internal void SetAncestor(bool Value)
        {
            TComponentHelper.SetAncestor(this, Value);
        }
        #endregion SetAncestor

        #region SetDesigning
        protected internal void SetDesigning(bool Value, [DefaultParameterValue(true)]bool SetChildren)
        {
            TComponentHelper.SetDesigning(this, Value, SetChildren);
        }
        #endregion SetDesigning

        #region SetInline
        protected internal void SetInline(bool Value)
        {
            TComponentHelper.SetInline(this, Value);
        }
        #endregion SetInline

        #region SetDesignInstance
        protected internal void SetDesignInstance(bool Value)
        {
            TComponentHelper.SetDesignInstance(this, Value);
        }
        #endregion SetDesignInstance

        #region SetChildOrder
        protected internal virtual void SetChildOrder(Component Child, int Order)
        {
            TComponentHelper.SetChildOrder(this, Child, Order);
        }
        void IComponentEvents.SetChildOrder(Component Child, int Order)
        {
            this.SetChildOrder(Child, Order);
        }
        #endregion SetChildOrder

        #region Updating
        protected internal virtual void Updating()
        {
            TComponentHelper.Updating(this);
        }
        void IComponentEvents.Updating()
        {
            this.Updating();
        }
        #endregion Updating

        #region Updated
        protected internal virtual void Updated()
        {
            TComponentHelper.Updated(this);
        }
        void IComponentEvents.Updated()
        {
            this.Updated();
        }
        #endregion Updated

        #region ValidateRename
        protected internal virtual void ValidateRename(Component AComponent, [In]string CurName, [In]string NewName)
        {
            TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
        }
        void IComponentEvents.ValidateRename(Component AComponent, string CurName, string NewName)
        {
            this.ValidateRename(AComponent, CurName, NewName);
        }
        #endregion

        #region ValidateContainer
        protected internal virtual void ValidateContainer(Component AComponent)
        {
            TComponentHelper.ValidateContainer(this, AComponent);
        }
        void IComponentEvents.ValidateContainer(Component AComponent)
        {
            this.ValidateContainer(AComponent);
        }
        #endregion ValidateContainer

        #region ValidateInsert
        protected internal virtual void ValidateInsert(Component AComponent)
        {
            TComponentHelper.ValidateInsert(this, AComponent);
        }
        void IComponentEvents.ValidateInsert(Component AComponent)
        {
            this.ValidateInsert(AComponent);
        }
        #endregion ValidateInsert

        #region WriteState
        protected internal virtual void WriteState(TWriter Writer)
        {
            TComponentHelper.WriteState(this, Writer);
        }
        void IComponentEvents.WriteState(TWriter Writer)
        {
            this.WriteState(Writer);
        }
        #endregion WriteState
        #endregion VMT

        #region DestroyComponents
        public void DestroyComponents()
        {
            TComponentHelper.DestroyComponents(this);
        }
        #endregion DestroyComponents

        #region Destroying
        public void Destroying()
        {
            TComponentHelper.Destroying(this);
        }
        #endregion Destroying

        #region ExecuteAction
        public virtual bool ExecuteAction(TBasicAction Action)
        {
            return TComponentHelper.ExecuteAction(this, Action);
        }
        #endregion

        #region FindComponent
        public Component FindComponent([In]string AName)
        {
            return TComponentHelper.FindComponent(this, AName);
        }
        #endregion FindComponent

        #region FreeNotification
        public void FreeNotification(Component AComponent)
        {
            TComponentHelper.FreeNotification(this, AComponent);
        }
        #endregion FreeNotification

        #region RemoveFreeNotification
        public void RemoveFreeNotification(Component AComponent)
        {
            TComponentHelper.RemoveFreeNotification(this, AComponent);
        }
        #endregion RemoveFreeNotification

        #region GetEnumerator
        public TComponentEnumerator GetEnumerator()
        {
            return TComponentHelper.GetEnumerator(this);
        }
        #endregion GetEnumerator

        #region GetParentComponent
        public virtual Component GetParentComponent()
        {
            return TComponentHelper.GetParentComponent(this);
        }
        #endregion GetParentComponent

        #region GetNamePath
        public virtual string GetNamePath()
        {
            return TComponentHelper.GetNamePath(this);
        }
        #endregion GetNamePath

        #region HasParent
        public virtual bool HasParent()
        {
            return TComponentHelper.HasParent(this);
        }
        #endregion HasParent

        #region InsertComponent
        public void InsertComponent(Component AComponent)
        {
            TComponentHelper.InsertComponent(this, AComponent);
        }
        #endregion InsertComponent

        #region RemoveComponent
        public void RemoveComponent(Component AComponent)
        {
            TComponentHelper.RemoveComponent(this, AComponent);
        }
        #endregion RemoveComponent

        #region SetParentComponent
        public virtual void SetParentComponent(Component Value)
        {
            TComponentHelper.SetParentComponent(this, Value);
        }
        #endregion SetParentComponent

        #region SetSubComponent
        public void SetSubComponent(bool IsSubComponent)
        {
            TComponentHelper.SetSubComponent(this, IsSubComponent);
        }
        #endregion SetSubComponent

        #region UpdateAction
        public virtual bool UpdateAction(TBasicAction Action)
        {
            return TComponentHelper.UpdateAction(this, Action);
        }
        #endregion UpdateAction

        #region IsImplementorOf
        public bool IsImplementorOf([In][IInterface]object I)
        {
            return TComponentHelper.IsImplementorOf(this, I);
        }
        #endregion IsImplementorOf

        #region ReferenceInterface
        public bool ReferenceInterface([In][IInterface]object I, TOperation Operation)
        {
            return TComponentHelper.ReferenceInterface(this, I, Operation);
        }
        #endregion ReferenceInterface

        #region ChangeComponentName
        public static void ChangeComponentName(Component Instance, [In]string NewName)
        {
            TComponentHelper.ChangeComponentName(Instance, NewName);
        }
        #endregion ChangeComponentName

        #region SetComponentParent
        public static void SetComponentParent(Component Instance, Component Parent)
        {
            TComponentHelper.SetComponentParent(Instance, Parent);
        }
        #endregion SetComponentParent

        #region VMT
        #region AssignTo
        protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }
        void IPersistent.AssignTo(System.MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }
        #endregion AssignTo

        #region GetRootDesigner
        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }
        #endregion GetRootDesigner
        #endregion VMT

        #region Free
        public void Free() 
        {
            TObjectHelper.Free(this);
        }
        #endregion Free

        #region ClassType
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        #endregion ClassType
 
        #region ClassName
        /// <summary>
        /// These class-level queries take the factory as Self and forward it to TObjectHelper.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(KeyMappingFactory Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        #endregion ClassName
 
        #region ClassNameIs
        [TMethod(4u)]
        public static bool ClassNameIs(KeyMappingFactory Self, [In]string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        #endregion ClassNameIs
 
        #region ClassParent
        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(KeyMappingFactory Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        #endregion ClassParent
 
        #region ClassInfo
        [TMethod(4u)]
        public static System.Type ClassInfo(KeyMappingFactory Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        #endregion ClassInfo
 
        #region InheritsFrom
        [TMethod(4u)]
        public static bool InheritsFrom(KeyMappingFactory Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        #endregion InheritsFrom
 
        #region MethodAddress
        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(KeyMappingFactory Self, [In]string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        #endregion MethodAddress
 
        #region MethodName
        [TMethod(4u)]
        public static string MethodName(KeyMappingFactory Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        #endregion MethodName

        #region FieldAddress
        public object FieldAddress([In]string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        #endregion FieldAddress
 
        #region Dispatch
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        #endregion Dispatch

        /// <summary>
        /// Runs the type initializer of ecKeyMap.Unit before this class is used, since its methods
        /// read ecKeyMap.Unit.ecCommands.
        /// </summary>
        static TSyntKeyMapping() 
		{
			RuntimeHelpers.RunClassConstructor(typeof(ecKeyMap.Unit).TypeHandle);
		}

        #region Nested Types
        [CLSCompliant(false), ComVisible(false)]
		public partial class KeyMappingFactory : ClassReference
		{
			/// <summary>
			/// The one factory object, created by the static constructor.
			/// </summary>
			public static KeyMappingFactory Instance;

			public KeyMappingFactory()
			{
				// Records the type that this class reference stands for.
				this.FInstanceTypeHandle = typeof(TSyntKeyMapping).TypeHandle;
			}
			
			/// <summary>
			/// Creates Instance first, then runs TSyntKeyMapping's type initializer, which in turn
			/// runs the one for ecKeyMap.Unit.
			/// </summary>
			static KeyMappingFactory()
			{
				TSyntKeyMapping.KeyMappingFactory.Instance = new TSyntKeyMapping.KeyMappingFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TSyntKeyMapping).TypeHandle);
			}
			
			/// <summary>
			/// Each call creates a new mapping owned by AOwner.
			/// </summary>
			public virtual object CreateOwned(Component AOwner)
			{
				return new TSyntKeyMapping(AOwner);
			}
		
			protected internal virtual void UpdateRegistry(bool Register, [In]string ClassID, [In]string ProgID)
            {
                TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
            }
		}
        #endregion Nested Types
    }
}
