/*
 * Style combo options, as a positional enum and a Flags enum where each option's bit is 1 shifted
 * by its position.
 */
using System;
using System.Windows.Forms;
using ixteLio;

namespace ecStylesCombo
{
public enum UserStyleComboOption : byte
{ uscoIncludeLexer, uscoIncludeUser, uscoNoEdit, uscoAutoWidth, uscoStyledItems }

[Flags, Serializable]
public enum TUserStyleComboOptions : byte
{ uscoIncludeLexer = 1, uscoIncludeUser = 2, uscoNoEdit = 4, uscoAutoWidth = 8, uscoStyledItems = 16 }
}
