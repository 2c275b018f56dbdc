using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using entity;

///各种AOI对象的数据结构
public class ObjData : IBinaryReader
{
	public const int HpBarIn = 1;
	public const int HpBarMid = 2;
	public const int HpBarOut = 3;
	public const int MOVE_TYPE_NULL = 0; ///没有移动
	public const int MOVE_TYPE_IN_SKILL_CLIENT = 6; ///客户端技能中的移动 // value not fixed by the code
	public bool gui_object;
	public int aoi_id;
	public byte aoi_type;
	public int master_aoi_id; ///AOI_TYPE_SUMMON, AOI_TYPE_ELF, AOI_TYPE_PET 这些AOI对象为主人角色的ID 
	public int mtime;
	public Vector3 pos; ///对象的坐标
	public Int16 direction; ///对象的朝向
	public int zhenyin;
	public byte now_state;
	public int base_id; ///原型数据在具体AOI类型中的ID
	public float speed;
	public ObjHeaderData header;
	public ObjWaysData ways;
	public ObjAppearData appear;
	///角色外观的快捷读取（appear 为 RoleAppearData 时，否则为 0 / null）
	public int shenbing_id { get { RoleAppearData r = appear as RoleAppearData; return r != null ? r.shenbing_id : 0; } }
	public int avatar { get { RoleAppearData r = appear as RoleAppearData; return r != null ? r.avatar_id : 0; } }
	public int weapon_appear { get { RoleAppearData r = appear as RoleAppearData; return r != null ? r.weaponid : 0; } }
	public int bb_weapon_cid { get { RoleAppearData r = appear as RoleAppearData; return r != null ? r.weaponid : 0; } } ///武器外观（同 weapon_appear）
	public ZuoqiData zuoqi { get { RoleAppearData r = appear as RoleAppearData; return r != null ? new ZuoqiData(r.horse_id) : null; } } ///骑着的坐骑
	public int pro { [MethodImpl(MethodImplOptions.NoInlining)] get { RoleAppearData role = appear as RoleAppearData; return role != null ? role.prof : 0; } } ///职业

	Dictionary<int, long> _buffers;//BUF
	public int SelfMasterId { [MethodImpl(MethodImplOptions.NoInlining)] get { return master_aoi_id>0?master_aoi_id:aoi_id; } }
	public int phase_id; ///动态阶的ID
	public int sceneaoi_id; ///特殊副本的ID
	public int task_id; ///NPC 身上的城市主路线任务
	public ObjDataServerTaskState task_state; ///该任务的状态
	public WanfaAoiObjData wanfa_data;
	public int level; ///等级
	public int level_max; ///最高等级
	public bool immortal; ///不死
	public ObjSkillList skill = new ObjSkillList(); ///各技能的数据
	public ObjBuffGroup buff_group = new ObjBuffGroup(); ///buff 的综合状态
	public int skin; ///皮肤 (外观的换肤id)
	public ObjMonitor Monitor = new ObjMonitor(); ///服务端的监视数据 (采集状态)
	public ObjPublicInfo public_info = new ObjPublicInfo(); ///公开信息
	public FightAttrib fight_attrib;
	public int fight_capacity
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			if (fight_attrib!=null)
				return fight_attrib.fight_capacity;
			else
				return 0;
		}
	}
	public string Nick
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			if (appear!=null)
				return appear.nick;
			else
				return "";
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override string ToString()
	{
		return string.Format("[ObjData aoi_id={0}]",aoi_id);
	}

	/// <summary> 该属性是当前血量值，只打变动服务器才会更新，并且同步主角自己动态阶血量 </summary>
	private long _hp_1;

	public long hp
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			if(_hp_flag==0)
				return 0;
			else if(_hp_flag==1)
				return _hp_1 ^ DataEncoder.KEY;
			else
				return _hp_2 ^ DataEncoder.KEY;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			if (_hp_flag!=1) _hp_flag=1; else _hp_flag=2;
			if (_hp_flag==1) _hp_1 = value ^ DataEncoder.KEY; else _hp_2 = value ^ DataEncoder.KEY;
		}
	}

	/// <summary> 出战宠物当前血量 </summary>
	private long _pet_hp_in_1;

	public long pet_hp_in
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			if (_pet_hp_in_flag == 0)
				return 0;
			else if (_pet_hp_in_flag == 1)
				return _pet_hp_in_1 ^ DataEncoder.KEY;
			else
				return _pet_hp_in_2 ^ DataEncoder.KEY;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			if (_pet_hp_in_flag!=1) _pet_hp_in_flag=1; else _pet_hp_in_flag=2;
			if (_pet_hp_in_flag == 1) _pet_hp_in_1 = value ^ DataEncoder.KEY; else _pet_hp_in_2 = value ^ DataEncoder.KEY;
		}
	}

	/// <summary> 猎灵宠物当前血量 </summary>
	private long _pet_hp_out_1;

	public long pet_hp_out
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			if(_pet_hp_out_flag==0)
				return 0;
			else if(_pet_hp_out_flag==1)
				return _pet_hp_out_1 ^ DataEncoder.KEY;
			else
				return _pet_hp_out_2 ^ DataEncoder.KEY;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			if (_pet_hp_out_flag!=1) _pet_hp_out_flag=1; else _pet_hp_out_flag=2;
			if (_pet_hp_out_flag==1) _pet_hp_out_1 = value ^ DataEncoder.KEY; else _pet_hp_out_2 = value ^ DataEncoder.KEY;
		}
	}

	private byte _pet_hp_out_flag;
	private byte _pet_hp_in_flag;
	private byte _hp_flag;
	private long _hp_2;
	private long _pet_hp_in_2;
	private long _pet_hp_out_2;

	/// <summary> UI显示的 HP </summary>
	private long _ui_hp;
	/// <summary> UI显示的 HP所在的bar, 主角用HpBarIn和 HpBarOut </summary>
	private byte _ui_index;
	public long ui_hp { [MethodImpl(MethodImplOptions.NoInlining)] get { return _ui_hp; } }
	public byte ui_index { [MethodImpl(MethodImplOptions.NoInlining)] get { return _ui_index; } }
	/// <summary> 获取三种血量总和 </summary>
	public long left_hp { [MethodImpl(MethodImplOptions.NoInlining)] get { return hp + pet_hp_in + pet_hp_out;  } }
	/// <summary> 三种血量总值 </summary>
	public long total_max_hp { [MethodImpl(MethodImplOptions.NoInlining)] get { return max_hp + max_hp_pet_in + max_hp_pet_out; } }
	/// <summary> 三种血量当前值 </summary>
	public long total_now_hp { [MethodImpl(MethodImplOptions.NoInlining)] get { return hp + pet_hp_in + pet_hp_out; } }
	/// <summary> 计算已生命血量在血量条所占血量百分比 </summary>
	public double total_hp_percent { [MethodImpl(MethodImplOptions.NoInlining)] get { return ((double)total_now_hp) / ((double)total_max_hp); } }

	/// <summary> 该属性是默认血量值一般不会改变，如果被上层的buf改变了，那么会大于这个值 </summary>
	public long max_hp
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			if (appear == null)
			{
				Log.LogError("appear is null");
				return 100000;
			}
			var RoleAppear = appear as FighterAppearData;
			if (RoleAppear == null)
			{
				Log.LogError("not FighterAppearData, GetType={0}, aoi_type={1}, aoi_id={2}", appear.GetType().ToString(), aoi_type.ToString(), aoi_id.ToString());
				return 100000;
			}
#if ENABLE_LOG
			Assert.AssertTrue(RoleAppear != null);
#endif
			return RoleAppear.max_hp;
		}

	}

	/// <summary> 该属性是默认血量值一般不会改变，如果被上层的buf改变了，那么会大于这个值 </summary>
	public long max_hp_pet_in
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			var RoleAppear = appear as RoleAppearData;
			return RoleAppear != null ? RoleAppear.max_hp_pet_in : 0;
		}

	}
	/// <summary> 该属性是默认血量值一般不会改变，如果被上层的buf改变了，那么会大于这个值 </summary>
	public long max_hp_pet_out
	{
		[MethodImpl(MethodImplOptions.NoInlining)] 
		get
		{
			var RoleAppear = appear as RoleAppearData;
			return RoleAppear != null ? RoleAppear.max_hp_pet_out : 0;
		}
	}

	/// <summary> 简单介绍: 计算角色的当前出战三种血量，用于给UI提供数据 </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public ObjHpInfo GetUIHpDetailInfo()
	{
#if ENABLE_LOG
		Assert.AssertTrue(appear != null);
#endif
		ObjHpInfo hp_info = new ObjHpInfo();
		bool bool_value;
		hp_info.max_hp_in = max_hp;
		bool_value = ObjUtils.IsPlayerOrRobot(aoi_type);
		if (bool_value)
		{
			hp_info.max_hp_mid = max_hp_pet_in;
			hp_info.max_hp_out = max_hp_pet_out;
		}
		if (_ui_index == HpBarOut)
		{
			hp_info.hp_out = ui_hp;
			hp_info.hp_mid = hp_info.max_hp_mid;
			hp_info.hp_in = hp_info.max_hp_in;
		}
		else if (ui_index == HpBarMid)
		{
			hp_info.hp_out = 0;
			hp_info.hp_mid = ui_hp;
			hp_info.hp_in = hp_info.max_hp_in;
		}
		else
		{
			hp_info.hp_out = 0;
			hp_info.hp_mid = 0;
			hp_info.hp_in = ui_hp;
		}
		if (PluginMM.scene.model.scene_base.scene_sort_id == 30)
		{
			hp_info.hp_out = 0;
			hp_info.max_hp_out = 0;
			hp_info.hp_mid = 0;
			hp_info.max_hp_mid = 0;
		}
		return hp_info;
	}

	/// <summary> 获取生命条上某一小格的血量情况 </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public float GetUIHpInfo()
	{
		float block_value = 0, index_value = 0;
		bool bool_value;
		do
		{
			bool_value = appear != null;
			if (bool_value == false)
			{
				block_value = 1f;
				break;
			}

			if (_ui_index == HpBarOut)
			{
				bool_value = max_hp_pet_out != 0;
				if (bool_value)
				{
					index_value = 2f + (float)(((double)ui_hp) / ((double)max_hp_pet_out));
					if (index_value > 3f)
						index_value = 3f;
					if (max_hp_pet_in <= 0)
						index_value--;
					block_value = index_value;
				}
				else
					block_value = max_hp_pet_in > 0 ? 3f : 2f;
			}
			else if (ui_index == HpBarMid)
			{
				bool_value = max_hp_pet_in != 0;
				if (bool_value)
				{
					index_value = 1f + (float)(((double)ui_hp) / ((double)max_hp_pet_in));
					if (index_value > 2f)
						index_value = 2f;
					block_value = index_value;
				}
				else
					block_value = 2f;
			}
			else
			{
				bool_value = max_hp != 0;
				if (bool_value)
				{
					index_value = (float)(((double)ui_hp) / ((double)max_hp));
					if (index_value > 1f)
						index_value = 1f;
					block_value = index_value;
				}
				else
					block_value = 1f;
			}
		} while (false);
		return block_value;
	}

	/// <summary> 计算总生命值的百分比 </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public float GetTotalUIHpPercent()
	{
		if (appear == null)
			return 1f;
		double hp_percent;
		do
		{
			hp_percent = ((double)(hp + pet_hp_in + pet_hp_out)) / ((double)(max_hp + max_hp_pet_in + max_hp_pet_out));
		} while (false);
		return Mathf.Clamp01((float)hp_percent);
	}

	/// <summary> 格式化血量条显示文本 </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public string GetUIHpText()
	{
		string display_text;
		do
		{
			//检查, 结构异常, 表现层清除血量
			if (appear == null)
			{
				display_text = "";
				break;
			}

			display_text = "";
			do
			{
				try
				{
					bool bool_value;
					if (_ui_index == HpBarOut)
					{
#if ENABLE_LOG
						Assert.AssertTrue(max_hp_pet_out != 0, "max_hp_pet_out == 0");
#endif
						bool_value = ui_hp <= max_hp_pet_out;
						if (bool_value)
							display_text = string.Format("{0}/{1}", ui_hp, max_hp_pet_out);
						else
							display_text = string.Format("{0}/{1}", max_hp_pet_out, max_hp_pet_out);
					}
					else if (ui_index == HpBarMid)
					{
#if ENABLE_LOG
						Assert.AssertTrue(max_hp_pet_in != 0);
#endif
						bool_value = ui_hp <= max_hp_pet_in;
						if (bool_value)
							display_text = string.Format("{0}/{1}", ui_hp, max_hp_pet_in);
						else
							display_text = string.Format("{0}/{1}", max_hp_pet_in, max_hp_pet_in);
					}
					else
					{
#if ENABLE_LOG
						Assert.AssertTrue(max_hp != 0);
#endif
						bool_value = ui_hp <= max_hp;
						if (bool_value)
							display_text = string.Format("{0}/{1}", ui_hp, max_hp);
						else
							display_text = string.Format("{0}/{1}", max_hp, max_hp);
					}
				}
				catch (System.Exception ex)
				{
					Log.LogError("error appear:{0} ui_index:{1} Message:{2}",appear.aoi_type,ui_index,ex.Message);
					display_text = "error";
				}
			} while (false);
		} while (false);
		return display_text;
	}

	/// <summary> 用于各种检查 </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsFullHp()
	{
		bool result, bool_value;
		do
		{
			if (appear == null)
			{
				result = true;
				break;
			}
			bool_value = max_hp_pet_out <= 0;
			if (bool_value == false)
			{
				result = pet_hp_out >= max_hp_pet_out;
				break;
			}
			bool_value = max_hp_pet_in <= 0;
			if (bool_value == false)
			{
				result = pet_hp_in >= max_hp_pet_in;
				break;
			}
			result = hp >= max_hp;
		} while (false);
		return result;
	}

	/// <summary> 获取当前状态下最大HP, 第二种算法 </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public long GetOutSideMaxHp()
	{
		long ui_value;
		bool bool_value;
		do
		{
			bool_value = pet_hp_out <= 0;
			if (bool_value == false)
			{
				ui_value = max_hp_pet_out;
				break;
			}
			bool_value = pet_hp_in <= 0;
			if (bool_value == false)
			{
				ui_value = max_hp_pet_in;
				break;
			}
			ui_value = max_hp;
		} while (false);
		return ui_value;
	}

	/// <summary> 本地修改HP值, 不会通知服务器, 用于恢复成0的宠物, 需要强制死光 </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public long LocalChangeHp(int value, out byte hp_index, bool relive_pet)
	{
		long hp_value;
		bool bool_value;
		do
		{
			bool_value = value < 0;
			if (bool_value)
			{
#if ENABLE_LOG
				Assert.AssertTrue(pet_hp_out >= 0);
#endif
				bool_value = pet_hp_out > max_hp_pet_out;
				if (bool_value)
				{
					pet_hp_out = max_hp_pet_out;
					bool_value = pet_hp_in < max_hp_pet_in;
					if (bool_value)
						hp_index = HpBarMid;
					else
						hp_index = HpBarIn;
					hp_value = pet_hp_out;
					break;
				}
#if ENABLE_LOG
				Assert.AssertTrue(max_hp_pet_in >= 0);
#endif
				bool_value = pet_hp_in > max_hp_pet_in;
				if (bool_value)
				{
					pet_hp_in = max_hp_pet_in;
					bool_value = hp < max_hp;
					if (bool_value)
						hp_index = HpBarIn;
					else
						hp_index = HpBarIn;
					hp_value = pet_hp_in;
					break;
				}
#if ENABLE_LOG
				Assert.AssertTrue(max_hp >= 0);
#endif
				hp_index = HpBarIn;
				hp_value = hp;
				break;
			}
#if ENABLE_LOG
			Assert.AssertTrue(value >= 0);
#endif
			bool_value = max_hp_pet_out <= 0;
			if (bool_value)
			{
				bool_value = pet_hp_in <= 0;
				if (bool_value)
				{
					bool_value = hp <= 0; //265尽量不要本地状态验证, 即使死亡, 也继续加血, 因为服务器可能没有同步
					if (bool_value && relive_pet) //如果准备复活猎灵, 当猎灵hp小于1时设置为1, 以便于累加真正的值
						pet_hp_out = 1;
					else
						hp += value;
				}
				else
				{
					hp += value;
				}
				hp = hp > max_hp ? max_hp : hp;
				hp_index = HpBarIn;
				hp_value = hp;
			}
			else
			{
				pet_hp_out = pet_hp_out > max_hp_pet_out ? max_hp_pet_out : pet_hp_out;
#if ENABLE_LOG
				Assert.AssertTrue(max_hp >= 0);
#endif
				bool_value = hp < max_hp; //265没必要做状态验证
				if (bool_value)
				{
					hp += value;
					//服务器可能没同步
					hp = hp > max_hp ? max_hp : hp;
					hp_index = HpBarIn;
					hp_value = hp;
				}
				else
				{
					bool_value = pet_hp_in <= 0;
					if (bool_value)
					{
						pet_hp_out += value;
						pet_hp_out = pet_hp_out > max_hp_pet_out ? max_hp_pet_out : pet_hp_out;
						hp_index = HpBarOut;
						hp_value = pet_hp_out;
					}
					else
					{
						pet_hp_in += value;
						hp_index = HpBarMid;
						hp_value = pet_hp_in;
					}
				}
			}
		} while (false);
		return hp_value;
	}

	/// <summary>
	/// 增加血量(按照百分比)
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int AddHpPercent(float percent, out int index)
	{
		double hp_value;
		long value;
		int hp_diff;
		bool hp_layout_1;
		do
		{
			hp_value = 0;
			index = HpBarIn;
			hp_layout_1 = pet_hp_out <= 0;
			if (hp_layout_1 == false)
			{
				index = HpBarOut;
				hp_layout_1 = pet_hp_out < max_hp_pet_out;
				if (hp_layout_1 == false)
				{
					hp_diff = 0;
					break;
				}
				hp_value = max_hp_pet_out * percent;
				value = max_hp_pet_out - pet_hp_out;
				hp_layout_1 = value < hp_value;
				if (hp_layout_1)
				{
					hp_value = value;
					pet_hp_out = max_hp_pet_out;
				}
				else
					pet_hp_out += (long)hp_value;
				hp_diff = (int)hp_value;
				break;
			}

			hp_layout_1 = pet_hp_in <= 0;
			if (hp_layout_1 == false)
			{
				index = HpBarMid;
				hp_layout_1 = pet_hp_in < max_hp_pet_in;
				if (hp_layout_1 == false)
				{
					hp_diff = 0;
					break;
				}
				hp_value = max_hp_pet_in * percent;
				value = max_hp_pet_in - pet_hp_in;
				hp_layout_1 = value < hp_value;
				if (hp_layout_1)
				{
					hp_value = value;
					pet_hp_in = max_hp_pet_in;
					//满血后激活下一条
					if (max_hp_pet_out > 0)
						pet_hp_out = 1;
				}
				else
					pet_hp_in += (long)hp_value;
				hp_diff = (int)hp_value;
				break;
			}

			hp_layout_1 = hp < max_hp;
			if (hp_layout_1 == false)
			{
				hp_diff = 0;
				break;
			}
			hp_value = max_hp * percent;
			value = max_hp - hp;
			hp_layout_1 = value < hp_value;
			if (hp_layout_1)
			{
				hp_value = value;
				hp = max_hp;
				//满血后激活下一条
				if (max_hp_pet_in > 0)
					pet_hp_in = 1;
				else if (max_hp_pet_out > 0)
					pet_hp_out = 1;
			}
			else
				hp += (long)hp_value;
			hp_diff = (int)hp_value;
		} while (false);
		return hp_diff;
	}

	/// <summary>
	/// 设置/获取 技能Cast信息
	/// </summary>
	public ObjSkillData _cache_skill_data;
	public Func<ObjData, ObjSkillData> GetSkillDataHandler;

	/// <summary>
	/// 根据当前三种血量重置UI显示的血量
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ResetUIHp()
	{
		bool bool_value;
		do
		{
			bool_value = pet_hp_out <= 0;
			if (bool_value == false)
			{
				SetUIHp(HpBarOut, pet_hp_out);
				break;
			}
			bool_value = pet_hp_in <= 0;
			if (bool_value == false)
			{
				SetUIHp(HpBarMid, pet_hp_in);
				break;
			}
			SetUIHp(HpBarIn, hp);
		} while (false);
	}

	// 根据序列号获取数据血量
	[MethodImpl(MethodImplOptions.NoInlining)]
	public long GetDataHp(byte index)
	{
		long hp_point;
		do
		{
			switch (index)
			{
				case HpBarIn:
					hp_point = hp;
					break;
				case HpBarMid:
					hp_point = pet_hp_in;
					break;
				case HpBarOut:
					hp_point = pet_hp_out;
					break;
				default:
					Log.LogError("error hp_index{0}", index);
					hp_point = hp;
					break;
			}
		} while (false);
		return hp_point;
	}

	/// <summary> 根据序列号设置数据血量 </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetDataHp(byte index, long val)
	{
		do
		{
			switch (index)
			{
				case HpBarIn:
					hp = val;
					break;
				case HpBarMid:
					pet_hp_in = val;
					break;
				case HpBarOut:
					pet_hp_out = val;
					break;
				default:
					{
						Log.LogError("error hp_index{0}", index);
						break;
					}
			}
		} while (false);
	}

	/// <summary>
	/// 同步本地血量的设置
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetDataHp(long hp, long hp_pet_in, long hp_pet_out)
	{
		do
		{
			pet_hp_out = hp_pet_out;
			pet_hp_in = hp_pet_in;
			this.hp = hp;
		} while (false);
	}

	//服务器血量操作的对象
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetObjectHp(long hp, long hp_pet_in, long hp_pet_out)
	{
		do
		{
			{
				{
					pet_hp_out = hp_pet_out;
					pet_hp_in = hp_pet_in;
					this.hp = hp;

				}
				{
					ResetUIHp();
				}
			}
		} while (false);
	}

	//设置角色头顶
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetUIHp(byte index, long hp)
	{
		long max_hp_value;
		bool bool_value;
		do
		{
			bool_value = hp <= 0;
			if (bool_value)
			{
				//当前条没血时退回到前一条
				if (index == HpBarOut)
				{
					index = HpBarMid;
					hp = max_hp_pet_in;
				}
				if (hp <= 0 && index == HpBarMid)
				{
					index = HpBarIn;
					hp = max_hp;
				}
			}

			if (appear == null)
				break;

			if (index == HpBarOut)
				max_hp_value = max_hp_pet_out;
			else if (index == HpBarMid)
				max_hp_value = max_hp_pet_in;
			else
				max_hp_value = max_hp;

			bool_value = hp > max_hp_value;
			if (bool_value)
				hp = max_hp_value;
		} while (false);
		_ui_index = index;
		_ui_hp = hp;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public long GetOutHp()
	{
		long ui_hp;
		bool bool_value;
		do
		{
			bool_value = pet_hp_out > 0;
			if (bool_value)
			{
				ui_hp = pet_hp_out;
				break;
			}
			bool_value = pet_hp_in > 0;
			if (bool_value)
			{
				ui_hp = pet_hp_in;
				break;
			}
			ui_hp = hp;
		} while (false);
		return ui_hp;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public long GetOutMaxHp()
	{
		long ui_hp;
		bool bool_value;
		do
		{
			bool_value = pet_hp_out > 0;
			if (bool_value)
			{
				ui_hp = max_hp_pet_out;
				break;
			}
			bool_value = pet_hp_in > 0;
			if (bool_value)
			{
				ui_hp = max_hp_pet_in;
				break;
			}
			ui_hp = max_hp;
		} while (false);
		return ui_hp;
	}

	/// <summary>
	/// 获取技能Cast数据，视图层.可在缓存有效的情况下做缓存
	/// </summary>
	/// <returns>The skill cast data from view.</returns>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public ObjSkillData GetSkillData()
	{
		ObjSkillData skill_data;
		bool bool_value;
		do
		{
			bool_value = _cache_skill_data != null;
			if (bool_value)
			{
				skill_data = _cache_skill_data;
				break;
			}
			bool_value = GetSkillDataHandler != null;
			if (bool_value)
			{
				skill_data = GetSkillDataHandler(this);
				break;
			}
			skill_data = null;
			if (aoi_type == 2)
			{
				skill_data = new ObjSkillData();
				skill_data.AddSkill(DB.PetBaseMap[base_id].skill_id, 1);
			}
			else if (aoi_type == 11)
			{
				skill_data = new ObjSkillData();
				skill_data.AddSkill(DB.BeastBaseMap[base_id].skill_id1, 1);
				bool_value = DB.BeastBaseMap[base_id].skill_id2 > 0;
				if (bool_value)
				{
					skill_data.AddSkill(DB.BeastBaseMap[base_id].skill_id2, 1);
				}
			}
			else if (aoi_type == 5)
			{
				skill_data = new ObjSkillData();
				skill_data.AddSkill(DB.MonsterBaseMap[base_id].skill_id, 1);
			}
			_cache_skill_data = skill_data;
		} while (false);
		return skill_data;
	}

	/// <summary>
	/// 从字节流中读取对象数据
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ReadBinary(BinByteBufReader reader)
	{
		byte ways_flag;
		byte speed_value;
		long change_hp;
		bool bool_value;
		do
		{
			aoi_id = reader.ReadInt32();
			aoi_type = reader.ReadByte();
			pos.x = reader.ReadCoord();
			pos.y = 0;
			pos.z = reader.ReadCoord();
			mtime = reader.ReadInt16();
			direction = reader.ReadInt16();
			bool_value = direction != 0;
			if (bool_value == false)
				direction = (Int16)UnityEngine.Random.Range(0, 360);
			zhenyin = reader.ReadInt32();

			ways = null;
			ways_flag = reader.ReadByte();
			bool_value = ways_flag == 1;
			if (bool_value)
			{
				ways = new ObjWaysData();
				ways.ReadBinary(reader);
			}

			//设置逻辑移动速度
			speed_value = reader.ReadByte();
			speed = speed_value / 10000f;

			change_hp = reader.ReadInt64();
			bool_value = change_hp >= 0;
			if (bool_value == false)
				change_hp = 0;

			base_id = reader.ReadInt32();
			bool_value = aoi_type == 5 || aoi_type == 11 || aoi_type == 2;
			if (bool_value && base_id == 0)
				Log.LogError("base_id is 0, aoi_type={0}", aoi_type);
			master_aoi_id = reader.ReadInt32();

			bool_value = ObjUtils.IsPlayerOrRobot(aoi_type);
			if (bool_value)
			{
				pet_hp_in = reader.ReadInt64();
				pet_hp_out = reader.ReadInt64();
			}
			SetObjectHp(change_hp, pet_hp_in, pet_hp_out);
			appear = null;
		} while (false);
	}

	public Vector2 Pos2
	{
		get
		{
			return new Vector2(pos.x,pos.z);
		}
	}
}
