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

        private XYZ Apply(XYZ v, XYZ offset) => new XYZ(
            offset.X + BasisX.X * v.X + BasisY.X * v.Y + BasisZ.X * v.Z,
            offset.Y + BasisX.Y * v.X + BasisY.Y * v.Y + BasisZ.Y * v.Z,
            offset.Z + BasisX.Z * v.X + BasisY.Z * v.Y + BasisZ.Z * v.Z);

        public XYZ OfPoint(XYZ point) => Apply(point, Origin);
        public XYZ OfVector(XYZ vector) => Apply(vector, new XYZ(0, 0, 0));

        /// <summary>this * right: applying the result equals applying right, then this.</summary>
        public Transform Multiply(Transform right) => new Transform
        {
            Origin = OfPoint(right.Origin),
            BasisX = OfVector(right.BasisX),
            BasisY = OfVector(right.BasisY),
            BasisZ = OfVector(right.BasisZ),
        };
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

    public class Solid : GeometryObject { }
    public class Curve : GeometryObject { }
    public class GeometryInstance : GeometryObject { }
    public class Point : GeometryObject { }
    public class PolyLine : GeometryObject { }
    public class Face : GeometryObject { }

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
