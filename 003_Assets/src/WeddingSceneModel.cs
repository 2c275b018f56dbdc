/*
 * Client-side state and messaging for a wedding scene. OnAppInit registers one handler per server
 * message type, so it must run before those messages arrive. Each handler casts its object to that
 * type, stores the latest snapshot in a private field and raises a parameterless event, or
 * forwards the message itself to listeners. The public request methods build a client message and
 * send it over the network without waiting; their outcome returns only through these handlers.
 */
using PackWedding;
using System;
using System.Collections.Generic;
using UnityEngine;

class WeddingSceneModel : Model
{
    /// <summary>
    /// Used only by the info-update handler. Any exception from that call, including one from an
    /// unset field, is caught and logged so listeners are still notified.
    /// </summary>
    public WeddingSceneControl control;

    public event Action EvenInfotUpdate;
    public event Action<M2C_WEDDING_TOAST_ALL> EventNewJubei;
    public event Action<M2C_WEDDING_TOAST_2_SENDER> EventNewHuibei;
    public event Action<M2C_WEDDING_FIREWORKS_ALL> EventNewYanhua;
    public event Action EventSelfSendGiftInfo;
    public event Action EventBallInfo;
    public event Action EventBallResultInfo;

    /// <summary>
    /// Tri-state: null until a self message arrives or after Clear, true when issend_gift equals 2,
    /// and false for any other value (for example 1 gives false).
    /// </summary>
    public bool? HasSendGift { get { return _self_has_send_gift; } }


    public M2C_WEDDING_INFO WeddingInfo { get { return _info; } }
    M2C_WEDDING_INFO _info;

    public M2C_WEDDING_FLOWER_BALL BallInfo { get { return _ball_info; } }
    M2C_WEDDING_FLOWER_BALL _ball_info;

    public M2C_WEDDING_ROB_FLOWER_BALL BallResult { get { return _ball_result; } }
    M2C_WEDDING_ROB_FLOWER_BALL _ball_result;


    public M2C_WEDDING_SELF SelfInfo { get { return _self_info;} }
    M2C_WEDDING_SELF _self_info;

    bool? _self_has_send_gift = null;

    /// <summary>
    /// Each handler is keyed by the message type and receives an object that it casts back to that
    /// type.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(M2C_WEDDING_INFO), ON_M2C_WEDDING_INFO);
        OpcodeMap.AddCallback(typeof(M2C_WEDDING_TOAST_ALL), ON_M2C_WEDDING_TOAST_ALL);
        OpcodeMap.AddCallback(typeof(M2C_WEDDING_FIREWORKS_ALL), ON_M2C_WEDDING_FIREWORKS_ALL);
        OpcodeMap.AddCallback(typeof(M2C_WEDDING_SELF), ON_M2C_WEDDING_SELF);
        OpcodeMap.AddCallback(typeof(M2C_WEDDING_FLOWER_BALL), ON_M2C_WEDDING_FLOWER_BALL);
        OpcodeMap.AddCallback(typeof(M2C_WEDDING_ROB_FLOWER_BALL), ON_M2C_WEDDING_ROB_FLOWER_BALL);
        OpcodeMap.AddCallback(typeof(M2C_WEDDING_INFO_UPDATE), ON_M2C_WEDDING_INFO_UPDATE);
        OpcodeMap.AddCallback(typeof(M2C_WEDDING_TOAST_2_SENDER), ON_M2C_WEDDING_TOAST_2_SENDER);
    }

    /// <summary>
    /// Sets a local sample result in place of a server reply, then opens the ball panel without
    /// calling RobBall or touching the network.
    /// </summary>
    public void __TestRedBall()
    {
        _ball_result = new M2C_WEDDING_ROB_FLOWER_BALL();
        _ball_result.cid = 1;
        _ball_result.nick = "玩家名称怎的如何请赐教";
        _ball_result.items = new List<WeddingReward>();
        WeddingReward _reward = new WeddingReward();
        _reward.item_id = 10071007;
        _reward.item_num = 2;
        _ball_result.items.Add(_reward);

        WeddingBallPanel win = new WeddingBallPanel();
        win.Show();
    }

    /// <summary>
    /// Resets the gift flag and three of the cached snapshots to null, so HasSendGift reads null
    /// again until the next self message.
    /// </summary>
    public void Clear()
    {
        _self_has_send_gift = null;
        _info = null;
        _ball_info = null;
        _ball_result = null;
    }

    /// <summary>
    /// Replaces the whole snapshot rather than merging into the old one.
    /// </summary>
    void ON_M2C_WEDDING_INFO(object obj)
    {
        M2C_WEDDING_INFO data = (M2C_WEDDING_INFO)obj;
        _info = data;
        if (EvenInfotUpdate != null)
        {
            EvenInfotUpdate();
        }
    }
    /// <summary>
    /// Merges only status and the qifen fields into the existing full snapshot. If no full info has
    /// been received yet, or Clear has run since, the update is dropped and no event fires.
    /// </summary>
    void ON_M2C_WEDDING_INFO_UPDATE(object obj)
    {
        M2C_WEDDING_INFO_UPDATE data = (M2C_WEDDING_INFO_UPDATE)obj;
        if(_info != null)
        {
            _info.status = data.status;
            _info.qifen_index = data.qifen_index;
            _info.qifen_value = data.qifen_value;

            // 旗帆全满，提示玩家（客户端播片）
            try
            {
                // The effect call is wrapped on its own, so a failure there cannot stop the event
                // below from firing.
                if (data.qifen_value_cleaned)
                {
                    control.PlaynFullQifenEffect();
                }
            }catch(Exception e)
            {
                Log.LogError(e.Message);
            }

            if(EvenInfotUpdate != null)
            {
                EvenInfotUpdate();
            }
        }
        
    }

    /// <summary>
    /// Does not change HasSendGift; that flag changes only when the server's self message arrives.
    /// </summary>
    public void GiveGift(uint silver, uint gold)
    {

        C2M_WEDDING_SEND_GIFT data = new C2M_WEDDING_SEND_GIFT();
        data.silver = silver;
        data.gold = gold;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_WEDDING_SEND_GIFT, data);
    }

    public void JuBei()
    {
        C2M_WEDDING_TOAST data = new C2M_WEDDING_TOAST();

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_WEDDING_TOAST, data);
    }
    void ON_M2C_WEDDING_TOAST_ALL(object obj)
    {
        M2C_WEDDING_TOAST_ALL data = (M2C_WEDDING_TOAST_ALL)obj;

        if(EventNewJubei != null)
        {
            EventNewJubei(data);
        }
    }

    /// <summary>
    /// The index names the toast being answered; the sender is told through the TOAST_2_SENDER
    /// handler.
    /// </summary>
    public void Huibei(uint index)
    {
        C2M_WEDDING_TOAST_BACK data = new C2M_WEDDING_TOAST_BACK();
        data.toast_index = index;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_WEDDING_TOAST_BACK, data);
    }
    void ON_M2C_WEDDING_TOAST_2_SENDER(object obj)
    {
        M2C_WEDDING_TOAST_2_SENDER data = (M2C_WEDDING_TOAST_2_SENDER)obj;
        if (EventNewHuibei != null)
        {
            EventNewHuibei(data);
        }
    }



    /// <summary>
    /// The nullable arguments are copied unchanged, so any that are null are sent as null.
    /// </summary>
    public void Yanhua(uint? itemid ,uint? itemnum, uint? goldnum)
    {
        C2M_WEDDING_FIREWORKS data = new C2M_WEDDING_FIREWORKS();
        data.itemid = itemid;
        data.itemnum = itemnum;
        data.goldnum = goldnum;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_WEDDING_FIREWORKS, data);

    }
    void ON_M2C_WEDDING_FIREWORKS_ALL(object obj)
    {
        M2C_WEDDING_FIREWORKS_ALL data = (M2C_WEDDING_FIREWORKS_ALL)obj;
        if(EventNewYanhua != null)
        {
            EventNewYanhua(data);
        }
    }

    void ON_M2C_WEDDING_SELF(object obj)
    {
        M2C_WEDDING_SELF data = (M2C_WEDDING_SELF)obj;

        _self_has_send_gift = data.issend_gift == 2;
        _self_info = data;

        if (EventSelfSendGiftInfo != null)
        {
            EventSelfSendGiftInfo();
        }
    }


    void ON_M2C_WEDDING_FLOWER_BALL(object obj)
    {
        M2C_WEDDING_FLOWER_BALL data = (M2C_WEDDING_FLOWER_BALL)obj;

        _ball_info = data;

        if(EventBallInfo != null)
        {
            EventBallInfo();
        }
    }

    /// <summary>
    /// The request carries no fields; the outcome arrives in the ROB_FLOWER_BALL handler, which
    /// stores it as BallResult.
    /// </summary>
    public void RobBall()
    {
        C2M_WEDDING_ROB_FLOWER_BALL data = new C2M_WEDDING_ROB_FLOWER_BALL();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_WEDDING_ROB_FLOWER_BALL, data);
    }
    void ON_M2C_WEDDING_ROB_FLOWER_BALL(object obj)
    {
        M2C_WEDDING_ROB_FLOWER_BALL data = (M2C_WEDDING_ROB_FLOWER_BALL)obj;

        _ball_result = data;

        if (EventBallResultInfo != null)
        {
            EventBallResultInfo();
        }
    }



}
