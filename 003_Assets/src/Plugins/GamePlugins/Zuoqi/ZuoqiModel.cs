/*
 * Keeps the client-side state of the character's mount and exchanges mount requests and replies
 * with the server. OnAppInit registers a handler for each of nine server reply opcodes. The
 * Req/Send methods build and send requests, and the handlers copy reply fields into ch_info,
 * ChHorseInfoData, xunhua_info and the ride fields. After a full info or attribute update, both
 * red-flag checks rerun and HorseDataUpdataEvent fires. Training effects combine the per-slot
 * table from initTrainTable with the horse's base row, so that table must be built before
 * getTrainEffect runs. The evolve, fusion and score-top replies read values stored when their
 * request was sent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using entity;
using mygui2;
using PackHorse;
using UnityEngine;

public partial class ZuoqiModel : Model {
	public ZuoqiControl control;
	/// <summary>
	/// Raised with no arguments after a ride reply, a full info reply or an attribute update has
	/// been applied.
	/// </summary>
	public Action HorseDataUpdataEvent;
	/// <summary>
	/// Raised after an evolve reply: true when the server reports success, false otherwise, after
	/// the tip is shown.
	/// </summary>
	public Action<bool> HorseJinhuaRespEvent;
	public Action OnTrainResp;
	/// <summary>
	/// Id of the ridden horse as last reported by the ride, get-info or attribute-update replies;
	/// reset to 0 on restart.
	/// </summary>
	public int RideHorseId;
	public bool ride_flag;
	public entity.ChHorseInfo ch_info = new entity.ChHorseInfo();
	/// <summary>
	/// An id of 0 means the character has no horse; HasHorse and both red-flag checks test for
	/// that.
	/// </summary>
	public entity.ChHorse ChHorseInfoData = new entity.ChHorse();
	/// <summary>
	/// Null until the first get-info reply; after that it holds three exps and three levels, one
	/// per training slot.
	/// </summary>
	public PackHorse.ChHorseXunhua xunhua_info;
	/// <summary>
	/// Silver cost of one training, taken from the get-info reply and compared with the role's
	/// silver in updateTrrainRedflag.
	/// </summary>
	public int train_needsilver;
	/// <summary>
	/// Three dictionaries, one per training slot at index sort_id - 1, each mapping horse id to
	/// that horse's rows in DB order.
	/// </summary>
	public List<Dictionary<int, List<HorseXunhuaBase>>> horseXunhuaDic;
	/// <summary>
	/// Enables the score-item branch of UpdateRedFlag; set back to true on restart.
	/// </summary>
	public bool show_horsescore_redflag;
	/// <summary>
	/// evolve_failed_num captured when an evolve request is sent, subtracted in the reply to show
	/// the gain.
	/// </summary>
	private int lastzhufu;
	/// <summary>
	/// Horse id from the last fusion request, used to name the horse in the fusion reply tip.
	/// </summary>
	private int before_horseid;
	/// <summary>
	/// Set by SendScoreTop and multiplied by 10 for the tip in RecvScoreTop.
	/// </summary>
	private int score_updatenum;

	/// <summary>
	/// Joined with a horse id to form a price key; for horse 100001 the key is
	/// "HorseXunhuaPrice_100001".
	/// </summary>
	private const string TrainPriceKeyPrefix = "HorseXunhuaPrice_";

	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_HORSE_RIDE, new OpcodeMap.NetPackProbufCallback(this.OnRideHorseResp), typeof(M2C_CH_HORSE_RIDE));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_HORSE_GET_INFO, new OpcodeMap.NetPackProbufCallback(this.OnGetHorseInfoResp), typeof(M2C_CH_HORSE_GET_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_HORSE_ATTRIB_UPDATE, new OpcodeMap.NetPackProbufCallback(this.RecvHorseInfoUpdate), typeof(M2C_CH_HORSE_ATTRIB_UPDATE));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_HORSE_EAT, new OpcodeMap.NetPackProbufCallback(this.OnHorseEatResp), typeof(M2C_CH_HORSE_EAT));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_HORSE_EVOLVE, new OpcodeMap.NetPackProbufCallback(this.onHorseEnvoluteResp), typeof(M2C_CH_HORSE_EVOLVE));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_HORSE_SPPED_UPGRADE, new OpcodeMap.NetPackProbufCallback(this.RecvHorseUpdate), typeof(M2C_CH_HORSE_SPPED_UPGRADE));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_HORSE_XUNHUA_RONGHUI, new OpcodeMap.NetPackProbufCallback(this.RecvTrainUpdata), typeof(M2C_CH_HORSE_XUNHUA_RONGHUI));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_HORSE_XUNHUA, new OpcodeMap.NetPackProbufCallback(this.RecvTrain), typeof(M2C_CH_HORSE_XUNHUA));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_HORSE_SCORETOP_EAT, new OpcodeMap.NetPackProbufCallback(this.RecvScoreTop), typeof(M2C_CH_HORSE_SCORETOP_EAT));
		// These subscriptions recompute the flags when inventory or silver changes, even if no
		// mount reply arrives.
		PluginMM.packageControl.model.OnPackageItemUpdate += this.UpdateRedFlag;
		PluginMM.packageControl.model.OnPackageItemUpdate += this.updateTrrainRedflag;
		PluginMM.role.model.RoleSilvarUpEvent += this.updateTrrainRedflag;
	}


	/// <summary>
	/// horseXunhuaDic is set to null so that the next initTrainTable call starts a fresh list.
	/// ride_flag, train_needsilver and the captured request values are left as they were.
	/// </summary>
	public override void OnRestart()
	{
		this.ch_info = new entity.ChHorseInfo();
		this.ChHorseInfoData = new entity.ChHorse();
		this.RideHorseId = 0;
		this.xunhua_info = null;
		this.horseXunhuaDic = null;
		this.show_horsescore_redflag = true;
	}


	/// <summary>
	/// Groups DB.HorseXunhuaBaseList by sort_id and then by horse_id. A sort_id outside 1..3 makes
	/// the index throw. Because getTrainEffect uses the level as the list index, level n picks the
	/// (n+1)th row for that horse and slot in DB order.
	/// </summary>
	public void initTrainTable()
	{
		if (this.horseXunhuaDic == null)
		{
			this.horseXunhuaDic = new List<Dictionary<int, List<HorseXunhuaBase>>>();
		}
		// Three slot dictionaries are appended on every call, whether or not the list already
		// existed.
		for (int i = 0; i < 3; i++)
		{
			this.horseXunhuaDic.Add(new Dictionary<int, List<HorseXunhuaBase>>());
		}
		for (int j = 0; j < DB.HorseXunhuaBaseList.Count; j++)
		{
			HorseXunhuaBase current = DB.HorseXunhuaBaseList[j];
			List<HorseXunhuaBase> list;
			if (!this.horseXunhuaDic[current.sort_id - 1].TryGetValue(current.horse_id, out list))
			{
				list = new List<HorseXunhuaBase>();
				list.Add(current);
				this.horseXunhuaDic[current.sort_id - 1].Add(current.horse_id, list);
			}
			else
			{
				list.Add(current);
			}
		}
	}


	/// <summary>
	/// Returns the same total as getTrainEffect, converted to a Hashtable.
	/// </summary>
	public Hashtable getTrainEffectHash(int horseid, List<byte> levelarr)
	{
		Effects trainEffect = this.getTrainEffect(horseid, levelarr);
		Hashtable result = null;
		result = ConvertUtils.Object2Hashtable(trainEffect, true);
		return result;
	}


	/// <summary>
	/// Sums one row per slot, then adds the horse's fusion effects. For example, levels [2,0,1] for
	/// horse h add horseXunhuaDic[0][h][2], [1][h][0] and [2][h][1], then
	/// HorseBaseMap[h].xunhua_rh_effect_values. levelarr needs at least three entries, and an
	/// unknown horse id throws.
	/// </summary>
	public Effects getTrainEffect(int horseid, List<byte> levelarr)
	{
		Effects a = new Effects();
		for (int i = 0; i < 3; i++)
		{
			Effects effects = new Effects();
			int num = levelarr[i];
			HorseXunhuaBase horseXunhuaBase = this.horseXunhuaDic[i][horseid][num];
			ConvertUtils.SetProperty(effects, horseXunhuaBase.effect_values);
			EntityUtils.EntityObjSum(ref a, effects);
		}
		Effects effects2 = new Effects();
		HorseBase horseBase = DB.HorseBaseMap[horseid];
		ConvertUtils.SetProperty(effects2, horseBase.xunhua_rh_effect_values);
		EntityUtils.EntityObjSum(ref a, effects2);
		return a;
	}


	/// <summary>
	/// Reads xunhua_info, which stays null until a get-info reply has been handled.
	/// </summary>
	public Effects getCurTrainEffect()
	{
		return this.getTrainEffect(this.xunhua_info.id, this.xunhua_info.levels);
	}


	public Hashtable getCurTrainHash()
	{
		return this.getTrainEffectHash(this.xunhua_info.id, this.xunhua_info.levels);
	}


	/// <summary>
	/// A horse counts as full when no HorseBase row exists for the evolve layer after its own.
	/// </summary>
	private bool isZuoqiFull(int horseid)
	{
		HorseBase horseBase = DB.HorseBaseMap[horseid];
		HorseBase horseBase2 = PluginMM.zuoqi.model.getNextLevelId(horseBase.evolve_lay_id);
		return horseBase2 == null;
	}


	private bool isZuoqiFull(HorseBase horseinfo)
	{
		HorseBase nextLevelId = PluginMM.zuoqi.model.getNextLevelId(horseinfo.evolve_lay_id);
		return nextLevelId == null;
	}


	/// <summary>
	/// Scans the list in order and returns the first row whose evolve_lay_id is layerindex + 1, or
	/// null; for layer 3 that is the first row with layer 4.
	/// </summary>
	public HorseBase getNextLevelId(int layerindex)
	{
		int num = layerindex + 1;
		HorseBase result = null;
		for (int i = 0; i < DB.HorseBaseList.Count; i++)
		{
			HorseBase horseBase = DB.HorseBaseList[i];
			if (horseBase.evolve_lay_id == num)
			{
				result = horseBase;
				break;
			}
		}
		return result;
	}


	public bool HasHorse()
	{
		bool result;
		if (this.ChHorseInfoData == null || this.ChHorseInfoData.id == 0)
		{
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}


	/// <summary>
	/// Priority is train id, then star id, then skin, then the horse's own row. For a skin, res_id
	/// is read as an int, multiplied by 10 and increased by 1, so res_id "123" gives 1231.
	/// </summary>
	public int GetHorseEffect(int horseid, int horse_skin_id, int dragon_star_id, int dragon_train_id)
	{
		int result = 0;
		if (dragon_train_id > 0)
		{
			result = DB.DragonTrainMap[dragon_train_id].texiao_id;
		}
		else if (dragon_star_id > 0)
		{
			result = DB.DragonUpStarBaseMap[dragon_star_id].texiao_id;
		}
		else if (horse_skin_id > 0)
		{
			result = ConvertUtils.ToInt(DB.EquipBaseMap[horse_skin_id].res_id) * 10 + 1;
		}
		else
		{
			result = DB.HorseBaseMap[horseid].texiao_id;
		}
		return result;
	}


	/// <summary>
	/// Decides by id order: with a current horse id of 100003, every id up to 100003 counts as
	/// owned.
	/// </summary>
	public bool isHorsehave(int horseid)
	{
		return this.ChHorseInfoData.id >= horseid;
	}


	/// <summary>
	/// Returns without any change before xunhua_info exists. If function 136 is closed or there is
	/// no horse, it removes a UI flag and returns without touching the left flag.
	/// </summary>
	public void updateTrrainRedflag()
	{
		if (this.xunhua_info == null)
		{
			return;
		}
		if (!PluginMM.func_open.IsFuncOpen(136))
		{
			UILogic.RemoveFlag(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(86400));
			return;
		}
		if (this.ChHorseInfoData.id == 0)
		{
			UILogic.RemoveFlag(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(86400));
			return;
		}
		bool flag = false;
		HorseBase horseBase = DB.HorseBaseMap[this.xunhua_info.id];
		bool flag3 = this.isZuoqiFull(horseBase);
		bool allLevelsMax = true;
		// A slot below xunhua_max_lev clears allLevelsMax before the silver and ownership checks,
		// so a failed check there still blocks the gold branch below.
		for (int i = 0; i < 3; i++)
		{
			if (this.xunhua_info.levels[i] >= horseBase.xunhua_max_lev)
			{
				continue;
			}
			allLevelsMax = false;
			if (this.train_needsilver > PluginMM.role.model.role.silver || !this.isHorsehave(this.xunhua_info.id))
			{
				continue;
			}
			// Slots are numbered 1..3 for ZuoqiTrainLogic, so loop index i maps to slot i + 1.
			int equipTrainid = ZuoqiTrainLogic.GetEquipTrainid(i + 1);
			int num = PluginMM.packageControl.model.GetEquipNumberByID(equipTrainid, false);
			if (num > 0)
			{
				flag = true;
				break;
			}
		}
		// Once every slot is at max and the horse can still evolve, the flag depends on gold
		// reaching the stored price, which defaults to 99999 when no price is found.
		if (allLevelsMax && !flag3)
		{
			int price = PluginMM.equipControl.model.GetEquipPrice(string.Concat(TrainPriceKeyPrefix, this.xunhua_info.id), 99999);
			if (PluginMM.role.model.role.gold >= price)
			{
				flag = true;
			}
		}
		if (flag)
		{
			ZuoqiPanel.AddLeftFlags(AlterHorseFuncID.TrainRed, true);
		}
		else
		{
			ZuoqiPanel.AddLeftFlags(AlterHorseFuncID.TrainRed, false);
		}
	}


	/// <summary>
	/// If the horse can still evolve, the flag needs at least 2 fruits while the horse's eat count
	/// is below the row's eat_fruit_num, and otherwise evolve_equip_num evolve items. For a horse
	/// at the top layer, the score items decide instead.
	/// </summary>
	public void UpdateRedFlag()
	{
		if (!PluginMM.func_open.IsFuncOpen(5))
		{
			UILogic.RemoveFlag(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(86400));
			return;
		}
		if (this.ChHorseInfoData.id == 0)
		{
			UILogic.RemoveFlag(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(86400));
			return;
		}
		bool flag = false;
		HorseBase horseBase = DB.HorseBaseMap[this.ChHorseInfoData.id];
		HorseBase horseBase2 = PluginMM.zuoqi.model.getNextLevelId(horseBase.evolve_lay_id);
		if (horseBase2 != null)
		{
			int eat_fruit_num = this.ChHorseInfoData.eat_fruit_num;
			int eat_fruit_num2 = horseBase.eat_fruit_num;
			if (eat_fruit_num < eat_fruit_num2)
			{
				int num2 = PluginMM.packageControl.model.GetEquipNumberByID(horseBase.fruit_equip_id, false);
				if (num2 >= 2)
				{
					flag = true;
				}
			}
			else
			{
				int num = PluginMM.packageControl.model.GetEquipNumberByID(horseBase.evolve_equip_id, false);
				if (num >= horseBase.evolve_equip_num)
				{
					flag = true;
				}
			}
		}
		else if (this.show_horsescore_redflag)
		{
			// These thresholds match SendScoreTop, which divides the first item's count by 5 and
			// the second by 1.
			int num3 = PluginMM.packageControl.model.GetEquipNumberByID(21011301, false);
			int num4 = PluginMM.packageControl.model.GetEquipNumberByID(21011302, false);
			if (num3 >= 5 || num4 >= 1)
			{
				// Returns early with the flag lit; when neither threshold is met, the flag falls
				// through as false.
				ZuoqiPanel.AddLeftFlags(AlterHorseFuncID.CanHorse, true);
				return;
			}
		}
		if (!flag)
		{
			ZuoqiPanel.AddLeftFlags(AlterHorseFuncID.CanHorse, false);
		}
		else
		{
			ZuoqiPanel.AddLeftFlags(AlterHorseFuncID.CanHorse, true);
		}
	}


	public void RideHorseReq(bool rideOrnot)
	{
		C2M_CH_HORSE_RIDE c2M_CH_HORSE_RIDE = new C2M_CH_HORSE_RIDE();
		// Sends 1 or 0; ride_flag changes only when OnRideHorseResp handles the reply.
		c2M_CH_HORSE_RIDE.is_ride = (byte)(rideOrnot ? 1 : 0);
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_HORSE_RIDE, c2M_CH_HORSE_RIDE);
	}


	private void OnRideHorseResp(object obj)
	{
		M2C_CH_HORSE_RIDE m2C_CH_HORSE_RIDE = obj as M2C_CH_HORSE_RIDE;
		// Unlike the info handlers, this one does not rerun either red-flag check.
		this.ride_flag = (m2C_CH_HORSE_RIDE.is_ride == 1);
		this.RideHorseId = m2C_CH_HORSE_RIDE.ride_horse_id;
		if (this.HorseDataUpdataEvent != null)
		{
			this.HorseDataUpdataEvent();
		}
	}


	/// <summary>
	/// Leaves RideHorseId unchanged; it changes only when a reply handler writes it.
	/// </summary>
	public void ChangeHorse(int horseid)
	{
		C2M_CH_HORSE_RIDE_CHANGE c2M_CH_HORSE_RIDE_CHANGE = new C2M_CH_HORSE_RIDE_CHANGE();
		c2M_CH_HORSE_RIDE_CHANGE.ride_horse_id = horseid;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_HORSE_RIDE_CHANGE, c2M_CH_HORSE_RIDE_CHANGE);
	}


	public void GetHorseInfoReq()
	{
		C2M_CH_HORSE_GET_INFO c2M_CH_HORSE_GET_INFO = new C2M_CH_HORSE_GET_INFO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_HORSE_GET_INFO, c2M_CH_HORSE_GET_INFO);
	}


	/// <summary>
	/// A null list keeps the existing skins; any other list replaces them all, and an empty one
	/// clears them.
	/// </summary>
	private void updateskins(List<PackHorse.ChHorseSkin> skins)
	{
		if (skins != null)
		{
			this.ch_info.skins = new List<entity.ChHorseSkin>();
			foreach (PackHorse.ChHorseSkin chHorseSkin in skins)
			{
				entity.ChHorseSkin chHorseSkin2 = new entity.ChHorseSkin();
				ConvertUtils.CopyProbufFields<PackHorse.ChHorseSkin, entity.ChHorseSkin>(chHorseSkin, chHorseSkin2);
				this.ch_info.skins.Add(chHorseSkin2);
			}
		}
	}


	/// <summary>
	/// With null data and initflag true, builds a default record with three zero exps and levels,
	/// and id 0 without a horse or 100001 with one. With null data and initflag false, keeps the
	/// current record. Otherwise it stores the reply's object.
	/// </summary>
	private void updateXunhua(PackHorse.ChHorseXunhua xunhua, bool initflag = false)
	{
		if (xunhua == null)
		{
			if (!initflag)
			{
				return;
			}
			this.xunhua_info = new PackHorse.ChHorseXunhua();
			this.xunhua_info.exps = new List<int>();
			for (int i = 0; i < 3; i++)
			{
				this.xunhua_info.exps.Add(0);
			}
			this.xunhua_info.levels = new List<byte>();
			for (int j = 0; j < 3; j++)
			{
				this.xunhua_info.levels.Add(0);
			}
			if (this.ChHorseInfoData.id == 0)
			{
				this.xunhua_info.id = 0;
			}
			else
			{
				this.xunhua_info.id = 100001;
			}
			return;
		}
		this.xunhua_info = xunhua;
	}


	/// <summary>
	/// The red-flag checks run after updateXunhua, because updateTrrainRedflag does nothing while
	/// xunhua_info is null.
	/// </summary>
	private void OnGetHorseInfoResp(object obj)
	{
		M2C_CH_HORSE_GET_INFO m2C_CH_HORSE_GET_INFO = obj as M2C_CH_HORSE_GET_INFO;
		ConvertUtils.CopyProbufFields<M2C_CH_HORSE_GET_INFO, entity.ChHorseInfo>(m2C_CH_HORSE_GET_INFO, this.ch_info);
		this.RideHorseId = m2C_CH_HORSE_GET_INFO.ride_horse_id;
		this.ride_flag = (m2C_CH_HORSE_GET_INFO.is_ride == 1);
		if (m2C_CH_HORSE_GET_INFO.ch_horse != null)
		{
			// Keeps the object returned by the copy as the new horse data.
			this.ChHorseInfoData = ConvertUtils.CopyProbufFields<PackHorse.ChHorse, entity.ChHorse>(m2C_CH_HORSE_GET_INFO.ch_horse, this.ChHorseInfoData);
		}
		this.train_needsilver = m2C_CH_HORSE_GET_INFO.xunhua_one_need_silver;
		this.updateskins(m2C_CH_HORSE_GET_INFO.skins);
		this.updateXunhua(m2C_CH_HORSE_GET_INFO.xunhua, true);
		this.UpdateRedFlag();
		this.updateTrrainRedflag();
		if (this.HorseDataUpdataEvent != null)
		{
			this.HorseDataUpdataEvent();
		}
	}


	/// <summary>
	/// Applies a partial update: the nullable fields are used only when the server sent them.
	/// </summary>
	public void RecvHorseInfoUpdate(object obj)
	{
		M2C_CH_HORSE_ATTRIB_UPDATE m2C_CH_HORSE_ATTRIB_UPDATE = obj as M2C_CH_HORSE_ATTRIB_UPDATE;
		ConvertUtils.CopyProbufFields<M2C_CH_HORSE_ATTRIB_UPDATE, entity.ChHorseInfo>(m2C_CH_HORSE_ATTRIB_UPDATE, this.ch_info);
		if (m2C_CH_HORSE_ATTRIB_UPDATE.ride_horse_id != null)
		{
			Log.LogInfo(string.Concat(new object[]
			{
				"set true ride horse id = ",
				m2C_CH_HORSE_ATTRIB_UPDATE.ride_horse_id
			}), new object[0]);
			this.RideHorseId = m2C_CH_HORSE_ATTRIB_UPDATE.ride_horse_id.Value;
		}
		if (m2C_CH_HORSE_ATTRIB_UPDATE.ch_horse != null)
		{
			ConvertUtils.CopyProbufFields<PackHorse.ChHorse, entity.ChHorse>(m2C_CH_HORSE_ATTRIB_UPDATE.ch_horse, this.ChHorseInfoData);
			// While a horse is ridden, the ridden id follows the id in the new horse data; a ride
			// id of 0 stays 0.
			if (this.RideHorseId != 0)
			{
				this.RideHorseId = this.ChHorseInfoData.id;
			}
		}
		if (m2C_CH_HORSE_ATTRIB_UPDATE.is_ride != null)
		{
			this.ride_flag = (m2C_CH_HORSE_ATTRIB_UPDATE.is_ride == 1);
		}
		this.updateskins(m2C_CH_HORSE_ATTRIB_UPDATE.skins);
		// initflag is false, so a missing training block keeps the current record instead of
		// resetting it.
		this.updateXunhua(m2C_CH_HORSE_ATTRIB_UPDATE.xunhua, false);
		if (m2C_CH_HORSE_ATTRIB_UPDATE.skin_equip_id != null)
		{
			this.ch_info.skin_equip_id = m2C_CH_HORSE_ATTRIB_UPDATE.skin_equip_id.Value;
		}
		this.UpdateRedFlag();
		this.updateTrrainRedflag();
		if (this.HorseDataUpdataEvent != null)
		{
			this.HorseDataUpdataEvent();
		}
	}


	public void HorseEatReq(int num)
	{
		C2M_CH_HORSE_EAT c2M_CH_HORSE_EAT = new C2M_CH_HORSE_EAT();
		// Uses the current horse id; the reply handler only shows a tip and plays a sound.
		c2M_CH_HORSE_EAT.horse_id = this.ChHorseInfoData.id;
		c2M_CH_HORSE_EAT.eat_fruit_num = num;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_HORSE_EAT, c2M_CH_HORSE_EAT);
	}


	private void OnHorseEatResp(object obj)
	{
		M2C_CH_HORSE_EAT m2C_CH_HORSE_EAT = obj as M2C_CH_HORSE_EAT;
		BaseMM.notice.ShowTip(Lang.GetString("【坐骑侍奉成功】{0}点提高!", new object[]
		{
			m2C_CH_HORSE_EAT.eat_fruit_num
		}), false, false);
		SoundManager.PlayUISound(50055, true, false);
	}


	public void HorseEnvoluteReq(int num)
	{
		C2M_CH_HORSE_EVOLVE c2M_CH_HORSE_EVOLVE = new C2M_CH_HORSE_EVOLVE();
		c2M_CH_HORSE_EVOLVE.horse_id = this.ChHorseInfoData.id;
		c2M_CH_HORSE_EVOLVE.evolve_num = num;
		// Captured before sending so the failure tip can show the change. For example, 20 here and
		// 25 when the reply is handled gives 5.
		this.lastzhufu = this.ChHorseInfoData.evolve_failed_num;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_HORSE_EVOLVE, c2M_CH_HORSE_EVOLVE);
	}


	private void onHorseEnvoluteResp(object obj)
	{
		M2C_CH_HORSE_EVOLVE m2C_CH_HORSE_EVOLVE = obj as M2C_CH_HORSE_EVOLVE;
		bool flag = false;
		if (m2C_CH_HORSE_EVOLVE.is_evolve_sucess == 1)
		{
			BaseMM.notice.ShowTip(Lang.GetString("【坐骑祝福】合成成功"), false, false);
			SoundManager.PlayUISound(50056, true, false);
			flag = true;
		}
		else
		{
			// The difference is non-zero only if ChHorseInfoData was updated between the request
			// and this reply.
			BaseMM.notice.ShowTip(Lang.GetString("祝福值增加{0}%", new object[]
			{
				this.ChHorseInfoData.evolve_failed_num - this.lastzhufu
			}), false, false);
		}
		if (this.HorseJinhuaRespEvent != null)
		{
			this.HorseJinhuaRespEvent(flag);
		}
	}


	public void SendHorseUpdate(int itemnum)
	{
		C2M_CH_HORSE_SPPED_UPGRADE c2M_CH_HORSE_SPPED_UPGRADE = new C2M_CH_HORSE_SPPED_UPGRADE();
		c2M_CH_HORSE_SPPED_UPGRADE.eat_equip_num = itemnum;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_HORSE_SPPED_UPGRADE, c2M_CH_HORSE_SPPED_UPGRADE);
	}


	private void RecvHorseUpdate(object obj)
	{
		M2C_CH_HORSE_SPPED_UPGRADE m2C_CH_HORSE_SPPED_UPGRADE = obj as M2C_CH_HORSE_SPPED_UPGRADE;
		// A multiplier above 1 selects the critical-hit tip; both tips show add_exp.
		if (m2C_CH_HORSE_SPPED_UPGRADE.baoji_multi > 1)
		{
			BaseMM.notice.ShowTip(Lang.GetString("【暴击】+{0}经验", new object[]
			{
				m2C_CH_HORSE_SPPED_UPGRADE.add_exp
			}), false, false);
		}
		else
		{
			BaseMM.notice.ShowTip(Lang.GetString("{0}经验增加", new object[]
			{
				m2C_CH_HORSE_SPPED_UPGRADE.add_exp
			}), false, false);
		}
	}


	public void SendSkinDress(int equip_id, int ch_equip_id)
	{
		C2M_CH_HORSE_SKIN_DRESS c2M_CH_HORSE_SKIN_DRESS = new C2M_CH_HORSE_SKIN_DRESS();
		c2M_CH_HORSE_SKIN_DRESS.equip_id = equip_id;
		c2M_CH_HORSE_SKIN_DRESS.ch_equip_id = ch_equip_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_HORSE_SKIN_DRESS, c2M_CH_HORSE_SKIN_DRESS);
	}


	public void SendTrain(int horseid, int sortid, int num)
	{
		C2M_CH_HORSE_XUNHUA c2M_CH_HORSE_XUNHUA = new C2M_CH_HORSE_XUNHUA();
		c2M_CH_HORSE_XUNHUA.horse_id = horseid;
		c2M_CH_HORSE_XUNHUA.sort_id = sortid;
		// The cast keeps the low 8 bits, so num should stay within 0..255; 300 would be sent as
		// 44.
		c2M_CH_HORSE_XUNHUA.xunhua_times = (byte)num;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_HORSE_XUNHUA, c2M_CH_HORSE_XUNHUA);
	}


	private void RecvTrain(object obj)
	{
		M2C_CH_HORSE_XUNHUA m2C_CH_HORSE_XUNHUA = obj as M2C_CH_HORSE_XUNHUA;
		// The critical case passes both the multiplier and the experience to the tip, and plays an
		// image named by the multiplier.
		if (m2C_CH_HORSE_XUNHUA.baoji_multi > 1)
		{
			BaseMM.notice.ShowTip(Lang.GetString("【暴击！】馴化成功！点击按鈕点亮豌移杏,同時{0}倍经验增加(在移杏上增加的是累计经验）", new object[]
			{
				m2C_CH_HORSE_XUNHUA.baoji_multi,
				m2C_CH_HORSE_XUNHUA.add_exp
			}), false, false);
			PluginMM.mainui.prop_change_panel.PlayImage(string.Concat(new object[]
			{
				mygui2.AlterInterface.BAOJI_MULTI_STR,
				m2C_CH_HORSE_XUNHUA.baoji_multi
			}), AlterQianghuaID.PUTONGSHENGXING);
		}
		else
		{
			BaseMM.notice.ShowTip(Lang.GetString("【飘字】馴化成功！点击按鈕点亮豌移杏,同時{0}经验增加", new object[]
			{
				m2C_CH_HORSE_XUNHUA.add_exp
			}), false, false);
		}
		if (this.OnTrainResp != null)
		{
			this.OnTrainResp();
		}
	}


	public void SendTrainUpdata(int horseid)
	{
		C2M_CH_HORSE_XUNHUA_RONGHUI c2M_CH_HORSE_XUNHUA_RONGHUI = new C2M_CH_HORSE_XUNHUA_RONGHUI();
		c2M_CH_HORSE_XUNHUA_RONGHUI.horse_id = horseid;
		// Stored so RecvTrainUpdata can look up the horse's nick, because it does not read the
		// horse from the reply.
		this.before_horseid = horseid;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_HORSE_XUNHUA_RONGHUI, c2M_CH_HORSE_XUNHUA_RONGHUI);
	}


	private void RecvTrainUpdata(object obj)
	{
		M2C_CH_HORSE_XUNHUA_RONGHUI m2C_CH_HORSE_XUNHUA_RONGHUI = obj as M2C_CH_HORSE_XUNHUA_RONGHUI;
		BaseMM.notice.ShowTip(Lang.GetString("【{0}】获得坐骑都符", new object[]
		{
			DB.HorseBaseMap[this.before_horseid].nick
		}), false, false);
	}


	public void SendScoreTop(int num)
	{
		C2M_CH_HORSE_SCORETOP_EAT c2M_CH_HORSE_SCORETOP_EAT = new C2M_CH_HORSE_SCORETOP_EAT();
		// Sends the full held count of both items. With 12 and 2 held, score_updatenum is 12 / 5 +
		// 2 = 4, using integer division.
		int num2 = PluginMM.packageControl.model.GetEquipNumberByID(21011301, false);
		int num3 = PluginMM.packageControl.model.GetEquipNumberByID(21011302, false);
		c2M_CH_HORSE_SCORETOP_EAT.lanmei_num = num2;
		c2M_CH_HORSE_SCORETOP_EAT.jinhuagu_num = num3;
		this.score_updatenum = num2 / 5 + num3 / 1;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_HORSE_SCORETOP_EAT, c2M_CH_HORSE_SCORETOP_EAT);
	}


	private void RecvScoreTop(object obj)
	{
		M2C_CH_HORSE_SCORETOP_EAT m2C_CH_HORSE_SCORETOP_EAT = obj as M2C_CH_HORSE_SCORETOP_EAT;
		// Shows score_updatenum times 10, so the example above shows 40.
		BaseMM.notice.ShowTip(Lang.GetString("【守护值】提升{0}％！点击兑换按钮兑换对应物品", new object[]
		{
			this.score_updatenum * 10
		}), false, false);
	}
}
