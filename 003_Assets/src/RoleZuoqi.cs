/// <summary>
/// 角色的坐骑信息：当前皮肤、龙坐骑的外观和坐骑的原始信息
/// </summary>
public class RoleZuoqi : entity.ChHorseInfo
{
    public class DragonInfo
    {
        public int guangqiu;    // 龙坐骑的外观
    }

    public int curr_skin_id;
    public DragonInfo dragon_info = new DragonInfo();
    public entity.ChHorseInfo ch_info;
}
