// The names MaterialColorEffect reads from R, and the color property name its callers pass.
partial class MaterialColorEffect
{
    // 颜色属性名 (ChangeColor 的 color_name)
    public const string CAT_COLOR = R.PropertyId._Color;

    static class R
    {
        public static class PropertyId
        {
            public const string _Color = "_Color";  // the default color property (see ChangeColor's comment)
        }
    }
}
