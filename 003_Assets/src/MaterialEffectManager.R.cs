// The words MaterialEffectManager's trace line is made of: not fixed by the code, each is its own name.
partial class MaterialEffectManager
{
    static class R
    {
        public static class Words
        {
            public const string _Shader_ = "_Shader_";
            public const string _Trace = "_Trace";
        }
    }
}
