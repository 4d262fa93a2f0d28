// Plain stand-in of the CAD host's API for running the add-in here; the host itself is not rebuilt.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public enum RenderNodeAction
    {
        Proceed,
        Skip,
    }

    /// <summary>The callbacks the host's custom-export traversal makes while it walks a model.</summary>
    public interface IModelExportContext
    {
        bool Start();
        void Finish();
        bool IsCanceled();
        void OnViewEnd(ElementId elementId);
        RenderNodeAction OnElementBegin(ElementId elementId);
        void OnElementEnd(ElementId elementId);
        RenderNodeAction OnInstanceBegin(InstanceNode node);
        void OnInstanceEnd(InstanceNode node);
        RenderNodeAction OnLinkBegin(LinkNode node);
        void OnLinkEnd(LinkNode node);
        RenderNodeAction OnFaceBegin(FaceNode node);
        void OnFaceEnd(FaceNode node);
        void OnMaterial(MaterialNode node);
        void OnLight(LightNode node);
        void OnRPC(RPCNode node);
        RenderNodeAction OnCurve(CurveNode node);
        RenderNodeAction OnPolyline(PolylineNode node);
        RenderNodeAction OnPoint(PointNode node);
        void OnText(TextNode node);
        void OnPolymesh(PolymeshTopology node);
    }

    public class InstanceNode
    {
        private readonly ElementId m_symbolId;
        private readonly Transform m_transform;

        public InstanceNode(ElementId symbolId, Transform transform) { m_symbolId = symbolId; m_transform = transform; }

        public ElementId GetSymbolId() => m_symbolId;
        public Transform GetTransform() => m_transform;
    }

    public class LinkNode
    {
        private readonly Document m_document;
        private readonly Transform m_transform;

        public LinkNode(Document document, Transform transform) { m_document = document; m_transform = transform; }

        public Document GetDocument() => m_document;
        public Transform GetTransform() => m_transform;
    }

    public class FaceNode
    {
        private readonly Face m_face;

        public FaceNode(Face face) { m_face = face; }

        public Face GetFace() => m_face;
    }

    /// <summary>The material for the faces that follow; an appearance override, when given, replaces the material's appearance.</summary>
    public class MaterialNode
    {
        private readonly Visual.Asset m_appearance;
        private readonly Visual.Asset m_appearanceOverride;

        public MaterialNode(ElementId materialId, Visual.Asset appearance, Visual.Asset appearanceOverride)
        {
            MaterialId = materialId ?? ElementId.InvalidElementId;
            m_appearance = appearance;
            m_appearanceOverride = appearanceOverride;
        }

        public ElementId MaterialId { get; }
        public bool HasOverriddenAppearance => m_appearanceOverride != null;

        public Visual.Asset GetAppearance() => m_appearance;
        public Visual.Asset GetAppearanceOverride() => m_appearanceOverride;
    }

    /// <summary>A face's triangles: indices into its points.</summary>
    public class PolymeshTopology
    {
        private readonly IList<XYZ> m_points;
        private readonly IList<PolymeshFacet> m_facets;

        public PolymeshTopology(IList<XYZ> points, IList<PolymeshFacet> facets) { m_points = points; m_facets = facets; }

        public IList<XYZ> GetPoints() => m_points;
        public IList<PolymeshFacet> GetFacets() => m_facets;
    }

    public class PolymeshFacet
    {
        public PolymeshFacet(int v1, int v2, int v3) { V1 = v1; V2 = v2; V3 = v3; }

        public int V1 { get; }
        public int V2 { get; }
        public int V3 { get; }
    }

    /// <summary>
    /// The host's custom-export traversal: Start; for each element the view shows, in id order,
    /// OnElementBegin, its geometry, OnElementEnd, with IsCanceled asked before each; OnViewEnd;
    /// Finish. A family instance's symbol geometry comes between OnInstanceBegin and
    /// OnInstanceEnd with the instance's transform, a linked model's elements between
    /// OnLinkBegin and OnLinkEnd; each face gets OnMaterial, OnFaceBegin, OnPolymesh, OnFaceEnd.
    /// </summary>
    public class CustomExporter
    {
        private readonly Document m_document;
        private readonly IModelExportContext m_context;

        public CustomExporter(Document document, IModelExportContext context) { m_document = document; m_context = context; }

        /// <summary>Exports what the view shows; without a view, the whole model.</summary>
        public void Export(View3D view)
        {
            if (!m_context.Start())
                return;
            ExportElements(m_document, view);
            if (view != null)
                m_context.OnViewEnd(view.Id);
            m_context.Finish();
        }

        private void ExportElements(Document document, View view)
        {
            List<Element> elements = new List<Element>();
            foreach (Element element in document.Elements)
                if (!(element is ElementType) && (element.Geometry != null || element is FamilyInstance || element is RevitLinkInstance) && (view == null || view.Shows(element)))
                    elements.Add(element);
            elements.Sort((a, b) => a.Id.IntegerValue.CompareTo(b.Id.IntegerValue));
            foreach (Element element in elements)
            {
                if (m_context.IsCanceled())
                    return;
                ExportElement(element);
            }
        }

        private void ExportElement(Element element)
        {
            if (m_context.OnElementBegin(element.Id) == RenderNodeAction.Proceed)
            {
                if (element is RevitLinkInstance link && link.GetLinkDocument() != null)
                {
                    LinkNode node = new LinkNode(link.GetLinkDocument(), link.GetTotalTransform());
                    if (m_context.OnLinkBegin(node) == RenderNodeAction.Proceed)
                        ExportElements(link.GetLinkDocument(), null);
                    m_context.OnLinkEnd(node);
                }
                else if (element is FamilyInstance instance && instance.Symbol != null)
                {
                    InstanceNode node = new InstanceNode(instance.Symbol.Id, instance.GetTransform());
                    if (m_context.OnInstanceBegin(node) == RenderNodeAction.Proceed)
                        ExportGeometry(instance.Symbol.Document, instance.Symbol.Geometry);
                    m_context.OnInstanceEnd(node);
                }
                ExportGeometry(element.Document, element.Geometry);
            }
            m_context.OnElementEnd(element.Id);
        }

        private void ExportGeometry(Document document, GeometryElement geometry)
        {
            if (geometry == null)
                return;
            foreach (GeometryObject obj in geometry)
            {
                if (obj is Point)
                    m_context.OnPoint(new PointNode());
                else if (obj is Solid solid)
                {
                    foreach (Face face in solid.Faces)
                    {
                        Material material = geometry.MaterialElement;
                        ElementId materialId = face.MaterialElementId != ElementId.InvalidElementId || material == null ? face.MaterialElementId : material.Id;
                        Material faceMaterial = document.GetElement(materialId) as Material;
                        Visual.Asset appearance = faceMaterial == null ? null
                            : (document.GetElement(faceMaterial.AppearanceAssetId) as AppearanceAssetElement)?.GetRenderingAsset();
                        // The stub never passes an appearance override, so HasOverriddenAppearance
                        // is always false here, whereas the host's material node can carry one.
                        m_context.OnMaterial(new MaterialNode(materialId, appearance, null));
                        FaceNode node = new FaceNode(face);
                        if (m_context.OnFaceBegin(node) == RenderNodeAction.Proceed)
                            m_context.OnPolymesh(ToPolymesh(face.Triangulate()));
                        m_context.OnFaceEnd(node);
                    }
                }
                else if (obj is Curve)
                    m_context.OnCurve(new CurveNode());
            }
        }

        /// <summary>
        /// Each triangle gets its own three points, so no two facets share an index; for example,
        /// two triangles give points 0 to 5 and facets (0,1,2) and (3,4,5). This topology also
        /// carries no normals or UVs, which the host's PolymeshTopology provides.
        /// </summary>
        private static PolymeshTopology ToPolymesh(Mesh mesh)
        {
            List<XYZ> points = new List<XYZ>();
            List<PolymeshFacet> facets = new List<PolymeshFacet>();
            for (int i = 0; i < mesh.NumTriangles; i++)
            {
                MeshTriangle triangle = mesh.get_Triangle(i);
                for (int j = 0; j < 3; j++)
                    points.Add(triangle.get_Vertex(j));
                facets.Add(new PolymeshFacet(points.Count - 3, points.Count - 2, points.Count - 1));
            }
            return new PolymeshTopology(points, facets);
        }
    }

    public class LightNode { }
    public class RPCNode { }
    /// <summary>
    /// These nodes carry no data, unlike the host's; the host's curve node, for instance, gives its
    /// curve, while OnCurve and OnPoint here get empty nodes.
    /// </summary>
    public class CurveNode { }
    public class PolylineNode { }
    public class PointNode { }
    public class TextNode { }
}
