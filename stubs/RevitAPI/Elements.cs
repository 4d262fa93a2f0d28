// Plain stand-in of the CAD host's API for running the add-in here; the host itself is not rebuilt.
namespace Autodesk.Revit.DB
{
    public class ImportInstance : Element { }
    public class Part : Element { }
    public class View : Element { }
    public class View3D : View { }
    public class FillPatternElement : Element { }

    public class Material : Element
    {
        public ElementId AppearanceAssetId { get; set; } = ElementId.InvalidElementId;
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
