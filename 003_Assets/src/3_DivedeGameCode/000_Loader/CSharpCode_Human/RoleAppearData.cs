/*
 * Holds the display and appearance state of a player character. ReadBinary fills it from a binary
 * record, and the factory methods copy it from team, character-list or entity data. ReadBinary
 * must read fields in exactly the order the sender writes them, after the base FighterAppearData
 * fields, and a flag byte decides which optional values are present. The two pet HP values are
 * stored only as values XORed with DataEncoder.KEY. Each is written to one of two slots picked by
 * a flag byte and decoded on read.
 */
using entity;
using System;
using System.Collections;

public class RoleAppearData : FighterAppearData
{
    // 角色展示房间名 (named after itself)
    public const string ROOMID = "ROOMID";
    public byte prof;
    public byte gender;
    public int weaponid;
    public int avatar_id;
    public int horse_id;
    public int wing_equip_id;
    public int foot_equip_id;
    /// <summary>
    /// 0 means never set, and 1 or 2 says which of the two slots below holds the current encoded
    /// value.
    /// </summary>
    public byte _max_hp_pet_in_flag;
    public long _max_hp_pet_in_1;
    public byte _max_hp_pet_out_flag;
    public long _max_hp_pet_out_1;
    public ushort mtime;
    public byte level;
    public ulong gcid;
    public int vip;
    public int title;
    public int gang_id;
    public int area_id;
    public int partical_expire;
    public int weapon_expire;
    public int horse_skin_equip_id;
    public short dragon_star_id;
    public long _max_hp_pet_in_2;
    public long _max_hp_pet_out_2;
    public int nvshen_id;
    public int nvshen_level;
    public string gang_title;
    public short gang_job;
    public short gang_badge;
    public byte gang_is_vip;
    public int shenbing_id;
    public bool is_using_shenbing;
    public string lover_nick;
    public int spirit_id;
    public byte dragon_stamp_info;
    public byte suite_id;
    public bool IsSuiteBianshen;
    public int tmp_avatar_id;
    public int nvshen_horse_id;
    public byte yueqi_level;
    public int yueqi_nv_level;
    public int new_yueqi_nv_level;
    public byte dragon_train_id;
    public int head_pic_id;
    public int hair_color;
    public int hairstyle;
    public int cloth_color;
    public int has_zhufu;
    public int dragon_wing_equip_id;        // 龙翼外观
    /// <summary>
    /// Read-only alias of avatar_id, with no separate storage.
    /// </summary>
    public int avatar { get { return avatar_id; } }
    public bool has_cal_dragon_kai;     // 龙铠加成的外宠血量已算进 max_hp_pet_out
    private Hashtable _tmp_appear_ht;
    private RoleAppearData _tmp_appear;

    public bool HasStampSkillEffect(int skill_pos)
    {
        bool flag = false;
        int num = 1 << skill_pos;
        // Tests one bit of dragon_stamp_info. For example, skill_pos 2 gives num 4, and a stamp
        // byte of 6 gives 6 & 4 = 4, so the result is true. Any skill_pos from 8 to 31 returns
        // false, because a byte has no such bit.
        flag = (this.dragon_stamp_info & num) == num;
        return flag;
    }

    public override void ReadBinary(BinByteBufReader reader)
    {
        // The base fields come first in the stream, so this call must stay ahead of every read
        // below.
        base.ReadBinary(reader);
        this.max_hp = reader.ReadInt64();
        this.nick = reader.ReadString();
        this.prof = reader.ReadByte();
        this.gender = reader.ReadByte();
        this.weaponid = reader.ReadInt32();
        this.avatar_id = reader.ReadInt32();
        this.horse_id = reader.ReadInt32();
        this.max_hp_pet_in = reader.ReadInt64();
        this.max_hp_pet_out = reader.ReadInt64();
        this.level = reader.ReadByte();
        this.wing_equip_id = reader.ReadInt32();
        this.gcid = reader.ReadUInt64();
        // When the record is the local player's own character, gender is taken from the local role
        // model instead of the value just read.
        if (this.gcid == PluginMM.role.model.role.gcid)
        {
            this.gender = (byte) PluginMM.role.model.role.gender;
        }
        // Bit 1 means a system-protect expiry follows, bit 2 a relive-protect expiry, and bit 4 a
        // horse-skin id. Absent values are not read, so later fields shift forward.
        byte num = reader.ReadByte();
        if ((num & 1) == 1)
        {
            this.sys_protect_expire = reader.ReadInt64();
            // The raw value is in server time and is converted to game time in milliseconds.
            this.sys_protect_expire = TimeUtils.ServerTime2GameTimeMs(this.sys_protect_expire);
        }
        if ((num & 2) == 2)
        {
            this.relive_protect_expire = reader.ReadInt64();
            this.relive_protect_expire = TimeUtils.ServerTime2GameTimeMs(this.relive_protect_expire);
        }
        // Reset before the optional read, so a reused object does not keep an earlier skin id when
        // bit 4 is clear.
        this.horse_skin_equip_id = 0;
        if ((num & 4) == 4)
        {
            this.horse_skin_equip_id = reader.ReadInt32();
        }
        this.title = reader.ReadInt32();
        this.gang_id = reader.ReadInt32();
        this.area_id = reader.ReadInt32();
        this.weapon_expire = reader.ReadInt32();
        this.partical_expire = reader.ReadInt32();
        this.nvshen_id = reader.ReadUInt16();
        this.nvshen_level = reader.ReadUInt16();
        this.gang_title = reader.ReadString();
        this.gang_job = reader.ReadInt16();
        this.vip = reader.ReadByte();
        this.gang_badge = reader.ReadInt16();
        this.gang_is_vip = reader.ReadByte();
        this.shenbing_id = reader.ReadInt32();
        this.lover_nick = reader.ReadString();
        this.spirit_id = reader.ReadInt32();
        this.dragon_star_id = reader.ReadInt16();
        this.dragon_stamp_info = reader.ReadByte();
        this.suite_id = reader.ReadByte();
        this.foot_equip_id = reader.ReadInt32();
        this.yueqi_level = reader.ReadByte();
        // The byte is stored one higher than the level, so 0 decodes to -1 and 3 decodes to 2.
        this.yueqi_nv_level = reader.ReadByte() - 1;
        this.nvshen_horse_id = reader.ReadByte();
        this.dragon_train_id = reader.ReadByte();
        // If any of these trailing reads throws, the error is logged and the values already set
        // stay as they are, with no exception passed on.
        try
        {
            this.hair_color = reader.ReadByte();
            this.hairstyle = reader.ReadByte();
            this.cloth_color = reader.ReadByte();
            this.head_pic_id = reader.ReadByte();
            this.has_zhufu = reader.ReadByte();
            this.new_yueqi_nv_level = reader.ReadByte() - 1;
        }
        catch (Exception)
        {
            Log.LogError(AvatarStringDefine.USE_SERVER_DATA, new object[0]);
        }
    }

    public override void SetBaseId(int base_id)
    {
        base.SetBaseId(base_id);
        // Runs after the base assignment, so res_id is always 0 for this type, whatever the base
        // set.
        base.res_id = 0;
    }

    public override int GetLevel() => 
        this.level;

    public override void SetTmpAppear(Hashtable ht)
    {
        this._tmp_appear_ht = ht;
        // Attaching a new table drops any cached _tmp_appear.
        this._tmp_appear = null;
    }

    public override void UpdateTmpAppear()
    {
        // Only clears the cached _tmp_appear and keeps the stored table.
        this._tmp_appear = null;
    }

    public static RoleAppearData FromTeamAppear(PackTeam.appear_base data)
    {
        RoleAppearData appear = new RoleAppearData();
        // Every appear built here has aoi_type 1. The team data gives no horse, so the horse data
        // is cleared.
        appear.aoi_type = 1;
        appear.prof = (byte) data.prof;
        appear.gender = (byte) data.gender;
        appear.weaponid = (int) data.weaponid;
        appear.avatar_id = (int) data.avatar;
        ObjUtils.ClearHorseData(appear);
        appear.wing_equip_id = (int) data.wing_base_id;
        appear.partical_expire = (int) data.qihun_yifu;
        appear.weapon_expire = (int) data.qihun_wuqi;
        // A missing hairstyle, hair color or cloth color falls back to 1, and a missing shenbing
        // falls back to 0.
        appear.hairstyle = data.hairstyle.HasValue ? ((int) data.hairstyle.Value) : 1;
        appear.hair_color = data.hair_color.HasValue ? ((int) data.hair_color.Value) : 1;
        appear.cloth_color = data.cloth_color.HasValue ? ((int) data.cloth_color.Value) : 1;
        appear.shenbing_id = data.shenbing.HasValue ? data.shenbing.GetValueOrDefault() : 0;
        return appear;
    }

    public static RoleAppearData FromCharacterBase(entity.CharacterListBase data, RoleAppearData rd = null)
    {
        // A passed-in rd is reused, and only the fields below are overwritten. Its other fields
        // keep their earlier values.
        if (rd == null)
        {
            rd = new RoleAppearData();
        }
        rd.aoi_type = 1;
        rd.prof = (byte) data.prof;
        rd.gender = (byte) data.gender;
        rd.weaponid = data.weaponid;
        rd.avatar_id = data.avatar_id;
        rd.horse_id = data.horse_id;
        rd.wing_equip_id = data.wing_equip_id;
        rd.hair_color = data.hair_color;
        rd.hairstyle = data.hairstyle;
        rd.cloth_color = data.cloth_color;
        // The character-list star_level is stored in partical_expire.
        rd.partical_expire = data.star_level;
        return rd;
    }

    // 外观取自角色数据(测试用)
    public void FromEntity(entity.Character role)
    {
        // Weapon, avatar, horse and wing fields are not touched and keep any earlier values.
        this.aoi_type = (byte) role.aoi_type;
        this.nick = role.nick;
        this.prof = (byte) role.prof;
        this.gender = (byte) role.gender;
        this.level = (byte) role.level;
        this.gcid = role.gcid;
        this.vip = role.vip;
        this.hair_color = role.hair_color;
        this.hairstyle = role.hairstyle;
        this.cloth_color = role.cloth_color;
    }

    public long max_hp_pet_in
    {
        get
        {
            if (this._max_hp_pet_in_flag == 0)
            {
                return 0L;
            }
            // The flag picks the slot that was written last, and XOR with the same key restores
            // the plain value.
            long num = (this._max_hp_pet_in_flag == 1) ? this._max_hp_pet_in_1 : this._max_hp_pet_in_2;
            return (num ^ DataEncoder.KEY);
        }
        set
        {
            // Each write flips slots: flag 0 or 2 writes slot 1, and flag 1 writes slot 2. The
            // writes go 0→1, then 1→2, then 2→1 again.
            if (this._max_hp_pet_in_flag != 1)
            {
                this._max_hp_pet_in_flag = 1;
                this._max_hp_pet_in_1 = value ^ DataEncoder.KEY;
            }
            else
            {
                this._max_hp_pet_in_flag = 2;
                this._max_hp_pet_in_2 = value ^ DataEncoder.KEY;
            }
        }
    }

    public long max_hp_pet_out
    {
        get
        {
            if (this._max_hp_pet_out_flag == 0)
            {
                return 0L;
            }
            // Same scheme as max_hp_pet_in: 0 when never set, otherwise the last-written slot
            // XORed back with DataEncoder.KEY.
            long num = (this._max_hp_pet_out_flag == 1) ? this._max_hp_pet_out_1 : this._max_hp_pet_out_2;
            return (num ^ DataEncoder.KEY);
        }
        set
        {
            // Alternates between slots 1 and 2 on each write, just like the setter of
            // max_hp_pet_in.
            if (this._max_hp_pet_out_flag != 1)
            {
                this._max_hp_pet_out_flag = 1;
                this._max_hp_pet_out_1 = value ^ DataEncoder.KEY;
            }
            else
            {
                this._max_hp_pet_out_flag = 2;
                this._max_hp_pet_out_2 = value ^ DataEncoder.KEY;
            }
        }
    }
}
