/*
 * Keeps two parallel enums. UserStyleComboOption numbers the options 0 to 4, and
 * TUserStyleComboOptions gives each option the bit 1 shifted by that ordinal, so uscoAutoWidth
 * (ordinal 3) is 8.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.SysUtils;
using Borland.Vcl.Classes;
using Borland.Vcl.Messages;
using Borland.Vcl.Controls;
using Borland.Vcl.Windows;
using Borland.Vcl.Graphics;
using Borland.Vcl.Forms;
using Borland.Vcl.StdCtrls;
using ixteLio;
namespace ecStylesCombo
{
public enum UserStyleComboOption : byte
{
   uscoIncludeLexer, uscoIncludeUser, uscoNoEdit, uscoAutoWidth, uscoStyledItems
}

[Serializable]
[Flags]
public enum TUserStyleComboOptions : byte
{
   uscoIncludeLexer = 1, uscoIncludeUser = 2, uscoNoEdit = 4, uscoAutoWidth = 8, uscoStyledItems = 16
}
}
