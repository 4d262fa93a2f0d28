// Plain stand-in of the CAD host's API for running the add-in here; the host itself is not rebuilt.
namespace Autodesk.Revit.Exceptions
{
    public class InternalException : System.Exception { }

    public class ArgumentException : System.ArgumentException { }
}
