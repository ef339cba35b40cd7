// Stand-in for Crownwood.DotNetMagic.Forms: DotNetMagicForm is a plain WinForms Form that keeps
// the visual style its callers set.
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Forms
{
    public class DotNetMagicForm : Form
    {
        public VisualStyle Style { get; set; }
    }
}
