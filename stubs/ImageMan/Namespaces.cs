/*
 * Stand-in for the commercial DTI.ImageMan imaging library: namespaces that the map excerpt tool
 * imports but takes nothing from. A namespace reaches a referencing assembly only through a type
 * in it, so each holds one internal, empty marker.
 */
namespace DTI.ImageMan.Codecs
{
    /// <summary>
    /// Keeps the namespace in the assembly.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace DTI.ImageMan.Codecs.Tiff
{
    /// <summary>
    /// Keeps the namespace in the assembly.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace DTI.ImageMan.Serialization
{
    /// <summary>
    /// Keeps the namespace in the assembly.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}

namespace DTI.ImageMan.Core
{
    /// <summary>
    /// Keeps the namespace in the assembly.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}
