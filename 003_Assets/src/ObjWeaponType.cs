public enum ObjWeaponType
{
    None = 0,       // 不持有武器
    DuanBing = 1,   // 短兵
    ChangBing = 2,  // 长兵
    AnQi=3,         // 暗器
    //99.永不切换武器，即默认策划都需要展示的武器
    NO_CHANGE=99
}
