// Plain stand-in of the CAD host's API for running the add-in here; the host itself is not rebuilt.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class XYZ
    {
        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }

    /// <summary>An affine transform: origin plus three basis vectors; a new one is the identity.</summary>
    public class Transform
    {
        public XYZ Origin { get; set; } = new XYZ(0, 0, 0);
        public XYZ BasisX { get; set; } = new XYZ(1, 0, 0);
        public XYZ BasisY { get; set; } = new XYZ(0, 1, 0);
        public XYZ BasisZ { get; set; } = new XYZ(0, 0, 1);
    }

    public abstract class GeometryObject
    {
        public ElementId GraphicsStyleId { get; set; } = ElementId.InvalidElementId;
    }

    /// <summary>A collection of geometry objects with the material they are drawn with.</summary>
    public class GeometryElement : GeometryObject, IEnumerable<GeometryObject>
    {
        private readonly List<GeometryObject> m_objects = new List<GeometryObject>();

        public Material MaterialElement { get; set; }

        public void Add(GeometryObject obj) { m_objects.Add(obj); }

        public IEnumerator<GeometryObject> GetEnumerator() => m_objects.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A closed volume bounded by its faces.</summary>
    public class Solid : GeometryObject
    {
        public FaceArray Faces { get; } = new FaceArray();
    }

    /// <summary>A curve, kept as the points it is drawn through.</summary>
    public class Curve : GeometryObject
    {
        private readonly List<XYZ> m_points = new List<XYZ>();

        public Curve(IEnumerable<XYZ> points) { m_points.AddRange(points); }

        public IList<XYZ> Tessellate() => new List<XYZ>(m_points);
    }

    /// <summary>A symbol's geometry placed by a transform.</summary>
    public class GeometryInstance : GeometryObject
    {
        private readonly GeometryElement m_symbolGeometry;

        public GeometryInstance() : this(new GeometryElement(), new Transform()) { }
        public GeometryInstance(GeometryElement symbolGeometry, Transform transform)
        {
            m_symbolGeometry = symbolGeometry ?? new GeometryElement();
            Transform = transform ?? new Transform();
        }

        public Transform Transform { get; }

        /// <summary>The symbol's geometry in the symbol's own coordinates.</summary>
        public GeometryElement GetSymbolGeometry() => m_symbolGeometry;
    }

    public class Point : GeometryObject { }

    public class PolyLine : GeometryObject
    {
        private readonly List<XYZ> m_coordinates = new List<XYZ>();

        public PolyLine() { }
        public PolyLine(IEnumerable<XYZ> coordinates) { m_coordinates.AddRange(coordinates); }

        public IList<XYZ> GetCoordinates() => new List<XYZ>(m_coordinates);
    }

    /// <summary>A face of a solid, with the triangles it is drawn with.</summary>
    public class Face : GeometryObject
    {
        private readonly Mesh m_triangulation;

        public Face(Mesh triangulation) { m_triangulation = triangulation ?? new Mesh(); }

        public Mesh Triangulate() => m_triangulation;

        public ElementId MaterialElementId { get; set; } = ElementId.InvalidElementId;
    }

    public class FaceArray : IEnumerable<Face>
    {
        private readonly List<Face> m_faces = new List<Face>();

        public int Size => m_faces.Count;

        public void Append(Face face) { m_faces.Add(face); }

        public IEnumerator<Face> GetEnumerator() => m_faces.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class MeshTriangle
    {
        private readonly XYZ[] m_vertices;

        public MeshTriangle(XYZ v0, XYZ v1, XYZ v2) { m_vertices = new[] { v0, v1, v2 }; }

        public XYZ get_Vertex(int index) => m_vertices[index];
    }

    public class Mesh : GeometryObject
    {
        private readonly List<MeshTriangle> m_triangles = new List<MeshTriangle>();

        public void AddTriangle(MeshTriangle triangle) { m_triangles.Add(triangle); }

        public int NumTriangles => m_triangles.Count;
        public MeshTriangle get_Triangle(int index) => m_triangles[index];
    }
}
