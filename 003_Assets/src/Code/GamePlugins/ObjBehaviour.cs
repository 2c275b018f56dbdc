#define RELEASE

#if STUDIO
#define DEBUG
#elif INNER_TEST
#define RELEASE
#define DEBUG
#elif UNITY_EDITOR || ANDROID
#define DEBUG
#elif UNITY_IPHONE || MULTI_THREAD
#define RELEASE
#else
#define DEBUG
#endif

using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using entity;
using obj;
using scenario;
using UnityEngine.UI;

public partial class ObjBehaviour : MonoBehaviour
{
	#region const, static, and member

	private ObjData _data = null;
	private bool _is_client = false;
	private bool _valid = false;
	private long _last_stop_move_time = 0;
	private int _is_block = 0;

	private CmdInfo _cur_cmd = new CmdInfo();
	private float _time_check_idle = 0;
	private CmdInfo _next_client_cmd = new CmdInfo();
	private Queue<CmdInfo> _simulate_cmd_list = new Queue<CmdInfo>();

	private TaskRunner _main_task_list = null;
	private TaskRunner _sub_task_list = null;
	private Task _main_task = null;

	private long _birth_time = 0;

	public bool DebugMe = false;
	public float tmp_dist_sq = 0;
	public bool IsTest = false;
	public int tmp_mask = 0;

	private MotionController _motion = null;
	private int _move_type = 0;

	private static int _main_aoi_id = 0;
	private static bool _is_local_ai = false;
	private static ISceneBehavior _scene_behavior = null;
	private static List<int> _appeared_monster_aois = new List<int>();
    private static bool _use_client_jitui = false;
    public static GetCustomMotionDelegate GetCustomMotionHandler = null;

	#endregion

    #region static function

    static public void InitScene()
	{
		_main_aoi_id = PluginMM.scene.model.my_aoi_id;
		_is_local_ai = PluginMM.scene.model.is_local_ai;

		_scene_behavior = PluginMM.scene.CurrentBehavior;
        _use_client_jitui = _scene_behavior.UseClientJiTui();

		_appeared_monster_aois.Clear();
	}

    #endregion

    #region refresh

	public ObjData GetObjData() { return _data; }
	public bool IsClient { get { return _is_client; } }

	public void Init(ObjData data, bool is_client)
	{
		_data = data;
		_is_client = is_client;
		_birth_time = TimeUtils.GetGameTimeMs();
		_valid = true;

		InitCommand();
		InitMotion();
		InitAppear();
		InitFight();
		InitMonsterAI();
	}

	public void Destroy()
	{
		try
		{
			RemoveNvshen();
			RemoveSpirit();
			ClearCommand(true);
			ClearFukongTask();
		}
		catch (Exception e)
		{
			Log.LogError("Destroy: clear objects error: {0}", new object[] { e.Message });
		}

		try
		{
			ClearAppear();
		}
		catch (Exception e)
		{
			Log.LogError("Destroy: clear appear error: {0}", new object[] { e.Message });
		}

		try
		{
			ClearBuff(true);
			ClearDrawLineToTarget();
		}
		catch (Exception e)
		{
			Log.LogError("Destroy: clear buff error: {0}", new object[] { e.Message });
		}

		UnityEngine.Object.Destroy(gameObject);
		_valid = false;
	}

	public static implicit operator bool(ObjBehaviour obj)
	{
		return !ReferenceEquals(obj, null) && obj._valid;
	}

	public void DoUpdate()
	{
		if (!_valid)
			return;

		UpdateCommand();

		if (!_valid)
			return;

		UpdateMotion();
		UpdateFight();
		UpdateObjects();
		UpdateAppear();
		UpdateNvshenMonster();
		UpdateYuiqiNvshen();
		UpdateEventGuardNPC();
	}

	private void SetDefaultAI()
	{
		Trace("SetDefaultAI", new object[0]);

		if (IsDead)
			return;

		if (!_is_client)
			return;

		StartIdle();

		switch (_data.aoi_type)
		{
			case 1:
				if (!IsMainRole)
					PluginMM.scene.CurrentBehavior.SetDefaultAI(this);
				break;
			case 2:
			case 3:
			case 5:
			case 10:
			case 11:
				PluginMM.scene.CurrentBehavior.SetDefaultAI(this);
				break;
			case 6:
				{
					if (Data.sceneaoi_id <= 0 || !DB.SceneAoiMap.HasKey(Data.sceneaoi_id))
						break;

					SceneAoi scene_aoi = DB.SceneAoiMap[Data.sceneaoi_id];
					NpcBase npc_base = DB.NpcBaseMap[scene_aoi.class_id];
					Hashtable role_appear = npc_base.role_appear;
					if (role_appear != null && role_appear.ContainsKey("model_times"))
					{
						_buff_model_times = ConvertUtils.ToFloat(role_appear["model_times"].ToString());
					}

					ArrayList patrol_ways = scene_aoi.patro_ways;
					if (patrol_ways != null && patrol_ways.Count > 0)
					{
						List<float> path = new List<float>();
						foreach (ArrayList way in patrol_ways)
						{
							path.Add(Convert.ToSingle(way[0]));
							path.Add(Convert.ToSingle(way[1]));
						}

						if (PluginMM.scene.model.scene_base.scene_sort_id == 48)
							Data.speed = 0.006f;
						else if (ObjUtils.IsNpcHasHorse(npc_base))
							Data.speed = 0.002f;
						else
							Data.speed = 0.001f;

						StartNpcPatrol(path);
					}

					NpcTalkTipsHandler talk_handler = ObjUtils.GetNpcTalkTipsHandler(npc_base);
					if (talk_handler != null)
						StarTalkTip(talk_handler, npc_base);
				}
				break;
			case 8:
			case 23:
				NvshenFollowMaster();
				break;
		}
	}

	private void Notice(ObjNotice notice)
	{
		Notice(notice, null);
	}

	private void Notice(ObjNotice notice, object param)
	{
		if (_appear != null)
		{
			_appear.Notice(notice, param);

			if (notice == ObjNotice.OnMoveStart)
				CheckFootStep(true);
			else if (notice == ObjNotice.OnMoveEnd)
				CheckFootStep(false);
		}

		if (_headinfo == null)
			return;

		UpdateHead_Notice(notice);
	}

	public void TestGender(int gender)
	{
		if (!IsMainRole)
			return;

		RoleAppearData role_appear = Data.appear as RoleAppearData;
		role_appear.gender = (byte)gender;
		OnChangeAppearData();
	}

	public void PlayCustom(string anim_name, ObjAnimType type, ObjAnimPlayMode play_mode, WrapMode wrap_mode)
	{
		if (_appear == null)
			return;

		_appear.PlayCustomAnim(anim_name, type, play_mode, wrap_mode);
	}

	public void PlayCustom(string anim_name, ObjAnimPlayMode play_mode, WrapMode wrap_mode)
	{
		if (_appear == null)
			return;

		_appear.PlayCustomAnim(anim_name, play_mode, wrap_mode);
	}

	public void StopCustom()
	{
		if (_appear == null)
			return;

		_appear.StopCustomAnim();
	}

	private float _degree = 0;
    private bool _use_loop_normal_skill = false;

    private int _interrupt_fight_num_id = 0;
	private long _try_normal_attack_time = 0;
	private Task _foot_step = null;

    public int FakeArenaDragonKai = 0;
    Task _task_set_pos = null;
    Task _task_set_dir = null;

    private UIHPManager _ui_hp_manager = null;

    private long _last_use_normal_skill_time = 0;
    private bool _need_reset_normal_skill = false;
    private SkillCoolTimeInfo _skill_cd = null;
    private long _combatidle_e_time = 0;
    private bool _play_suite = false;

    #endregion

    #region upgrade buff effect

    private LocalAIBufferAttrib _buffer_attrib = new LocalAIBufferAttrib();
    private Dictionary<int, StampFightAttrib> SlotStampAttrib = new Dictionary<int, StampFightAttrib>();//锚点的图章属性，key为图章位置slot，value是盖章属性
    private FlagFightAttrib _flag_attrib = new FlagFightAttrib();
    private FlagFightAttrib EmptyFlagAttrib = new FlagFightAttrib();//空免伤锚点
    public static StampFightAttrib EmptyStampAttrib = new StampFightAttrib();//空盖章，非战斗对象

    #endregion   

    #region foot step

    private float _forward_angle = 0;
    private int _forward_count = 0;
    private bool _map_mask_change = false;

    #endregion

    #region child relation
    
    private long _last_move_forward_time = 0;
	private ObjBehaviour _master = null;

	private ObjBehaviour _self_killer = null;       //自己能杀掉的鬼怪

	private ObjBehaviour _follow_nvshen = null;		//跟随的女神
    private ObjBehaviour _follow_spirit = null;     //跟随的精灵对象
    private ObjBehaviour _attack_target = null;
	private bool _attack_target_has_fight = false;

	private ObjBehaviour _local_follow_moveable_beast = null;
	private ObjBehaviour _local_follow_unmoveable_beast = null;

	private ObjBehaviour _local_trap = null;
	private ObjBehaviour _fight_pet = null;

    private ObjBehaviour _follow_beast = null;		  //跟随的灵兽
    private ObjBehaviour _unmoveabel_beast = null;	  //定点灵兽

    private List<int> _childs_aoi_ids = new List<int>();

	#endregion

    #region attack result

    private ObjFightResult _current_fight_result = null;
    private bool _is_playing_fight = false;
    private SkillBase _last_play_skill = null;
    private long _last_play_skill_time = 0;
	private Dictionary<int, ObjFightResult> m_fight_result_dict = new Dictionary<int, ObjFightResult>();
    private long m_xunfengzhan_end_time = -1;
    private long m_xunfengzhan_next_harm_time = -1;
    private int m_xunfengzhan_skill_id = -1;
    private int m_xuanfengzhan_fight_id=-1;
    public bool HasSendDataDeadEvent = false;
    public bool HasBeZhichan = false;

	#endregion

	#region 其他

	public static bool DEBUGING = false;

	private long _wudi_expire = 0;
    private long _restict_time = 0;
    private int _restict_attacker = 0;

    private bool _show_die = false;

    #endregion

    #region beast

    private BeastBase _beast_base = null;
	private SkillBase _beast_skill_1 = null;
	private SkillBase _beast_skill_2 = null;

	public float UnMoveableBeastAttackDistance = 2.5f;
	private long _local_beast_etime = 0;//离场时间

	public bool _is_moveable_beast = false;//是否是可移动的灵兽

	public bool IsQiyuSummon = false; //是否是奇遇召唤技能
    #endregion

    #region location command

    static Action<ObjBehaviour> dzm = _do_cmd_appear;
    static Action<ObjBehaviour> dzn = _do_cmd_destroy;

    static readonly ActionInfo act_idle = new ActionInfo(ActionBit.BACKGROUND, _do_cmd_idle);//原地待机
    #endregion

    #region talk tip

    public bool BeOtherRole = false;
    private bool _has_monster_appear_wait = false;
    private ObjAIType _obj_ai_type = ObjAIType.Default; // NPC 与 怪的AI类型

    #region monster ai

    private bool _is_sleeping = false;
    private float _guard_attack_range = 0;
    private float _guard_goback_range  = 0;
    private MonsterAttackState _monster_attack_state = MonsterAttackState.Idle;
    private Vector3 _monster_attack_start_pos;

    #endregion

    // 是否是对话状态
    private bool _is_talk            = false;
    private Task _talk_tip_task      = null;

    #region pet

    private PetBase _pet_base = null;
    private SkillBase _pet_skill_base = null;
    #endregion

    #endregion
    #region 女神作为怪物

    /// <summary>
    /// 是否是女神monster NPC（长安城那种NPC女神）
    /// </summary>
    private bool _is_nvshen_monster = false;
    private bool _init_nvshen_monster_safe_area = false; // 确认NPC女神是女神monster安全区或非安全区NPC
    private bool _in_safe_area       = false;
    private long _next_check_nv_area_time = 0; // update中检查女神所在区域的时间

    private ObjBehaviour _yueqi_nvshen       = null;   // 月琦女神。
    private ObjBehaviour _party_nvshen       = null;   // 仙侣女神。
    public bool IsYueQiNvshen = false;
    float _last_create_yueqinvshen_time = 0;  // 上次创建月琦女神的时间（解决对象池回收的对象正常删除，导致不停的创建和销毁）

    #endregion

    #region 宠物心法
    private ChPet _pet_in_attrib = null;
    private bool _has_pet_in = false;
    private ChPet _pet_out_attrib = null;
    private bool _has_pet_out = false;
    private ChPet _fight_pet_attrib = null;
    #endregion

    #region 临时用的npc, 怪物, 主角模型id
    public string ObjId = "0";  // 临时用的npc, 怪物, 主角模型id。
    #endregion

    #region 自动战斗

    public List<CharacterSkill> _skills = new List<CharacterSkill>();
    private bool _is_tmp_hide = false; // 是否是临时隐身
    private bool _has_continue_walk_out = false;
    private bool _has_stop_walk_out = false;
    private TrapBase _local_trap_base = null;
    private SkillBase _local_trap_sbase = null;
    private SkillDetail _local_trap_sdetail = null;
    private CharacterSkill _default_skill;
    private CharacterSkill _auto_supply_skill;
    private byte _prof = 0;
    private int _skill_sucess_perc = 0; // 技能成功率
    private bool _start_auto_ai = false;
    private int? _auto_request_next_monster_id;

    public static bool TestStopAIAttack = false;
    private List<ObjBehaviour> _tmp_drop_items = new List<ObjBehaviour>();
    private CharacterSkill _self_lianji_skill = null;

    #endregion

    #region 特殊技能 突袭、牵魂、穿墙、地陷

    private Task _task_attacker_curve = null;
    private Task _task_effect_curve = null;
    private Task _task_layin_ground = null;
    private bool _is_in_ground = false;
    private bool _is_tangzhe_in_ground = false;
    private bool _is_qishen = false;
    private bool _in_jifei_interrupt = false;
	#endregion

	#region moba战场
	private List<Vector2> _moba_forward_path = null;
	private ObjBehaviour _self_tower;
	private ObjBehaviour _self_home;
	private ObjBehaviour _target_tower;
	private ObjBehaviour _target_home;
	int _moba_patrol_index = 0;//path索引

	private bool _is_self_tower;

    #endregion

    #region AI

    private List<AIEntity> _AI_list = new List<AIEntity>();

    private long _common_ai_time = 0;

    public bool IsLocalPrepareAI = false;

    #endregion

    #region summon

    private List<ObjBehaviour> _summon_childrens = new List<ObjBehaviour>();

    #endregion

    #region 天赋技能（战斗属性）
    private PetTianfuFightAttrib _pet_tianfu_fight_attrib = new PetTianfuFightAttrib();

    #endregion
    #region 宠物符文
    private PetEffectsEx _rune_effect = null;
    #endregion

    #region appear

    private bool _appear_visible_setting = false;
    private bool _appear_visible_distance = false;
    private bool _appear_visible_logic = false;

    private bool _is_dragon_appear = false;
    private int _next_dragon_roal_time = 0;

    private ObjAppear _appear = null;
    private float _height = 0;
    private float _ori_height = 0;
    private GameObject _tmp_go = null;
    private float _ori_body_size = 0;
    private ObjAttachment _attachment = null;

	private static List<Renderer> s_tmp_renderers = new List<Renderer>();

    private bool _selected = false;
    private bool _hiden_partical = false;

	private Task _flash_effect_task = null;
	private float _flash_next_time = 0;
    private float _fire_path_end_time = 0;
    private float _drug_path_end_time = 0;

    public long DieTime = 0;

    private DrawLineBehaviour _draw_line_to_target = null;

    #endregion

    #region 头顶信息

    private HeadInfo _headinfo = null;
    private bool _headinfo_visible_distance = false;
    private bool _headinfo_visible_logic = false;

    private long _monster_show_headinfo_expire = 0;

    private ObjHeadState _head_state = ObjHeadState.None;
    private bool _show_head_nick = false;

    #endregion

    #region hp bar

    private bool _hp_bar_visable_logic = false;

    #endregion

    #region buffer

    private Dictionary<int, long> _buffer_map = new Dictionary<int, long>();
    private List<ToAddBuffer> _to_add_buf = new List<ToAddBuffer>();
    private List<ToAddBuffer> _tmp_check_buf_list = new List<ToAddBuffer>();
    private List<int> _tmp_remove_buf_id = new List<int>();

    private bool _buff_change_has_model_times = false;
    private float _buff_model_times = 0.0f; 

    private Task _mianyi_effect_task = null;

    #endregion

    #region UpdatePerSecond
    private float _last_supply_time = 0;

    public static bool test_enable_attack_sound = false;
    public static bool test_enable_hit_sound = false;

    private int _chengmo_attacker_aoi_id = 0;
    private long _chengmo_expire = 0;
    #endregion

}
