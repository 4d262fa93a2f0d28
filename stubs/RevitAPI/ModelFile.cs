// Plain stand-in of the CAD host's API for running the add-in here; the host itself is not rebuilt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

// Model file format (read by ModelFile.Open)
// ------------------------------------------
// Plain text, one item per line; blank lines and `#` comments (to the end of the line) are ignored.
// A line is a keyword, then `key=value` fields separated by spaces. A value holding spaces or `#`
// is quoted: name="Basic Wall" (inside quotes \" is a quote and \\ a backslash). Fields in [ ] may
// be left out; a field a keyword does not take, or the same field twice, is an error.
// Numbers use `.` as decimal point; a point is x,y,z; an angle is in degrees.
//
//   document path=<file the model was opened from, relative to this one, e.g. an .ifc file>
//   material id= [name=] [color=r,g,b] [transparency=0..100] [shininess=0..128] [appearance=<asset name> [schema=<BaseSchema>]]
//   element  id= [class=<Element class>] [category=] [family=] [type=] [name=] [material=<material id>] [uid=]
//   param    element=<id> name= [storage=String|Integer|Double|ElementId] value= [group=<BuiltInParameterGroup>] [builtin=<BuiltInParameter>]
//   box      element=<id>|symbol=<id> min=x,y,z max=x,y,z [material=<material id>] [style=<style id>]
//   line     element=<id>|symbol=<id> points=x,y,z;x,y,z;... [style=<style id>]
//   style    id= category=
//   symbol   id= family= type= [category=] [material=<material id>]
//   instance id= symbol=<symbol id> [origin=x,y,z] [rotation=<degrees about Z>] [name=] [uid=] [room=<room id>]
//   import   id= file=<name.dwg> [name=] [category=] [material=<material id>]
//   link     id= file=<model file, relative to this one> [origin=x,y,z] [rotation=<degrees about Z>] [name=]
//   view3d   id= [name=] [perspective=true|false] [eye=x,y,z forward=x,y,z up=x,y,z] [shows=<id>,<id>,...] [environment=<asset name>]
//
// - id: a positive element id, used once per file; a line can refer only to ids defined above it
//   (view3d `shows` may name any id). Without `name`, an element is named after its type, symbol
//   or file. uid: the element's UniqueId (a guid, '-' and the id in 8 hex digits); without it, empty.
// - material: a Material; `appearance` adds an AppearanceAssetElement (one per asset name) whose
//   rendering asset has that name (and a BaseSchema property when `schema` is given), and sets the
//   material's AppearanceAssetId to it.
// - element: the Element subclass named by `class` (default and unknown names: a plain Element),
//   in the Category named `category`. With `family` or `type` it gets a type, set by SetTypeId: an
//   ElementType (a FamilySymbol for class=FamilyInstance, which also becomes its Symbol) named
//   `type`, in the element's category, whose SYMBOL_FAMILY_NAME_PARAM parameter holds `family`;
//   elements with the same family and type (or the symbol line with them) share it. `material` is
//   the material of the element's geometry.
// - param: a parameter of an element (of a symbol: a type parameter), stored as `storage` (default
//   String); `group` is its BuiltInParameterGroup (default INVALID), `builtin` makes it that
//   built-in parameter (ALL_MODEL_URL: the URL).
// - box: a Solid with the box's 6 faces (2 triangles each) in the geometry of the element or
//   symbol; the faces' material is the box's `material`, else the element's. line: a Curve.
// - style: a GraphicsStyle whose GraphicsStyleCategory is the category named `category`.
// - symbol: a FamilySymbol, like an element type (family, type, category), with its own geometry
//   (box symbol=<id>). instance: a FamilyInstance of it, placed at `origin`, turned by `rotation`,
//   standing in the Room (element class=Room) `room`.
// - import: an ImportInstance whose IMPORT_SYMBOL_NAME parameter holds `file`; its category is
//   `category`, else one named after the file; boxes give its geometry.
// - link: a RevitLinkInstance of the model file `file`, opened with ModelFile.Open, placed by
//   `origin` and `rotation`; links must not lead back to a model being opened.
// - view3d: a View3D; eye, forward and up (given together) set its orientation; `shows` limits it
//   to those elements (without it, it shows the whole model); `environment` sets its EnvironmentAsset
//   to an asset of that name.
// Types, appearance assets and non-built-in parameters get ids above the file's highest id; a
// category gets the same id in every model: -(1000000 + a hash of its name), or the
// BuiltInCategory value for "Structural Columns" and "Lighting Fixtures".
// A malformed line throws a FormatException naming the file and line number.
namespace Autodesk.Revit.DB
{
    public static class ModelFile
    {
        /// <summary>Builds the document the model file at path describes; its PathName is path, or the file a document line names.</summary>
        public static Document Open(string path) => Open(path, new List<string>());

        private static Document Open(string path, List<string> opening)
        {
            string full = Path.GetFullPath(path);
            opening.Add(full);
            try { return new Reader(path, opening).Read(); }
            finally { opening.Remove(full); }
        }

        private static readonly Regex s_syntax = new Regex(
            @"^\s*(?<kw>\w+)(?:\s+(?<k>\w+)=(?<v>""(?:[^""\\]|\\.)*""|[^\s""#]*))*\s*(?:#.*)?$");

        private static readonly Dictionary<string, string[]> s_keys = new Dictionary<string, string[]>
        {
            ["document"] = new[] { "path" },
            ["material"] = new[] { "id", "name", "color", "transparency", "shininess", "appearance", "schema" },
            ["element"] = new[] { "id", "class", "category", "family", "type", "name", "material", "uid" },
            ["param"] = new[] { "element", "name", "storage", "value", "group", "builtin" },
            ["box"] = new[] { "element", "symbol", "min", "max", "material", "style" },
            ["line"] = new[] { "element", "symbol", "points", "style" },
            ["style"] = new[] { "id", "category" },
            ["symbol"] = new[] { "id", "family", "type", "category", "material" },
            ["instance"] = new[] { "id", "symbol", "origin", "rotation", "name", "uid", "room" },
            ["import"] = new[] { "id", "file", "name", "category", "material" },
            ["link"] = new[] { "id", "file", "origin", "rotation", "name" },
            ["view3d"] = new[] { "id", "name", "perspective", "eye", "forward", "up", "shows", "environment" },
        };

        private static readonly Dictionary<string, Type> s_classes = typeof(Element).Assembly.GetTypes()
            .Where(t => typeof(Element).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
            .GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First());

        /// <summary>One line of a model file: its keyword and fields, read with errors naming the line.</summary>
        private sealed class Line
        {
            private readonly string m_file;
            private readonly Dictionary<string, string> m_fields = new Dictionary<string, string>();

            public Line(string file, int number, string text)
            {
                m_file = file;
                Number = number;
                Match match = s_syntax.Match(text);
                if (!match.Success)
                    throw Error("cannot read the line (keyword, then key=value fields)");
                Keyword = match.Groups["kw"].Value;
                if (!s_keys.TryGetValue(Keyword, out string[] keys))
                    throw Error($"unknown keyword '{Keyword}'");
                CaptureCollection k = match.Groups["k"].Captures, v = match.Groups["v"].Captures;
                for (int i = 0; i < k.Count; i++)
                {
                    if (!keys.Contains(k[i].Value))
                        throw Error($"'{Keyword}' takes no field '{k[i].Value}'");
                    if (m_fields.ContainsKey(k[i].Value))
                        throw Error($"field '{k[i].Value}' is given twice");
                    string value = v[i].Value;
                    m_fields.Add(k[i].Value, value.StartsWith("\"") ? Regex.Replace(value.Substring(1, value.Length - 2), @"\\(.)", "$1") : value);
                }
            }

            public int Number { get; }
            public string Keyword { get; }

            public FormatException Error(string message) => new FormatException($"{m_file}, line {Number}: {message}");

            public bool Has(string key) => m_fields.ContainsKey(key);
            public string Get(string key, string fallback = null) => m_fields.TryGetValue(key, out string v) ? v : fallback;
            public string Need(string key) => Get(key) ?? throw Error($"'{Keyword}' needs {key}=");

            public int Int(string key, int min = int.MinValue, int max = int.MaxValue) => ParseInt(key, Need(key), min, max);
            public int Int(string key, int min, int max, int fallback) => Has(key) ? Int(key, min, max) : fallback;
            private int ParseInt(string key, string text, int min, int max) =>
                int.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int n) && n >= min && n <= max
                    ? n : throw Error($"{key}: '{text}' is not a whole number from {min} to {max}");

            public double Double(string key) => ParseDouble(key, Need(key));
            public double Double(string key, double fallback) => Has(key) ? Double(key) : fallback;
            private double ParseDouble(string key, string text) =>
                double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) && !double.IsNaN(d) && !double.IsInfinity(d)
                    ? d : throw Error($"{key}: '{text}' is not a number");

            public bool Bool(string key) => !Has(key) ? false : bool.TryParse(Need(key), out bool b) ? b : throw Error($"{key}: '{Need(key)}' is not true or false");

            public T Enum<T>(string key, T fallback) where T : struct =>
                !Has(key) ? fallback
                : char.IsLetter(Need(key)[0]) && System.Enum.TryParse(Need(key), false, out T e) && System.Enum.IsDefined(typeof(T), e) ? e
                : throw Error($"{key}: '{Need(key)}' is not a {typeof(T).Name}");

            public XYZ Xyz(string key, XYZ fallback = null) => !Has(key) && fallback != null ? fallback : Point(key, Need(key));
            private XYZ Point(string key, string text)
            {
                string[] parts = text.Split(',');
                if (parts.Length != 3)
                    throw Error($"{key}: '{text}' is not a point x,y,z");
                return new XYZ(ParseDouble(key, parts[0]), ParseDouble(key, parts[1]), ParseDouble(key, parts[2]));
            }

            public List<XYZ> Points(string key) => Need(key).Split(';').Select(p => Point(key, p)).ToList();

            public Color Color(string key)
            {
                if (!Has(key)) return null;
                string[] parts = Need(key).Split(',');
                if (parts.Length != 3)
                    throw Error($"{key}: '{Need(key)}' is not a colour r,g,b");
                return new Color((byte)ParseInt(key, parts[0], 0, 255), (byte)ParseInt(key, parts[1], 0, 255), (byte)ParseInt(key, parts[2], 0, 255));
            }

            public List<ElementId> Ids(string key) =>
                Need(key).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => new ElementId(ParseInt(key, s, 1, int.MaxValue))).ToList();
        }

        /// <summary>Reads one model file into a new document.</summary>
        private sealed class Reader
        {
            private readonly string m_path;
            private readonly List<string> m_opening;
            private readonly Document m_doc;
            private readonly Dictionary<string, Category> m_categories = new Dictionary<string, Category>();
            private readonly Dictionary<string, ElementType> m_types = new Dictionary<string, ElementType>();
            private readonly Dictionary<string, AppearanceAssetElement> m_appearances = new Dictionary<string, AppearanceAssetElement>();
            private readonly Dictionary<string, ElementId> m_parameterIds = new Dictionary<string, ElementId>();
            private readonly Dictionary<Element, Material> m_materials = new Dictionary<Element, Material>();
            private int m_nextId = 1;

            public Reader(string path, List<string> opening) { m_path = path; m_opening = opening; m_doc = new Document(path); }

            public Document Read()
            {
                List<Line> lines = new List<Line>();
                Dictionary<int, int> idLines = new Dictionary<int, int>();
                string[] text = File.ReadAllLines(m_path);
                for (int i = 0; i < text.Length; i++)
                {
                    if (Regex.IsMatch(text[i], @"^\s*(#.*)?$"))
                        continue;
                    Line line = new Line(m_path, i + 1, text[i]);
                    if (line.Has("id"))
                    {
                        int id = line.Int("id", 1);
                        if (idLines.TryGetValue(id, out int first))
                            throw line.Error($"id {id} is already used on line {first}");
                        idLines.Add(id, line.Number);
                        m_nextId = Math.Max(m_nextId, id + 1);
                    }
                    lines.Add(line);
                }
                foreach (Line line in lines)
                    Build(line);
                return m_doc;
            }

            private void Build(Line l)
            {
                switch (l.Keyword)
                {
                    case "document":
                        m_doc.PathName = Path.Combine(Path.GetDirectoryName(m_path) ?? "", l.Need("path"));
                        break;
                    case "material":
                        Material material = Add(l, new Material
                        {
                            Color = l.Color("color"),
                            Transparency = l.Int("transparency", 0, 100, 0),
                            Shininess = l.Int("shininess", 0, 128, 0),
                        });
                        if (l.Has("appearance"))
                            material.AppearanceAssetId = Appearance(l.Need("appearance"), l.Get("schema")).Id;
                        else if (l.Has("schema"))
                            throw l.Error("schema= is given without appearance=");
                        break;
                    case "element":
                        Element element = Add(l, (Element)Activator.CreateInstance(s_classes.TryGetValue(l.Get("class", ""), out Type cls) ? cls : typeof(Element)));
                        element.Category = Category(l.Get("category"));
                        Own(l, element);
                        if (l.Has("family") || l.Has("type"))
                        {
                            ElementType type = TypeOf(l.Get("family"), l.Get("type"), element.Category, element is FamilyInstance);
                            element.SetTypeId(type.Id);
                            if (element is FamilyInstance familyInstance)
                                familyInstance.Symbol = type as FamilySymbol;
                            if (!l.Has("name"))
                                element.Name = type.Name;
                        }
                        break;
                    case "param":
                        Param(l);
                        break;
                    case "box":
                        Box(l);
                        break;
                    case "line":
                        List<XYZ> points = l.Points("points");
                        if (points.Count < 2)
                            throw l.Error("points: a line needs at least 2 points");
                        Geometry(Owner(l)).Add(new Curve(points) { GraphicsStyleId = Style(l) });
                        break;
                    case "style":
                        Category category = Category(l.Need("category"));
                        Add(l, new GraphicsStyle { Name = category.Name, GraphicsStyleCategory = category });
                        break;
                    case "symbol":
                        string key = l.Need("family") + "\n" + l.Need("type");
                        if (m_types.ContainsKey(key))
                            throw l.Error("a type with this family and type is already defined above");
                        FamilySymbol symbol = Add(l, NewType(new FamilySymbol(), l.Need("family"), l.Need("type"), Category(l.Get("category"))));
                        m_types.Add(key, symbol);
                        Own(l, symbol);
                        break;
                    case "instance":
                        FamilySymbol of = Ref<FamilySymbol>(l, "symbol");
                        FamilyInstance instance = Add(l, new FamilyInstance { Name = of.Name, Category = of.Category, Symbol = of, Transform = Place(l) });
                        if (l.Has("room"))
                            instance.Room = Ref<Architecture.Room>(l, "room");
                        instance.SetTypeId(of.Id);
                        break;
                    case "import":
                        string file = l.Need("file");
                        ImportInstance import = Add(l, new ImportInstance { Name = file, Category = Category(l.Get("category", file)) });
                        import.Parameters.Add(new Parameter(new InternalDefinition("Import Symbol Name", BuiltInParameterGroup.INVALID, BuiltInParameter.IMPORT_SYMBOL_NAME), file));
                        Own(l, import);
                        break;
                    case "link":
                        string linked = Path.Combine(Path.GetDirectoryName(m_path) ?? "", l.Need("file"));
                        if (m_opening.Contains(Path.GetFullPath(linked)))
                            throw l.Error($"{linked} is a model being opened: links must not form a cycle");
                        Document document;
                        try { document = Open(linked, m_opening); }
                        catch (IOException e) { throw l.Error($"cannot read the linked model {linked}: {e.Message}"); }
                        Add(l, new RevitLinkInstance { Name = l.Need("file"), LinkDocument = document, Transform = Place(l) });
                        break;
                    case "view3d":
                        View3D view = Add(l, new View3D { IsPerspective = l.Bool("perspective") });
                        if (l.Has("eye") || l.Has("forward") || l.Has("up"))
                            view.SetOrientation(new ViewOrientation3D(l.Xyz("eye"), l.Xyz("up"), l.Xyz("forward")));
                        if (l.Has("shows"))
                            view.ShownElementIds = l.Ids("shows");
                        if (l.Has("environment"))
                            view.EnvironmentAsset = new Visual.Asset(l.Need("environment"));
                        break;
                }
            }

            /// <summary>Gives the element its id and name from the line and puts it into the document.</summary>
            private T Add<T>(Line l, T element) where T : Element
            {
                element.Id = new ElementId(l.Int("id", 1));
                element.Name = l.Get("name", element.Name);
                element.UniqueId = l.Get("uid", "");
                return m_doc.Add(element);
            }

            private ElementId NewId() => new ElementId(m_nextId++);

            /// <summary>The element defined above whose id the field holds, as a T.</summary>
            private T Ref<T>(Line l, string key) where T : Element
            {
                Element element = m_doc.GetElement(new ElementId(l.Int(key)));
                if (element == null)
                    throw l.Error($"{key}={l.Need(key)} is no element defined above");
                return element as T ?? throw l.Error($"{key}={l.Need(key)} is of class {element.GetType().Name}, not {typeof(T).Name}");
            }

            private Category Category(string name)
            {
                if (name == null)
                    return null;
                if (!m_categories.TryGetValue(name, out Category category))
                {
                    uint hash = 2166136261;
                    foreach (char c in name)
                        hash = (hash ^ c) * 16777619;
                    int id = name == "Structural Columns" ? (int)BuiltInCategory.OST_StructuralColumns
                        : name == "Lighting Fixtures" ? (int)BuiltInCategory.OST_LightingFixtures : -(1000000 + (int)(hash % 1000000));
                    m_categories.Add(name, category = new Category(new ElementId(id), name));
                }
                return category;
            }

            private T NewType<T>(T type, string family, string name, Category category) where T : ElementType
            {
                type.Name = name ?? "";
                type.Category = category;
                if (family != null)
                    type.Parameters.Add(new Parameter(new InternalDefinition("Family Name", BuiltInParameterGroup.INVALID, BuiltInParameter.SYMBOL_FAMILY_NAME_PARAM), family));
                return type;
            }

            /// <summary>The type shared by the elements with this family and type, made by the first.</summary>
            private ElementType TypeOf(string family, string name, Category category, bool symbol)
            {
                string key = family + "\n" + name;
                if (!m_types.TryGetValue(key, out ElementType type))
                {
                    type = NewType(symbol ? new FamilySymbol() : new ElementType(), family, name, category);
                    type.Id = NewId();
                    m_types.Add(key, m_doc.Add(type));
                }
                return type;
            }

            private AppearanceAssetElement Appearance(string name, string schema)
            {
                if (!m_appearances.TryGetValue(name, out AppearanceAssetElement asset))
                {
                    Visual.AssetProperty[] properties = schema == null ? new Visual.AssetProperty[0] : new Visual.AssetProperty[] { new Visual.AssetPropertyString("BaseSchema", schema) };
                    asset = new AppearanceAssetElement { Id = NewId(), Name = name, RenderingAsset = new Visual.Asset(name, properties) };
                    m_appearances.Add(name, m_doc.Add(asset));
                }
                return asset;
            }

            private void Own(Line l, Element element)
            {
                if (l.Has("material"))
                    m_materials[element] = Ref<Material>(l, "material");
            }

            /// <summary>The element (element=) or symbol (symbol=) whose geometry the line adds to.</summary>
            private Element Owner(Line l)
            {
                if (l.Has("element") == l.Has("symbol"))
                    throw l.Error($"'{l.Keyword}' needs either element= or symbol=");
                return l.Has("symbol") ? Ref<FamilySymbol>(l, "symbol") : Ref<Element>(l, "element");
            }

            private GeometryElement Geometry(Element owner) =>
                owner.Geometry ?? (owner.Geometry = new GeometryElement { MaterialElement = m_materials.TryGetValue(owner, out Material m) ? m : null });

            private ElementId Style(Line l) => l.Has("style") ? Ref<GraphicsStyle>(l, "style").Id : ElementId.InvalidElementId;

            private static Transform Place(Line l)
            {
                double angle = l.Double("rotation", 0) * Math.PI / 180, cos = Math.Round(Math.Cos(angle), 12), sin = Math.Round(Math.Sin(angle), 12);
                return new Transform { Origin = l.Xyz("origin", new XYZ(0, 0, 0)), BasisX = new XYZ(cos, sin, 0), BasisY = new XYZ(-sin, cos, 0) };
            }

            private void Param(Line l)
            {
                Element element = Ref<Element>(l, "element");
                BuiltInParameter builtIn = l.Enum("builtin", BuiltInParameter.INVALID);
                InternalDefinition definition = new InternalDefinition(l.Need("name"), l.Enum("group", BuiltInParameterGroup.INVALID), builtIn);
                Parameter parameter;
                switch (l.Enum("storage", StorageType.String))
                {
                    case StorageType.String: parameter = new Parameter(definition, l.Need("value")); break;
                    case StorageType.Integer: parameter = new Parameter(definition, l.Int("value")); break;
                    case StorageType.Double: parameter = new Parameter(definition, l.Double("value")); break;
                    case StorageType.ElementId: parameter = new Parameter(definition, new ElementId(l.Int("value"))); break;
                    default: throw l.Error("storage: a parameter needs String, Integer, Double or ElementId");
                }
                if (builtIn == BuiltInParameter.INVALID)
                {
                    if (!m_parameterIds.TryGetValue(definition.Name, out ElementId id))
                        m_parameterIds.Add(definition.Name, id = NewId());
                    parameter.Id = id;
                }
                element.Parameters.Add(parameter);
            }

            /// <summary>A Solid with the box's 6 faces, each 2 triangles wound to face outwards.</summary>
            private void Box(Line l)
            {
                Element owner = Owner(l);
                XYZ a = l.Xyz("min"), b = l.Xyz("max");
                if (a.X > b.X || a.Y > b.Y || a.Z > b.Z)
                    throw l.Error("min is above max");
                Material material = l.Has("material") ? Ref<Material>(l, "material") : m_materials.TryGetValue(owner, out Material m) ? m : null;
                ElementId style = Style(l);
                XYZ Corner(char c) => new XYZ(((c - '0') & 1) != 0 ? b.X : a.X, ((c - '0') & 2) != 0 ? b.Y : a.Y, ((c - '0') & 4) != 0 ? b.Z : a.Z);
                Solid solid = new Solid { GraphicsStyleId = style };
                foreach (string f in new[] { "0462", "1375", "0154", "2673", "0231", "4576" })
                {
                    Mesh mesh = new Mesh();
                    mesh.AddTriangle(new MeshTriangle(Corner(f[0]), Corner(f[1]), Corner(f[2])));
                    mesh.AddTriangle(new MeshTriangle(Corner(f[0]), Corner(f[2]), Corner(f[3])));
                    solid.Faces.Append(new Face(mesh) { MaterialElementId = material?.Id ?? ElementId.InvalidElementId, GraphicsStyleId = style });
                }
                Geometry(owner).Add(solid);
            }
        }
    }
}
