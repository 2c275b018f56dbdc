using UnityEngine;

// 名牌、对象和界面用的颜色
public static class ColorDefs
{
    public static readonly Color HeadColorOwn = new Color(0f, 1f, 0f); // value not fixed by the code
    public static readonly Color HeadPetColorGreen = new Color(0f, 1f, 0f); // value not fixed by the code
    public static readonly Color HeadPetColorBlue = new Color(0f, 0.6f, 1f); // value not fixed by the code
    public static readonly Color HeadPetColorPuple = new Color(0.8f, 0f, 1f); // value not fixed by the code
    public static readonly Color HeadPetColorGold = new Color(1f, 0.8f, 0f); // value not fixed by the code
    public static readonly Color HeadPetColorRed = new Color(1f, 0f, 0f); // value not fixed by the code
    public static readonly Color OBJ_DEAD = new Color(0.3f, 0.3f, 0.3f); // 死亡变暗; value not fixed by the code
    public static readonly Color GRAY_1 = new Color(0.5f, 0.5f, 0.5f); // value not fixed by the code
}
