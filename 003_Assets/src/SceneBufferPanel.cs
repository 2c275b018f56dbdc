/*
 * Lists scene buffers drawn from the model's reference configs, keeps only ids whose table entry
 * has is_pickup_use equal to 0, and merges the model's live counts and cooldowns into them. OnInit
 * subscribes UpdateUI to the model's update event and OnTerm removes it, while OnShow clears the
 * cached list so it is rebuilt. Each refresh lays out the rows and then starts one coroutine per
 * row to drive its cooldown slider. A click on a row either uses a held buffer or opens a quantity
 * dialog to buy more with gold.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine.UI;

public class SceneBufferPanel : MyPanel2
{
    private List _item_list;
    /// <summary>
    /// Built lazily by UpdateUI and reset to null by OnShow; index i here matches row i of
    /// _item_list, which _CheckExpire relies on.
    /// </summary>
    private List<ChSceneBuffer> _buffer_list;
    private SceneBufferModel _model;
    private SimpleEffect _xueqing_effect;

    protected override void OnInit()
    {
        base.OnInit();
        _model = PluginMM.scenebuffer.model;
        PluginMM.scenebuffer.model.EventBuffersUpdate += UpdateUI;
        _item_list = FindChild<List>("item_list");
    }

    protected override void OnTerm()
    {
        PluginMM.scenebuffer.model.EventBuffersUpdate -= UpdateUI;
    }

    protected override void OnShow()
    {
        // Setting this to null makes UpdateUI rebuild the list from the current configs on every
        // show.
        _buffer_list = null;
        UpdateUI();
    }

    private void UpdateUI()
    {
        if (_buffer_list == null)
        {
            // Ids are gathered in config order with no deduplication, so an id listed in two
            // configs produces two rows.
            List<int> ls = new List<int>();
            {
                _buffer_list = new List<ChSceneBuffer>();
                foreach (SceneBufferRefBase cfg in _model.SceneBufferRefBaseList)
                {
                    foreach (var item in cfg.scene_buffer_ids)
                    {
                        // Each id is parsed from its string form, so an element that does not
                        // print as an integer makes int.Parse throw.
                        ls.Add(int.Parse(item.ToString()));
                    }
                }
            }
            Assert.AssertTrue(ls.Count > 0);
            if (ls != null)
            {
                bool flag;
                ChSceneBuffer tmp;
                foreach (int one in ls)
                {
                    // Every collected id must exist in SceneBufferBaseMap, or the indexer throws.
                    if (DB.SceneBufferBaseMap[one].is_pickup_use == 0) 
                    {
                        flag = true;
                    }
                    else
                    {
                        flag = false;
                    }
                    tmp = new ChSceneBuffer();
                    tmp.id = one;
                    if (flag)
                        _buffer_list.Add(tmp);
                }
            }
        }
        // Rows whose id is missing from Buffers keep their current field values; the others are
        // overwritten from the server copy.
        Dictionary<int, PackSceneBuffer.ChSceneBuffer> dic = _model.Buffers;
        foreach (ChSceneBuffer one in _buffer_list)
        {
            if (!dic.ContainsKey(one.id))
                continue;

            PackSceneBuffer.ChSceneBuffer ch = dic[one.id];
            ConvertUtils.CopyProbufFields(ch, one);
        }
        // Rows must exist before CheckSlider runs, because it fetches each row by index.
        _item_list.UpdateItems(_buffer_list, OnUpdateList);
        CheckSlider();
    }

    private void CheckSlider()
    {
        if (_buffer_list != null)
        {
            for (var i = 0; i < _buffer_list.Count; i++)
            {
                var data = _buffer_list[i];
                // Task names come from the row index, such as "sceneBuff_0", so every refresh
                // reuses the same names.
                this.StartTask("sceneBuff_" + i, _CheckExpire(i, data));
            }
        }
    }

    private IEnumerator _CheckExpire(int index, ChSceneBuffer data)
    {
        GameObject item = _item_list.GetItem(index);

        ClipSlider clip_slider = item.FindChild<ClipSlider>("img_pic");
        SceneBufferBase temp = DB.SceneBufferBaseMap[data.id];
        long now_ms = TimeUtils.GetServerTimeMs();
        long target_ms = data.cd_expire;
        long total_time = data.cd_stime;
        // A shared cooldown replaces the buffer's own when it ends later: with cd_expire_comm 5000
        // and cd_expire 3000, the slider runs toward 5000 and starts from cd_stime_comm.
        if (_model.cd_expire_comm > 0 && data.cd_expire < _model.cd_expire_comm)
        {
            total_time = _model.cd_stime_comm;
            target_ms = _model.cd_expire_comm;
        }

        mygui_ext.SetActive(item, "text_num", false);
        bool flag = false;
        // A held count shows that count, a buffer that can't be bought with gold ends with an
        // empty slider, and a VIP-gated buffer shows its required level and also ends empty.
        if (data.num != 0)
        {
            mygui_ext.SetActive(item, "text_num", true);
            mygui_ext.SetText(item, "text_num", Lang.GetString("#sceneBufNum_0#", data.num.ToString()));
        }
        else if (temp.is_en_use_gold != 1)
        {
            flag = true;
        }
        else if (temp.need_vip > 0 && PluginMM.role.model.role.vip <= temp.need_vip)
        {
            mygui_ext.SetActive(item, "text_num", true);
            flag = true;
            mygui_ext.SetText(item, "text_num", Lang.GetString("#sceneNeedVip_0#", temp.need_vip));
        }

        if (flag)
        {
            clip_slider.Value = 0;
            yield break;
        }

        while (now_ms < target_ms)
        {
            // The fill is elapsed time over the whole span: with a start of 1000, a target of 3000
            // and a current time of 2000, the value is 0.5.
            clip_slider.Value = (float)(now_ms - total_time) / (target_ms - total_time);
            yield return 0;
            now_ms = TimeUtils.GetServerTimeMs();
        }
        clip_slider.Value = 1;
    }

    private IEnumerator _ShowLeftTime(GameObject item)
    {
        // Polls until the main role exists, then keeps reading the remaining time, yielding 500
        // between passes.
        ObjBehaviour role = PluginMM.mainRole.GetMainRole();
        while (true)
        {
            if (role == null)
            {
                yield return null;
                role = PluginMM.mainRole.GetMainRole();
                continue;
            }

            long expire = role.GetBufferExpire(40000015);
            if (expire == 0)
            {
                // The second id is read only when the first reports an expiry of 0.
                expire = role.GetBufferExpire(40000016);
            }

            // Uses game time, unlike the slider code, which uses server time. The milliseconds are
            // shown as whole seconds, so 65400 displays as 65.
            long left = expire - TimeUtils.GetGameTimeMs();
            if (left >= 0)
            {
                item.SetActive(true);
                mygui_ext.SetText(item, TimeUtils.Format_Time_By_Seconds((int)(left / 1000), false));
            }
            else
            {
                item.SetActive(false);
            }
            yield return 500;
        }
    }

    protected override void OnClick(string id)
    {
        // OnUpdateList stores each row's ChSceneBuffer on its "ttttt" button, so a click on
        // anything without that data returns here.
        object o = mygui_ext.GetData(_cur_sender);
        if (o == null)
            return;
        ChSceneBuffer buff_info = o as ChSceneBuffer;
        if (buff_info == null)
            return;
        SceneBufferBase buf_base = DB.SceneBufferBaseMap[buff_info.id];
        long now_ms = TimeUtils.GetServerTimeMs();
        long expire = buff_info.cd_expire;
        // Same shared-cooldown rule as _CheckExpire; while a cooldown is running, the click only
        // shows a tip.
        if (_model.cd_expire_comm > 0 && buff_info.cd_expire < _model.cd_expire_comm)
        {
            expire = _model.cd_expire_comm;
        }
        if (now_ms < expire)
        {
            BaseMM.notice.ShowTip(Lang.GetString("#sceneMaxnum#"), false, false);
            return;
        }

        bool flag;
        // A positive held count in the model means the buffer is used directly instead of bought.
        if (_model.Buffers.ContainsKey(buff_info.id))
        {
            if (_model.Buffers[buff_info.id].num.HasValue)
            {
                flag = _model.Buffers[buff_info.id].num.Value > 0;
            }
            else
            {
                flag = false;
            }
        }
        else
        {
            flag = false;
        }
        if (flag)
        {
            _model.UseSceneBuffer(buff_info.id, 0, null, null);
            return;
        }

        // Buffers with is_en_use_gold equal to 0 can't be bought, so the click stops here.
        if (buf_base.is_en_use_gold == 0)
            return;

        if (buf_base.need_vip > 0 && PluginMM.role.model.role.vip <= buf_base.need_vip)
        {
            BaseMM.notice.ShowTip(Lang.GetString("#sceneUselessNeedvip_0#", buf_base.need_vip), false, false);
            return;
        }

        Action<int> buy = (num) => { _model.BuySceneBuffer(buf_base.id, num); };
        Action<int, CommonNumberInputPanel> update_tip = (num, panel) =>
        {
            // Cost tip for a chosen amount: with a first buffer duration of 30000 ms and num 3,
            // duration is 30 × 3 = 90 seconds, and the price is likewise multiplied by num.
            int duration = 0;
            if (buf_base.buffer_ids.Count > 0)
            {
                int buffer_id = int.Parse(buf_base.buffer_ids[0].ToString());
                duration = DB.BufferBaseMap[buffer_id].duration / 1000;
            }
            duration *= num;
            int price = PluginMM.equipControl.model.GetEquipPrice("scene_buffer_" + buf_base.id, 99999);
            price *= num;
            panel.updateTip(Lang.GetString("#sceneBufUseTip#", duration, TipsUtils.GetConsumeTips(price, true)));
        };
        CommonNumberInputPanel.ShowUse(buf_base.intro, 1, 10, "", buy, update_tip);
    }

    void OnUpdateList(GameObject item, ChSceneBuffer ch_buffer)
    {
        SceneBufferBase buff_base = DB.SceneBufferBaseMap[ch_buffer.id];
        mygui_ext.SetRawImage(item.FindChild("img_pic"), string.Format("sceneBuf_{0}.png", buff_base.pic_id));
        mygui_ext.SetRawImage(item.FindChild("ttttt"), string.Format("sceneBuf_text_{0}.png", buff_base.pic_id));
        mygui_ext.SetText(item, "text_title", buff_base.nick);
        mygui_ext.SetData(item.FindChild<Button>("ttttt"), ch_buffer);
        // Only id 1041 shows img_num_bk, with a countdown task under the fixed name
        // "sceneBufferUpdate"; every other row hides it.
        if (ch_buffer.id != 1041) 
        {
            mygui_ext.SetActive(item, "img_num_bk", false);
        }
        else 
        {
            GameObject num_bk = item.FindChild("img_num_bk");
            num_bk.SetActive(true);
            base.StartTask("sceneBufferUpdate", _ShowLeftTime(num_bk));
        }
    }

}
