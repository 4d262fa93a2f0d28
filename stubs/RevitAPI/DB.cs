// Plain stand-in of the CAD host's API for running the add-in here; the host itself is not rebuilt.
using System.Collections.Generic;
using System.Globalization;

namespace Autodesk.Revit.DB
{
    /// <summary>Identifies an element inside its document; two ids are equal when their values are.</summary>
    public class ElementId : System.IEquatable<ElementId>
    {
        public static readonly ElementId InvalidElementId = new ElementId(-1);

        public ElementId(int id) { IntegerValue = id; }

        public int IntegerValue { get; }

        public bool Equals(ElementId other) => !(other is null) && other.IntegerValue == IntegerValue;
        public override bool Equals(object obj) => Equals(obj as ElementId);
        public override int GetHashCode() => IntegerValue;
        public override string ToString() => IntegerValue.ToString(CultureInfo.InvariantCulture);

        public static bool operator ==(ElementId a, ElementId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ElementId a, ElementId b) => !(a == b);
    }

    /// <summary>A model: its path and the elements it holds, looked up by id.</summary>
    public class Document
    {
        private readonly Dictionary<ElementId, Element> m_elements = new Dictionary<ElementId, Element>();

        public Document(string pathName) { PathName = pathName ?? ""; }

        public string PathName { get; set; }

        public ICollection<Element> Elements => m_elements.Values;

        /// <summary>Puts the element into this document under its id, replacing one with the same id.</summary>
        public T Add<T>(T element) where T : Element
        {
            element.Document = this;
            m_elements[element.Id] = element;
            return element;
        }

        public Element GetElement(ElementId id)
        {
            if (id is null) return null;
            m_elements.TryGetValue(id, out Element element);
            return element;
        }
    }

    public class Element
    {
        private ElementId m_typeId = ElementId.InvalidElementId;

        public ElementId Id { get; set; } = ElementId.InvalidElementId;
        /// <summary>The element's id that stays the same across versions of the model, or empty.</summary>
        public string UniqueId { get; set; } = "";
        public virtual string Name { get; set; } = "";
        public Category Category { get; set; }
        public Document Document { get; set; }
        public List<Parameter> Parameters { get; } = new List<Parameter>();

        public ElementId GetTypeId() => m_typeId;
        public void SetTypeId(ElementId typeId) { m_typeId = typeId ?? ElementId.InvalidElementId; }

        /// <summary>The first parameter whose definition is the given built-in parameter, or null.</summary>
        public Parameter get_Parameter(BuiltInParameter parameterId)
        {
            foreach (Parameter p in Parameters)
                if (p.Definition is InternalDefinition d && d.BuiltInParameter == parameterId && parameterId != BuiltInParameter.INVALID)
                    return p;
            return null;
        }

        /// <summary>Every parameter whose definition has the given name, in stored order.</summary>
        public IList<Parameter> GetParameters(string name)
        {
            List<Parameter> found = new List<Parameter>();
            foreach (Parameter p in Parameters)
                if (p.Definition != null && p.Definition.Name == name)
                    found.Add(p);
            return found;
        }

        /// <summary>
        /// This stub copies every parameter in stored order; Revit's GetOrderedParameters returns
        /// only the parameters shown to the user, in the order of the Properties palette.
        /// </summary>
        public IList<Parameter> GetOrderedParameters() => new List<Parameter>(Parameters);

        /// <summary>The element's model geometry, or null when it has none.</summary>
        public GeometryElement Geometry { get; set; }
    }

    public class ElementType : Element { }

    public class ElementSet
    {
        private readonly List<Element> m_elements = new List<Element>();

        public bool Insert(Element element)
        {
            if (element == null || m_elements.Contains(element)) return false;
            m_elements.Add(element);
            return true;
        }

        public bool Contains(Element element) => m_elements.Contains(element);

        public bool IsEmpty => m_elements.Count == 0;
    }

    /// <summary>The elements of a document, narrowed to one class.</summary>
    public class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> m_elements;

        public FilteredElementCollector(Document document) { m_elements = document.Elements; }

        public FilteredElementCollector OfClass(System.Type type)
        {
            IEnumerable<Element> elements = m_elements;
            // Any class is accepted here; Revit's OfClass throws ArgumentException for some
            // element subclasses, such as Room, which must be collected through their own filters
            // instead.
            m_elements = System.Linq.Enumerable.Where(elements, e => type.IsInstanceOfType(e));
            return this;
        }

        /// <summary>
        /// Without OfClass this stub yields every element of the document; Revit throws when an
        /// unfiltered collector is iterated.
        /// </summary>
        public IEnumerator<Element> GetEnumerator() => m_elements.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Category
    {
        public Category(ElementId id, string name) { Id = id; Name = name; }

        public ElementId Id { get; set; }
        public string Name { get; set; }
    }

    public enum BuiltInParameter
    {
        INVALID = -1,
        IMPORT_SYMBOL_NAME = -1002001,
        SYMBOL_FAMILY_NAME_PARAM = -1002002,
        HOST_ID_PARAM = -1002003,
        INSTANCE_LENGTH_PARAM = -1002004,
        ELEM_PARTITION_PARAM = -1002005,
        HOST_AREA_COMPUTED = -1002006,
        HOST_VOLUME_COMPUTED = -1002007,
        ALL_MODEL_URL = -1002008,
    }

    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_StructuralColumns = -2001330,
        OST_LightingFixtures = -2001120,
    }

    public enum BuiltInParameterGroup
    {
        INVALID = -1,
        PG_IDENTITY_DATA,
        PG_GEOMETRY,
    }

    public enum StorageType
    {
        Integer,
        Double,
        String,
        ElementId,
    }

    public abstract class Definition
    {
        protected Definition(string name, BuiltInParameterGroup parameterGroup) { Name = name; ParameterGroup = parameterGroup; }

        public string Name { get; }
        public BuiltInParameterGroup ParameterGroup { get; }
    }

    public class InternalDefinition : Definition
    {
        public InternalDefinition(string name, BuiltInParameterGroup parameterGroup, BuiltInParameter builtInParameter)
            : base(name, parameterGroup) { BuiltInParameter = builtInParameter; }

        public BuiltInParameter BuiltInParameter { get; }
    }

    /// <summary>A named value of an element, stored as one of the storage types.</summary>
    public class Parameter
    {
        private readonly object m_value;

        private Parameter(Definition definition, StorageType storageType, object value)
        {
            Definition = definition;
            StorageType = storageType;
            m_value = value;
            // A built-in parameter is identified by its built-in value; others get their id set by the caller.
            Id = definition is InternalDefinition d && d.BuiltInParameter != BuiltInParameter.INVALID
                ? new ElementId((int)d.BuiltInParameter) : ElementId.InvalidElementId;
        }

        public Parameter(Definition definition, string value) : this(definition, StorageType.String, value) { }
        public Parameter(Definition definition, int value) : this(definition, StorageType.Integer, value) { }
        public Parameter(Definition definition, double value) : this(definition, StorageType.Double, value) { }
        public Parameter(Definition definition, ElementId value) : this(definition, StorageType.ElementId, value) { }

        public Definition Definition { get; }
        public ElementId Id { get; set; }
        public StorageType StorageType { get; }

        public string AsString() => m_value as string;
        public int AsInteger() => m_value is int i ? i : 0;
        public double AsDouble() => m_value is double d ? d : 0.0;
        public ElementId AsElementId() => m_value as ElementId ?? ElementId.InvalidElementId;

        /// <summary>The value as text: strings as they are, numbers in invariant culture, ids by their value.</summary>
        public string AsValueString()
        {
            switch (m_value)
            {
                case string s: return s;
                case int i: return i.ToString(CultureInfo.InvariantCulture);
                // A double is written here as its raw invariant number in the host's internal
                // units; Revit's AsValueString formats it with the document's display units.
                case double d: return d.ToString(CultureInfo.InvariantCulture);
                case ElementId id: return id.ToString();
                default: return null;
            }
        }
    }

    public class Options
    {
        public bool IncludeNonVisibleObjects { get; set; }
        public View View { get; set; }
    }

    public enum PelvotorExportScope
    {
        Model = 0,
        View = 1,
    }

    public class PelvotorExportOptions
    {
        public PelvotorExportScope ExportScope { get; set; }
        public ElementId ViewId { get; set; }
    }
}
