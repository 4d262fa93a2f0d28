using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace ValvaBex
{
    public enum GroupTreeType { NORMAL, AGG_ITEM }

    public partial class GroupTree : IDisposable
    {
        /// <summary>
        /// Native handles in this tree are owned by it and released by DestroyShallow; child trees
        /// in m_groups are disposed through ReleaseContent and ClearChildren.
        /// </summary>
        protected GroupHandle m_node;
        private ElementInfo m_info;
        public List<GroupTree> m_groups;
        public List<NodeHandle> m_geoms;
        private TransformHandle m_transform;
        private PropertyAttributeHandle m_properties;
        private PropertyAttributeHandle m_ele_properties;
        private UrlAttributeHandle m_hyperlink;
        private GuidHandle m_guid;
        private bool m_add_to_level;
        private bool m_content_cleared;
        private bool m_single_item;
        private GroupTreeType m_type;
        private int m_num_primitives;
        public bool? m_childrenHaveMaterials;
        public PropertyAttributeHandle m_material_prop;
        public MaterialHandle m_material;
        public AutodeskMaterialHandle m_adsk_material;
        private List<PropertyAttributeHandle> m_sub_properties;
        private List<PropertyAttributeHandle> m_sub_ele_properties;
        private List<TypeRoomAttribute> m_room_attributes;
        /// <summary>
        /// The element whose data (parameters, id, guid, hyperlink, rooms) the group carries: set
        /// for the item group an element's own traversal makes, not for its type's groups or the
        /// composite parts.
        /// </summary>
        private Element m_element;
        /// <summary>
        /// Every handle starts null and is created lazily, so DestroyShallow can run at any point
        /// and skip the ones never made.
        /// </summary>
        public GroupTree(Element element, GroupTreeType type)
        {
            m_material_prop = (null);
            m_material = (null);
            m_adsk_material = (null);
            m_node = (null);
            m_transform = (null);
            m_hyperlink = (null);
            m_guid = (null);
            m_add_to_level = (true);
            m_content_cleared = (false);
            m_single_item = (false);
            m_type = (type);
            m_num_primitives = (0);
            m_info = (new ElementInfo(element));
            m_element = (type == GroupTreeType.AGG_ITEM && !(element is ElementType)) ? element : null;
            m_groups = (new List<GroupTree>());
            m_geoms = (new List<NodeHandle>());
        }

        private void ReleaseContent()
        {
            if (m_groups != null)
            {
                // The children are snapshotted and m_groups is nulled before they are disposed, so
                // nothing that re-enters this tree during a child's Dispose walks a list being
                // torn down.
                List<GroupTree> groups = m_groups.ToList();
                if (m_groups is IDisposable groupsDisposable)
                    groupsDisposable.Dispose();

                m_groups = null;
                foreach (GroupTree group in groups)
                {
                    group?.Dispose();
                }
            }

            if (m_geoms != null)
            {
                foreach (NodeHandle geom in m_geoms)
                {
                    geom?.Dispose();
                }
                if (m_geoms is IDisposable geomsDisposable)
                    geomsDisposable.Dispose();

                m_geoms = null;
            }

            // This runs last: by then m_groups is null, so its Clear is skipped, and only this
            // node's own handles remain to free.
            DestroyShallow();
        }

        protected virtual void Dispose(bool disposing)
        {
            ReleaseContent();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispatches on the runtime geometry type. Points only count as primitives, and any type
        /// not listed throws, so newly added Revit geometry kinds abort the export instead of being
        /// dropped silently.
        /// </summary>
        public void ParseGeometry(GeometryObject pGeom, Element elem, bool isroomgeom)
        {
            if (pGeom == null)
                return;

            if (pGeom is GeometryElement pElement)
            {
                ParseGeometryElement(pElement, elem, isroomgeom);
            }
            else if (pGeom is Solid pSolid)
            {
                ParseSolid(pSolid, elem, isroomgeom);
            }
            else if (pGeom is Curve pCurve)
            {
                ParseCurve(pCurve, elem, isroomgeom);
            }
            else if (pGeom is GeometryInstance pInstance)
            {
                ParseGeometryInstance(pInstance, elem, isroomgeom);
            }
            else if (pGeom is Mesh pMesh)
            {
                ParseMesh(pMesh, elem, isroomgeom);
            }
            else if (pGeom is Point)
            {
                ++m_num_primitives;
            }
            else if (pGeom is PolyLine pPolyLine)
            {
                ParsePolyLine(pPolyLine, elem, isroomgeom);
            }
            else
            {
                string name = pGeom.GetType().Name;
                throw new Exception("Unrecognised geometry type: " + name);
            }
        }

        private unsafe void ParseGeometryElement(GeometryElement pElement, Element element, bool isroomgeom)
        {
            // Reading MaterialElement can throw for some elements; those cases fall back to a null
            // material, which GetLcMaterial is asked to resolve.
            Material mat = null;
            try
            {
                mat = pElement.MaterialElement;
            }
            catch (NullReferenceException) { }
            catch (Autodesk.Revit.Exceptions.InternalException) { }
            List<GeometryObject> objs = new List<GeometryObject>(pElement);
            if (objs.Count == 0)
                return;

            int count = objs.Count;
            // A single child marks the group as a single item even if that child is later skipped
            // as a light source.
            m_single_item = count == 1;

            // Material handles are replaced without freeing any earlier ones, so a second call on
            // the same tree would leak the first set.
            MaterialData materialData = ExporterStates.GetStates().GetLcMaterial(mat);
            m_material = new MaterialHandle(materialData.Material());
            m_adsk_material = new AutodeskMaterialHandle(materialData.AdskMaterial());
            m_material_prop = new PropertyAttributeHandle(materialData.Properties());

            foreach (GeometryObject obj in objs)
            {
                // Objects drawn with the "Light Source" graphics style are skipped; any object
                // whose style id does not resolve to a GraphicsStyle is parsed.
                if(!(element.Document.GetElement(obj.GraphicsStyleId) is GraphicsStyle style)
                    || style.GraphicsStyleCategory.Name != "Light Source")
                    ParseGeometry(obj, element, isroomgeom);
            }
            // When every child was a bare point (for example 3 children and 3 points counted), the
            // group becomes an aggregate item.
            if(count == m_num_primitives)
                m_type = GroupTreeType.AGG_ITEM;
        }

        private void ParsePoint(Point point, Element element, bool isroomgeom)
        {
            ++m_num_primitives;
        }

        /// <summary>
        /// Emits every triangle as three vertices in Revit's internal coordinates; no transform is
        /// applied here, so the stream's transform must come from the owning group.
        /// </summary>
        private unsafe void ParseMeshCommon(Mesh mesh, LcNwcGeometryStream* stream)
        {
            Module1.LiNwcGeometryStreamBegin((LcNwcGeomStream__Handle*)(*(long*)stream), 0);

            int count = mesh.NumTriangles;
            for (int i = 0; i < count; i++)
            {
                MeshTriangle triangle = mesh.get_Triangle(i);
                for (int j = 0; j < 3; j++)
                {
                    XYZ vertex = triangle.get_Vertex(j);
                    double z = vertex.Z;
                    double y = vertex.Y;
                    double x = vertex.X;

                    Module1.LiNwcGeometryStreamTriangleVertex((LcNwcGeomStream__Handle*)(*(long*)stream), x, y, z);
                }
            }
            Module1.LiNwcGeometryStreamEnd((LcNwcGeomStream__Handle*)(*(long*)stream));
        }

        /// <summary>
        /// The tree takes its own reference to from and releases any transform it held before.
        /// </summary>
        public unsafe void SetTransform(LcNwcTransform* from)
        {
            m_transform?.Dispose();
            m_transform = new TransformHandle(from);
        }

        /// <summary>
        /// Passes the Revit transform as a 4x4 affine matrix of row vectors: the X, Y and Z basis
        /// in the first three rows and the origin in the last, so a point p maps to p * M. It is
        /// marked as reversing when the basis is mirrored (negative determinant).
        /// </summary>
        public unsafe void SetTransform(Transform transform)
        {
            XYZ[] rows = { transform.BasisX, transform.BasisY, transform.BasisZ, transform.Origin };
            double* matrix = stackalloc double[16];
            for (int i = 0; i < 4; i++)
            {
                matrix[i * 4] = rows[i].X;
                matrix[i * 4 + 1] = rows[i].Y;
                matrix[i * 4 + 2] = rows[i].Z;
                matrix[i * 4 + 3] = i == 3 ? 1.0 : 0.0;
            }
            XYZ x = transform.BasisX, y = transform.BasisY, z = transform.BasisZ;
            double determinant = x.X * (y.Y * z.Z - y.Z * z.Y) - x.Y * (y.X * z.Z - y.Z * z.X) + x.Z * (y.X * z.Y - y.Y * z.X);

            LcNwcTransform native;
            Module1.CreateAffineTransform(&native, matrix, determinant < 0.0);
            SetTransform(&native);
            Module1.ReleaseTransform(&native);
        }

        /// <summary>
        /// Makes a geometry node with an open stream, in the 16-byte block GeometryHolder owns
        /// (geometry, then stream). The tree keeps its own reference to the node in m_geoms, so the
        /// block can be closed and freed by its holder while the node stays. Room geometry is
        /// hidden.
        /// </summary>
        internal unsafe NativeGeometry* AddGeometryNode(bool hidden)
        {
            NativeGeometry* geom = (NativeGeometry*)Module1.@new(16uL);
            LcNwcGeometry* geometry = Module1.CastToGeometry(geom);
            Module1.CreateGeometry(geometry);
            Module1.SetGeometryStreamHandle(Module1.GeometryStream(geom), Module1.OpenGeometryStream(geometry));
            if (hidden)
                Module1.LiNwcNodeSetHidden((LcNwcNode__Handle*)(*(long*)geom), true);
            m_geoms.Add(new NodeHandle((NodeNative*)geom));
            return geom;
        }

        private unsafe void ParseMesh(Mesh pMesh, Element elem, bool isroomgeom)
        {
            using (GeometryHolder holder = new GeometryHolder(AddGeometryNode(isroomgeom)))
            {
                ParseMeshCommon(pMesh, holder.Stream());
                holder.Close();
            }
        }

        /// <summary>
        /// All faces of the solid go into one geometry node, each face's triangulation as its own
        /// run of triangles.
        /// </summary>
        private unsafe void ParseSolid(Solid pSolid, Element elem, bool isroomgeom)
        {
            if (pSolid.Faces.Size == 0)
                return;

            using (GeometryHolder holder = new GeometryHolder(AddGeometryNode(isroomgeom)))
            {
                foreach (Face face in pSolid.Faces)
                {
                    Mesh mesh = face.Triangulate();
                    if (mesh != null)
                        ParseMeshCommon(mesh, holder.Stream());
                }
                holder.Close();
            }
        }

        private void ParseCurve(Curve pCurve, Element elem, bool isroomgeom)
        {
            ParseLineStrip(pCurve.Tessellate(), isroomgeom);
        }

        private void ParsePolyLine(PolyLine pPolyLine, Element elem, bool isroomgeom)
        {
            ParseLineStrip(pPolyLine.GetCoordinates(), isroomgeom);
        }

        /// <summary>
        /// One line strip through the points; fewer than two points make no line.
        /// </summary>
        private unsafe void ParseLineStrip(IList<XYZ> points, bool isroomgeom)
        {
            if (points == null || points.Count < 2)
                return;

            using (GeometryHolder holder = new GeometryHolder(AddGeometryNode(isroomgeom)))
            {
                LcNwcGeometryStream* stream = holder.Stream();
                Module1.BeginGeometryStream(stream, 0);
                foreach (XYZ point in points)
                    Module1.AddLineStripVertex(stream, point.X, point.Y, point.Z);
                Module1.EndGeometryStream(stream);
                holder.Close();
            }
        }

        /// <summary>
        /// The symbol's geometry goes into a child tree carrying the instance transform, since the
        /// streams hold untransformed coordinates. A child that ends up empty is dropped.
        /// </summary>
        private void ParseGeometryInstance(GeometryInstance pInstance, Element elem, bool isroomgeom)
        {
            GroupTree child = new GroupTree(elem, GroupTreeType.NORMAL);
            child.SetTransform(pInstance.Transform);
            child.ParseGeometryElement(pInstance.GetSymbolGeometry(), elem, isroomgeom);
            if (child.m_geoms.Count > 0 || child.m_groups.Count > 0)
                m_groups.Add(child);
            else
                child.Dispose();
        }

        public void SetType(GroupTreeType type)
        {
            m_type = type;
        }

        public ElementInfo GetElementInfo()
        {
            return m_info;
        }

        /// <summary>
        /// Frees this node's handles but not the child trees themselves; m_groups is only cleared,
        /// so children must be disposed elsewhere or they keep their native handles.
        /// </summary>
        public void DestroyShallow()
        {
            m_groups?.Clear();

            m_node?.Dispose();
            m_node = null;

            m_properties?.Dispose();
            m_properties = null;

            m_ele_properties?.Dispose();
            m_ele_properties = null;

            m_hyperlink?.Dispose();
            m_hyperlink = null;

            m_guid?.Dispose();
            m_guid = null;

            m_transform?.Dispose();
            m_transform = null;

            m_material?.Dispose();
            m_material = null;

            m_material_prop?.Dispose();
            m_material_prop = null;

            m_adsk_material?.Dispose();
            m_adsk_material = null;

            if (m_sub_properties != null)
            {
                foreach (PropertyAttributeHandle item in m_sub_properties)
                {
                    item?.Dispose();
                }
                if (m_sub_properties is IDisposable disposable)
                    disposable.Dispose();

                m_sub_properties = null;
            }

            if (m_sub_ele_properties != null)
            {
                foreach (PropertyAttributeHandle sub in m_sub_ele_properties)
                {
                    sub?.Dispose();
                }
                if (m_sub_ele_properties is IDisposable disposable)
                    disposable.Dispose();

                m_sub_ele_properties = null;
            }

            if (m_room_attributes != null)
            {
                foreach (TypeRoomAttribute attrs in m_room_attributes)
                {
                    attrs.attribute?.Dispose();
                    (attrs as IDisposable)?.Dispose();
                }
                if (m_room_attributes is IDisposable disposable)
                    disposable.Dispose();

                m_room_attributes = null;
            }
        }

        /// <summary>
        /// Runs at most once per tree; later calls return at once even if andGeometry differs.
        /// </summary>
        public void ClearChildren(bool andGeometry)
        {
            if (m_content_cleared)
                return;

            m_content_cleared = true;
            if (m_groups != null)
            {
                foreach (GroupTree item in m_groups)
                {
                    // Each child goes with its own children and geometry.
                    item.Dispose();
                }
                m_groups.Clear();
            }
            if (andGeometry)
            {
                if (m_geoms != null)
                {
                    foreach (NodeHandle item in m_geoms)
                    {
                        item?.Dispose();
                    }
                    m_geoms.Clear();
                }
            }
            // With children gone the node can no longer be an aggregate item.
            if (m_type == GroupTreeType.AGG_ITEM)
            {
                m_type = GroupTreeType.NORMAL;
            }
        }

        /// <summary>
        /// Builds this tree's native group and hands it to the parent group, or to the scene when
        /// there is no parent: the element's name and public class name, the transform, the hidden
        /// flag of a hidden element, the element's data on its own group (AddElementData), the
        /// material unless every child carries its own, the geometry nodes and the child groups.
        /// A tree shared by several instances is built once and its group added to each parent. An
        /// element that is not wanted is left out.
        /// </summary>
        internal unsafe void AddToScene(SceneNative* scene, GroupHandle parent)
        {
            if (!m_info.isWanted())
                return;
            if (m_node == null)
                BuildGroup(scene);
            NodeNative* node = (NodeNative*)m_node.Instance();
            if (parent != null)
                Module1.AddNodeToGroup(parent.Instance(), Module1.GetNodeHandle(node));
            else
                Module1.AddNodeToScene(scene, Module1.GetNodeHandle(node));
        }

        private unsafe void BuildGroup(SceneNative* scene)
        {
            m_node = new GroupHandle();
            GroupNative* group = m_node.Instance();
            NodeNative* node = (NodeNative*)group;
            fixed (char* name = m_info.GetName() ?? "")
                Module1.SetNodeName(node, name);
            IntPtr internalName = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(m_info.GetApiType() ?? "");
            fixed (char* className = BuildPublicClassname() ?? "")
                Module1.SetNodeClassName(node, className, (sbyte*)internalName);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(internalName);
            // An aggregate item is one object made of its parts.
            Module1.SetGroupComposite(group, m_type == GroupTreeType.AGG_ITEM);
            Module1.AttachTransform(m_transform, m_node);
            if (m_info.isHidden())
                Module1.LiNwcNodeSetHidden(Module1.GetNodeHandle(node), true);
            if (m_element != null)
                AddElementData(node);
            Module1.AddAttributeToNode(m_properties, m_node);
            Module1.AddAttributeToNode(m_ele_properties, m_node);
            foreach (PropertyAttributeHandle sub in m_sub_properties ?? new List<PropertyAttributeHandle>())
                Module1.AddAttributeToNode(sub, m_node);
            foreach (PropertyAttributeHandle set in m_sub_ele_properties ?? new List<PropertyAttributeHandle>())
                Module1.AddAttributeToNode(set, m_node);
            foreach (TypeRoomAttribute room in m_room_attributes ?? new List<TypeRoomAttribute>())
                Module1.AddAttributeToNode(room.attribute, m_node);
            Module1.AttachUrlAttribute(m_hyperlink, m_node);
            if (m_guid != null && m_guid.IsValid())
                Module1.LiNwcNodeSetGuid(Module1.GetNodeHandle(node), Module1.GetGuidHandle(m_guid.Instance()));
            if (!ChildrenHaveMaterials())
            {
                Module1.AttachMaterial(m_material, m_node);
                Module1.AttachAutodeskMaterial(m_adsk_material, m_node);
                Module1.AddAttributeToNode(m_material_prop, m_node);
            }
            foreach (NodeHandle geom in m_geoms)
                Module1.AddNodeToGroup(group, Module1.GetNodeHandle(geom.Instance()));
            foreach (GroupTree child in m_groups)
                child.AddToScene(scene, m_node);
        }

        /// <summary>
        /// Takes the element's data from the export's caches: its parameters (the Element tab), its
        /// API fields, its type's parameters (the Revit Type tab), the sets its IFC properties were
        /// grouped into and the rooms it stands in, each as a property attribute; its URL as a hyperlink; and its guid, from its unique id. Its
        /// id goes onto the node at once as a stable id.
        /// </summary>
        private unsafe void AddElementData(NodeNative* node)
        {
            StateDictionary states = ExporterStates.GetStates();
            NwProperties properties = states.GetNwProperties(m_element);
            m_properties = new PropertyAttributeHandle(states.GetPropertyAttribute(m_element, "Element", "LcRevitData_Element", false).Instance());
            m_ele_properties = new PropertyAttributeHandle(states.GetPropertyAttribute(m_element, "Element Properties", "LcRevitData_Properties", true).Instance());
            m_sub_properties = new List<PropertyAttributeHandle>();
            Element type = properties.GetTypeElement(m_element);
            if (type != null)
                m_sub_properties.Add(new PropertyAttributeHandle(states.GetPropertyAttribute(type, "Revit Type", "LcRevitData_Type", false).Instance()));
            m_sub_ele_properties = new List<PropertyAttributeHandle>();
            foreach (string set in properties.GetPropertySets())
            {
                PropertyAttributeHandle handle = new PropertyAttributeHandle();
                Module1.SetAttributeClassName((LcNwcAttribute*)handle.Instance(), set, set);
                properties.AddSetTo(set, handle.Instance());
                m_sub_ele_properties.Add(handle);
            }
            m_room_attributes = new List<TypeRoomAttribute>();
            foreach (RoomAttributes room in states.GetRoomAttributes(m_info.GetId()) ?? new List<RoomAttributes>())
                m_room_attributes.Add(new TypeRoomAttribute { name = room.Name, attribute = new PropertyAttributeHandle(room.Attributes.Instance()) });

            string url = properties.GetURL();
            if (!string.IsNullOrEmpty(url))
            {
                LcNwcURLAttribute hyperlink;
                *(long*)&hyperlink = (long)Module1.LiNwcURLAttributeCreate();
                fixed (char* text = url)
                    Module1.LiNwcURLAttributeAddURL(Module1.GetUrlAttributeHandle(&hyperlink), text, text);
                m_hyperlink = new UrlAttributeHandle(&hyperlink);
                Module1.ReleaseUrlAttribute(&hyperlink);
            }

            // A unique id is the guid of the edit session that made the element, '-', and the
            // element's id in 8 hex digits; the element's guid is the session's with its last 8 hex
            // digits xor'ed with that id.
            string unique_id = m_element.UniqueId;
            if (!string.IsNullOrEmpty(unique_id))
            {
                uint last = Convert.ToUInt32(unique_id.Substring(28, 8), 16) ^ Convert.ToUInt32(unique_id.Substring(37), 16);
                GuidNative guid;
                fixed (char* text = unique_id.Substring(0, 28) + last.ToString("x8"))
                    *(long*)&guid = (long)Module1.LiNwcGuidCreateFromGuidString(text);
                m_guid = new GuidHandle(&guid);
                Module1.DestroyGuid(&guid);
            }

            LcNwcNat64Attribute id;
            Module1.CreateNat64Attribute(&id);
            Module1.SetAttributeClassName((LcNwcAttribute*)&id, "Element ID", "LcRevitId");
            Module1.SetNat64Value(&id, (ulong)m_info.GetId());
            Module1.SetNat64StableId(&id, true);
            Module1.AddAttributeToNode(node, Module1.GetAttributeHandle((LcNwcAttribute*)&id));
            Module1.ReleaseNat64Attribute(&id);
        }

        public bool AddToLevel()
        {
            return m_add_to_level;
        }

        public void AddToLevel(bool val)
        {
            m_add_to_level = val;
        }

        protected string BuildPublicClassname()
        {
            if (ElementInfo.GetIFC())
            {
                string ifcClass = m_info.GetIfcClass();
                string typeName = m_info.GetTypeName();
                return Module1.StrCat(ifcClass, typeName);
            }
            string type = m_info.GetTypeName();
            string family = m_info.GetFamily();
            return Module1.StrCat(m_info.GetCategory(), Module1.StrCat(family, type));
        }

        /// <summary>
        /// The result is cached in m_childrenHaveMaterials and never reset, so it goes stale if
        /// children change afterwards. It is true only when every child group answers true; a leaf
        /// answers true only when it has no geometry of its own.
        /// </summary>
        private bool ChildrenHaveMaterials()
        {
            if (m_childrenHaveMaterials.HasValue)
            {
                return m_childrenHaveMaterials.Value;
            }

            foreach(GroupTree group in m_groups)
            {
                if (!group.ChildrenHaveMaterials())
                {
                    m_childrenHaveMaterials = (false);
                    return false;
                }
            }
            // With children present and all true, this short-circuits the geometry check below, so
            // own geometry is ignored.
            if (m_groups.Count > 0)
                m_childrenHaveMaterials = (true);

            if (!m_childrenHaveMaterials.HasValue)
                m_childrenHaveMaterials = (m_geoms.Count == 0);
            return m_childrenHaveMaterials.Value;
        }
    }
}
