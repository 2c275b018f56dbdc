/*
 * Mirrors the player's star progression and a separate "gx" strengthening track, using state the
 * server sends. OnAppInit binds three server messages to RecvStarInfo, RecvUpdate and RecvStrong.
 * Each handler copies ids and counts into the cur_ fields and calls updateStar. updateStar
 * resolves the current StarBase entries from DB and refreshes two left-panel red-dot flags. The
 * Send methods send requests without setting any fields, and the matching handler later raises the
 * events that UI code subscribes to.
 */
using System;
using System.Linq;
using System.Text;
using entity;
using UnityEngine;
public class StarModel:Model
{
	public event Action OnStarUpdate;
	public event Action<int, int> OnStarUpResp;
	public event Action OnStarStrongUpResp;

	public StarControl control;
    public int cur_PosID;
    public int cur_starnum;
    public int cur_gx_id;
    public int cur_gx_level;

    public entity.StarBase cur_starbase;
    public entity.StarDetail cur_starDetail;
    public entity.StarDetail cur_stargxDetail;
    public entity.StarBase cur_stargxbase; 
	public override void OnAppInit()
	{
		// Each opcode is registered with the packet type to decode into, and each handler casts
		// obj back to that type with as.
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_STAR_GET_INFO, RecvStarInfo, typeof(PackStar.M2C_STAR_GET_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_STAR_UPGRADE_SUC, RecvUpdate, typeof(PackStar.M2C_STAR_UPGRADE_SUC));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_STAR_STRONG, RecvStrong, typeof(PackStar.M2C_STAR_STRONG));
        // Feature-open changes re-run updateNotify, which does nothing while feature 70 is closed.
        PluginMM.func_open.model.OpenChangeEvent += updateNotify;
	}

	public entity.StarBase GetStarbase(int starid)
	{
		// This is a linear scan that returns the first entry with a matching id, or null if none
		// matches.
		for (int i = 0; i < DB.StarBaseList.Count; i++)
		{
			if (DB.StarBaseList[i].id == starid)
			{
				return DB.StarBaseList[i];
			}
		}
		return null;
	}

    public int GetKillForce()
    {
        int force = 0;
        // Position 0 is treated as no position reached, so the force is 0 and DB.StarDetailMap is
        // never indexed with 0.
        if (cur_PosID != 0)
        {
            entity.Effects add = GetStarAdd(cur_PosID);
            force = add.kill_force;
        }
        else
        {
            force = 0;
        }

        return force;
    }
    public int GetKillForceByPos(int posid)
    {
        int force = 0;
        if (posid != 0)
        {
            entity.Effects add = GetStarAdd(posid);
            force = add.kill_force;
        }
        else
        {
            force = 0;
        }

        return force;
    }
	public entity.Effects GetStarAdd(int posid)
	{

        entity.StarDetail star_detail = DB.StarDetailMap[posid];
		int star_id = star_detail.star_id;
		entity.Effects add = new entity.Effects();
        for (int i = 0; i < DB.StarBaseList.Count; i++)
        {
            entity.StarBase star = DB.StarBaseList[i];
            // Every base whose id is below the detail's star_id contributes to the sum. Among
            // bases with the same id, only the one whose num equals order_by contributes. For
            // example, with star_id 3 and order_by 2, all id 1 and id 2 entries are summed, plus
            // the id 3 entry with num 2.
            if (star.id > star_id)
            {
                continue;
            }

            if (star.id == star_id && star_detail.order_by != star.num)
            {
                continue;
            }

            entity.Effects tempadd = new entity.Effects();
            // addi_effect is parsed into a fresh Effects and then accumulated into add.
            ConvertUtils.SetProperty(tempadd, star.addi_effect);
            EntityUtils.EntityObjSum(ref add, tempadd);
        }

        return add;
    }
	private entity.StarBase getStarBaseById()
	{
        entity.StarBase starbase ;
		if (cur_PosID == 0)
		{
			starbase = DB.StarBaseList[0];
		}
		else
		{
			// This assignment is a side effect that GetNeedStar and updateNotify read later, so it
			// must run before they do.
			cur_starDetail = DB.StarDetailMap[cur_PosID];
			// At the last detail, the current star's base is kept. Otherwise the StarDetailList
			// entry at index cur_starDetail.id supplies the star_id.
			if (cur_starDetail.id == DB.StarDetailList.Count)
			{
				starbase = GetStarbase(cur_starDetail.star_id);
			}
			else
			{
				starbase = GetStarbase(DB.StarDetailList[cur_starDetail.id].star_id);
			}
		}
		return starbase;
	}
    private entity.StarBase getStargxBaseById()
    {
        entity.StarBase starbase ;
        if (cur_gx_id == 0)
        {
            starbase = DB.StarBaseList[0];
        }
        else
        {
            // A gx_id above the list count is stepped down by exactly one, and the level is pinned
            // to that detail's maximum. For example, with 50 details and gx_id 51, the result is
            // detail 50 at gx_max_level.
            if (cur_gx_id <= DB.StarDetailList.Count)
            {
                cur_stargxDetail = DB.StarDetailMap[cur_gx_id];
            }
            else
            {
                cur_gx_id--;
                cur_stargxDetail = DB.StarDetailMap[cur_gx_id];
                cur_gx_level = cur_stargxDetail.gx_max_level;
            }
            starbase = GetStarbase(cur_stargxDetail.star_id);
        }
        return starbase;
    }
    private void updateStar()
    {
        // These two calls run first because they set cur_starDetail and cur_stargxDetail, which
        // both notify methods read.
        cur_starbase = getStarBaseById();
        cur_stargxbase = getStargxBaseById();
        updateNotify();
        updateGXNotify();
    }
    public int GetNeedStar()
    {
        int num ;
        if (cur_PosID == 0)
        {
            // Before any position is reached, the cost is taken from the first detail.
            num = DB.StarDetailList[0].num;
        }
        else
        {
            num = cur_starDetail.num;
        }
        return num;
    }

    private void updateNotify()
    {
		if (PluginMM.func_open.IsFuncOpen(70) == false)
		{
			return;
		}
        bool red ;
        // At the final detail there is nothing left to upgrade, so the flag is off. Otherwise the
        // flag is on when owned stars meet the cost.
        if (cur_starDetail != null && cur_starDetail.id == DB.StarDetailList.Count)
        {
            red = false;
        }
        else
        {
            red = (cur_starnum >= GetNeedStar());
        }	
        TollgateMainPanel.AddLeftFlags("StarUp", red);
        
	}
    private void updateGXNotify()
    {
        if (PluginMM.func_open.IsFuncOpen(267) == false)
        {
            return;
        }
        bool red ;
        // The gx flag stays off when gx is ahead of the main position or at the last detail.
        // Otherwise it is on when the level is below maximum and silver strictly exceeds the cost.
        if (cur_starDetail == null || cur_stargxDetail == null || cur_gx_id > cur_PosID || cur_stargxDetail.id == DB.StarDetailList.Count)
        {
            red = false;
        }
        else
        {
            red = cur_stargxDetail.gx_max_level > cur_gx_level && (PluginMM.role.model.role.silver>cur_stargxDetail.gx_silver);
        }
        TollgateMainPanel.AddLeftFlags("StarGX", red);

    }

	public void SendGetInfo()
	{
		PackStar.C2M_STAR_GET_INFO pb = new PackStar.C2M_STAR_GET_INFO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_STAR_GET_INFO, pb);
		
	}
	private void RecvStarInfo(object obj)
	{
        PackStar.M2C_STAR_GET_INFO pb = obj as PackStar.M2C_STAR_GET_INFO;
		cur_starnum = pb.star_num;
		cur_PosID = pb.id;
        cur_gx_id = pb.gx_id;
        cur_gx_level = pb.gx_level;
        updateStar();
		if (OnStarUpdate == null)
		{
			return;
		}
		OnStarUpdate();
	}
    private int lastPos;
    public void SendUpdate()
    {
        PackStar.C2M_STAR_UPGRADE pb = new PackStar.C2M_STAR_UPGRADE();
        // The old position is kept so RecvUpdate can report both the old and the new positions.
        lastPos = cur_PosID;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_STAR_UPGRADE, pb);
    }
    private void RecvUpdate(object obj)
    {
        PackStar.M2C_STAR_UPGRADE_SUC pb = obj as PackStar.M2C_STAR_UPGRADE_SUC;
        // Only the main track changes here, so the gx fields keep their previous values.
        cur_PosID = pb.id;
        cur_starnum = pb.star_num;
        updateStar();
        if (OnStarUpResp == null)
        {
            return;
        }
        OnStarUpResp(lastPos, cur_PosID);
    }

    public void SendStrong()
    {
        PackStar.C2M_STAR_STRONG pb = new PackStar.C2M_STAR_STRONG();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_STAR_STRONG, pb);
    }
    private void RecvStrong(object obj)
    {
        PackStar.M2C_STAR_STRONG pb = obj as PackStar.M2C_STAR_STRONG;
        // On failure, no state changes and OnStarUpdate is not raised, but OnStarStrongUpResp
        // still fires so listeners can react.
        if (pb.is_suc)
        {
            BaseMM.notice.ShowTip(Lang.GetString("strong_success_tip"), false, false);
            cur_gx_id = pb.gx_id;
            cur_gx_level = pb.gx_level;
            updateStar();
            if (OnStarUpdate != null)
            {
                OnStarUpdate();
            }
            if (OnStarStrongUpResp == null)
            {
                return;
            }
            OnStarStrongUpResp();
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString("silver_not_enougth"), false, false);
            if (OnStarStrongUpResp == null)
            {
                return;
            }
            OnStarStrongUpResp();
        }
    }
}
