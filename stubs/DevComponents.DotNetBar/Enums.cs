// Replacement for the enumerations of the DotNetBar control suite (DevComponents.DotNetBar), which
// no registry serves. Each holds only the values this project names.
namespace DevComponents.DotNetBar
{
    public enum eAlertAnimation
    {
        None,
        BottomToTop,
        LeftToRight,
        RightToLeft
    }

    public enum eBallonStyle
    {
        Office2007Alert
    }

    public enum eBackgroundImagePosition
    {
        BottomRight
    }

    public enum eCornerType
    {
        Square,
        Rounded
    }

    public enum eDotNetBarStyle
    {
        Office2000,
        Metro
    }

    public enum eDockSide
    {
        Document
    }
}
