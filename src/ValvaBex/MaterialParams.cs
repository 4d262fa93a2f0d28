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

        private static unsafe bool AddParam(double value, DataNative* pData)
        {
            Module1.LiNwcDataSetFloat(*(long*)pData, value);
            return true;
        }

        /// <summary>
        /// A float is widened and stored through the same float setter as a double.
        /// </summary>
        private static unsafe bool AddParam(float value, DataNative* pData)
        {
            Module1.LiNwcDataSetFloat(*(long*)pData, value);
            return true;
        }

        private static unsafe bool AddParam(bool value, DataNative* pData)
        {
            Module1.LiNwcDataSetBoolean(*(long*)pData, value);
            return true;
        }

        private static unsafe bool AddParam(int value, DataNative* pData)
        {
            Module1.LiNwcDataSetInt32(*(long*)pData, value);
            return true;
        }
    }
}
