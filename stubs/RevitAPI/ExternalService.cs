// Plain stand-in of the CAD host's API for running the add-in here; the host itself is not rebuilt.
using System;
using System.Collections.Generic;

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

    /// <summary>A service of the host and the servers registered for it; the active one does the work.</summary>
    public class ExternalService
    {
        private readonly List<IExternalServer> m_servers = new List<IExternalServer>();

        internal ExternalService(ExternalServiceId id) { ServiceId = id; }

        public ExternalServiceId ServiceId { get; }

        public Guid ActiveServerId { get; private set; }

        /// <summary>Registers a server; the first one registered becomes active.</summary>
        public bool AddServer(IExternalServer server)
        {
            if (server == null || !server.GetServiceId().Equals(ServiceId) || GetServer(server.GetServerId()) != null)
                return false;
            m_servers.Add(server);
            if (m_servers.Count == 1)
                ActiveServerId = server.GetServerId();
            return true;
        }

        public IList<Guid> GetRegisteredServerIds() => m_servers.ConvertAll(s => s.GetServerId());

        public IExternalServer GetServer(Guid serverId) => m_servers.Find(s => s.GetServerId() == serverId);

        public IExternalServer GetActiveServer() => GetServer(ActiveServerId);

        /// <summary>
        /// What the host does to export through this service: the active exporter validates the
        /// options and, when it accepts them, exports. False when they were refused.
        /// </summary>
        public bool Export(Document document, string folder, string name, PelvotorExportOptions options, ref string exceptionMessage)
        {
            IPelvotorExporter exporter = (IPelvotorExporter)GetActiveServer();
            if (!exporter.ValidateExportOptions(document, folder, name, options, ref exceptionMessage))
                return false;
            exporter.Export(document, folder, name, options);
            return true;
        }
    }

    public static class ExternalServiceRegistry
    {
        private static readonly Dictionary<ExternalServiceId, ExternalService> s_services = new Dictionary<ExternalServiceId, ExternalService>();

        public static ExternalService GetService(ExternalServiceId serviceId)
        {
            if (!s_services.TryGetValue(serviceId, out ExternalService service))
                s_services.Add(serviceId, service = new ExternalService(serviceId));
            return service;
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
