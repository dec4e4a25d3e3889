// Stands in for the UnityEngine.UIElements namespace: src only imports it, so a namespace marker is all it needs.
namespace UnityEngine.UIElements
{
    internal static class NamespaceMarker { }
}
