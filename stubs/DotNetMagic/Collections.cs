// Stand-in for Crownwood.DotNetMagic.Collections: the page list of a tab control.
using System.Collections.Generic;
using Crownwood.DotNetMagic.Controls;

namespace Crownwood.DotNetMagic.Collections
{
    public class TabPageCollection : List<TabPage>
    {
    }
}
