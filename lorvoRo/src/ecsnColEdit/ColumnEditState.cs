/*
 * Internal struct carrying one enable flag for column editing.
 */
using System.Windows.Forms;
using ixteLio;
using evriLin;

namespace ecsnColEdit
{
internal struct ColumnEditState
{
    public bool enable;
}
}
