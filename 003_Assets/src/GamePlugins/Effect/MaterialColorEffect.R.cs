// The names MaterialColorEffect reads from R, and the color property name its callers pass.
partial class MaterialColorEffect
{
    // 受击闪色用的材质颜色属性名; name-as-value, value not fixed by the code
    public const string CAT_COLOR = "CAT_COLOR";

    static class R
    {
        public static class PropertyId
        {
            public const string _Color = "_Color";  // the default color property (see ChangeColor's comment)
        }
    }
}
