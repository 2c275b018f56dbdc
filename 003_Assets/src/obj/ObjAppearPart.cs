namespace obj
{
    // 外观的部件
    public class ObjAppearPart
    {
        public enum Key
        {
            Body,
        }
    }
}
