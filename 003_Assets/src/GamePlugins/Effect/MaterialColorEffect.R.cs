// The names MaterialColorEffect reads from R.
partial class MaterialColorEffect
{
    static class R
    {
        public static class PropertyId
        {
            public const string _Color = "_Color";  // the default color property (see ChangeColor's comment)
        }
    }
}
