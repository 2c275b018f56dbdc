/*
 * Keeps a per-scene registry of touchable static objects (apple trees and stones), keyed by
 * GameObject name, plus a lazily built list of plants read from scene data. OnAppInit must run
 * first to create the registry. AddAppleTree and AddStone fill the registry, and FindTouchObj and
 * DoAttackStone scan it. The plant list is built on the first HasCollect or ShowCollect call, and
 * leaving a scene empties the registry and destroys the plants, so the next query rebuilds them.
 */
using System.Collections.Generic;
using UnityEngine;
using static_obj;
class StaticObjControl : Control
{

	private ArrayDictionaryT<string, static_obj.StaticObjBase> _objs;
    private List<Plant> _plant_list;

	public override void OnAppInit()
	{
		_objs = new ArrayDictionaryT<string, static_obj.StaticObjBase>();
		// Clear runs on every scene leave, so registered objects and plants never carry over into
		// the next scene.
		PluginMM.scene.LeaveSceneEvent += Clear;
	}

    public void Clear()
    {
        _objs.Clear();
        ClearPlant();
    }

	/// <summary>
	/// Returns the closest touchable object whose squared distance from src_pos is within its own
	/// TouchDistance squared, or null if none qualify; e.g. TouchDistance 2 and offset (1,1,1) give
	/// 3 ≤ 4, so it is accepted.
	/// </summary>
	public static_obj.StaticObjBase FindTouchObj(Vector3 src_pos)
	{
        static_obj.StaticObjBase ret = null;
        float dis = float.MaxValue;
		static_obj.StaticObjBase[] arr = _objs.Values;
		for (int i = 0; i < arr.Length; i++)
		{
			static_obj.StaticObjBase obj = arr[i];
			if (obj.CanTouch)
            {
                Vector3 target_pos = obj.TouchPosition;
                Vector3 v = target_pos - src_pos;
                float tmp = v.sqrMagnitude;

                // Because the test is "not greater", an equal distance replaces the earlier pick,
                // so the later object in array order wins ties.
                if (!(tmp > dis))
                {
                    float target_dis = obj.TouchDistance;
                    if (!(tmp > (target_dis * target_dis)))
                    {
                        ret = obj;
                        dis = tmp;
                    }
                }
            }
		}

        return ret;
    }

	public void AddAppleTree(GameObject go, AppleTreeConfig cfg)
	{
		AppleTree apple_tree = go.GetOrCreateComponent<AppleTree>();
		apple_tree.Init(cfg);
		_objs.Add(go.name, apple_tree);
	}

    public void AddStone(GameObject go, StoneConfig cfg)
    {
        Stone stone = go.GetOrCreateComponent<Stone>();
        stone.Init(cfg);
        _objs.Add(go.name, stone);
    }


    #region drop

    public void DoTouchDrop(DropConfig config)
    {
        // A remain_count of zero or below ends here, before any decrement or buff.
        bool has_drop = config.remain_count > 0;
        if (!has_drop)
            return;

        config.remain_count--;

        // Only positive buff ids are passed to the main role.
        if (config.drop_buff_id > 0)
        {
            PluginMM.mainRole.OnStaticObjDropBuff(config.drop_buff_id);
        }
    }

    #endregion

    #region effect

    public void DoAttackStone(ObjBehaviour attacker, float radius)
    {
        Vector3 pos = attacker.transform.position;
        static_obj.StaticObjBase[] arr = _objs.Values;
        for (int i = 0; i < arr.Length; i++)
        {
            static_obj.StaticObjBase obj = arr[i];

            // Non-stone objects such as apple trees are skipped.
            Stone stone = obj as Stone;
            if (stone == null)
                continue;

            bool is_ready = stone.IsReady;
            if (is_ready)
            {
                bool flag = stone.TestHit(pos, radius);
                if (flag)
                    stone.OnTouch();
            }
        }
    }

    #endregion

    #region plant

    private void CheckInitPlant()
    {
        // Built once per scene; ClearPlant sets the list back to null so it is rebuilt afterwards.
        if (_plant_list != null)
            return;

        _plant_list = new List<Plant>();
        PluginMM.scene.ForeachDataBehaviour((bhv, dict) =>
        {
            string type = StringDictUtils.GetString(dict, LINKER.object_type);
            if(type == "handicraft")
            {
                int base_id = StringDictUtils.GetInt(dict, LINKER.value);
                Plant plant = new Plant();
                plant.Init(bhv.gameObject);
                plant.base_id = base_id;
                _plant_list.Add(plant);
            }
        });
    }

    private void ClearPlant()
    {
        if (_plant_list==null)
            return;
        _plant_list.ForEach(x => { x.Destroy();});
        _plant_list = null;
    }

    /// <summary>
    /// base_id 0 matches any plant; returns true at the first plant within radius (2D test) that
    /// matches.
    /// </summary>
    public bool HasCollect(Vector3 pos, float radius, int base_id)
    {
        int tmp = 0;
        CheckInitPlant();
        bool ret = false;
        foreach(var x in _plant_list)
        {
            if(MathUtils.IsNearBy2D(pos,x.eft_pos,radius))
            {
                tmp++;
                if(base_id==0 || x.base_id==base_id)
                {
                    ret = true;
                    break;
                }
            }
        }
        return ret;
    }

    public void ShowCollect(int base_id,bool enabled)
    {
        int tmp = 0;
        CheckInitPlant();
        foreach(var x in _plant_list)
        {
            // base_id 0 toggles the effect on every plant, otherwise only on plants with that id.
            if (base_id == 0)
            {
                tmp++;
            }
            else if (x.base_id == base_id)
            {
                tmp++;
            }
            else continue;

            x.ShowEffect(enabled);
        }
    }

    #endregion
}
