/*
 * Empty class whose only member is a parameterless constructor marked NoInlining.
 */
namespace entity
{
    using System.Runtime.CompilerServices;

    public class SceneProgress
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SceneProgress()
        {
        }
    }
}
