
/// <summary>
/// Holds a pet's appearance data as read from a binary stream. ReadBinary reads the fields in a
/// fixed order and then calls RefreshShengeRes. When has_shenge is 1, RefreshShengeRes fills any
/// zero resource ids with defaults for the base id, points res_id at the cloth resource and
/// rebuilds nick; otherwise it clears the three ids. SetBaseId resets res_id and nick from the base
/// record and then runs the same refresh.
/// </summary>
public class PetAppearData : FighterAppearData
{
    public entity.PetBase pet_base;

    public int star;
    public int pet_level;

    public int jieshu;
    public byte has_shenge; // 0代表没有，1代表有
    public int cloth_res_id;
    public int weapon_res_id;
    public int wing_res_id;
    public int shenge_id_hm;

    public override void ReadBinary(BinByteBufReader reader)
    {
        base.ReadBinary(reader);
        // The read order must match the stream layout exactly, because each read advances the
        // reader.
        max_hp = reader.ReadInt64();

        star = reader.ReadInt32();
        jieshu = reader.ReadByte();
        has_shenge = reader.ReadByte();
        // The three resource ids appear in the stream only when the flag is 1, so reading them
        // unconditionally would shift every later field.
        if (has_shenge == 1)
        {
            weapon_res_id = reader.ReadInt32();
            cloth_res_id = reader.ReadInt32();
            wing_res_id = reader.ReadInt32();
        }

        shenge_id_hm = reader.ReadByte();

        this.RefreshShengeRes();
    }

    public void RefreshShengeRes()
    {
        if (has_shenge == 1)
        {
            var _base_id = this.base_id;
            // If no base id is set yet, the method returns and leaves the ids and res_id
            // untouched.
            if (_base_id <= 0)
            {
                return;
            }
            if (this.cloth_res_id == 0)
            {
                this.cloth_res_id = PetOtherUtils.GetShengyiDefaultResId(_base_id);
            }
            if (this.weapon_res_id == 0)
            {
                this.weapon_res_id = PetOtherUtils.GetShenwuDefaultResId(_base_id);
            }
            if (this.wing_res_id == 0)
            {
                this.wing_res_id = PetOtherUtils.GetYushiDefaultResId(_base_id);
            }

            // The cloth resource replaces the model taken from the base record.
            res_id = cloth_res_id;

            var pet_base = DB.PetBaseMap[this.base_id];
            this.nick = PetUtils.GetPetNick(pet_base.nick, this.jieshu, this.shenge_id_hm);
        }
        else
        {
            this.weapon_res_id = 0;
            this.cloth_res_id = 0;
            this.wing_res_id = 0;
        }
    }

    /// <summary>
    /// 设置神格武器信息
    /// </summary>
    public void SetShenGeInfo(int weapon_res, int cloth_res, int wing_res)
    {
        this.weapon_res_id = weapon_res;
        this.cloth_res_id = cloth_res;
        this.wing_res_id = wing_res;
        // A zero cloth id leaves the previous res_id in place.
        if (this.cloth_res_id > 0)
        {
            this.res_id = this.cloth_res_id;
        }
    }

    public override void SetBaseId(int base_id)
    {
        base.SetBaseId(base_id);
        Assert.AssertTrue(DB.PetBaseMap.HasKey(base_id), "pet base id " + base_id.ToString());
        this.pet_base = DB.PetBaseMap[base_id];
        this.nick = PetUtils.GetPetNick(pet_base.nick, this.jieshu, this.shenge_id_hm);
        res_id = pet_base.res_id;
        // 宠物的外形需要重新处理
        RefreshShengeRes();
        // This checks res_id after the refresh, so it may be validating the cloth resource rather
        // than the base record's res_id.
        bool _exist = DB.ArtConfigMap.HasKey(this.res_id);
        if (!_exist)
        {
            Log.LogError("art config not exists, res_id:{0} , base_id:{1}", res_id, base_id);
        }
    }

    public override int GetLevel()
    {
        return this.pet_level;
    }
}
