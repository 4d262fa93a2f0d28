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

        unsafe std.jj* m_views = null;
        unsafe std.jk* m_view_folders = null;

        FieldsProperties m_fields_properties;

        /// <summary>
        /// This dictionary saves RevitPropertyattributes to reuse them.
        /// </summary>
        Dictionary<object, PropertyAttributeHandle> m_dic_property_attribute;

        Dictionary<int, RoomAttributes> m_doc_rooms;

        Dictionary<int, List<int>> m_around_rooms = null;

        void _destructor()
        {
            _AssignedDtor();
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
                PropertiesKey key = new PropertiesKey(material, 0, false);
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
          Element                       id ,
          ref NodeHandle into
        )
        {
            PropertiesKey key = new PropertiesKey(id, 0, false);
            // returns true if the 'into' was found.
            return m_instances_by_id.TryGetValue(key, out into);
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so callers must check GetExistingGeometry
        /// first.
        /// </summary>
        public unsafe void AddGeometry(Element id , NodeHandle from )
        {
            PropertiesKey key = new PropertiesKey(id, 0, false);
            m_instances_by_id.Add( key , from );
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
            NwProperties into = null;

            PropertiesKey key = new PropertiesKey(element, 0, false);
            into = null;
            if (!m_data_by_id.TryGetValue(key, out into)){
                // this is a new one, lets create it.
                NwProperties created;
                created = new NwProperties(element);
                m_data_by_id.Add(key, created);
                return created;
            }
            else
            {
                return into;
            }
        }

        public List<Field> GetFields(object element) {
          return m_fields_properties.GetFields(element);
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
