// Stand-in for Crownwood.DotNetMagic.Common: the visual style names the program picks.
namespace Crownwood.DotNetMagic.Common
{
    public enum VisualStyle
    {
        Office2003,
        Office2007,
        Office2007Blue,
        Office2007Silver,
        IDE,
        IDE2005,
        Plain
    }
}
