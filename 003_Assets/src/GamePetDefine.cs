/// <summary>
/// 宠物相关的定义
/// </summary>
public class GamePetDefine
{
    // 宠物的出战位置（GetHtPet 的 order_by）
    public enum COMBAT_TYPE
    {
        HT_PET = 1,         // 合体主宠
        HT_VICE_PET = 2,    // 合体副宠
    }
}
