using Autodesk.Revit.DB;

namespace ValvaBex
{
    internal partial class MaterialParams
    {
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
        private static unsafe bool AddParam(string value, DataNative* pData)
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
