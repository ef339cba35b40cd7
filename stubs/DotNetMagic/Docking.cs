// Stand-in for Crownwood.DotNetMagic.Docking: the docking manager of a host form.
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Docking
{
    public class DockingManager
    {
        public DockingManager(ContainerControl container, VisualStyle style)
        {
            Container = container;
            Style = style;
        }

        public ContainerControl Container { get; private set; }

        public VisualStyle Style { get; set; }
    }
}
