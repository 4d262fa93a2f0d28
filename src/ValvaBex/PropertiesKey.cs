/*
 * Identifies one property tab of one element: two keys match when the element id, the document,
 * the tab name (ignoring case) and the adjust flag all match, which suits it for keying a hash
 * table.
 */
using System;
using Autodesk.Revit.DB;

namespace ValvaBex
{
    internal class PropertiesKey : IEquatable<PropertiesKey>
    {
        private ElementId id;
        private string tabName;
        private Document doc;
        private bool adjust_tab_names;

        public unsafe PropertiesKey(Element ele, char* tab_name, bool adjust_tab_names)
        {
            id = ele.Id;
            doc = ele.Document;
            // The tab name is copied out of the native string, so the key does not depend on that
            // buffer.
            tabName = new string(tab_name);
            this.adjust_tab_names = adjust_tab_names;
        }

        public override bool Equals(object other)
        {
            if(!(other is PropertiesKey key))
                return false;
            return Equals(key);
        }

        public virtual bool Equals(PropertiesKey other)
        {
            if (id != other.id || !tabName.Equals(other.tabName, StringComparison.OrdinalIgnoreCase) || !doc.Equals(other.doc))
            {
                return false;
            }
            return adjust_tab_names == other.adjust_tab_names;
        }

        public override int GetHashCode()
        {
            // The parts are joined by bitwise OR, with the tab name hashed ignoring case, the same
            // way Equals compares it.
            return ((adjust_tab_names ? 1 : 0) | id.IntegerValue |
                (doc.PathName.GetHashCode() | StringComparer.OrdinalIgnoreCase.GetHashCode(tabName)));
        }
    }
}
