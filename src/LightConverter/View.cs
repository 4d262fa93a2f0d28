using System.Runtime.CompilerServices;
using Autodesk.Revit.DB;
namespace LightConverter
{
}
