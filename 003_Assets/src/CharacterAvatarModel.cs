/// <summary>
/// 衣服的显示方式（MainRoleModel.ChangeClothMode）
/// </summary>
public static class CharacterAvatarModel
{
    public const int Cloth_mode_nml = 0;    // 普通
    public const int Cloth_mode_ble = 1;    // 分开显示 // value not fixed by the code
}
