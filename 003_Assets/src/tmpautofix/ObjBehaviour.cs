/*
 * Builds per-object combat state for a scene object: talent attributes, rune effects and monster
 * AI entries, plus a low-HP supply check. RefreshPetTianfu clears one PetTianfuFightAttrib and
 * fills it from two dictionaries through UpdateTianfuAttrib. RefreshPetRune resets the cached
 * PetEffectsEx and merges the two pets' rune effects into it through UpdateRuneEffect, keeping the
 * largest value of each field. PetTianfu and RuneEffect create their objects on first read, so
 * callers never get null. InitMonsterAI rebuilds the AI list from table data, and only for
 * aoi_type 5.
 */
using System;
using System.Collections.Generic;
using entity;
using UnityEngine;

public partial class ObjBehaviour : MonoBehaviour
{
	System.Collections.IEnumerator _Moba_Tower_AI(MonsterBase mbase)
    {
        // 信号道具
		
		List<int> use_items = new List<int>();
		int[] ids = mbase.signal_ids;
		
		// Without signal ids the coroutine ends at once.
		if(ids==null) yield break;
		
		foreach(int id in ids){
			// Each SignalData value must split on '-' into at least two parts; an empty part adds
			// no item, and a non-empty part must parse as an int.
			string[] datas = DB.Get<SignalData>().GetValue(id.ToString()).Split('-');
			if(datas[0]!="")use_items.Add(int.Parse(datas[0]));
			if(datas[1]!="")use_items.Add(int.Parse(datas[1]));
		}

        yield break;
    }


    System.Collections.IEnumerator _PlayMobaTowerAttack(ObjFightResult result)
    {

        yield break;
    }
	
	/// <summary>
	/// Example: at level 75 the limit is 0.15, so supply is wanted only when the UI HP fraction is
	/// below 0.15. Levels up to 60 never need supply, and levels above 90 use 0.3.
	/// </summary>
	bool MobaNeedSupply(out Vector2 supply_pos){
		supply_pos = Vector2.zero;

        int role_lv = PluginMM.role.model.role.level;
        if(role_lv <= 60) return false;

        float hp_limit = 0.3f;
        if(role_lv <= 70) hp_limit = 0.1f;
        else if(role_lv <= 80) hp_limit = 0.15f;
        else if(role_lv <= 90) hp_limit = 0.25f;

        if(!(Data.GetUIHpInfo() < hp_limit)) return false;

        Vector2? pos = _scene_behavior.GetSupplyPostion(this);
        if(!pos.HasValue) return false;

        supply_pos = pos.Value;
        // The current target is dropped only when a supply position was found.
        AttackTarget = null;
        return true;
	}
	
	public PetTianfuFightAttrib PetTianfu{
		get{
			if(_pet_tianfu_fight_attrib==null){
				_pet_tianfu_fight_attrib = new PetTianfuFightAttrib();
			}
			return _pet_tianfu_fight_attrib;
		}
	}
	
	public void RefreshPetTianfu(){
		if(!ObjUtils.IsPlayerOrRobot(Data.aoi_type)) return;

		if(_pet_tianfu_fight_attrib==null){
			_pet_tianfu_fight_attrib = new PetTianfuFightAttrib();
		}

	    ObjBehaviour ob = null;
        if(ObjUtils.IsPlayerOrRobot(Data.aoi_type)) ob = this;
        else if(Data.aoi_type == 2 || Data.aoi_type == 11) ob = Master;

        if(ob==null) return;

		// The attribute object is cleared first, so keys absent from both dictionaries leave their
		// fields at the Clear values.
		ob._pet_tianfu_fight_attrib.Clear();

        Dictionary<string, List<double>> tianfu_attrib_value = null;
        Dictionary<string, List<double>> pet_tianfu_attrib_value = PluginMM.pet.GetPetTianfuEffectsForFight(ob,out tianfu_attrib_value);
		
		// The out dictionary is applied with the flag true and the returned dictionary with false.
		// Fields that ignore the flag, such as hp_more_harm_perc_target, end with the second
		// call's value.
		if(tianfu_attrib_value != null)
			UpdateTianfuAttrib(ob._pet_tianfu_fight_attrib,tianfu_attrib_value,true);
		if(pet_tianfu_attrib_value != null)
			UpdateTianfuAttrib(ob._pet_tianfu_fight_attrib,pet_tianfu_attrib_value,false);
	}
	
	void UpdateTianfuAttrib(PetTianfuFightAttrib  tianfu_attrib,Dictionary<string, List<double>> tianfu_attrib_value ,bool is_fight_pet){
	
		if(tianfu_attrib_value==null ||  tianfu_attrib==null) return;
	
		// Keys that match none of the branches are ignored. Each matched entry needs at least one
		// value, and two for the two-value branches.
		foreach(var v in tianfu_attrib_value)
        {
            string key = v.Key;
            if(key != null){
				if(key == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(431568)){
					// The flag picks the pet_ field; when it is false the plain field is written.
					if(!is_fight_pet)tianfu_attrib.critical_hit_rate_perc = (float)v.Value[0];
					else tianfu_attrib.pet_critical_hit_rate_perc = (float)v.Value[0];
				}
				else if(key == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(431616)){
					if(!is_fight_pet)tianfu_attrib.bj_harm_perc_target =(float)v.Value[0];
					else tianfu_attrib.pet_bj_harm_perc_target =(float)v.Value[0];
				}
				else if(key == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(431658)){
					tianfu_attrib.hp_more_harm_perc_target = (float)v.Value[0];
				}
				else if(key == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(35996)){
					if(!is_fight_pet)tianfu_attrib.parry_rate_perc = (float)v.Value[0];
					else tianfu_attrib.pet_parry_rate_perc = (float)v.Value[0];
				}
				else if(key == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13662)){
					tianfu_attrib.harm_target_inc_buff_multi_physic = (float)v.Value[0];
					tianfu_attrib.harm_target_inc_buff_multi_magic = (float)v.Value[1];
					// Both values are doubled when a good buffer is active, so 0.1 becomes 0.2.
					if(BufferAttrib.HasGoodBuffer()){
						tianfu_attrib.harm_target_inc_buff_multi_physic *= 2f;
						tianfu_attrib.harm_target_inc_buff_multi_magic *= 2f;
					}
				}
				else if(key == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(35962)){
					if(!is_fight_pet)tianfu_attrib.dodge_rate_perc = (float)v.Value[0];
					else tianfu_attrib.pet_dodge_rate_perc = (float)v.Value[0];
				}
				else if(key == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(431710)){
					tianfu_attrib.harm_perc_in_beast = (float)v.Value[0];
				}
				else if(key == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(431750)){
					if(is_fight_pet){
						// The flagged call zeroes this field. When both calls carry this key, the
						// result depends on which call runs last.
						tianfu_attrib.kill_add_hp_perc = 0;
					}
					else{
						tianfu_attrib.kill_add_hp_perc = (float)v.Value[0];
					}
				}
				else if(key == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13718)){
					// The flag is only set here; it goes back to its Clear value on the next
					// refresh.
					tianfu_attrib.zibao_multi_attack_perc = true;
				}
				else if(key == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(431806)){
					if(!is_fight_pet)tianfu_attrib.parry_fanji_attack_perc =(float)v.Value[0];
					else tianfu_attrib.pet_parry_fanji_attack_perc = (float)v.Value[0];
				}
				else if(key == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13768)){
					tianfu_attrib.tf_fendan_harm_perc = (float)v.Value[0];
					tianfu_attrib.tf_fendan_harm = (float)v.Value[1];
				}
           }
        }
		
	}
	
	public void RefreshPetRune(){
	
		if(Data.aoi_type == 2){
			if(Data.fight_attrib == null)return;
			// For aoi_type 2 the object in fight_attrib is used directly, and none of the resets
			// below run.
			_rune_effect = Data.fight_attrib.rune_effects;
			return;
		}
		
		bool _not_simu = ObjUtils.IsPlayerOrRobot(Data.aoi_type);
		if(!_not_simu) return;

        if(_rune_effect == null){
            _rune_effect = new PetEffectsEx();
        }
        // These four fields are zeroed so values from an earlier refresh do not carry over.
        _rune_effect.rune_maxharm_by_target_maxhp = 0;
        _rune_effect.rune_no_dead = 0;
        _rune_effect.rune_reduce_harm_perc =0;
        _rune_effect.harm_perc = 0;
	
        // A pet counts only while its HP is above zero.
        if(pet_in_attrib != null && pet_in_attrib.rune_special_effects != null && Data.pet_hp_in > 0){
            UpdateRuneEffect(pet_in_attrib.rune_special_effects);
            // After the in-pet step, three fields hold the in-pet values exactly, while harm_perc
            // keeps the larger value from UpdateRuneEffect.
            _rune_effect.rune_maxharm_by_target_maxhp = pet_in_attrib.rune_special_effects.rune_maxharm_by_target_maxhp;
            _rune_effect.rune_reduce_harm_perc = pet_in_attrib.rune_special_effects.rune_reduce_harm_perc;
            _rune_effect.rune_no_dead = pet_in_attrib.rune_special_effects.rune_no_dead;
        }

        if(pet_out_attrib == null || pet_out_attrib.rune_special_effects == null) return;

        if(Data.pet_hp_out <= 0) return;

        UpdateRuneEffect(pet_out_attrib.rune_special_effects);
        // The out pet raises each field to the larger value: in 0.2 and out 0.3 give 0.3.
        _rune_effect.rune_maxharm_by_target_maxhp = Math.Max(_rune_effect.rune_maxharm_by_target_maxhp, pet_out_attrib.rune_special_effects.rune_maxharm_by_target_maxhp);
        _rune_effect.rune_reduce_harm_perc = Math.Max(_rune_effect.rune_reduce_harm_perc, pet_out_attrib.rune_special_effects.rune_reduce_harm_perc);
        _rune_effect.rune_no_dead = Math.Max(_rune_effect.rune_no_dead, pet_out_attrib.rune_special_effects.rune_no_dead);
	}
	
	/// <summary>
	/// _rune_effect must already exist; RefreshPetRune creates it before calling. Each field only
	/// ever rises.
	/// </summary>
	void UpdateRuneEffect(PetEffectsEx pet_effect){
	
        if(pet_effect.rune_maxharm_by_target_maxhp > _rune_effect.rune_maxharm_by_target_maxhp){
            _rune_effect.rune_maxharm_by_target_maxhp = pet_effect.rune_maxharm_by_target_maxhp;
        }
			
        if(pet_effect.rune_reduce_harm_perc > _rune_effect.rune_reduce_harm_perc){
            _rune_effect.rune_reduce_harm_perc = pet_effect.rune_reduce_harm_perc;
        }

        if(pet_effect.harm_perc > _rune_effect.harm_perc){
            _rune_effect.harm_perc = pet_effect.harm_perc;
        }

        if(pet_effect.rune_no_dead > _rune_effect.rune_no_dead){
            _rune_effect.rune_no_dead = pet_effect.rune_no_dead;
        }
	}
	
	public PetEffectsEx RuneEffect{
		get{
			if(_rune_effect == null){
				_rune_effect = new PetEffectsEx();
			}
			return _rune_effect;
		}
	}
	
	
	void InitMonsterAI(){
		// The list is replaced on every call, so other aoi_types end with an empty list.
		_AI_list = new List<AIEntity>();

		if(Data.aoi_type == 5){
			MonsterBase mbase = DB.MonsterBaseMap[Data.base_id];

			// The flag is only ever set here, never reset.
			if(mbase.is_nvsheng == 1) _is_nvshen_monster = true;

			int[] ids = mbase.ai_ids;

			if(ids == null) return;
			
			for(int i = 0;i<ids.Length;i++){
				int aid = ids[i];
				
				// AI ids with no table row are logged and skipped, so the remaining ids still
				// load.
				if(!DB.MonsterSkillAiMap.HasKey(aid)){
					Log.LogError("don't have MonsterSkillAi: {0}, please fix table data", aid);
					continue;
				}
				
				AIEntity ai = new AIEntity();
				ConvertUtils.CopyProbufFields(DB.MonsterSkillAiMap[aid], ai);
				// Entries with id 4002 always get kill_all_summon set to 1, whatever the table
				// holds.
				if(ai.id == 4002) ai.kill_all_summon = 1;
				_AI_list.Add(ai);
			}
		}
	}
}
