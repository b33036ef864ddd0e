using System.Runtime.CompilerServices;
using Borland.Delphi;
namespace ecAutoReplace
{
//Events
public delegate void TOnAutoReplaceEvent(string AWord, string AReplace, ref bool Accept);

}
