using Autodesk.Revit.DB;

namespace ValvaBex
{
    internal partial class MaterialParams
    {
        /// <summary>
        /// Fills the material's property attribute, the Material tab: its name, transparency and
        /// shininess, each typed as the material holds it.
        /// </summary>
        public static unsafe void AddParams(LcNwcPropertyAttribute* attribute, Material material)
        {
            Module1.SetAttributeClassName((LcNwcAttribute*)attribute, "Material", "LcRevitData_Material");
            DataNative* data = CreateData();
            AddProperty(attribute, "Name", data, AddParam(material.Name, data));
            data = CreateData();
            AddProperty(attribute, "Transparency", data, AddParam(material.Transparency, data));
            data = CreateData();
            AddProperty(attribute, "Shininess", data, AddParam(material.Shininess, data));
        }

        internal static unsafe DataNative* CreateData()
        {
            DataNative* data = (DataNative*)Module1.@new(8uL);
            *(long*)data = (long)Module1.LiNwcDataCreate();
            return data;
        }

        /// <summary>
        /// Adds the value under the name when AddParam wrote it; the attribute keeps its own
        /// reference, so this one is released either way.
        /// </summary>
        internal static unsafe void AddProperty(LcNwcPropertyAttribute* attribute, string name, DataNative* data, bool written)
        {
            if (written)
            {
                Module1.AddPropertyToAttribute(attribute, name, name, Module1.GetDataHandle(data));
            }
            Module1.LiNwcDataDestroy(Module1.GetDataHandle(data));
            Module1.delete(data, 8uL);
        }

        /// <summary>
        /// A null pattern writes nothing and returns false; otherwise the pattern's name is written
        /// as the value.
        /// </summary>
        private static unsafe bool AddParam(FillPatternElement value, DataNative* pData)
        {
            if (value != null)
            {
                return AddParam(value.Name, pData);
            }
            return false;
        }

        /// <summary>
        /// A null string writes nothing and returns false; otherwise it is stored as a wide string.
        /// </summary>
        internal static unsafe bool AddParam(string value, DataNative* pData)
        {
            if (value == null)
            {
                return false;
            }
            fixed (char* text = value)
            {
                Module1.LiNwcDataSetWideString((LcNwcData__Handle*)(*(long*)pData), text);
            }
            return true;
        }

        private static unsafe bool AddParam(double value, DataNative* pData)
        {
            Module1.LiNwcDataSetFloat((LcNwcData__Handle*)(*(long*)pData), value);
            return true;
        }

        /// <summary>
        /// A float is widened and stored through the same float setter as a double.
        /// </summary>
        private static unsafe bool AddParam(float value, DataNative* pData)
        {
            Module1.LiNwcDataSetFloat((LcNwcData__Handle*)(*(long*)pData), value);
            return true;
        }

        private static unsafe bool AddParam(bool value, DataNative* pData)
        {
            Module1.LiNwcDataSetBoolean((LcNwcData__Handle*)(*(long*)pData), value);
            return true;
        }

        private static unsafe bool AddParam(int value, DataNative* pData)
        {
            Module1.LiNwcDataSetInt32((LcNwcData__Handle*)(*(long*)pData), value);
            return true;
        }
    }
}
