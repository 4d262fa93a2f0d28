using System.Runtime.CompilerServices;
namespace LightConverter
{
}
