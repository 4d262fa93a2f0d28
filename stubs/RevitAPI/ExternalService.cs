// Plain stand-in of the CAD host's API for running the add-in here; the host itself is not rebuilt.
using System;

namespace Autodesk.Revit.DB.ExternalService
{
    public class ExternalServiceId : IEquatable<ExternalServiceId>
    {
        public ExternalServiceId(Guid guid) { Guid = guid; }

        public Guid Guid { get; }

        public bool Equals(ExternalServiceId other) => !(other is null) && other.Guid == Guid;
        public override bool Equals(object obj) => Equals(obj as ExternalServiceId);
        public override int GetHashCode() => Guid.GetHashCode();
    }

    public static class ExternalServices
    {
        public static class BuiltInExternalServices
        {
            public static readonly ExternalServiceId PelvotorExporterService =
                new ExternalServiceId(new Guid("5f3c1a4e-2b7d-4e19-9a0c-6d8e2f41b735"));
        }
    }

    public interface IExternalServer
    {
        string GetDescription();
        string GetName();
        Guid GetServerId();
        ExternalServiceId GetServiceId();
        string GetVendorId();
    }

    public interface IPelvotorExporter : IExternalServer
    {
        void Export(Document document, string folder, string name, PelvotorExportOptions options);
        bool ValidateExportOptions(Document document, string folder, string name, PelvotorExportOptions options, ref string exceptionMessage);
    }
}
