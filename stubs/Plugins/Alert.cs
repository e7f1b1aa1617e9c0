// Stand-in for PaperPlaneTools' Alert (native alert plug-in): the class only, as IAlertPlatformAdapter.Show(Alert) names it.
namespace PaperPlaneTools
{
    /// <summary>A native alert dialog; nothing in the game builds or reads one.</summary>
    public class Alert
    {
    }
}
