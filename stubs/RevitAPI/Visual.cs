// Plain stand-in of the CAD host's API for running the add-in here; the host itself is not rebuilt.
using System.Collections.Generic;

namespace Autodesk.Revit.DB.Visual
{
    public class AssetProperty
    {
        public AssetProperty(string name) { Name = name; }

        public string Name { get; }
    }

    public class AssetPropertyString : AssetProperty
    {
        public AssetPropertyString(string name, string value) : base(name) { Value = value; }

        public string Value { get; set; }
    }

    /// <summary>A named set of appearance properties.</summary>
    public class Asset
    {
        private readonly List<AssetProperty> m_properties;

        public Asset(string name, params AssetProperty[] properties)
        {
            Name = name;
            m_properties = new List<AssetProperty>(properties ?? new AssetProperty[0]);
        }

        public string Name { get; }
        public int Size => m_properties.Count;

        public AssetProperty FindByName(string name) => m_properties.Find(p => p.Name == name);
    }
}
