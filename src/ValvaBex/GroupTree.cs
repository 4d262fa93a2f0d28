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
        /// in m_groups are disposed only through ReleaseContent.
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
            MaterialData mdata = ExporterStates.GetStates().GetLcMaterial(mat);
            m_material = new MaterialHandle(mdata.Material());
            m_adsk_material = new AutodeskMaterialHandle(mdata.AdskMaterial());
            m_material_prop = new PropertyAttributeHandle(mdata.Properties());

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

        private void ParsePoint(Point pElement, Element element, bool isroomgeom)
        {
            ++m_num_primitives;
        }

        /// <summary>
        /// Emits every triangle as three vertices in Revit's internal coordinates; no transform is
        /// applied here, so the stream's transform must come from the owning group.
        /// </summary>
        private unsafe void ParseMeshCommom(Mesh pInstance, LcNwcGeometryStream* stream)
        {
            Module1.LiNwcGeometryStreamBegin(*(long*)stream, 0);

            int count = pInstance.NumTriangles;
            for (int i = 0; i < count; i++)
            {
                MeshTriangle triangle = pInstance.get_Triangle(i);
                for (int j = 0; j < 3; j++)
                {
                    XYZ xYZ = triangle.get_Vertex(j);
                    double z = xYZ.Z;
                    double y = xYZ.Y;
                    double x = xYZ.X;

                    Module1.LiNwcGeometryStreamTriangleVertex(*(long*)stream, x, y, z);
                }
            }
            Module1.LiNwcGeometryStreamEnd(*(long*)stream);
        }

        public unsafe void SetTransform(LcNwcTransform* from)
        {
            m_transform = new TransformHandle(from);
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
                    // Children get only a shallow destroy, so their own children and geometry are
                    // left to them.
                    item.DestroyShallow();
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
                string type3 = m_info.GetType();
                return Module1.StrCat(ifcClass, type3);
            }
            string type = m_info.GetType();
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
