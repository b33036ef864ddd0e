/*
 * Internal struct carrying a single bool Flag for style editing.
 */
using System.Windows.Forms;
using lorvoRo;
using ixteLio;
using ecStylesCombo;
using ecSyntGramma;
using ecZRegExpr;

namespace ecsnStyleEdit
{
internal struct StyleEditState
{
    public bool Flag;
}
}
