/*
 * Blocks other players after a yes/no confirmation, and checks whether a key is already blocked.
 * Confirmed requests go through the shared model field, which must be assigned before any method
 * runs. Which send call is used depends on whether the target is in the same area as the main role
 * and whether a unique key was given.
 */
using UnityEngine;

/// <summary>
/// 黑名单
/// </summary>
public class BlackFriendControl : Control
{
    
    public BlackFriendModel model;

    public override void OnAppInit()
    {
		
	}

    /// <summary>
    /// 加入黑名单
    /// </summary>
    /// <param name="unique_key"></param>
    /// <param name="gcid"></param>
    /// <param name="nick"></param>
    /// <param name="prof"></param>
    /// <param name="gender"></param>
    public void AddBlack(string unique_key, ulong gcid, string nick, int prof, int gender)
    {
        // Nothing is sent until the player confirms; no action is passed for declining.
        CommonMessagePanel.ShowYesNo("", Lang.GetString("friend_xiu_black_loss_remote_uniquekey"),
                () =>
                {
                    if (PluginMM.mainRole.IsSameArea(gcid))
                    {
                        Log.LogInfo("加本地服");
                        model.SendAddLocal(gcid);
                    }
                    else
                    {
                        Log.LogInfo("加跨服");
                        // Only an exact empty string falls back to the gcid-based remote request;
                        // a null key takes the unique-key branch.
                        if (unique_key != "")
                        {
                            model.SendAddUnline(unique_key, nick, prof, gender);
                        }
                        else
                        {
                            model.SendAddRemote(gcid);
                        }
                    }
                }, null);
    }

    /// <summary>
    /// 增加本地服
    /// </summary>
    /// <param name="gcid"></param>
    public void AddLocalBlack(ulong gcid)
    {
        // Skips the area check and always sends the local request.
        CommonMessagePanel.ShowYesNo("", Lang.GetString("friend_xiu_black_loss_remote_uniquekey"),
                        () =>
                        {
                            model.SendAddLocal(gcid);
                        }, null);
    }

    /// <summary>
    /// 判断在黑名单
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public bool isBlack(string key)
    {
        bool really = false;
        // Linear scan with exact string equality; an empty list returns false.
        for (int i =0; i<model.simpleBlackList.Count; i++)
        {
            if(model.simpleBlackList[i] == key)
            {
                really = true;
                break;          
            }
        }
        return really;
    }



}
