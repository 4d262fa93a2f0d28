using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
namespace ValvaBex.Properties
{
}
