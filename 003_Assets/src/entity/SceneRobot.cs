/*
 * Empty class whose only member is a constructor the JIT may not inline.
 */
namespace entity
{
    using System.Runtime.CompilerServices;

    public class SceneRobot
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SceneRobot()
        {
        }
    }
}
