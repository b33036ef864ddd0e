using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using System.Runtime.InteropServices;
using ecKeyMap;
using ixteLio;
using ixteLio.Units;
using evriLin;
using evriLin.Units;

namespace lorvoRo
{
    public partial class TCustomSyntaxMemo: TCustomControl, IecTextClient, IecSyntClient
    {
    }
}
