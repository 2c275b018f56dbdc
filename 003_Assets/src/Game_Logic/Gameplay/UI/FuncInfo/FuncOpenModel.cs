/*
 * Keeps the client's table of unlocked functions, indexed by function id. A server base-info
 * message rebuilds the table. Per-character updates flip single open flags, and role level-ups
 * recompute the level-gated entries. A real change raises OpenChangeEvent. Until a base-info
 * message arrives, the update and level-up paths change nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PackOpenFunc;

internal class FuncOpenModel : Model
{
    public FuncOpenControl control;

    public event Action OpenChangeEvent;

    private FuncOpenInfo[] _func_infos;

    public override void OnAppInit()
    {
        PluginMM.role.model.RoleLevelUpEvent += OnLevelUp;
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_OPENFUNC_BASE_INFO, RecvBaseInfo, typeof(M2C_OPENFUNC_BASE_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_OPENFUNC_CHARACTER_UPDATE, RecvCharacterInfo, typeof(M2C_OPENFUNC_CHARACTER_UPDATE));
    }

    public override void OnRestart()
    {
        // Clearing the table makes HasInfo false and GetInfo return null until the next base-info
        // message.
        _func_infos = null;
    }

    private void FireChangeEvent()
    {
        // When game-state logging is on, the non-null entries are written out before listeners are
        // notified.
        if (Log.EnableGameState)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("Open Func:");
            FuncOpenInfo[] array = _func_infos;
            foreach (FuncOpenInfo funcOpenInfo in array)
            {
                if (funcOpenInfo != null)
                {
                    stringBuilder.AppendFormat("{0}", funcOpenInfo);
                }
            }
            Log.LogGameState(stringBuilder.ToString());
        }

        if (OpenChangeEvent != null)
        {
            OpenChangeEvent();
        }
    }

    public bool HasInfo
    {
        get { return _func_infos != null; }
    }

    public FuncOpenInfo GetInfo(int id)
    {
        // Id 0 means no function and returns null without logging.
        if (id == 0)
        {
            return null;
        }

        if (_func_infos == null)
        {
            return null;
        }

        var func_info = _func_infos[id];
        if (func_info == null)
        {
            Log.LogError("FuncOpenModel Get Info id 0 Error!", id);
        }
        return func_info;
    }

    private void RecvBaseInfo(object obj)
    {
        var recv = (M2C_OPENFUNC_BASE_INFO)obj;

        // The table is replaced, not merged, so functions left out of this message are no longer
        // known.
        _func_infos = new FuncOpenInfo[1024];

        foreach (var info in recv.arr_open_func)
        {
            var func_info = ParseInfo(info);
            _func_infos[func_info.id] = func_info;
        }

        // Level gates are applied before the event fires, so listeners see level-derived open
        // state.
        UpdateLevelLimit();

        FireChangeEvent();
    }

    private void RecvCharacterInfo(object obj)
    {
        var recv = (M2C_OPENFUNC_CHARACTER_UPDATE)obj;

        var need_update = false;
        foreach (var info in recv.character_open_func)
        {
            // A missing id becomes 0, and unknown ids give null and are skipped.
            var func_info = GetInfo(info.open_func_id.GetValueOrDefault());

            if (func_info == null)
            {
                continue;
            }

            var is_open = info.is_open.GetValueOrDefault() != 0;
            if (func_info.is_open == is_open)
            {
                continue;
            }

            func_info.is_open = is_open;
            need_update = true;
        }

        // Listeners are only notified if at least one flag really changed.
        if (!need_update)
        {
            return;
        }

        FireChangeEvent();
    }

    private void OnLevelUp()
    {
        var is_change = false;

        is_change = UpdateLevelLimit();

        if (is_change)
        {
            FireChangeEvent();
        }
    }

    private bool UpdateLevelLimit()
    {
        if (_func_infos == null)
        {
            return false;
        }

        var is_change = false;

        var level = PluginMM.role.model.role.level;

        var func_infos = _func_infos;

        for (var i = 0; i < func_infos.Length; i++)
        {
            var func_info = func_infos[i];
            // Only entries with a positive level limit are gated by level.
            if (func_info == null || func_info.level_limit <= 0)
            {
                continue;
            }
            // For example, with a limit of 20, level 19 stays closed and level 20 opens.
            var is_open = level >= func_info.level_limit;

            if (is_open != func_info.is_open)
            {
                func_info.is_open = is_open;
                is_change = true;
            }
        }
        // True if any flag flipped, which lets callers decide whether to fire the change event.
        return is_change;
    }

    private static FuncOpenInfo ParseInfo(object info)
    {
        var func_info = new FuncOpenInfo();
        func_info.id = ((OpenFuncInfo)info).open_func_id;
        // Conditions 1 to 999 are level limits, 1000 and above are task limits, and 0 or less sets
        // neither. For example, 30 gives level_limit 30 and 1005 gives task_limit 1005.
        if (((OpenFuncInfo) info).condition < 1000)
        {
            if (((OpenFuncInfo) info).condition > 0)
            {
                func_info.level_limit = ((OpenFuncInfo)info).condition;
            }
        }
        else
        {
            func_info.task_limit = ((OpenFuncInfo)info).condition;
        }
        return func_info;
    }
}
