// Plain stand-in of the CAD host's API for running the add-in here; the host itself is not rebuilt.
namespace Autodesk.Revit.Exceptions
{
    public class InternalException : System.Exception
    {
        public InternalException() { }
        public InternalException(string message) : base(message) { }
    }

    public class ArgumentException : System.ArgumentException
    {
        public ArgumentException() { }
        public ArgumentException(string message) : base(message) { }
    }
}
