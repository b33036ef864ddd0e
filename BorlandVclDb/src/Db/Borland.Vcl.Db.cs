/*
 * Login, credential, record-index and session callback delegates, the ordinal enums behind
 * TResyncMode and TUpdateRecordTypes, and set enums over TFieldType and TDataSetState in 64-, 16-
 * and 8-bit widths. Small internal holder structs sit alongside interfaces for message processing,
 * session passwords and provider support. The set enums differ in where bit 0 sits. FieldTypeSet,
 * DataSetStateSet and ExtendedDataSetStateSet use the element's ordinal directly, while
 * FieldTypeMask and LobFieldTypeSet subtract the ordinal of ftBCD or ftWideString. So the same
 * field type sits at different bits in different sets.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi.System;
using Borland.Vcl.Classes;

namespace Borland.Vcl.Db
{
	/// <summary>
	/// AUserName and APassword are ref, so a handler can read the proposed credentials and replace
	/// them, and the bool result goes back to the caller.
	/// </summary>
	public delegate bool LoginCredentialsHandler(string ADatabaseName, ref string AUserName, ref string APassword);

	/// <summary>
	/// Ordinals 0 to 3 are the shifts TUpdateRecordTypes uses, so reordering these members changes
	/// those flag values.
	/// </summary>
	public enum UpdateRecordType : byte
	{
		rtModified = 0,
		rtInserted,
		rtDeleted,
		rtUnmodified
	}

	public enum ResyncModeKind : byte
	{
		rmExact = 0,
		rmCenter
	}

	/// <summary>
	/// This has the same ref contract as LoginCredentialsHandler, plus NameReadOnly passed in by
	/// value for the handler to read.
	/// </summary>
	public delegate bool LoginCredentialsReadOnlyHandler(string ADatabaseName, ref string AUserName, ref string APassword, bool NameReadOnly);
	public delegate bool CredentialsRequestHandler(ref string AUserName, ref string APassword);
	public delegate void RecordIndexHandler(int CurIndex);
	public delegate bool SessionHandler(IDBSession ASession);

	/// <summary>
	/// Bit 0 is ftBCD itself (1UL &lt;&lt; 0 = 1), and every other member sits at its distance from
	/// ftBCD. So a field type must be offset by ftBCD's ordinal before it is tested here, and types
	/// ordered before ftBCD have no bit.
	/// </summary>
	[Serializable, Flags, TSetElementType(typeof(TFieldType))]
	public enum FieldTypeMask : ulong
	{
		ftBCD = 1UL << ((int)TFieldType.ftBCD - (int)TFieldType.ftBCD),
		ftDate = 1UL << ((int)TFieldType.ftDate - (int)TFieldType.ftBCD),
		ftTime = 1UL << ((int)TFieldType.ftTime - (int)TFieldType.ftBCD),
		ftDateTime = 1UL << ((int)TFieldType.ftDateTime - (int)TFieldType.ftBCD),
		ftBytes = 1UL << ((int)TFieldType.ftBytes - (int)TFieldType.ftBCD),
		ftVarBytes = 1UL << ((int)TFieldType.ftVarBytes - (int)TFieldType.ftBCD),
		ftAutoInc = 1UL << ((int)TFieldType.ftAutoInc - (int)TFieldType.ftBCD),
		ftBlob = 1UL << ((int)TFieldType.ftBlob - (int)TFieldType.ftBCD),
		ftMemo = 1UL << ((int)TFieldType.ftMemo - (int)TFieldType.ftBCD),
		ftGraphic = 1UL << ((int)TFieldType.ftGraphic - (int)TFieldType.ftBCD),
		ftFmtMemo = 1UL << ((int)TFieldType.ftFmtMemo - (int)TFieldType.ftBCD),
		ftParadoxOle = 1UL << ((int)TFieldType.ftParadoxOle - (int)TFieldType.ftBCD),
		ftDBaseOle = 1UL << ((int)TFieldType.ftDBaseOle - (int)TFieldType.ftBCD),
		ftTypedBinary = 1UL << ((int)TFieldType.ftTypedBinary - (int)TFieldType.ftBCD),
		ftCursor = 1UL << ((int)TFieldType.ftCursor - (int)TFieldType.ftBCD),
		ftFixedChar = 1UL << ((int)TFieldType.ftFixedChar - (int)TFieldType.ftBCD),
		ftWideString = 1UL << ((int)TFieldType.ftWideString - (int)TFieldType.ftBCD),
		ftLargeint = 1UL << ((int)TFieldType.ftLargeint - (int)TFieldType.ftBCD),
		ftADT = 1UL << ((int)TFieldType.ftADT - (int)TFieldType.ftBCD),
		ftArray = 1UL << ((int)TFieldType.ftArray - (int)TFieldType.ftBCD),
		ftReference = 1UL << ((int)TFieldType.ftReference - (int)TFieldType.ftBCD),
		ftDataSet = 1UL << ((int)TFieldType.ftDataSet - (int)TFieldType.ftBCD),
		ftOraBlob = 1UL << ((int)TFieldType.ftOraBlob - (int)TFieldType.ftBCD),
		ftOraClob = 1UL << ((int)TFieldType.ftOraClob - (int)TFieldType.ftBCD),
		ftVariant = 1UL << ((int)TFieldType.ftVariant - (int)TFieldType.ftBCD),
		ftInterface = 1UL << ((int)TFieldType.ftInterface - (int)TFieldType.ftBCD),
		ftIDispatch = 1UL << ((int)TFieldType.ftIDispatch - (int)TFieldType.ftBCD),
		ftGuid = 1UL << ((int)TFieldType.ftGuid - (int)TFieldType.ftBCD),
		ftTimeStamp = 1UL << ((int)TFieldType.ftTimeStamp - (int)TFieldType.ftBCD),
		ftFMTBcd = 1UL << ((int)TFieldType.ftFMTBcd - (int)TFieldType.ftBCD)
	}

	/// <summary>
	/// Raw TFieldType ordinals are the bit positions here, so ftUnknown is 1 and 1UL &lt;&lt;
	/// (int)t tests a listed type t directly; ulong leaves room for ordinals 0 to 63.
	/// </summary>
	[Serializable, Flags, TSetElementType(typeof(TFieldType))]
	public enum FieldTypeSet : ulong
	{
		ftUnknown = 1UL << (int)TFieldType.ftUnknown,
		ftString = 1UL << (int)TFieldType.ftString,
		ftSmallint = 1UL << (int)TFieldType.ftSmallint,
		ftInteger = 1UL << (int)TFieldType.ftInteger,
		ftWord = 1UL << (int)TFieldType.ftWord,
		ftBoolean = 1UL << (int)TFieldType.ftBoolean,
		ftFloat = 1UL << (int)TFieldType.ftFloat,
		ftCurrency = 1UL << (int)TFieldType.ftCurrency,
		ftBCD = 1UL << (int)TFieldType.ftBCD,
		ftDate = 1UL << (int)TFieldType.ftDate,
		ftTime = 1UL << (int)TFieldType.ftTime,
		ftDateTime = 1UL << (int)TFieldType.ftDateTime,
		ftBytes = 1UL << (int)TFieldType.ftBytes,
		ftVarBytes = 1UL << (int)TFieldType.ftVarBytes,
		ftAutoInc = 1UL << (int)TFieldType.ftAutoInc,
		ftBlob = 1UL << (int)TFieldType.ftBlob,
		ftMemo = 1UL << (int)TFieldType.ftMemo,
		ftGraphic = 1UL << (int)TFieldType.ftGraphic,
		ftFmtMemo = 1UL << (int)TFieldType.ftFmtMemo,
		ftParadoxOle = 1UL << (int)TFieldType.ftParadoxOle,
		ftDBaseOle = 1UL << (int)TFieldType.ftDBaseOle,
		ftTypedBinary = 1UL << (int)TFieldType.ftTypedBinary,
		ftCursor = 1UL << (int)TFieldType.ftCursor,
		ftFixedChar = 1UL << (int)TFieldType.ftFixedChar,
		ftWideString = 1UL << (int)TFieldType.ftWideString,
		ftLargeint = 1UL << (int)TFieldType.ftLargeint,
		ftADT = 1UL << (int)TFieldType.ftADT,
		ftArray = 1UL << (int)TFieldType.ftArray,
		ftReference = 1UL << (int)TFieldType.ftReference,
		ftDataSet = 1UL << (int)TFieldType.ftDataSet,
		ftOraBlob = 1UL << (int)TFieldType.ftOraBlob,
		ftOraClob = 1UL << (int)TFieldType.ftOraClob,
		ftVariant = 1UL << (int)TFieldType.ftVariant,
		ftInterface = 1UL << (int)TFieldType.ftInterface,
		ftIDispatch = 1UL << (int)TFieldType.ftIDispatch,
		ftGuid = 1UL << (int)TFieldType.ftGuid,
		ftTimeStamp = 1UL << (int)TFieldType.ftTimeStamp,
		ftFMTBcd = 1UL << (int)TFieldType.ftFMTBcd
	}

	/// <summary>
	/// The byte width stops this set at dsNewValue (ordinal 7, bit 128), so states from dsOldValue
	/// onward need ExtendedDataSetStateSet.
	/// </summary>
	[Serializable, Flags, TSetElementType(typeof(TDataSetState))]
	public enum DataSetStateSet : byte
	{
		dsInactive = 1<<(int)TDataSetState.dsInactive,
		dsBrowse = 1<<(int)TDataSetState.dsBrowse,
		dsEdit = 1<<(int)TDataSetState.dsEdit,
		dsInsert = 1<<(int)TDataSetState.dsInsert,
		dsSetKey = 1<<(int)TDataSetState.dsSetKey,
		dsCalcFields = 1<<(int)TDataSetState.dsCalcFields,
		dsFilter = 1<<(int)TDataSetState.dsFilter,
		dsNewValue = 1<<(int)TDataSetState.dsNewValue
	}

	/// <summary>
	/// The first eight states have the same bits as DataSetStateSet, and the set extends to
	/// dsOpening = 1 &lt;&lt; 12 = 4096, so a DataSetStateSet value widens to this type with its
	/// bits unchanged.
	/// </summary>
	[Serializable, Flags, TSetElementType(typeof(TDataSetState))]
	public enum ExtendedDataSetStateSet : ushort
	{
		dsInactive = 1<<(int)TDataSetState.dsInactive,
		dsBrowse = 1<<(int)TDataSetState.dsBrowse,
		dsEdit = 1<<(int)TDataSetState.dsEdit,
		dsInsert = 1<<(int)TDataSetState.dsInsert,
		dsSetKey = 1<<(int)TDataSetState.dsSetKey,
		dsCalcFields = 1<<(int)TDataSetState.dsCalcFields,
		dsFilter = 1<<(int)TDataSetState.dsFilter,
		dsNewValue = 1<<(int)TDataSetState.dsNewValue,
		dsOldValue = 1<<(int)TDataSetState.dsOldValue,
		dsCurValue = 1<<(int)TDataSetState.dsCurValue,
		dsBlockRead = 1<<(int)TDataSetState.dsBlockRead,
		dsInternalCalc = 1<<(int)TDataSetState.dsInternalCalc,
		dsOpening = 1<<(int)TDataSetState.dsOpening
	}

	/// <summary>
	/// The bits are offsets from ftWideString, so ftWideString is 1, and to fit in a byte each
	/// listed type must lie within seven positions after it.
	/// </summary>
	[Serializable, Flags, TSetElementType(typeof(TFieldType))]
	public enum LobFieldTypeSet : byte
	{
		ftWideString = 1<<((int)TFieldType.ftWideString-(int)TFieldType.ftWideString),
		ftLargeint = 1<<((int)TFieldType.ftLargeint-(int)TFieldType.ftWideString),
		ftADT = 1<<((int)TFieldType.ftADT-(int)TFieldType.ftWideString),
		ftArray = 1<<((int)TFieldType.ftArray-(int)TFieldType.ftWideString),
		ftReference = 1<<((int)TFieldType.ftReference-(int)TFieldType.ftWideString),
		ftDataSet = 1<<((int)TFieldType.ftDataSet-(int)TFieldType.ftWideString),
		ftOraBlob = 1<<((int)TFieldType.ftOraBlob-(int)TFieldType.ftWideString),
		ftOraClob = 1<<((int)TFieldType.ftOraClob-(int)TFieldType.ftWideString)
	}

	/// <summary>
	/// LayoutKind.Auto lets the runtime arrange the fields, which rules out marshaling these
	/// structs to unmanaged code.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct FilerContext
	{
		public TFiler Filer;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct StreamFilerContext
	{
		public TFiler Filer;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct BindingState
	{
		public bool Binding;
	}

	/// <summary>
	/// This pairs a TDataEvent with an untyped Info object, and nothing here checks that Info suits
	/// the event.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct DataEventBinding
	{
		public System.Object Info;
		public TDataEvent Event;
	}

	/// <summary>
	/// These are two plain strings with no constructor, so a default instance has both set to null.
	/// </summary>
	[StructLayout(LayoutKind.Auto)]
	internal struct NameValueChange
	{
		public string OldName;
		public string Value;
	}

	public interface IDBApplication
	{
		void ProcessMessages();
	}

	/// <summary>
	/// Passwords are added one at a time and removed one at a time or all at once, and [In] marks
	/// each string parameter as input-only for marshaling.
	/// </summary>
	public interface IDBSession
	{
		void AddPassword([In] string APassword);
		void RemovePassword([In] string APassword);
		void RemoveAllPasswords();
	}

	public interface IProviderSupport
	{
		/// <summary>
		/// Together with PSStartTransaction and PSInTransaction, this covers a transaction's start,
		/// query and end, and Commit is its only input.
		/// </summary>
		void PSEndTransaction(bool Commit);
		void PSExecute();
		/// <summary>
		/// ResultSet is ref, so an implementation can assign an object that the caller receives
		/// along with the int result.
		/// </summary>
		int PSExecuteStatement([In] string ASQL, TParams AParams, ref System.Object ResultSet);
		void PSGetAttributes(TList List);
		TIndexDef PSGetDefaultOrder();
		string PSGetKeyFields();
		TParams PSGetParams();
		string PSGetQuoteChar();
		string PSGetTableName();
		EUpdateError PSGetUpdateException(System.Exception E, EUpdateError Prev);
		bool PSInTransaction();
		bool PSIsSQLBased();
		bool PSIsSQLSupported();
		void PSReset();
		void PSSetParams(TParams AParams);
		void PSSetCommandText([In] string CommandText);
		void PSStartTransaction();
	}
}
