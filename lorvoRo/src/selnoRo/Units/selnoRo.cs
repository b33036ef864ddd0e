/*
 * The static constructor calls InitPopupCtrlUnit once. PopupCtrlRefs declares static fields for
 * the popup listbox, the code template options and several autocomplete event types, plus an
 * IntPtr.
 */
using System;
using ixteLio;

namespace selnoRo.Units;

public sealed class selnoRo
{
    static selnoRo()
    {
        InitPopupCtrlUnit();
    }

    public static void InitPopupCtrlUnit()
    {
    }

    private sealed class PopupCtrlRefs
    {
        public static TecPopupListbox TecPopupListbox;

        /// <summary>
        /// PWndProc is an IntPtr rather than a delegate type, so it holds a raw pointer value.
        /// </summary>
        public static IntPtr PWndProc;

        public static TCodeTemplateOptions TCodeTemplateOptions;

        public static TGetAutoCompleteList TGetAutoCompleteList;

        public static TBeforeAutoComplete TBeforeAutoComplete;

        public static TAfterAutoComplete TAfterAutoComplete;

        public static TAutoCompleteSort TAutoCompleteSort;

        public static TDefineStartPosition TDefineStartPosition;

        public static TGetParamsEvent TGetParamsEvent;
    }
}
