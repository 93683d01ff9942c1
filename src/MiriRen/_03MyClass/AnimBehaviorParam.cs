/*
 * Declares an empty internal class AnimBehaviorParam with no members.
 */
using Microsoft.Office.Interop.PowerPoint;

namespace MiriRen._03MyClass
{
    class AnimBehaviorParam
    {
    }
}
