/*
 * Enumerations for datasets, fields, blobs, indexes, parameters, updates and dataset events, with
 * a Flags enum for most of them that serves as a set. Each set member is 1 shifted by the ordinal
 * of the matching single-value enum, so element e is tested with the bit 1 << (int)e. Each set's
 * backing type must be wide enough for its largest bit. TBlobType reuses TFieldType values
 * directly. TResyncMode and TUpdateRecordTypes take their bit positions from ResyncModeKind and
 * UpdateRecordType in the same namespace.
 */
using System;
using Borland.Delphi.System;

namespace Borland.Vcl.Db
{
	public enum TAutoRefreshFlag : byte
	{
		arNone = 0,
		arAutoInc,
		arDefault
	}

	public enum TBlobStreamMode : byte
	{
		bmRead = 0,
		bmWrite,
		bmReadWrite
	}

	/// <summary>
	/// Each member is the TFieldType value cast to byte, so casting a TBlobType to TFieldType gives
	/// the same-named field type, and these values cast back the other way just as well.
	/// </summary>
	[TSubrangeAttribute, TUnsignedSubrange(15u, 31u, typeof(TFieldType))]
	public enum TBlobType : byte
	{
		ftBlob = (byte)TFieldType.ftBlob,
		ftMemo = (byte)TFieldType.ftMemo,
		ftGraphic = (byte)TFieldType.ftGraphic,
		ftFmtMemo = (byte)TFieldType.ftFmtMemo,
		ftParadoxOle = (byte)TFieldType.ftParadoxOle,
		ftDBaseOle = (byte)TFieldType.ftDBaseOle,
		ftTypedBinary = (byte)TFieldType.ftTypedBinary,
		ftCursor = (byte)TFieldType.ftCursor,
		ftFixedChar = (byte)TFieldType.ftFixedChar,
		ftWideString = (byte)TFieldType.ftWideString,
		ftLargeint = (byte)TFieldType.ftLargeint,
		ftADT = (byte)TFieldType.ftADT,
		ftArray = (byte)TFieldType.ftArray,
		ftReference = (byte)TFieldType.ftReference,
		ftDataSet = (byte)TFieldType.ftDataSet,
		ftOraBlob = (byte)TFieldType.ftOraBlob,
		ftOraClob = (byte)TFieldType.ftOraClob
	}

	public enum TBookmarkFlag : byte
	{
		bfCurrent = 0,
		bfBOF,
		bfEOF,
		bfInserted
	}

	public delegate void TConnectChangeEvent(System.Object Sender, bool Connecting);

	public enum TDBScreenCursor : byte
	{
		dcrDefault = 0,
		dcrHourGlass,
		dcrSQLWait,
		dcrOther
	}

	public enum TDataAction : byte
	{
		daFail = 0,
		daAbort,
		daRetry
	}

	/// <summary>
	/// Each event's value is its position, from deFieldChange = 0 to deDisabledStateChange = 14.
	/// </summary>
	public enum TDataEvent : byte
	{
		deFieldChange = 0,			// field of current record has changed
		deRecordChange,				// current record has changed
		deDataSetChange,			// switch to another record
		deDataSetScroll,			// scroll to another record
		deLayoutChange,				// field layouts have changed
		deUpdateRecord,				// an update is being posted
		deUpdateState,				// dataset state has changed
		deCheckBrowseMode,			// attempting an update
		dePropertyChange,			// dataset has changed
		deFieldListChange,			// field list changed (set fields)
		deFocusControl,				// focus transfered from a data-aware control to the data set
		deParentScroll,				// parent scrolled to another record (for detail datasets)
		deConnectChange,			// connected or disconnected
		deReconcileError,			// A reconcile error dialog has been closed down
		deDisabledStateChange		// enabled = false has toggled
	}

	public delegate void TDataOperation();

	/// <summary>
	/// Ordinals run from dsInactive = 0 to dsOpening = 12, and DataSetStateSet and
	/// ExtendedDataSetStateSet use them as bit positions, so this order fixes their bits.
	/// </summary>
	public enum TDataSetState : byte
	{
		dsInactive = 0,
		dsBrowse,
		dsEdit,
		dsInsert,
		dsSetKey,
		dsCalcFields,
		dsFilter,
		dsNewValue,
		dsOldValue,
		dsCurValue,
		dsBlockRead,
		dsInternalCalc,
		dsOpening
	}

	public delegate void TDefUpdateMethod();

	public enum TFieldAttribute : byte
	{
		faHiddenCol = 0,
		faReadonly,
		faRequired,
		faLink,
		faUnNamed,
		faFixed
	}

	/// <summary>
	/// The six attributes give bits 1 through 32, so faReadonly | faRequired is 6.
	/// </summary>
	[Serializable, Flags, TSetElementType(typeof(TFieldAttribute))]
	public enum TFieldAttributes : byte
	{
		faHiddenCol = 1<<(int)TFieldAttribute.faHiddenCol,
		faReadonly = 1<<(int)TFieldAttribute.faReadonly,
		faRequired = 1<<(int)TFieldAttribute.faRequired,
		faLink = 1<<(int)TFieldAttribute.faLink,
		faUnNamed = 1<<(int)TFieldAttribute.faUnNamed,
		faFixed = 1<<(int)TFieldAttribute.faFixed
	}

	public enum TFieldKind : byte
	{
		fkData = 0,
		fkCalculated,
		fkLookup,
		fkInternalCalc,
		fkAggregate
	}

	/// <summary>
	/// fkData is bit 1, not 0, so a set holding only fkData differs from the empty set; fkAggregate
	/// is 16.
	/// </summary>
	[Serializable, Flags, TSetElementType(typeof(TFieldKind))]
	public enum TFieldKinds : byte
	{
		fkData = 1<<(int)TFieldKind.fkData,
		fkCalculated = 1<<(int)TFieldKind.fkCalculated,
		fkLookup = 1<<(int)TFieldKind.fkLookup,
		fkInternalCalc = 1<<(int)TFieldKind.fkInternalCalc,
		fkAggregate = 1<<(int)TFieldKind.fkAggregate
	}

	public enum TFilterOption : byte
	{
		foCaseInsensitive = 0,
		foNoPartialCompare
	}

	[Serializable, Flags, TSetElementType(typeof(TFilterOption))]
	public enum TFilterOptions : byte
	{
		foCaseInsensitive = 1<<(int)TFilterOption.foCaseInsensitive,
		foNoPartialCompare = 1<<(int)TFilterOption.foNoPartialCompare
	}

	public enum TGetMode : byte
	{
		gmCurrent = 0,
		gmNext,
		gmPrior
	}

	public enum TGetResult : byte
	{
		grOK = 0,
		grBOF,
		grEOF,
		grError
	}

	public enum TGroupPosInd : byte
	{
		gbFirst = 0,
		gbMiddle,
		gbLast
	}

	/// <summary>
	/// gbFirst, gbMiddle and gbLast are 1, 2 and 4, so any combination fits in the low three bits,
	/// for example gbFirst | gbLast = 5.
	/// </summary>
	[Serializable, Flags, TSetElementType(typeof(TGroupPosInd))]
	public enum TGroupPosInds : byte
	{
		gbFirst = 1<<(int)TGroupPosInd.gbFirst,
		gbMiddle = 1<<(int)TGroupPosInd.gbMiddle,
		gbLast = 1<<(int)TGroupPosInd.gbLast
	}

	public enum TIndexOption : byte
	{
		ixPrimary = 0,
		ixUnique,
		ixDescending,
		ixCaseInsensitive,
		ixExpression,
		ixNonMaintained
	}

	/// <summary>
	/// ixPrimary | ixUnique is 3, and ixNonMaintained, at ordinal 5, is 32.
	/// </summary>
	[Serializable, Flags, TSetElementType(typeof(TIndexOption))]
	public enum TIndexOptions : byte
	{
		ixPrimary = 1<<(int)TIndexOption.ixPrimary,
		ixUnique = 1<<(int)TIndexOption.ixUnique,
		ixDescending = 1<<(int)TIndexOption.ixDescending,
		ixCaseInsensitive = 1<<(int)TIndexOption.ixCaseInsensitive,
		ixExpression = 1<<(int)TIndexOption.ixExpression,
		ixNonMaintained = 1<<(int)TIndexOption.ixNonMaintained
	}

	public enum TLocateOption : byte
	{
		loCaseInsensitive = 0,
		loPartialKey
	}

	[Serializable, Flags, TSetElementType(typeof(TLocateOption))]
	public enum TLocateOptions : byte
	{
		loCaseInsensitive = 1<<(int)TLocateOption.loCaseInsensitive,
		loPartialKey = 1<<(int)TLocateOption.loPartialKey
	}

	/// <summary>
	/// Username and Password are passed by value, so a handler cannot pass changed credentials back
	/// through them, unlike the ref parameters of LoginCredentialsHandler.
	/// </summary>
	public delegate void TLoginEvent(System.Object Sender, String Username, String Password);

	public enum TParamType : byte
	{
		ptUnknown = 0,
		ptInput,
		ptOutput,
		ptInputOutput,
		ptResult
	}

	/// <summary>
	/// ptUnknown maps to bit 1, so the empty set (0) and a set holding only ptUnknown are different
	/// values; ptResult is 16.
	/// </summary>
	[Serializable, Flags, TSetElementType(typeof(TParamType))]
	public enum TParamTypes : byte
	{
		ptUnknown = 1<<(int)TParamType.ptUnknown,
		ptInput = 1<<(int)TParamType.ptInput,
		ptOutput = 1<<(int)TParamType.ptOutput,
		ptInputOutput = 1<<(int)TParamType.ptInputOutput,
		ptResult = 1<<(int)TParamType.ptResult
	}

	public enum TProviderFlag : byte
	{
		pfInUpdate = 0,
		pfInWhere,
		pfInKey,
		pfHidden
	}

	/// <summary>
	/// The four flags are 1, 2, 4 and 8, so pfInWhere | pfInKey is 6.
	/// </summary>
	[Serializable, Flags, TSetElementType(typeof(TProviderFlag))]
	public enum TProviderFlags : byte
	{
		pfInUpdate = 1<<(int)TProviderFlag.pfInUpdate,
		pfInWhere = 1<<(int)TProviderFlag.pfInWhere,
		pfInKey = 1<<(int)TProviderFlag.pfInKey,
		pfHidden = 1<<(int)TProviderFlag.pfHidden
	}

	[Serializable, Flags]
	public enum TResyncMode : byte
	{
		/// <summary>
		/// rmExact = 1 &lt;&lt; 0 = 1 and rmCenter = 1 &lt;&lt; 1 = 2, so both together give 3.
		/// </summary>
		rmExact = 1<<(int)ResyncModeKind.rmExact,
		rmCenter = 1<<(int)ResyncModeKind.rmCenter
	}

	public enum TUpdateAction : byte
	{
		uaFail = 0,
		uaAbort,
		uaSkip,
		uaRetry,
		uaApplied
	}

	public enum TUpdateKind : byte
	{
		ukModify = 0,
		ukInsert,
		ukDelete
	}

	public enum TUpdateMode : byte
	{
		upWhereAll = 0,
		upWhereChanged,
		upWhereKeyOnly
	}

	[Serializable, Flags]
	public enum TUpdateRecordTypes : byte
	{
		/// <summary>
		/// The bits follow UpdateRecordType ordinals: rtModified 1, rtInserted 2, rtDeleted 4 and
		/// rtUnmodified 8, so all four together are 15.
		/// </summary>
		rtModified = 1<<(int)UpdateRecordType.rtModified,
		rtInserted = 1<<(int)UpdateRecordType.rtInserted,
		rtDeleted = 1<<(int)UpdateRecordType.rtDeleted,
		rtUnmodified = 1<<(int)UpdateRecordType.rtUnmodified
	}

	public enum TUpdateStatus : byte
	{
		usUnmodified = 0,
		usModified,
		usInserted,
		usDeleted
	}

	[Serializable, Flags, TSetElementType(typeof(TUpdateStatus))]
	public enum TUpdateStatusSet : byte
	{
		/// <summary>
		/// usUnmodified is bit 1, so the empty set (0) is not the same as a set holding only
		/// usUnmodified; usDeleted is 8.
		/// </summary>
		usUnmodified = 1<<(int)TUpdateStatus.usUnmodified,
		usModified = 1<<(int)TUpdateStatus.usModified,
		usInserted = 1<<(int)TUpdateStatus.usInserted,
		usDeleted = 1<<(int)TUpdateStatus.usDeleted
	}
}
