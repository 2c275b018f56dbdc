namespace entity
{
    // 技能的魔法效果
    public class MagicEffect
    {
        public string magic;
        public int magic_strength;
        public int sta_reduce;
        public int heal_claw;
        public int time;

        // 换成指定的魔法
        public void GetMagic(string magic_id)
        {
            magic = magic_id;
            MagicInfo info = PluginEntity.entity.GetMagicInfo(magic_id);
            if (info != null)
                time = info.time;
        }

        public MagicEffect Clone()
        {
            return (MagicEffect)MemberwiseClone();
        }
    }
}
