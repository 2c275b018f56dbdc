/*
 * Spawns scene and UI effects through BaseApp.simpleEffect, either at a world position, attached
 * to the camera transform, or parented to a given GameObject, and decides whether attack effects
 * should be shown and which attack effect id to use. The level-up path shares state: PlayLevelUp's
 * delayed action stores the level in _play_level, and InitLevelUpEffect reads it when the spawned
 * effect initialises.
 */
using System;
using UnityEngine;
using System.Runtime.CompilerServices;


static class SceneEffect
{
    /// <summary>
    /// Written by PlayLevelUp's delayed action and read by InitLevelUpEffect to fill in the shown
    /// level number.
    /// </summary>
    static int _play_level = 0;

    [MethodImpl(MethodImplOptions.NoInlining)]
	public static void OnAppInit()
	{
	}
    [MethodImpl(MethodImplOptions.NoInlining)]
	public static void PlaySnow(object res_id)
	{
		// The effect is parented to the camera transform, so it moves with the camera instead of
		// staying at a world position.
		Transform cam = PluginMM.camera.GetCameraTransform();
        SimpleEffect eft = BaseApp.simpleEffect.AddEffect((string)res_id, Vector3.zero, 0, 0, null, cam, null);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsNeedShowAttackEffect(object obj, object scene)
    {
        bool ret = false;
        // When the config shows other players' attacks, the result is always true. Otherwise only
        // the main role or pet, or an object currently targeting the main role, qualifies. A null
        // object gives false.
        if (!BaseApp.config.show_other_attack)
        {
            // The cast makes the check use Unity's null comparison, which also treats destroyed
            // objects as null.
            if ((UnityEngine.Object)obj == null)
            {
                ret = false;
            }
            else if (((ObjBehaviour)obj).IsMainRoleOrPet)
            {
                ret = true;
            }
            else
            {
                ObjBehaviour target_beh = ((ObjBehaviour)obj).AttackTarget;
                if (target_beh != null && target_beh.IsMainRole)
                {
                    ret = true;
                }
            }
        }
        else
        {
            ret = true;
        }
        return ret;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ShowMainRolePropChange(object prop_name, int value)
	{
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static int GetZhanZhuangEffectResId(int effect_id)
    {
        int ret = 0;

        return ret;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ShowFullHp(object go)
    { 
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetAttackEffectId(object effect_ids, int index)
    {
        int ret = 0;
        // Null or empty arrays give 0. Example with ids {5,0,7}: index 4 wraps to 0 and gives 5,
        // and index 1 reads 0, so it falls back to ids[0] and gives 5.
        if (effect_ids != null && ((Array)effect_ids).Length != 0)
        {
            int[] ids = (int[])effect_ids;
            if (index >= ids.Length)
            {
                index = 0;
            }
            ret = ids[index];
            if (ret == 0 && index > 0)
            {
                ret = ids[0];
            }
        }
        return ret;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static SimpleEffect PlayPosEffect(object res_id, Vector3 pos, Vector3? forward = null)
    {
        SimpleEffect ret = null;
        // The literal string "null" is rejected in the same way as a null or empty id, and the
        // method then returns null.
        if (!string.IsNullOrEmpty((string)res_id) && (string)res_id != "null")
        {
            ret = BaseApp.simpleEffect.AddEffect((string)res_id, pos, 0, 3, forward, null, null);
        }
        return ret;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PlayPosEffect(object res_id, float x, float y)
    {
        // The same id filter runs before converting scene coordinates, so invalid ids skip the
        // GetPos call.
        if (string.IsNullOrEmpty((string)res_id) || (string)res_id == "null")
        {
            return;
        }
		Vector3 pos = PluginMM.scene.GetPos(x,y);
        PlayPosEffect(res_id,pos);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PlayHeadText(object text)
    {
    }

	#region 玩家事件

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PlayLevelUp(int level)
    {
        // The level is stored inside the delayed action, so _play_level holds this level when the
        // new effect's OnInitEffect callback reads it.
        GlobalAnim.DelayPlay(new Action(()=>
        {
            _play_level = level;
            SimpleEffect eft = PluginMM.mainui.PlayEffect(PlayPosResid.ziji_shengji_1,0);
            eft.OnInitEffect = InitLevelUpEffect;
            SoundManager.PlayUISound(50051);
        }));
	}


    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void InitLevelUpEffect(GameObject go)
    {
        GameObject level_label = go.FindChild("level_label");
        level_label.SetSprite("t3","levelup_level_num");
		level_label.SetText("t2",_play_level.ToString());
    }

	#endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PlayFollowObjectEffect(object go, object res_id, float duration)
    {
        // Unity's implicit bool conversion is false for both null and destroyed objects, so no
        // effect is attached to them.
        if ((UnityEngine.Object)go)
        {
            BaseApp.simpleEffect.AddEffect((string)res_id, Vector3.zero, 0, duration, null, ((GameObject)go).transform, null);
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PlayMoveTargetEffect(Vector3 pos, bool valid)
    { 
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ShowAppearUpdateEffect(object obj, object diff)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void PlayBeAttackEffect(object obj, int effect_id)
    {
    }
}
