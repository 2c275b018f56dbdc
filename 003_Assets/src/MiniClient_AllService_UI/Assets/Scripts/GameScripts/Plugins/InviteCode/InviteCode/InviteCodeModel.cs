/*
 * Client-side invite-code state: OnAppInit registers handlers for three server replies, the Send
 * methods issue requests, and the replies fill the player's own code, the used flag and the
 * invitee list. An invitee reply replaces and sorts the list. RepairEmptyNoOpenInvitee then builds
 * placeholder slots from the level-limit config and raises InviteeUpdateEvent. An info reply
 * stores the code and flag and raises InviteInfoGetEvent. OnRestart clears everything so the next
 * SendGetInvitees starts again from -1.
 */
using entity;
using PackInviteCode;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
internal class InviteCodeModel : Model
{
    private bool _is_used_invite_code;
    public int max_enown_invitee_num;
    /// <summary>
    /// Real invitees from the last reply; RepairEmptyNoOpenInvitee reads its count to size the
    /// placeholder list below.
    /// </summary>
    private List<entity.InviteCodeInvitee> _invitee_list = new List<entity.InviteCodeInvitee>();
    /// <summary>
    /// Placeholder entries shown after the real ones: invitee_cid -2 for open but empty slots, and
    /// -1 for slots unlocked at the next config level.
    /// </summary>
    public List<entity.InviteCodeInvitee> invitee_list_fake = new List<entity.InviteCodeInvitee>();
    /// <summary>
    /// Echoed back to the server by SendGetInvitees; it is -1 after OnRestart and otherwise
    /// whatever the last invitee reply carried.
    /// </summary>
    private int _last_up_time;
    public string my_invite_code;
    public bool is_has_new_invitee;
    private Action _invitee_update_handler;
    private Action _invite_info_get_handler;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        // Each server opcode is bound to a handler together with the packet type its payload is
        // parsed into.
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_INVITE_CODE_INFO_GET, new OpcodeMap.NetPackProbufCallback(this.RecvInviteInfo), typeof(B2C_INVITE_CODE_INFO_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_INVITE_CODE_USE, new OpcodeMap.NetPackProbufCallback(this.RecvInviteCodeUsed), typeof(B2C_INVITE_CODE_USE));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_INVITE_CODE_GET_INVITEE, new OpcodeMap.NetPackProbufCallback(this.RecvGetInvitees), typeof(B2C_INVITE_CODE_GET_INVITEE));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnRestart()
    {
        this.max_enown_invitee_num = 0;
        this.invitee_list_fake.Clear();
        this.is_has_new_invitee = false;
        this._invitee_list.Clear();
        this._is_used_invite_code = false;
        this._last_up_time = -1;
        this.my_invite_code = "";
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvGetInvitees(object obj)
    {
        B2C_INVITE_CODE_GET_INVITEE inviteecode = obj as B2C_INVITE_CODE_GET_INVITEE;
        this._last_up_time = inviteecode.last_up_time;
        // The list is rebuilt from scratch on every reply rather than merged, so an empty or null
        // arr_invitee leaves it empty.
        this._invitee_list.Clear();
        List<PackInviteCode.InviteCodeInvitee> list = inviteecode.arr_invitee;
        if (list != null)
        {
            using (List<PackInviteCode.InviteCodeInvitee>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    PackInviteCode.InviteCodeInvitee invitee = enumerator.Current;
                    entity.InviteCodeInvitee invite = new entity.InviteCodeInvitee();
                    ConvertUtils.CopyProbufFields<PackInviteCode.InviteCodeInvitee, entity.InviteCodeInvitee>(invitee, invite);
                    this._invitee_list.Add(invite);
                    // The flag is only ever raised here; a reply with no new invitees leaves it
                    // set until SendNewInviteeViewed or OnRestart clears it.
                    bool? nullable = invitee.is_new > 0;
                    if (nullable.GetValueOrDefault() && nullable.HasValue)
                    {
                        this.is_has_new_invitee = true;
                    }
                }
            }
        }
        // Highest fight capacity first. List.Sort is not stable, so invitees with equal capacity
        // may come out in any order.
        this._invitee_list.Sort(new Comparison<entity.InviteCodeInvitee>(this._cmp_invitee));
        // Runs after the sort so the placeholder count uses the fresh invitee count, and it fires
        // the update event for listeners.
        this.RepairEmptyNoOpenInvitee();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvInviteCodeUsed(object obj)
    {
        // Asks the reward-special model to refresh with argument 4, then shows a localized tip
        // confirming the code was used.
        PluginMM.reward_special.model.SendGetRewardSpecialInfo(4);
        BaseMM.notice.ShowTip(Lang.GetString(0x45780), false, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvInviteInfo(object obj)
    {
        B2C_INVITE_CODE_INFO_GET inviteinfo = obj as B2C_INVITE_CODE_INFO_GET;
        // A missing code is stored as an empty string, so my_invite_code is never null after a
        // reply.
        this.my_invite_code = inviteinfo.my_invite_code ?? "";
        this._is_used_invite_code = inviteinfo.is_used_invite_code;
        if (this._invite_info_get_handler != null)
        {
            this._invite_info_get_handler();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RepairEmptyNoOpenInvitee()
    {
        // Placeholders are cleared even when the config is absent; in that case the update handler
        // still fires with an empty placeholder list.
        this.invitee_list_fake.Clear();
        if (entity.InviteCodeConfig.invitee_num_limit_conf != null)
        {
            int next_num = 0;
            int next_level = 0;
            int open_num = 0;
            int role_level = PluginMM.role.model.role.level;
            // open_num becomes the largest num among entries whose level the role has reached.
            // next_level and next_num come from the lowest entry above the role level, with 0
            // meaning none yet. Example: entries {level 10, num 3} and {level 20, num 5}, role
            // level 15 → open_num 3, next_level 20, next_num 5.
            foreach (DictionaryEntry entry in entity.InviteCodeConfig.invitee_num_limit_conf)
            {
                Hashtable limit = entry.Value as Hashtable;
                int need_level = Convert.ToInt32(limit["level"]);
                int num = Convert.ToInt32(limit["num"]);
                if ((role_level >= need_level) && (open_num < num))
                {
                    open_num = num;
                }
                if ((role_level < need_level) && ((next_level == 0) || (next_level > need_level)))
                {
                    next_level = need_level;
                    next_num = num;
                }
            }
            // Fills the open slots not taken by real invitees: with 1 invitee and open_num 3, this
            // adds 2 entries marked -2.
            for (int i = this._invitee_list.Count; i < open_num; i++)
            {
                entity.InviteCodeInvitee invite = new entity.InviteCodeInvitee {
                    invitee_cid = -2,
                    invitee_level = role_level
                };
                this.invitee_list_fake.Add(invite);
            }
            // Adds the extra slots the next level would unlock (5 − 3 = 2 in the example). When no
            // higher level exists next_num stays 0, so the difference is negative and nothing is
            // added.
            for (int j = 0; j < (next_num - open_num); j++)
            {
                entity.InviteCodeInvitee invite2 = new entity.InviteCodeInvitee {
                    invitee_cid = -1,
                    invitee_level = next_level
                };
                this.invitee_list_fake.Add(invite2);
            }
            // Only updated when the config exists; otherwise the previous value, 0 after
            // OnRestart, is kept.
            this.max_enown_invitee_num = open_num;
        }
        if (this._invitee_update_handler != null)
        {
            this._invitee_update_handler();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendGetInvitees()
    {
        C2B_INVITE_CODE_GET_INVITEE c_msg = new C2B_INVITE_CODE_GET_INVITEE();
        c_msg.last_up_time = this._last_up_time;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_INVITE_CODE_GET_INVITEE, c_msg);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendInviteCodeUse(string invite_code)
    {
        C2B_INVITE_CODE_USE c_msg = new C2B_INVITE_CODE_USE();
        c_msg.invite_code = invite_code;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_INVITE_CODE_USE, c_msg);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendNewInviteeViewed()
    {
        // The local flag is cleared at once instead of waiting for any server reply.
        this.is_has_new_invitee = false;
        C2B_INVITE_CODE_NEW_VIEWED c_msg = new C2B_INVITE_CODE_NEW_VIEWED();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_INVITE_CODE_NEW_VIEWED, c_msg);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private int _cmp_invitee(entity.InviteCodeInvitee a, entity.InviteCodeInvitee b)
    {
        // Returns 1 when a has less capacity, 0 when they are equal and -1 when a has more, which
        // gives a descending order.
        if (a.invitee_fight_capacity < b.invitee_fight_capacity)
        {
            return 1;
        }
        if (a.invitee_fight_capacity <= b.invitee_fight_capacity)
        {
            return 0;
        }
        return -1;
    }

    public event Action InviteeUpdateEvent
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add
        {
            // Lock-free add: combine with the current delegate and swap it in only if the field is
            // unchanged; if another thread changed it in between, retry with the new value.
            Action action;
            Action handler = this._invitee_update_handler;
            do
            {
                action = handler;
                Action action3 = (Action) Delegate.Combine(action, value);
                handler = Interlocked.CompareExchange<Action>(ref this._invitee_update_handler, action3, action);
            }
            while (action != handler);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove
        {
            // Same compare-exchange retry loop as add, using Delegate.Remove; removing a handler
            // that is not subscribed leaves the delegate as it was.
            Action action;
            Action handler = this._invitee_update_handler;
            do
            {
                action = handler;
                Action action3 = (Action) Delegate.Remove(action, value);
                handler = Interlocked.CompareExchange<Action>(ref this._invitee_update_handler, action3, action);
            }
            while (action != handler);
        }
    }

    public event Action InviteInfoGetEvent
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add
        {
            Action action;
            Action handler = this._invite_info_get_handler;
            do
            {
                action = handler;
                Action action3 = (Action) Delegate.Combine(action, value);
                handler = Interlocked.CompareExchange<Action>(ref this._invite_info_get_handler, action3, action);
            }
            while (action != handler);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        remove
        {
            Action action;
            Action handler = this._invite_info_get_handler;
            do
            {
                action = handler;
                Action action3 = (Action) Delegate.Remove(action, value);
                handler = Interlocked.CompareExchange<Action>(ref this._invite_info_get_handler, action3, action);
            }
            while (action != handler);
        }
    }

    public bool IsUsedInviteCode
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => 
            this._is_used_invite_code;
    }

    /// <summary>
    /// Returns the live list itself, so holders see it cleared and refilled on each invitee reply.
    /// </summary>
    public List<entity.InviteCodeInvitee> InviteeList
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => 
            this._invitee_list;
    }

    public int LastUpTime
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => 
            this._last_up_time;
    }
}
