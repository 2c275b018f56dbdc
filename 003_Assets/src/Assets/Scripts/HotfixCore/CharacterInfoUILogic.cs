using UnityEngine;
using UnityEngine.UI;
using System;
using mygui2;
using entity;

// 角色信息逻辑类 - 处理角色信息界面显示和交互
public class CharacterInfoUILogic : UILogic
{
    // 装备栏视图逻辑
    EquipBarViewLogic _equip_bar;
    // 3D角色展示房间
    GuiAppearRoom _room;
    
    // 战力文本
    ArtText _zhanli;
    // 杀戮文本
    ArtText _zsl;
    
    // 角色外观数据
    RoleAppearData _role_appear;
    // 角色属性面板
    RoleAttribPanel _attrib_panel;
    
    // 职业图标
    GameObject _job_icon;
    
    // 角色全局唯一ID
    ulong _gcid;
    // 临时角色昵称
    string _tmp_nick;
    // 临时竞技场排名
    int? _tmp_arena_rank;

    // 设置父主面板并初始化装备栏
    // Set the parent main panel and initialize equipment bar
    public void SetParentMainPanel(MyPanel2 mpanel)
    {
        _equip_bar.SetParentMainPanel(mpanel);
        _equip_bar.SetCharacterUILogic(this);
    }

    // 设置要显示的角色（通过角色ID和可选的临时数据）
    // Set the character to display (through character ID and optional temporary data)
    public void SetRole(ulong gcid, string tmp_nick = null, int? tmp_arena_rank = null)
    {
        _gcid = gcid;
        _tmp_nick = tmp_nick;
        _tmp_arena_rank = tmp_arena_rank;
    }

    // 界面显示时的回调
    // Callback when interface is displayed
    protected override void OnShow()
    {
        // 如果未设置要显示的角色，则默认显示主角
        if (_gcid == 0)
        {
            _gcid = PluginMM.role.model.mr_gcid;
        }
        // 更新界面信息
        OnUpdateInfo();
    }

    // 界面隐藏时的回调
    // Callback when interface is hidden
    protected override void OnHide()
    {
        // 清除角色外观数据
        _role_appear = null;
    }

    // 清除显示的角色信息
    // Clear the displayed character information
    public void ClearInfo()
    {
        _gcid = 0;
    }

    // 主角外观改变事件处理
    // Event handling for main character appearance change
    void OnMainroleAppearChange()
    {
        // 如果显示的是主角
        if (PluginMM.role.model.role.gcid == _gcid)
        {
            // 更新3D角色展示
            Update3DAppear();
        }
    }
    
    // 更新界面信息
    // Update interface information
    public void OnUpdateInfo()
    {
        // 界面不可见时不更新
        if (!Visible)
        {
            return;
        }
        // 更新3d外观信息
        Update3DAppear();
        // 更新2d信息
        UpdateUI();
        // 更新装备栏
        _equip_bar.UpdateUI();
    }

    // 更新3D角色展示外观
    // Update 3D character display appearance
    void Update3DAppear()
    {
        // 获取角色信息
        Character chara = PluginMM.other_role.model.GetCharacter(_gcid);
        if (chara == null)
        {
            return;
        }
        
        // 创建新的外观数据
        _role_appear = new RoleAppearData();

        // 设置性别和职业
        _role_appear.gender = (byte)chara.gender;         
        _role_appear.prof = (byte)chara.prof;
        
        // 设置套装ID
        _role_appear.avatar_id = PluginMM.other_role.model.GetCharacterAvatar(_gcid);
        // 设置光翼
        _role_appear.wing_equip_id = PluginMM.other_role.model.GetCharacterWing(_gcid);
        // 设置神兵
        _role_appear.shenbing_id = PluginMM.other_role.model.GetCharacterShenbing(_gcid);
        // 设置发型
        _role_appear.hairstyle = PluginMM.other_role.model.GetHairStyle(_gcid);
        // 设置头发颜色
        _role_appear.hair_color = PluginMM.other_role.model.GetHairColor(_gcid);

        // 设置武器
        _role_appear.weaponid = PluginMM.other_role.model.GetCharacterWeapon(_gcid);
        // 设置武器特效过期时间
        _role_appear.weapon_expire = PluginMM.other_role.model.GetCharacterWuqiParticalExpire(_gcid);
        
        // 设置身体部位特效过期时间
        _role_appear.partical_expire = PluginMM.other_role.model.GetCharacterBodyParticalExpire(_gcid);
        // 设置服装颜色
        _role_appear.cloth_color = PluginMM.other_role.model.GetClothColor(_gcid);
        
        // 设置外观数据到房间中，完成角色外观展示
        _room.SetAppearData(_role_appear);
    }

    // 更新所有界面显示数据
    // Update all interface display data
    void UpdateUI()
    {
        // 更新角色属性信息
        UpdateRoleAttrib();
        // 更新竞技场排行
        UpdateArenaRank();
        // 更新称号信息
        UpdateTitle();
        // 更新跟宠信息
        UpdatePetInfo();
        // 更新坐骑信息
        UpdateHorseInfo();
    }

    // 更新角色属性信息
    // Update character attribute information
    void UpdateRoleAttrib()
    {
        // 获取角色信息
        Character chara = PluginMM.other_role.model.GetCharacter(_gcid);
        if (chara == null)
        {
            return;
        }
        
        // 获取昵称（优先使用临时昵称）
        string nick = _tmp_nick;
        if (nick == null)
        {
            nick = chara.nick;
        }
        
        // 获取主修武技等级
        int skill_lv = PluginMM.skill.GetMasterLevel();
        
        // 获取配偶名称
        string lover_nick = PluginMM.other_role.model.GetLoverName(_gcid);
        
        // 设置主界面信息
        // 战力
        _zhanli.text = chara.fight_capacity.ToString();
        // 等级和名称
        SetText("name", string.Format("{0} Lv.{1}", nick, chara.level));
        // 气血上限
        SetText("hp_item_n", string.Format("Hp:{0}", chara.max_hp));
        // 攻击范围
        SetText("att_item_n", string.Format("Attack:{0}-{1}", chara.min_attack, chara.max_attack));
        // 击杀力
        _zsl.text = chara.kill_force.ToString();

        // 更新军团信息
        UpdateJunTuan();

        // 设置详细属性面板信息
        SetText("att_item", Lang.GetString("L920177"));
        SetText("name_item1", Lang.GetString("L920178"));
        SetText("att_profession_n",   Lang.GetString(EntityUtils.GetProfName(chara.prof)));
        SetText("att_grade_n",        chara.level.ToString());
        // 主修武技等级
        SetText("mastery_item_n",     skill_lv == 0 ? Lang.GetString("L1303205") : skill_lv.ToString());
        SetText("att_partner_n",      lover_nick);
        SetText("att_master_n",       chara.defence_phy.ToString());
        SetText("att_disciple_n",     chara.defence_magic.ToString());
        
        // 隐藏累计充值
        SetActive("year_expend_item_n", false);
        
        // 设置职业图标
        mygui_ext.SetSprite(_job_icon, EntityUtils.GetProfIconName(chara.prof));

        // 设置属性标签
        SetText("power_item1", Lang.GetString("L920180"));
    }

    // 更新军团信息
    // Update legion information
    void UpdateJunTuan()
    {
        // 设置默认值
        SetText("att_item_n3", Lang.GetString("L230743"));

        // 获取军团名称
        string gang_name = PluginMM.other_role.model.GetGangName(_gcid);
        if (!String.IsNullOrEmpty(gang_name))
        {
            SetText("att_item_n3", gang_name);
        }
    }

    // 更新称号信息
    // Update title information
    void UpdateTitle()
    {
        // 称号按钮的标志名
        string flagName = "title";
        // 先移除标志
        RemoveFlag(flagName);
        
        // 获取称号面板
        GameObject title_panel = FindChild("title_panel", false, false);
        
        // 获取称号ID
        int titleid = PluginMM.other_role.model.GetTitleid(_gcid);

        // 如果不存在称号面板
        if (title_panel == null)
        {
            return;
        }

        title_panel.SetActive(true);
        // 默认隐藏称号图片，显示称号花图标
        mygui_ext.FindChild(title_panel, "mask/title_bg/title").SetActive(false);
        mygui_ext.FindChild(title_panel, "mask/title_anim").SetActive(true);

        // 检查是不是显示的主角本人
        bool isMainRole = _gcid == PluginMM.role.model.role.gcid;

        // 只有主角本人显示称号按钮
        mygui_ext.FindChild(title_panel, "title").SetActive(isMainRole);

        // 主角本人有新的称号时显示标志
        if (isMainRole && PluginMM.title.model.havenotifyFlag)
        {
            AddFlag(flagName, FlagType.RedDot, null, false, -14, -19);
        }

        // 没有称号
        if (titleid == 0)
        {
            return;
        }

        TitleBase title_data = DB.TitleBaseMap[titleid];
        if (title_data == null)
        {
            return;
        }

        // 有称号：显示称号图片，隐藏称号花图标
        mygui_ext.FindChild(title_panel, "mask/title_bg/title").SetActive(true);
        mygui_ext.FindChild(title_panel, "mask/title_anim").SetActive(false);
        // 设置称号图片
        mygui_ext.SetSprite(mygui_ext.FindChild(title_panel, "mask/title_bg/title"), "title"+title_data.id);
    }

    // 更新竞技场排行
    // Update arena ranking
    void UpdateArenaRank()
    {
        // 获取角色信息
        Character chara = PluginMM.other_role.model.GetCharacter(_gcid);

        if (chara == null)
        {
            // 显示未上榜
            SetText("rank_head_n", Lang.GetString("L139934"));
            return;
        }

        int rank = PluginMM.arena.model.GetArenaRank(chara.id);

        // 如果传进来的已经有排行了
        if (_tmp_arena_rank.HasValue)
        {
            rank = _tmp_arena_rank.Value;
        }

        if (rank != 0)
        {
            // 显示最高竞技场等级
            SetText("rank_head_n", rank.ToString());
        }
        else
        {
            // 显示未上榜
            SetText("rank_head_n", Lang.GetString("L139934"));
        }
    }

    // 更新跟宠信息
    // Update pet information
    void UpdatePetInfo()
    {
        // 显示灵兽1
        UpdatePetText(PluginMM.other_role.model.GetHtPet(_gcid, 1), "other_ling1");

        // 显示灵兽2
        UpdatePetText(PluginMM.other_role.model.GetHtPet(_gcid, 2), "other_ling2");

        // 显示参战宠
        UpdatePetText(PluginMM.other_role.model.GetFightPet(_gcid), "other_ling3");
    }

    // 更新宠物文本信息（跟宠或参战宠）
    // Update pet text information (follower or battle pet)
    void UpdatePetText(entity.ChPet pet, string icon_name)
    {
        if (pet != null)
        {
            PetBase base_data = DB.PetBaseMap[pet.pet_id];
            SetText(icon_name, PetUtils.GetPetNick(base_data.nick, pet));
        }
        else
        {
            // 没有
            SetText(icon_name, Lang.GetString("L230743"));
        }
    }

    // 更新坐骑信息
    // Update mount information
    void UpdateHorseInfo()
    {
        ChHorse horse = PluginMM.other_role.model.GetHorse(_gcid);
        bool visible = false;
        if (horse != null)
        {
            visible = (horse.id != 0);
        }
        
        // 默认是没有
        SetText("ride", Lang.GetString("L230743"));
        if (visible)
        {
            string nick = DB.HorseBaseMap[horse.id].nick;
            SetText("ride", nick);
        }
    }

    // 处理点击事件
    // Handle click events
    protected override void OnClick(string id)
    {
        if (id == null)
        {
            return;
        }

        if (id == "xiangxi")
        {
            // 显示详细信息
            ShowDetail();
            return;
        }

        if (id == "model")
        {
            // 关闭装备栏
            _equip_bar.HideEquipBar();
            return;
        }

        if (id == "title")
        {
            // 显示称号面板
            PluginMM.title.showpanel();
            return;
        }
    }

    // 切换详细属性面板
    // Toggle detailed attribute panel
    void ShowDetail()
    {
        bool isVisible = _attrib_panel == null || !_attrib_panel.Visible;

        if (isVisible)
        {
            if (_attrib_panel == null)
            {
                // 创建角色属性面板
                _attrib_panel = new RoleAttribPanel();
            }
            _attrib_panel.ShowCharacter(PluginMM.other_role.model.GetCharacter(_gcid));
        }
        else
        {
            // 隐藏面板
            _attrib_panel.Hide();
            _attrib_panel = null;
        }
    }

    // 初始化界面
    // Initialize interface
    protected override void OnInit()
    {
        // 获取职业图标
        _job_icon = FindChild("col/job_icon");

        // 创建3D角色展示房间
        _room = CustomRoom.CreateRoom<GuiAppearRoom>("GuiAppearRoom");
        // 设置展示图像
        _room.SetImage(FindChild<RawImage>("display"));
        // 设置触摸区域
        _room.SetTouchArea(FindChild("model"));
        
        // 获取战力文本
        _zhanli = FindChild<ArtText>("strength_n");
        // 获取杀戮文本
        _zsl = FindChild<ArtText>("terror_n");
        
        // 更新相机
        UpdateCamera();

        // 初始化事件处理
        InitEventHandler();
    }

    // 界面销毁时的处理
    // Processing when interface is destroyed
    protected override void OnTerm()
    {
        // 销毁3D角色展示房间
        if (_room)
        {
            _room.Destroy();
            _room = null;
        }
        // 清除事件处理
        ClearEventHandle();
    }
    
    // 更新相机设置
    // Update camera settings
    void UpdateCamera()
    {
        // 设置相机Y轴旋转
        _room.RotateY = 0f; 
        // 设置当前角色位置
        _room.Position = new Vector3(0, -0.1f, 0);
        // 重置相机
        _room.ViewType = AppearViewType.All;
        // 获取相机
        Camera camera = _room.RoomCamera;
        // 获取当前角色的职业
        int prof = PluginMM.role.model.role.prof;

        _room.SetCameraAdjust(0.2f, -0.4f, 0);
    }

    // 初始化事件处理器
    // Initialize event handler
    void InitEventHandler()
    {
        // 竞技场排行事件
        PluginMM.arena.model.EventArenaRankChange += OnArenaEvent;
        // 角色属性更新
        PluginMM.role.model.RoleChangeEvent += OnMainRoleAttribUpdate;
        // 跟宠更新
        PluginMM.pet.model.OnPetFightInfoUpdate += OnMainRoleFightPetUpdate;
        // 军团信息更新
        PluginMM.gang.model.OnGetRoleGangInfo += UpdateJunTuan;
        // 角色外观更新
        PluginMM.obj.model.MainroleAppearChange += OnMainroleAppearChange;
        // 坐骑更新
        PluginMM.zuoqi.model.HorseDataUpdataEvent += OnMainRoleHorseUpdate;
        // 称号更新
        PluginMM.title.model.OnTitleUpdate += UpdateTitle;
    }

    // 清除事件处理器
    // Clear event handler
    void ClearEventHandle()
    {
        // 清除竞技场排行事件
        PluginMM.arena.model.EventArenaRankChange -= OnArenaEvent;
        // 清除角色属性更新
        PluginMM.role.model.RoleChangeEvent -= OnMainRoleAttribUpdate;
        // 清除跟宠更新
        PluginMM.pet.model.OnPetFightInfoUpdate -= OnMainRoleFightPetUpdate;
        // 清除军团信息更新
        PluginMM.gang.model.OnGetRoleGangInfo -= UpdateJunTuan;
        // 清除角色外观更新
        PluginMM.obj.model.MainroleAppearChange -= OnMainroleAppearChange;
        // 清除坐骑更新
        PluginMM.zuoqi.model.HorseDataUpdataEvent -= OnMainRoleHorseUpdate;
        // 清除称号更新
        PluginMM.title.model.OnTitleUpdate -= UpdateTitle;
    }

    // 检查是否显示的是主角
    // Check if the character being displayed is the main character
    bool IsShownMainRole()
    {
        return _gcid == PluginMM.role.model.mr_gcid;
    }

    // 竞技场排行变化事件处理
    // Event handling for arena ranking change
    void OnArenaEvent(int cid)
    {
        // 获取角色信息
        Character chara = PluginMM.other_role.model.GetCharacter(_gcid);
        
        // 如果角色不存在
        if (chara == null)
        {
            return;
        }

        // 如果是同一个角色
        if (chara != null && cid == chara.id)
        {
            // 更新竞技场排行
            UpdateArenaRank();
        }
    }

    // 主角属性更新事件处理
    // Event handling for main character attribute update
    void OnMainRoleAttribUpdate()
    {
        // 检查是否显示的是主角
        bool isMainRole = IsShownMainRole();

        // 如果是主角发的更新事件
        if (isMainRole)
        {
            // 更新角色属性
            UpdateRoleAttrib();
        }
    }

    // 主角跟宠更新事件处理
    // Event handling for main character follower update
    void OnMainRoleFightPetUpdate()
    {
        // 检查是否显示的是主角
        bool isMainRole = IsShownMainRole();

        // 如果是主角发的更新事件
        if (isMainRole)
        {
            // 更新宠物信息
            UpdatePetInfo();
        }
    }

    // 主角坐骑更新事件处理
    // Event handling for main character mount update
    void OnMainRoleHorseUpdate()
    {
        // 检查是否显示的是主角
        bool isMainRole = IsShownMainRole();

        // 如果是主角发的更新事件
        if (isMainRole)
        {
            // 更新坐骑信息
            UpdateHorseInfo();
        }
    }
}
