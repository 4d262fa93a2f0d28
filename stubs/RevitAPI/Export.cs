// Plain stand-in of the CAD host's API for running the add-in here; the host itself is not rebuilt.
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

    public class LightNode { }
    public class RPCNode { }
    public class CurveNode { }
    public class PolylineNode { }
    public class PointNode { }
    public class TextNode { }
}
