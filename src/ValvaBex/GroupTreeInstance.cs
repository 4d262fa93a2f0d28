/*
 * Builds one element's group for the export: an item group (m_instance) and, when a transform is
 * given, a separate composite child that receives the geometry, with one open geometry stream per
 * material. AddGeometry hands out the streams, and Close closes and frees them. SetContent lets
 * this instance reuse another instance's content under its own transform. ClearChildren and
 * CleanUp release the trees when the content is no longer needed.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace ValvaBex
{
    internal partial class GroupTreeInstance : IDisposable
    {
        /// <summary>
        /// The element that the composite child is made for when SetTransform creates one.
        /// </summary>
        private Element m_element;

        /// <summary>
        /// One geometry holder per MaterialData object; MaterialData does not override equality, so
        /// the key is the object reference.
        /// </summary>
        private Dictionary<MaterialData, GeometryHolder> m_geoms;

        private GroupTree m_instance;

        /// <summary>
        /// Group that receives geometry nodes: either m_instance itself or a child of it.
        /// </summary>
        private GroupTree m_composite;

        public GroupTreeInstance(Element element, Transform transform)
        {
            m_element = element;
            m_geoms = (new Dictionary<MaterialData, GeometryHolder>());
            GroupTree instance = new GroupTree(element, GroupTreeType.AGG_ITEM);
            m_instance = (instance);
            // Without a transform, the geometry goes straight into the item group.
            if (transform != null)
                SetTransform(transform);
            else
                m_composite = instance;
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public bool HasItems()
        {
            if (m_composite.m_geoms.Count > 0)
            {
                return true;
            }
            GroupTree instance = m_instance;
            // A separate composite is itself one of the groups, so only a second group counts as
            // content.
            if (m_composite != instance)
            {
                return instance.m_groups.Count > 1;
            }
            return instance.m_groups.Count > 0;
        }

        public string ElementName()
        {
            return m_instance.GetElementInfo().GetName();
        }

        public GroupTree Group()
        {
            return m_instance;
        }

        public void AddChild(GroupTreeInstance node)
        {
            m_instance.m_groups.Add(node.m_instance);
        }

        public unsafe LcNwcGeometryStream* AddGeometry(MaterialData material)
        {
            // All geometry of one material therefore shares a single node and stream until Close.
            if (!m_geoms.TryGetValue(material, out var holder))
            {
                holder = new GeometryHolder(AddGeometryInternal(material));
                m_geoms.Add(material, holder);
            }
            return holder.Stream();
        }

        /// <summary>
        /// The transform goes on the instance group and the geometry into a separate composite
        /// child, so content shared through SetContent is placed by each instance's own transform.
        /// A composite made by an earlier call is kept.
        /// </summary>
        public void SetTransform(Transform transform)
        {
            m_instance.SetTransform(transform);
            if (m_composite == null || m_composite == m_instance)
            {
                GroupTree composite = new GroupTree(m_element, GroupTreeType.NORMAL);
                m_instance.m_groups.Add(composite);
                m_composite = composite;
            }
        }

        /// <summary>
        /// Makes the geometry node for one material in the composite and gives it the material's
        /// attributes (the property attribute only when it holds properties). The node is left
        /// with its stream open for the holder in m_geoms to fill and close.
        /// </summary>
        private unsafe NativeGeometry* AddGeometryInternal(MaterialData material)
        {
            NativeGeometry* geom = m_composite.AddGeometryNode(false);
            if (material != null && material.IsValid())
            {
                NodeNative* node = (NodeNative*)geom;
                Module1.AddAttributeToNode(node, Module1.GetAttributeHandle((LcNwcAttribute*)material.Material()));
                Module1.AddAttributeToNode(node, Module1.GetAttributeHandle((LcNwcAttribute*)material.AdskMaterial()));
                if (Module1.GetPropertyAttributeSize(material.Properties()) != 0)
                    Module1.AddAttributeToNode(node, Module1.GetAttributeHandle((LcNwcAttribute*)material.Properties()));
            }
            return geom;
        }

        public void ClearChildren()
        {
            GroupTree instance = m_instance;
            GroupTree keptChild = null;
            // Keeps the first child that is not the composite; for example, groups [composite, A,
            // B] leave only [A], with the composite and B released shallowly. When the composite
            // is the item group itself, nothing is kept.
            if (instance != m_composite)
            {
                foreach (GroupTree child in instance.m_groups)
                {
                    if (child != m_composite)
                    {
                        keptChild = child;
                        break;
                    }
                }
            }
            foreach (GroupTree child in m_instance.m_groups)
            {
                if (child != keptChild)
                {
                    // DestroyShallow releases the child's own native handles and empties its group
                    // list.
                    child.DestroyShallow();
                }
            }
            m_instance.m_groups.Clear();
            if (keptChild != null)
            {
                m_instance.m_groups.Add(keptChild);
            }
        }

        public void SetContent(GroupTreeInstance inst)
        {
            List<GroupTree> groups = inst.m_instance.m_groups;
            m_instance.m_groups.Clear();
            m_instance.m_groups.InsertRange(0, groups);
            List<GroupTree> groups2 = m_instance.m_groups;
            // The other instance's groups are shared, not copied, and its first group becomes this
            // composite, so inst must have at least one group or the index throws.
            m_composite = groups2[0];
        }

        public void Close()
        {
            foreach (KeyValuePair<MaterialData, GeometryHolder> geom in m_geoms)
            {
                // Closes each stream before freeing its holder, while the geometry node stays in
                // the composite. The map is emptied so that a later AddGeometry starts new nodes.
                geom.Value.Close();
                geom.Value?.Dispose();
            }
            m_geoms.Clear();
        }

        public void CleanUp()
        {
            Close();
            GroupTree composite = m_composite;
            if (composite != null)
            {
                GroupTree instance = m_instance;
                // The composite is disposed on its own only when it is a separate child.
                if (composite != instance)
                {
                    composite.Dispose();
                    m_composite = (null);
                }
            }
            m_instance?.Dispose();
            m_instance = (null);
        }
    }
}
