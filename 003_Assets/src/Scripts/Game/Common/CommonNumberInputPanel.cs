using System;
using System.Linq;
using System.Text;
using UnityEngine;
using mygui2;
using UnityEngine.UI;

/// <summary>
/// Panel for choosing an integer between a minimum and a maximum. The static ShowPanel overloads
/// fill the public fields and then call Show. OnShow copies those fields into the NumberInput and
/// the button labels. OnChange and OnClick then pass the chosen value to the stored callbacks.
/// </summary>
public class CommonNumberInputPanel : MyPanel2
{
    #region 界面 回调设置

    public string title;
    public string desc;
    public string btn1_title;
    public string btn2_title;
    public string btn_cancel_title;

    public Action<int> fn1;
    public Action<int> fn2;
    public Action fn_cancel;
    /// <summary>
    /// Called with the current value and this panel after every NumberInput change, and once from
    /// ShowPanel right after Show with the starting value.
    /// </summary>
    public Action<int,CommonNumberInputPanel> ValueChangeCallback;

    public int input_init_value;
    public int input_max_value;
    public int input_min_value;
    /// <summary>
    /// When false, both ten-step buttons stay hidden and m_addbtn and m_delbtn are never assigned,
    /// so every use of them is guarded by this flag.
    /// </summary>
    public bool ShowTenBuy = false;

    /// <summary>
    /// Payload passed through to callbacks; BuyItemCallback expects it to be a CommonBuyInfo.
    /// </summary>
    public object Data ;

    #endregion Game

    NumberInput input_go = null;
    Button m_addbtn = null;
    Button m_delbtn = null;
    /// <summary>
    /// Reads the public fields, so they must be set before Show is called, as ShowPanel does.
    /// </summary>
    protected override void OnShow()
    {
        var go = this.FindChild("Panel/Obj", false, true);

        // text
        go.FindChild("title/title/TextName", false, true).SetTextAndActive(title);
        go.FindChild("Descriptionbg/Description", false, true).SetTextAndActive(desc);

        var tenkey2 = this.FindChild("tenkey2", false, true);
        var tenkey = this.FindChild("tenkey", false, true);

        tenkey2.SetActive(ShowTenBuy);
        tenkey.SetActive(ShowTenBuy);

        if (ShowTenBuy)
        {
            this.m_addbtn = tenkey2.GetComponent<Button>();
            this.m_delbtn = tenkey.GetComponent<Button>();
        }

        input_go = go.FindChild<NumberInput>("NumberInput", false, true);

        input_go.MaxValue = input_max_value;
        input_go.MinValue = input_min_value;
        input_go.Value = input_init_value;

        if (ShowTenBuy)
        {
            // The ten-step buttons are enabled by comparing against the bounds, e.g. init 5 with
            // range 1..5 disables add and leaves remove enabled.
            m_addbtn.interactable = this.input_init_value < input_go.MaxValue;
            m_delbtn.interactable = this.input_init_value > input_go.MinValue;
        }

        // Only the first button gets a localized fallback label; the second and cancel labels are
        // used exactly as given, including null.
        if (string.IsNullOrEmpty(btn1_title))
        {
            btn1_title = Lang.GetString("CommonNumberInputPanel_Btn1_TXT");
        }

        this.SetTextAndActive("btn/Button1/TextName", btn1_title);
        this.SetTextAndActive("btn/Button2/TextName", btn2_title);
        this.SetTextAndActive("btn/Button3/TextName", btn_cancel_title);
    }

    protected override void OnChange(string id)
    {
        // Reacts only to changes from the NumberInput; the value is read back from the component,
        // not from input_go.
        if (string.IsNullOrEmpty(id)) return;
        if(id == "NumberInput"){
            int v = FindChild("Panel/Obj/NumberInput", false, true)
                .GetComponent<NumberInput>().Value;

            if (ShowTenBuy)
            {
                m_addbtn.interactable = v < input_go.MaxValue;
                m_delbtn.interactable = v > input_go.MinValue;
            }

            // The ten-step buttons are refreshed before the callback runs, so a callback that
            // reads the panel sees the updated button state.
            if (ValueChangeCallback != null) ValueChangeCallback(v,this);
        }
    }

    protected override void OnClick(string id)
    {
        if (string.IsNullOrEmpty(id)) return;
        // Every button callback receives GetValue() before Hide is called, so the value is read
        // while the panel is still shown.
        if (id == "Button1")
        {
            if (this.fn1 == null) {
                this.Hide();
                return;
            }

            this.fn1(this.GetValue());
            this.Hide();
        }
        else if (id == "Button2")
        {
            // With no second callback, Button2 acts as a cancel and calls fn_cancel if one is set.
            if (this.fn2 == null)
            {
                if (this.fn_cancel != null) this.fn_cancel();
                this.Hide();
                return;
            }

            this.fn2(this.GetValue());
            this.Hide();
        }
        else if (id == "Button3")
        {
            if (this.fn_cancel != null) this.fn_cancel();
            this.Hide();
        }
        else if (id == "tenkey2") //add
        {
            // Steps the value by 10 in either direction; any range limits come from NumberInput
            // itself.
            input_go.Value += 10;
        }
        else if (id == "tenkey") //remove
        {
            input_go.Value -= 10;
        }
    }

    /// <summary>
    /// The text is always stored in desc, so a later OnShow uses it; the visible label is only
    /// updated when the panel is currently shown.
    /// </summary>
    public void updateTip(string intro){
        this.desc = intro;
        if (this.Visible)
        {
            this.FindChild("Panel/Obj/Descriptionbg/Description", false, true).SetTextAndActive(this.desc);
        }
    }

    public int GetValue()
    {
        return FindChild("Panel/Obj/NumberInput", false, true)
            .GetComponent<NumberInput>().Value;
    }

    #region Show

    public static CommonNumberInputPanel ShowPanel(bool showCancel, string title,string desc, int default_value,int max_value, int min_value,string txt_btn1 , string txt_btn2, Action<int> btn_callback1 , Action<int> btn_callback2 , Action cancel_callback,Action<int,CommonNumberInputPanel> valueChangeCallback, object data = null,bool showTen=false)
    {
        // Any panel already shown under this name is hidden first, and a fresh instance is built
        // on every call.
        UIManager.HidePanel("CommonNumberInputPanel");
        
        var p = new CommonNumberInputPanel();
        p.title = title;

        p.btn1_title = txt_btn1;
        p.btn2_title = txt_btn2;

        p.fn1 = btn_callback1;
        p.fn2 = btn_callback2;

        p.fn_cancel = cancel_callback;

        p.desc = desc;

        p.Data = data;

        // Without showCancel, btn_cancel_title stays null.
        if(showCancel) p.btn_cancel_title = Lang.GetString("070400_TXT");
        
        if(max_value < min_value){
            Log.LogError("CommonInputPanel Error max_value<min_value {0} , {1}", max_value, min_value);
            // An inverted range is collapsed onto the minimum, e.g. max 3 and min 5 become the
            // range 5..5.
            max_value = min_value;
        }
        if (default_value > max_value || default_value < min_value)
        {
            Log.LogError("CommonInputPanel Error default_value>max_value or default_value<min_value {0}|{1}|{2}", default_value, max_value, min_value);
            // An out-of-range default resets to the minimum, e.g. default 0 with range 1..10
            // becomes 1.
            default_value = min_value;
        }
        p.input_max_value = max_value;
        p.input_min_value = min_value;
        p.input_init_value = default_value;
        p.ValueChangeCallback = valueChangeCallback;

        p.ShowTenBuy = showTen;

        p.Show();
        // Fired after Show so the description shows the starting value from the start, e.g. the
        // buy cost for the default count.
        if(p.ValueChangeCallback != null)
            p.ValueChangeCallback(default_value,p);
        return p;
    }

    // 单个确认按钮的输入框 (每次都新建面板, 隐藏后不再复用)
    public static CommonNumberInputPanel ShowPanel(string text, string title, int _min, int _max, int _def, string confirm_text, Action<int> confirm_delegate, bool destory_on_hide)
    {
        // Reorders the arguments for the full overload: text becomes the description, and min, max
        // and default are passed in the order it expects. There is no second button and no cancel.
        return ShowPanel(false, title, text, _def, _max, _min, confirm_text, "", confirm_delegate, null, null, null);
    }

    public static CommonNumberInputPanel ShowBuy(string title,CommonBuyInfo iteminfo ,int default_num, int max_value,string txt_btn1, string txt_btn2, Action<int> f1, Action<int> f2)
    {
        // Buy dialogs fix the minimum at 1 and pass iteminfo as Data, so BuyItemCallback can
        // rebuild the cost text on every change.
        return ShowPanel(false,title, "", default_num, max_value,1,txt_btn1,txt_btn2,f1,f2,null, BuyItemCallback, iteminfo);
    }
    public static CommonNumberInputPanel ShowBuyCancel(string title, CommonBuyInfo iteminfo, int default_num, int max_value, Action<int> f1)
    {
        return ShowPanel(true, title, "", default_num, max_value,1, Lang.GetString("070400_TXT"), "", f1, null, null,BuyItemCallback,iteminfo);
    }

    public static CommonNumberInputPanel ShowBuyCancel(string title, CommonBuyInfo iteminfo, int default_num, int max_value, string btntext1,Action<int> f1)
    {
        return ShowPanel(true, title, "", default_num, max_value, 1,btntext1, "", f1, null, null,BuyItemCallback, iteminfo);
    }
    public static CommonNumberInputPanel ShowBuyCancel(string title, CommonBuyInfo iteminfo, int default_num, int max_value, Action<int> f1, Action<int,CommonNumberInputPanel> valuechangeCallback)
    {
        return ShowPanel(true, title, "", default_num, max_value,1, Lang.GetString("070400_TXT"), "", f1, null, null, valuechangeCallback, iteminfo);
    }


    //使用物品专用

    public static CommonNumberInputPanel ShowUse(string topTip,int defaultValue,int max_value,string txt_btn1,Action<int> btncallback1, Action<int,CommonNumberInputPanel> valuechangeCallback)
    {
        // Only an empty string is replaced with the localized label; null is passed on unchanged.
        if (txt_btn1 == "") txt_btn1 = Lang.GetString("070400_TXT");
        return ShowPanel(true, topTip, "", defaultValue, max_value, 1, txt_btn1, "", btncallback1, null, null, valuechangeCallback, null);
    }
    public static CommonNumberInputPanel ShowTenUse(string topTip, int defaultValue, int max_value, string txt_btn1, Action<int> btncallback1, Action<int, CommonNumberInputPanel> valuechangeCallback)
    {
        if (txt_btn1 == "") txt_btn1 = Lang.GetString("070400_TXT");
        // Same as ShowUse, but with the ten-step buttons shown.
        return ShowPanel(true, topTip, "", defaultValue, max_value, 1, txt_btn1, "", btncallback1, null, null, valuechangeCallback, null, true);
    }

    /// <summary>
    /// Builds the description from the CommonBuyInfo stored in Data, so it relies on ShowPanel
    /// having been given one.
    /// </summary>
    public static void BuyItemCallback(int value, CommonNumberInputPanel p)
    {
        var info = p.Data as CommonBuyInfo;
        var itemid = info.itemid;

        int havenum = PluginMM.packageControl.model.GetEquipNumberByID(itemid, false);

        var itemprice = PluginMM.equipControl.model. GetEquipPrice(itemid);

        // Only the amount above what the player already holds is charged, e.g. price 20, held 3,
        // chosen 5 gives 40; chosen 2 gives -20, which is clamped to 0.
        var total = itemprice * (value - havenum);
        bool isCanbuy = total >= 0;
        if (!isCanbuy) total = 0;

        var sb = new StringBuilder();

        if (info.MoneyDesc != "" )
        {
            sb.Append(string.Format(info.MoneyDesc, TipsUtils.GetConsumeTips(total, true)));
        }

        if (info.GetItemDesc != "")
        {
            // The newline is added even when the money line was skipped.
            sb.Append("\n");
            var item = DB.EquipBaseMap[itemid];
            // The item text scales function_value1 by the chosen count, not by the count still to
            // buy.
            sb.Append(string.Format(info.GetItemDesc, item.function_value1*value));
        }

        p.updateTip(sb.ToString());

    }

    #endregion
}
