using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace ValvaBex
{
    /// <summary>
    /// Revit export callbacks that build the Pelvotor group tree, using a stack of nodes
    /// mirroring element and instance nesting.
    /// </summary>
    public class ExportContext : IModelExportContext, IDisposable
    {   
        Document m_document;

        ElementSet m_elemSet;

        List<GroupTree> m_pGroups;

        bool m_exportLinkedCAD;
        bool m_exportBoundingBox;
        bool m_exportElementIds;
        bool m_bSectionBox;

        ElementId m_currentMaterialId;

        MaterialData m_currentMaterial;

        Stack<GroupTreeInstance> m_nodeStack;

        IElementMap<GroupTreeInstance> m_instanceData;

        /// <summary>
        /// Set by OnInstanceBegin when cached content was reused, so OnInstanceEnd does not cache
        /// it again.
        /// </summary>
        bool m_usingExisting;

        /// <summary>
        /// The document of the linked model currently being exported.
        /// </summary>
        Document m_linkDocument;

        unsafe SceneNative* m_scene;

      /// <summary>
      /// These ids represent all those objects that can exist that are not
      /// seen as floorings, ceilings or similar - but are actually lights. This 
      /// is required because Pelvotor will not recognize these objects as 
      /// emitters.
      /// </summary>
      System.Collections.Generic.SortedSet<int>
        m_lightFixture;

      /// <summary>
      /// Results of queried graphicStyle (keyed by the 
      /// graphicStyle's elementId). For each graphicStyle 
      /// true indicates to skip the associated geometry.
      /// False indicates that the associated geometry should
      /// be convert.
      /// </summary>
      System.Collections.Generic.Dictionary<ElementId, bool>
        m_stylesToSkip;

        /// <summary>
        /// Exports the document into the scene, adding one group per top-level element to groups.
        /// An empty element set means the whole model, so only a set that names elements filters.
        /// Linked CAD and bounding-box-only export are off.
        /// </summary>
        public unsafe ExportContext(Document document, SceneNative* scene, List<GroupTree> groups, ElementSet elemSet)
        {
            m_document = document;
            m_scene = scene;
            m_pGroups = groups;
            m_elemSet = (null != elemSet && !elemSet.IsEmpty) ? elemSet : null;
            m_exportLinkedCAD = false;
            m_exportBoundingBox = false;
            m_exportElementIds = true;
            m_nodeStack = new Stack<GroupTreeInstance>();
            // Linked models bring elements of other documents, so cached symbols are kept per
            // document.
            m_instanceData = ElementMap<GroupTreeInstance>.Create(true);
            m_stylesToSkip = new Dictionary<ElementId, bool>();
            Initialise();
        }

        void _destructor()
        {
        }

        /// <summary>
        /// This function is invoked to begin the export process.
        /// Use it to complete any necessary setup and return a
        /// Boolean value to indicate whether the export process
        /// should proceed.
        /// </summary>
        /// <returns>Whether the export process should proceed</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool  Start()
        {
            // Export proceeds only when the document, scene and output group list are all set.
            if (null != m_document && m_scene != null && m_pGroups != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This function is invoked at the end of the export   
        /// process and is provided for cleanup purposes.
        /// </summary>
        public virtual void Finish()
        {
            if (null != m_instanceData)
            {
                m_instanceData.Dispose();
            }
        }

        /// <summary>
        /// This function is invoked to determine if something has 
        /// cancelled the export process.
        /// </summary>
        /// <returns>Whether the export process should be cancelled</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsCanceled() {
            // Cancelled whenever the progress object no longer reports keep-going.
            return ( !ExporterStates.GetProgress().GetKeepGoing() );
        }

        /// <summary>
        /// This function is invoked at the end of the export
        /// process for each 3D view. In this function, we add
        /// the view's environment to the Pelvotor scene.
        /// </summary>
        /// <param name="elementId">The view ID.</param>
        public virtual unsafe void OnViewEnd(ElementId elementId)
        {
            View3D view_3d ;
            view_3d = m_document.GetElement( elementId ) as View3D;

            if (null != view_3d)
            {
                LcOglProteinAsset* asset;
                asset = Module1.CreateEnvironmentProteinAsset(view_3d );
                if (null != asset) {
                    Module1.LiNwcSceneAddAutodeskEnvironment((LcNwcScene__Handle*)(*(long*)m_scene), (LcNwcAutodeskAsset__Handle*)asset);
                }
            }
        }

        /// <summary>
        /// This function is invoked when starting the export of each element. 
        /// In our case it's where we create a new group tree node to hold the 
        /// element meshes.
        /// </summary>
        /// <param name="elementId">The elemnt ID for the current element</param>
        /// <returns>The export action that will apply to the current 
        /// element and all its descendants</returns>
        public virtual RenderNodeAction OnElementBegin(
          ElementId                   elementId
        )
        {
            Autodesk.Revit.DB.Element element;
            Autodesk.Revit.DB.Parameter parameter;

            element = GetElement( elementId );

            // The node is pushed even when the element is skipped, because OnElementEnd always
            // pops one entry.
            GroupTreeInstance new_node = new GroupTreeInstance(element, null);

            m_nodeStack.Push(new_node);

            // Material state is reset per element so a cached material id from a previous element
            // is not reused.
            ClearMaterials();

            // Don't want ImportInstances from .dwg files
            if (null != element) {
              // The element-set filter applies only to the host model; elements inside a linked
              // model are never filtered by it.
              if ( null == m_linkDocument) {
                ElementSet element_set = m_elemSet;
                if ( null != element_set &&
                     false == element_set.Contains( element ) ) {
                  return RenderNodeAction.Skip;
                }
              }
              if ( false == m_exportLinkedCAD) {
                
                if (element is ImportInstance) {
                  parameter = element.get_Parameter(
                    BuiltInParameter.IMPORT_SYMBOL_NAME );

                    if (null != parameter)
                    {
                        // Only the extension is tested, so imports of these drawing formats are
                        // skipped while other imports proceed when linked CAD export is off.
                        string extension = Path.GetExtension(parameter.AsString() ?? "").ToLowerInvariant();

                        if (extension.Contains(".dwg")
                                || extension.Contains(".dxf")
                                || extension.Contains(".dgn")
                                || extension.Contains(".sat")
                                || extension.Contains(".skp"))
                        return RenderNodeAction.Skip;
                    }
                }
              }
              return RenderNodeAction.Proceed;
            }
            // Null elements are skipped.
            return RenderNodeAction.Skip;
        }

        /// <summary>
        /// This callback is invoked at the end of the export of each element.
        /// </summary>
        /// <param name="elementId">Id for the current element</param>
        public virtual void OnElementEnd(
          ElementId                   elementId
        )
        {
            GroupTreeInstance current = m_nodeStack.Pop();

            if (current.HasItems()) {
                // A top-level element with content becomes a root group; nested ones attach to
                // their parent.
                if (0 == m_nodeStack.Count) {
                    m_pGroups.Add(current.Group());
                } else {
                    m_nodeStack.Peek().AddChild(current);
                }
                current.Close();
            } else {
                // Nodes without content are discarded rather than added to the tree.
                current.CleanUp();
            }
        }

        /// <summary>
        /// This callback is invoked at the export of each geometry face, 
        /// after OnMaterial, and before OnPolymesh for face mesh data.
        /// </summary>
        /// <param name="node">The geometry node of the current face</param>
        /// <returns>The export action that will apply to the current face 
        /// and all its descendants</returns>
        public virtual RenderNodeAction OnFaceBegin( FaceNode node )
        {
            // Skip the rest if we want to export bounding box only.
            if ( false == m_exportBoundingBox && null != node ) {
                // Face style filtering only runs when full geometry, not bounding boxes, is
                // exported.
                Face face = node.GetFace();
                if (face != null) {
                    ElementId graphics_style_id = face.GraphicsStyleId;
                    return TestGraphicsStyle( graphics_style_id );
                }
            }
            return RenderNodeAction.Proceed;
        }

        public virtual void OnFaceEnd(FaceNode node)
        {}

        /// <summary>
        /// This callback is invoked at the export of each instance (group 
        /// or symbol), after model transformation is set.
        /// We want to export the meshes with respect to parent's coordinate 
        /// system, which is exported out as transform matrix of shape instance.
        /// </summary>
        /// <param name="node">The instance node of the current instance</param>
        /// <returns>The export action that will apply to the current instance 
        /// and all its descendants</returns>
        public virtual RenderNodeAction OnInstanceBegin(
          InstanceNode                  node
        )
        {
            Transform transform = node.GetTransform();
            // get the corresponding element of the instance
            ElementId symbol_id = node.GetSymbolId();
            Element element = GetElement( symbol_id );

            // When the symbol cannot be resolved, the parent's children are cleared.
            if ( null == element ) {
              // Clear the parent's children if we cannot evaluate the element.
              m_nodeStack.Peek().ClearChildren();
            }

            // create a new tree node and push it to the stack
            GroupTreeInstance instance = new GroupTreeInstance(element, transform);
            m_nodeStack.Push( instance );

            // Check if we have already seen this element
            GroupTreeInstance item = null;
            // Geometry already exported for the same symbol is reused and its traversal skipped,
            // so repeated instances share content.
            if ( m_instanceData.TryGetValue(
                element,
                ref item)) {
                instance.SetContent(item);
                m_usingExisting = true;
                return RenderNodeAction.Skip;
            }
            // Proceeding into new instance geometry starts with no current material.
            ClearMaterials();

            m_usingExisting = false;
            return RenderNodeAction.Proceed;
        }

        public virtual void OnInstanceEnd(InstanceNode node)
        {
            ElementId symbolId = node.GetSymbolId();
            Element element = GetElement(symbolId);
            bool isLightFixture = false;

            // First, check to see if our symbol id has been provided
            // to us as something that we need to export as a light
            // fixture (but really is a door, table or something
            // else where we want the element id of the symbol 
            // instance to be exported rather than that of its enclosed
            // return of geometry)
            if (null != m_lightFixture) {
                // Symbols listed as light fixtures are never cached, so each instance keeps its
                // own node.
                isLightFixture |= m_lightFixture.Contains(symbolId.IntegerValue);
            }

            // pop the current item from the stack
            GroupTreeInstance current = m_nodeStack.Pop();

            // Add the "current" node to the under the "back" item in the stack
            // if (there are items in the current to add).
            if (current.HasItems()) {
                m_nodeStack.Peek().AddChild(current);

                current.Close();

                // Content that was itself reused is not added to the cache again, which would be a
                // duplicate entry.
                if (!m_usingExisting) {
                    if ((null != element) && (!isLightFixture)) {
                      m_instanceData.Add(element, current);
                    }
                }
            } else {
                current.CleanUp();
            }
        }

        public virtual RenderNodeAction OnLinkBegin(
          LinkNode node
        )
        {
            // Later element lookups are resolved in the linked document until OnLinkEnd.
            m_linkDocument = node.GetDocument();
            // Style ids are answered per document, so the host's cached answers are set aside.
            m_stylesToSkip.Clear();

            Transform transform = node.GetTransform();
            // The link transform is applied to the node currently on top of the stack, which the
            // link's geometry is added under.
            m_nodeStack.Peek().SetTransform( transform );

            return RenderNodeAction.Proceed;
        }

        public virtual void OnLinkEnd(
          LinkNode      node
        )
        {
            m_linkDocument = null;
            m_stylesToSkip.Clear();
        }

        public virtual void OnLight(
          LightNode node
        )
        { }

        public virtual void OnRPC(
          RPCNode node
        )
        { }

        /// <summary>
        /// This callback is invoked before export of each geometry face
        /// and sets the current material used for the face mesh geometry.
        /// </summary>
        /// <param name="node">The material node, null if mesh does not display any material.</param>
        public virtual void OnMaterial(
          MaterialNode node
        )
        {
            Material material ;
            ElementId material_id = node.MaterialId;

            // Consecutive faces with the same material skip the lookup.
            if (material_id == m_currentMaterialId)
            {
                // do nothing
                return ;
            }
            material = null;
            if (material_id != ElementId.InvalidElementId)
            {
                material = GetMaterial(material_id);

                // An id that does not resolve to a Material is treated as no material, which maps
                // to the blank material.
                if (null == material)
                {
                    material_id = ElementId.InvalidElementId;
                }
            }

            m_currentMaterialId = material_id;

            StateDictionary state_cache = ExporterStates.GetStates();

            MaterialData into = state_cache.GetLcMaterial(material);

            m_currentMaterial = into;

            // A cache miss builds a new material; the appearance comes from the node's override if
            // present, else from the material when it has an appearance asset.
            if ( null == into ) {
                Autodesk.Revit.DB.Visual.Asset appearance = null;

                // If revit uses the material's appearance override rather 
                // than the material's appearance, we will get it directly
                // from the material node. 
                if (node.HasOverriddenAppearance) {
                    appearance = node.GetAppearanceOverride();
                } else if (null != material) {
                    ElementId appearance_asset_id = ElementId.InvalidElementId;

                    if (material.AppearanceAssetId != appearance_asset_id) {
                        appearance = node.GetAppearance();
                    }
                }
                m_currentMaterial = state_cache.CreateLcMaterial(material, appearance);
            }
        }

        /// <summary>
        /// Writes the face's triangles into the current node's stream for the current material.
        /// </summary>
        public virtual unsafe void OnPolymesh(PolymeshTopology node)
        {
            LcNwcGeometryStream* stream = m_nodeStack.Peek().AddGeometry(m_currentMaterial);
            IList<XYZ> points = node.GetPoints();
            Module1.BeginGeometryStream(stream, 0);
            foreach (PolymeshFacet facet in node.GetFacets())
            {
                foreach (int vertex in new int[] { facet.V1, facet.V2, facet.V3 })
                {
                    XYZ point = points[vertex];
                    Module1.AddTriangleVertex(stream, point.X, point.Y, point.Z);
                }
            }
            Module1.EndGeometryStream(stream);
        }

        public virtual RenderNodeAction OnCurve(
          CurveNode node
        )
        {
            return RenderNodeAction.Proceed;
        }

        public virtual RenderNodeAction OnPolyline(
          PolylineNode node
        )
        {
            return RenderNodeAction.Proceed;
        }

        public virtual RenderNodeAction OnPoint(
          PointNode node
        )
        {
            // Points are never exported.
            return RenderNodeAction.Skip;
        }

        public virtual void OnText(
          TextNode node
        )
        { }

        ///<summary>
        /// This sets the light fixtures for this context
        ///</summary>
        ///<param name="lightFixture">A series of IDs for those components 
        ///that actually are light fixtures</param>
        public void SetLightFixture( 
          System.Collections.Generic.
            IEnumerable<int> lightFixture 
        )
        {
          // Copied into a sorted set so later lookups do not depend on the caller's collection.
          m_lightFixture = 
            new System.Collections.Generic.SortedSet<int>(
              lightFixture );
        }

        #region Local Implementation
        /// <summary>
        /// This initialises the context class.
        /// </summary>
        void Initialise() {
            m_bSectionBox = false;
            m_linkDocument = null;
        }

        void ClearMaterials() {
            m_currentMaterialId = ElementId.InvalidElementId;

            StateDictionary state_cache = ExporterStates.GetStates();
            m_currentMaterial = state_cache.GetLcMaterial(null);
        }

        /// <summary>
        /// returns a Revit Material associated with a Revit ElementId that is expected to be a Revit material
        /// </summary>
        /// <param name="id">The element id of a material</param>
        /// <returns>null or the material associated with the Id if its a material</returns>
        Material GetMaterial(ElementId id) {   
            // Pelvotor pretends that invalid element ids are materials
            if (id == ElementId.InvalidElementId) {
                return null;
            } 
            return GetElement(id) as Material;
        }

        /// <summary>
        /// Determine if the graphicStyle should be skipped or not.
        /// true indicates the graphicStyle should be skipped
        /// false indicates that the graphicStyle should not be skipped.
        /// 
        /// The results are cached in m_stylesToSkip dictionary so that if
        /// a query is repeated later it can be answered without querying 
        /// the element again.
        /// </summary>
        RenderNodeAction TestGraphicsStyle(ElementId      graphicsStyleId
                                    )
        {
          bool skip = false;

          // Each style is queried once in a document; later faces there with the same id use the
          // cached answer.
          if (m_stylesToSkip.TryGetValue(graphicsStyleId, out skip))
          {
            return skip ? RenderNodeAction.Skip : RenderNodeAction.Proceed;
          }

          GraphicsStyle graphicsStyle = GetElement(graphicsStyleId) as GraphicsStyle;
            if ( null != graphicsStyle )
            {
              // Only styles whose category is named "Box" are skipped; a missing style element is
              // not skipped.
              skip = (graphicsStyle.GraphicsStyleCategory.Name == "Box") ? true : skip;
            }
          m_stylesToSkip.Add(graphicsStyleId, skip);
        
          return skip ? RenderNodeAction.Skip : RenderNodeAction.Proceed;
        }

        /// <summary>
        /// This returns an element associated with an ID. It the element is
        /// linked it is returned from the linked model otherwise it comes
        /// from the main model
        /// </summary>
        /// <param name="id">Revit element ID</param>
        /// <returns>A Revit element associated with that ID</returns>
        Element GetElement(ElementId id) {
            if (null != m_linkDocument) {
                return m_linkDocument.GetElement(id);
            } else {
                return m_document.GetElement(id);
            }
        }      

        #endregion

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }
     
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
