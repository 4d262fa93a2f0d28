using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;

namespace ValvaBex
{
    public partial class StateDictionary : IDisposable
    {
        Dictionary<PropertiesKey, MaterialData> m_materials_by_id;
        MaterialData m_blank_material;
        Options m_geo_detail;
        Dictionary<PropertiesKey, NodeHandle> m_instances_by_id;
        Dictionary<PropertiesKey, NwProperties> m_data_by_id;
        Dictionary<PropertiesKey, PropertySet> m_named_data_by_id;

        unsafe std.ji* m_url_by_id;

        unsafe LcNwcURLAttribute* m_empty_url_attribute;

        /// <summary>
        /// The saved views to add to the scene: one folder per view type, and the views that have
        /// no type. Each handle here is a reference this dictionary owns.
        /// </summary>
        List<IntPtr> m_views = null;
        /// <summary>
        /// The folder of each view type, keyed by the type's element id; each folder is also in
        /// m_views.
        /// </summary>
        Dictionary<int, IntPtr> m_view_folders = null;

        FieldsProperties m_fields_properties;

        /// <summary>
        /// This dictionary saves RevitPropertyattributes to reuse them.
        /// </summary>
        Dictionary<object, PropertyAttributeHandle> m_dic_property_attribute;

        Dictionary<int, RoomAttributes> m_doc_rooms;

        Dictionary<int, List<int>> m_around_rooms = null;

        public StateDictionary()
        {
            m_materials_by_id = new Dictionary<PropertiesKey, MaterialData>();
            m_blank_material = new MaterialData();
            m_geo_detail = new Options();
            m_instances_by_id = new Dictionary<PropertiesKey, NodeHandle>();
            m_data_by_id = new Dictionary<PropertiesKey, NwProperties>();
            m_named_data_by_id = new Dictionary<PropertiesKey, PropertySet>();
            m_views = new List<IntPtr>();
            m_view_folders = new Dictionary<int, IntPtr>();
            m_fields_properties = new FieldsProperties();
            m_dic_property_attribute = new Dictionary<object, PropertyAttributeHandle>();
            m_doc_rooms = new Dictionary<int, RoomAttributes>();
            m_around_rooms = new Dictionary<int, List<int>>();
        }

        void _destructor()
        {
            _AssignedDtor();
        }

        /// <summary>
        /// Releases every cached object and native handle; the caches are emptied, so a second call
        /// finds nothing to release.
        /// </summary>
        private unsafe void _AssignedDtor()
        {
            DisposeValues(m_materials_by_id);
            m_blank_material?.Dispose();
            m_blank_material = null;
            DisposeValues(m_instances_by_id);
            DisposeValues(m_data_by_id);
            DisposeValues(m_named_data_by_id);
            DisposeValues(m_dic_property_attribute);
            DisposeValues(m_doc_rooms);
            m_around_rooms?.Clear();

            if (m_views != null)
            {
                foreach (IntPtr saved_view in m_views)
                {
                    if (m_view_folders.ContainsValue(saved_view))
                        Module1.LiNwcFolderViewDestroy((LcNwcFolderView__Handle*)saved_view);
                    else
                        Module1.LiNwcSavedViewDestroy((LcNwcSavedView__Handle*)saved_view);
                }
                m_views.Clear();
                m_view_folders.Clear();
            }

            LcNwcURLAttribute* url = m_empty_url_attribute;
            if (url != null)
            {
                Module1.LiNwcAttributeDestroy((LcNwcAttribute__Handle*)(*(long*)url));
                Module1.delete(url, 8uL);
                m_empty_url_attribute = null;
            }
        }

        static void DisposeValues<TKey, TValue>(Dictionary<TKey, TValue> cache) where TValue : IDisposable
        {
            if (cache == null)
                return;
            foreach (TValue value in cache.Values)
            {
                value?.Dispose();
            }
            cache.Clear();
        }

        /// <summary>
        /// Builds the material for a Revit material that is not cached yet and caches it under the
        /// same key GetLcMaterial looks up. Colour, transparency and shininess come from the
        /// material, the Autodesk material from the appearance asset when there is one. A null
        /// material has no key and gets the blank material.
        /// </summary>
        public unsafe MaterialData CreateLcMaterial(Material material, Autodesk.Revit.DB.Visual.Asset appearance)
        {
            if (null == material)
                return m_blank_material;

            MaterialData data = new MaterialData();
            data.SetId(material.Name, material.Id.IntegerValue);

            LcNwcMaterial* lc_material = data.Material();
            fixed (char* name = data.GetName())
            {
                Module1.SetAttributeName((LcNwcAttribute*)lc_material, name);
            }
            Color color = material.Color;
            if (null != color)
            {
                double red = color.Red / 255.0;
                double green = color.Green / 255.0;
                double blue = color.Blue / 255.0;
                Module1.SetMaterialDiffuseColor(lc_material, red, green, blue);
                Module1.SetMaterialAmbientColor(lc_material, red, green, blue);
            }
            Module1.SetMaterialTransparency(lc_material, material.Transparency / 100.0);
            Module1.SetMaterialShininess(lc_material, material.Shininess / 128.0);
            MaterialParams.AddParams(data.Properties(), material);

            if (null != appearance)
            {
                LcOglProteinAsset* asset = Module1.CreateProteinAssetFromAsset(appearance);
                if (null != asset)
                {
                    Module1.SetMaterialAsset(data.AdskMaterial(), (LcNwcAutodeskAsset__Handle*)asset);
                }
            }

            PropertiesKey key = new PropertiesKey(material, (char*)0, false);
            m_materials_by_id.Add(key, data);
            return data;
        }

        /// <summary>
        /// Makes a scene view looking as the Revit view does: its eye position, view and up
        /// directions and projection, named created_view_name or, when that is empty, the view's
        /// own name. Returns null for a view with no orientation.
        /// </summary>
        unsafe LcNwcView__Handle* ConvertView3D(View3D view_3d, string created_view_name)
        {
            ViewOrientation3D orientation = view_3d.GetOrientation();
            if (null == orientation)
                return null;

            LcNwcView__Handle* view = Module1.LiNwcViewCreate();
            XYZ eye = orientation.EyePosition;
            Module1.LiNwcViewSetPosition(view, eye.X, eye.Y, eye.Z);
            XYZ forward = orientation.ForwardDirection;
            Module1.LiNwcViewAlignDirection(view, forward.X, forward.Y, forward.Z);
            XYZ up = orientation.UpDirection;
            Module1.LiNwcViewAlignUp(view, up.X, up.Y, up.Z);
            // 0 is the orthographic projection and 1 the perspective one.
            Module1.LiNwcViewSetProjection(view, (LtNwcProjection__tag)(view_3d.IsPerspective ? 1 : 0));

            string name = string.IsNullOrEmpty(created_view_name) ? view_3d.Name : created_view_name;
            fixed (char* view_name = name)
            {
                Module1.LiNwcSavedViewSetName((LcNwcSavedView__Handle*)view, view_name);
            }
            return view;
        }

        /// <summary>
        /// Takes over the reference to view. A view with a type goes into the folder of that type,
        /// made and named after the type on first use; the folder takes its own reference, so this
        /// one is released. A view with no type is kept to be added to the scene on its own.
        /// </summary>
        unsafe void AddView(LcNwcView__Handle* view, Element type)
        {
            if (null == type)
            {
                m_views.Add((IntPtr)view);
                return;
            }

            IntPtr folder;
            if (!m_view_folders.TryGetValue(type.Id.IntegerValue, out folder))
            {
                LcNwcFolderView__Handle* created = Module1.LiNwcFolderViewCreate();
                fixed (char* folder_name = type.Name)
                {
                    Module1.LiNwcSavedViewSetName((LcNwcSavedView__Handle*)created, folder_name);
                }
                folder = (IntPtr)created;
                m_view_folders.Add(type.Id.IntegerValue, folder);
                m_views.Add(folder);
            }
            Module1.LiNwcFolderViewAddSavedView((LcNwcFolderView__Handle*)folder, (LcNwcSavedView__Handle*)view);
            Module1.LiNwcSavedViewDestroy((LcNwcSavedView__Handle*)view);
        }

        /// <summary>
        /// Adds the view folders and the views outside any folder to the scene, in the order they
        /// were first added.
        /// </summary>
        public unsafe void AddViewsToScene(SceneNative* scene)
        {
            LcNwcScene__Handle* scene_handle = (LcNwcScene__Handle*)(*(long*)scene);
            foreach (IntPtr saved_view in m_views)
            {
                Module1.LiNwcSceneAddSavedView(scene_handle, (LcNwcSavedView__Handle*)saved_view);
            }
        }

        /// <summary>
        /// Makes the scene's current view look as the exported view does; a view that does not
        /// convert leaves it unset. The scene takes its own reference, so this one is released.
        /// </summary>
        public unsafe void SetCurrentView(SceneNative* scene, View3D view_3d)
        {
            LcNwcView__Handle* view = ConvertView3D(view_3d, null);
            if (null == view)
                return;
            Module1.SetSceneCurrentView(scene, view);
            Module1.LiNwcSavedViewDestroy((LcNwcSavedView__Handle*)view);
        }

        /// <summary>
        /// A null material maps to the shared blank material, but a non-null material that is not
        /// cached returns null, which callers treat as "create one".
        /// </summary>
        public unsafe MaterialData GetLcMaterial(Material material )
        {
            if (null != material) {
                MaterialData mat = null;

                // Entries are keyed by element with a zero sub-index, so every lookup must build
                // the key the same way to hit.
                PropertiesKey key = new PropertiesKey(material, (char*)0, false);
                if (m_materials_by_id.TryGetValue(key, out mat)) { return mat; }

                return null;
            }
            return m_blank_material;
        }

        /// <summary>
        /// This detail is used when trying to retrieve geometry of an element.
        /// </summary>
        public Options Detail {
            // Detail and SpecialDetail return the same Options object, so reading one flips
            // IncludeNonVisibleObjects for every holder of the other.
            get {
                m_geo_detail.IncludeNonVisibleObjects = false;
                return m_geo_detail;
            }
        }

        /// <summary>
        /// This detail is used when trying to retrieve geometry of an element.
        /// </summary>
        public Options SpecialDetail {
            get {
                m_geo_detail.IncludeNonVisibleObjects = true;
                return m_geo_detail;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetExistingGeometry(
          Element                       element ,
          ref NodeHandle node
        )
        {
            PropertiesKey key = new PropertiesKey(element, (char*)0, false);
            // returns true if the 'node' was found.
            return m_instances_by_id.TryGetValue(key, out node);
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so callers must check GetExistingGeometry
        /// first.
        /// </summary>
        public unsafe void AddGeometry(Element element , NodeHandle node )
        {
            PropertiesKey key = new PropertiesKey(element, (char*)0, false);
            m_instances_by_id.Add( key , node );
        }

        public void SetActiveView( View                  view )
        {
            // A null view leaves the previous view in the shared Options rather than clearing it.
            if (null != view) {
                m_geo_detail.View = view;
            }
        }

        /// <summary>
        /// Creates and caches the properties on first request, so repeated calls for one element
        /// share a single instance.
        /// </summary>
        public unsafe NwProperties GetNwProperties(Element element)
        {
            NwProperties properties = null;

            PropertiesKey key = new PropertiesKey(element, (char*)0, false);
            if (!m_data_by_id.TryGetValue(key, out properties)){
                // this is a new one, lets create it.
                NwProperties created;
                created = new NwProperties(element);
                m_data_by_id.Add(key, created);
                return created;
            }
            else
            {
                return properties;
            }
        }

        public List<Field> GetFields(object element) {
          return m_fields_properties.GetFields(element);
        }

        /// <summary>
        /// The element's parameters (with fields, its API fields) as a property attribute with the
        /// given tab names, made on first use and cached under the element and tab, so every group
        /// of the element shares it.
        /// </summary>
        public unsafe PropertyAttributeHandle GetPropertyAttribute(Element element, string tab, string internal_tab, bool fields)
        {
            PropertiesKey key;
            fixed (char* tab_name = internal_tab)
            {
                key = new PropertiesKey(element, tab_name, false);
            }
            PropertyAttributeHandle handle;
            if (!m_dic_property_attribute.TryGetValue(key, out handle))
            {
                handle = new PropertyAttributeHandle();
                Module1.SetAttributeClassName((LcNwcAttribute*)handle.Instance(), tab, internal_tab);
                if (fields)
                    AddFields(handle.Instance(), element);
                else
                    GetNwProperties(element).AddTo(handle.Instance());
                m_dic_property_attribute.Add(key, handle);
            }
            return handle;
        }

        /// <summary>
        /// Adds the element's API fields under their names, each typed as its field: a bool, an
        /// integer, a double, a string, or an enum by its name, type and value. A null value is
        /// left out.
        /// </summary>
        unsafe void AddFields(LcNwcPropertyAttribute* attribute, Element element)
        {
            foreach (Field field in GetFields(element))
            {
                object value = field.m_method.Invoke(element, null);
                if (null == value)
                    continue;
                DataNative* data = (DataNative*)Module1.@new(8uL);
                *(long*)data = (long)Module1.LiNwcDataCreate();
                switch (field.m_type)
                {
                    case LtNwcDataType__tag.LT_NWC_DATA_TYPE_BOOL:
                        Module1.SetDataBoolean(data, (bool)value);
                        break;
                    case LtNwcDataType__tag.LT_NWC_DATA_TYPE_I32:
                        Module1.SetDataInt32(data, (int)value);
                        break;
                    case LtNwcDataType__tag.LT_NWC_DATA_TYPE_R64:
                        Module1.SetDataFloat(data, (double)value);
                        break;
                    case LtNwcDataType__tag.LT_NWC_DATA_TYPE_STRING:
                        fixed (char* text = (string)value)
                            Module1.SetDataWideString(data, text);
                        break;
                    case LtNwcDataType__tag.LT_NWC_DATA_TYPE_ENUM:
                        IntPtr type_name = Marshal.StringToHGlobalAnsi(value.GetType().FullName);
                        fixed (char* name = value.ToString())
                            Module1.SetDataNameEnum(data, name, (sbyte*)type_name, Convert.ToInt32(value));
                        Marshal.FreeHGlobal(type_name);
                        break;
                }
                Module1.AddPropertyToAttribute(attribute, field.m_name, field.m_name, Module1.GetDataHandle(data));
                Module1.LiNwcDataDestroy(Module1.GetDataHandle(data));
                Module1.delete(data, 8uL);
            }
        }

        /// <summary>
        /// Keeps the room each family instance of the document stands in, and each such room with
        /// its parameters as a Room tab named after it, for the groups of those instances.
        /// </summary>
        public unsafe void AddRooms(Document document)
        {
            foreach (FamilyInstance instance in new FilteredElementCollector(document).OfClass(typeof(FamilyInstance)))
            {
                Autodesk.Revit.DB.Architecture.Room room = instance.Room;
                if (null == room)
                    continue;
                int room_id = room.Id.IntegerValue;
                if (!m_doc_rooms.ContainsKey(room_id))
                {
                    RoomAttributes attributes = new RoomAttributes(room.Name);
                    attributes.Attributes = new PropertyAttributeHandle(GetPropertyAttribute(room, "Room", "LcRevitData_Room", false).Instance());
                    fixed (char* name = room.Name)
                    {
                        Module1.SetAttributeName((LcNwcAttribute*)attributes.Attributes.Instance(), name);
                    }
                    m_doc_rooms.Add(room_id, attributes);
                }
                List<int> rooms;
                if (!m_around_rooms.TryGetValue(instance.Id.IntegerValue, out rooms))
                {
                    rooms = new List<int>();
                    m_around_rooms.Add(instance.Id.IntegerValue, rooms);
                }
                rooms.Add(room_id);
            }
        }

        public unsafe void AddView(View3D view_3d, string created_view_name)
        {
            LcNwcView__Handle* view;
            view = null;

            // Revit internal and argument errors during conversion are swallowed; the null view
            // then turns into a warning below.
            try {
                view = ConvertView3D(
                  view_3d,
                  created_view_name);
            }
            catch (InternalException)
            {
            }
            catch (Autodesk.Revit.Exceptions.ArgumentException)
            {
            }
            if (null != view)
            {
                Document doc = view_3d.Document;

                ElementId type_id = view_3d.GetTypeId();

                Element type = doc.GetElement(type_id);
                AddView(view, type);
            }
            else
            {
                ExporterStates.AddWarning("Failed to convert view", view_3d);
            }
        }

        /// <summary>
        /// Get the caches of the RevitPropertyAttributes.
        /// </summary>
        public Dictionary<object, PropertyAttributeHandle> CachePropertyAttribute 
        {
            get {
                return m_dic_property_attribute;
            }
        }

        /// <summary>
        /// Returns null when the room id is unknown.
        /// </summary>
        public RoomAttributes GetRoomAttribute(int roomId)
        {
            RoomAttributes att = null;

            m_doc_rooms.TryGetValue(roomId, out att);
            return att;
        }

        /// <summary>
        /// Returns null when the element has no recorded rooms, and an empty list when none of its
        /// room ids resolve.
        /// </summary>
        public IEnumerable<RoomAttributes> GetRoomAttributes(int elementId)
        {
            RoomAttributes att = null;
            List<RoomAttributes> roomAtts ;
            List<int> roomids = null;

            if (m_around_rooms.TryGetValue(elementId, out roomids)) {
                roomAtts = new List<RoomAttributes>();
                foreach (int id in roomids) {
                    att = null;
                    if (m_doc_rooms.TryGetValue(id, out att)) {
                        roomAtts.Add(att);
                    }
                }
                return roomAtts;
            } else {
                return null;
            }
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                _destructor();
            } else {
                _AssignedDtor();
            }
        }
     
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
