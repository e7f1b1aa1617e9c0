// Stand-in for NodeCanvas (behaviour-tree plug-in): only the namespace NodeCanvas.Framework, which TreeCameraMove imports without using.
namespace NodeCanvas.Framework
{
    /// <summary>Placeholder so that the namespace exists.</summary>
    internal static class NamespacePlaceholder
    {
    }
}
