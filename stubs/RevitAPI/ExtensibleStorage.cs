// Plain stand-in of the CAD host's API for running the add-in here; the host itself is not rebuilt.
// The add-in only imports this namespace; it names no type from it.
namespace Autodesk.Revit.DB.ExtensibleStorage
{
    internal static class NamespaceMarker { }
}
