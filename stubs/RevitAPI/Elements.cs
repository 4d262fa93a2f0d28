// Plain stand-in of the CAD host's API for running the add-in here; the host itself is not rebuilt.
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class ImportInstance : Element { }
    public class SpatialElement : Element { }
    public class Part : Element { }

    /// <summary>An instance of a linked model, placed by its transform.</summary>
    public class RevitLinkInstance : Element
    {
        public Document LinkDocument { get; set; }
        public Transform Transform { get; set; }

        public Document GetLinkDocument() => LinkDocument;
        public Transform GetTotalTransform() => Transform;
    }
    public class View : Element
    {
        /// <summary>The ids of the elements the view shows; null when it shows the whole model.</summary>
        public ICollection<ElementId> ShownElementIds { get; set; }

        public bool Shows(Element element) => ShownElementIds == null || ShownElementIds.Contains(element.Id);
    }

    /// <summary>A family type: its geometry is drawn by each of its instances.</summary>
    public class FamilySymbol : ElementType { }

    public class FamilyInstance : Element
    {
        public FamilySymbol Symbol { get; set; }
        /// <summary>The room the instance stands in, or null.</summary>
        public Architecture.Room Room { get; set; }
        public Transform Transform { get; set; } = new Transform();

        public Transform GetTransform() => Transform;
    }
    /// <summary>A 3D view: where it looks from and how it projects.</summary>
    public class View3D : View
    {
        private ViewOrientation3D m_orientation;

        public bool IsPerspective { get; set; }

        /// <summary>The appearance asset of the view's rendering environment, or null when it sets none.</summary>
        public Visual.Asset EnvironmentAsset { get; set; }

        public ViewOrientation3D GetOrientation() => m_orientation;
        public void SetOrientation(ViewOrientation3D orientation) { m_orientation = orientation; }
    }

    public class ViewOrientation3D
    {
        public ViewOrientation3D(XYZ eyePosition, XYZ upDirection, XYZ forwardDirection)
        {
            EyePosition = eyePosition;
            UpDirection = upDirection;
            ForwardDirection = forwardDirection;
        }

        public XYZ EyePosition { get; }
        public XYZ UpDirection { get; }
        public XYZ ForwardDirection { get; }
    }
    public class FillPatternElement : Element { }

    public class Material : Element
    {
        public ElementId AppearanceAssetId { get; set; } = ElementId.InvalidElementId;
        public Color Color { get; set; }
        /// <summary>0 (opaque) to 100 (fully transparent).</summary>
        public int Transparency { get; set; }
        /// <summary>0 to 128.</summary>
        public int Shininess { get; set; }
    }

    /// <summary>An appearance asset as an element of the document; materials name it by AppearanceAssetId.</summary>
    public class AppearanceAssetElement : Element
    {
        public Visual.Asset RenderingAsset { get; set; }

        public Visual.Asset GetRenderingAsset() => RenderingAsset;
    }

    public class Color
    {
        public Color(byte red, byte green, byte blue) { Red = red; Green = green; Blue = blue; }

        public byte Red { get; }
        public byte Green { get; }
        public byte Blue { get; }
    }

    public class GraphicsStyle : Element
    {
        public Category GraphicsStyleCategory { get; set; }
    }

    public class AnnotationSymbol : Element { }
    public class AreaTag : Element { }
    public class BeamSystem : Element { }
    public class CurtainSystem : Element { }
    public class Dimension : Element { }
    public class SpotDimension : Dimension { }
    public class Floor : Element { }
    public class Group : Element { }
    public class ModelText : Element { }
    public class Mullion : Element { }
    public class Panel : Element { }
    public class SlabEdge : Element { }
    public class Wall : Element { }

    public class RoofBase : Element
    {
        public ElementType RoofType { get; set; }
    }

    public class TextElement : Element
    {
        public ElementType Symbol { get; set; }
    }

    public class TextNote : TextElement { }
}

namespace Autodesk.Revit.DB.Architecture
{
    public class Fascia : Element { }
    public class Gutter : Element { }
    public class RoomTag : Element { }
    public class Room : SpatialElement { }
}

namespace Autodesk.Revit.DB.Structure
{
    public class AreaReinforcement : Element { }
    public class PathReinforcement : Element { }
    public class Truss : Element { }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public class SpaceTag : Element { }
}
