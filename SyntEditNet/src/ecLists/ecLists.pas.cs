/*
 * Declares TCompareProc, a comparison callback taking a list, an item index and a key.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl.Classes;
namespace ecLists
{
public delegate int TCompareProc(TList List, int Index, int Key);

}
