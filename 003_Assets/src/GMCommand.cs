/*
 * Holds a writable build number and its build-time string.
 */
using System;

using UnityEngine;

/*
 * 游戏中用于测试的GM命令
 */

static class GMCommand
{
    // 单机本地的易用性测试
    public static bool ProcessLocalCommand(object msg)
    {
        if (string.IsNullOrEmpty((string)msg))
            return false;

        if (((string)msg).StartsWith("//"))
        {
            // Substring(2) drops the prefix, so "//fps" gives arguments starting with "fps".
            string[] args = StringUtils.SplitArgs(((string)msg).Substring(2));

            bool ret = false;
            try
            {
                ret = ProcessGMCommand(args);
            }
            catch (Exception e)
            {
                Log.LogError("your typo? {0}", e);
            }

            return ret;
        }

        return false;
    }

    private static bool CheckBossAICmd(object args)
    {
        int BossID = 0;
        string str = string.Empty;

        // Needs the command word plus a Boss number.
        if (((object[])args).Length < 2)
        {
            Log.LogError("请指定Boss编号");
            return false;
        }
        BossID = ConvertUtils.ToInt((string)((object[])args)[1]);

        // Only exactly three arguments pass a string; with two or with four or more, null is
        // passed.
        if (((object[])args).Length == 3)
        {
            str = (string)((object[])args)[2];
            ObjBehaviour.TestBossAI(BossID, str);
        }
        else
        {
            ObjBehaviour.TestBossAI(BossID, null);
        }

        return true;
    }

    private static bool ProcessGMCommand(object args)
    {
        string argstr = (string)((object[])args)[0];
        bool ret = false;
        if (argstr == "res")
        {
            // The tip text depends on both this URL check and show_fps.
            if (Config.res_url.Contains("ks4anRniaHQWFbKv"))
                BaseMM.notice.ShowTip(BaseApp.config.show_fps ? "正式环境" : "正式服", false, false);
            else
                BaseMM.notice.ShowTip(BaseApp.config.show_fps ? "测试环境" : "测试服", false, false);

            ret = true;
        }
        else if (argstr == "fps")
        {
            BaseApp.config.show_fps = !BaseApp.config.show_fps;

            ret = true;
        }
        else if (argstr == "gmt")
        {
            PluginMM.gmt.ShowControlPanel(false);

            ret = true;
        }
        else if (argstr == "gmv")
        {
            // "gmv" differs from "gmt" only by passing true.
            PluginMM.gmt.ShowControlPanel(true);

            ret = true;
        }

        // Unknown command words return false.
        return ret;
    }
}
#pragma warning restore 219
