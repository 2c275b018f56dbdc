/*
 * Runs the entry screen shown after login. On each show it picks a default server, makes it the
 * login model's current server and draws its name and hot marker on the change button. The
 * constructor subscribes updateview to the model's OnSelectServerUpdate, so a server picked in
 * another panel redraws this button while the panel is visible. Clicks lead to server selection,
 * entering the game, switching account or region-specific panels. While the server page info
 * carries an error message, the change and start buttons show that message instead of acting. Six
 * quick taps on the logo open the report bar.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using mygui2;

/// <summary>
/// 登录进入界面
/// </summary>
public class LoginEnterPanel : MyPanel2
{
    /// <summary>
    /// Filled in OnShow from the last server, or else the recent one; null means there is nothing
    /// to log in to.
    /// </summary>
    public ServerInfoRegion m_defaultServer;

    private GameObject m_changeGo;
    private GameObject m_startGo;

    /// <summary>
    /// Tap counter and time of the last counted tap for the logo gesture; both are reset on every
    /// show.
    /// </summary>
    private int _logo_click_count;
    private float _logo_click_time;

    public LoginEnterPanel()
        : base("enter_panel2")
    {
        _show_mode = ShowMode.ReplaceCurrent;
        // Subscribed once per panel instance; updateview returns early while hidden, so events
        // that fire off screen do nothing.
        BaseMM.login.model.OnSelectServerUpdate += updateview;
    }

    protected override void OnInit()
    {
        m_changeGo = FindChild("btn_change");
        m_startGo = FindChild("btn_start");

        SetActive("btn_select_area", false);

        AddLogo();
        
        // 韩国专用账号查询
        GameObject gameinfo = FindChild("btn_gameinfo");
        if (gameinfo != null)
        {
            // The game-info button appears only in Korea builds, and only if the prefab has it.
            gameinfo.SetActive(BaseApp.IsKorea);
        }
    }

    // 添加logo及点击处理
    private void AddLogo()
    {
        RawImage logo = mygui_ext.FindChild<RawImage>(gameObject, "logo");
        if (logo != null)
        {
            Texture2D tex = Resources.Load("images/loading/logo", typeof(Texture2D)) as Texture2D;
            if (tex != null)
            {
                logo.texture = tex;
            }
            else
            {   
                // 如果没有加载到资源，就设置一个合适的大小
                UIState logo_state = logo.state;
                // With no logo texture, content sizing is switched off before the fixed 310 by 170
                // size is set, so the empty image still takes a definite area.
                logo_state.useContentSize = UseContentSize.NoContentSize;
                RectTransform t_rectTransform = logo_state.rectTransform;
                t_rectTransform.sizeDelta = new Vector2(310, 170);
            }  

            // 添加点击，无过渡效果
            Button btn = GameObjectUtils.GetOrCreateComponent<Button>(logo.gameObject);
            btn.transition = Selectable.Transition.None;
        }
    }

    public override bool OnPressBack()
    {
        return false;
    }

    protected override void OnShow()
    {
         BaseMM.big_loading.HideBigLoading();

        GameObject rule_go = FindChild("btn_rule");
        if (rule_go != null)
        {
            rule_go.SetActive(BaseApp.IsJP);
        }
        GameObject inherit_go = FindChild("btn_inherit");
        if (inherit_go != null)
        {
            // The review flag is read by reflection from App's static field, defaulting to false;
            // the inherit button shows only in JP builds when that flag is false.
            bool is_shenhe = ReflectionUtils2.GetStaticField<bool>(typeof(App), "is_shenhe", false);
            inherit_go.SetActive(BaseApp.IsJP && !is_shenhe);
        }
        GameObject switch_go = FindChild("btn_switch");
        if( switch_go !=null)
        {
            switch_go.SetActive(!BaseApp.IsJP);
        }

        // Only the "cn" and "cn1" language ids get the health tip; every other language clears the
        // tip text.
        if(BuilderConfig.lang_id == "cn" || BuilderConfig.lang_id == "cn1")
        {
            mygui_ext.SetText(FindChild("tip"), App.GetHealthGameTip());
        }
        else
        {
            mygui_ext.SetText(FindChild("tip"), "");
        }
    
        
        FindChild("back").GetComponent<RawImage>().texture = Resources.Load("images/loading/bg_loading", typeof(Texture)) as Texture;
        
        // The login UI is shown only when the app was not started from the SDK.
        if(!BaseApp.is_from_sdk) {  
            BaseMM.login.ShowLogin();
        }

        LoginModel m = BaseMM.login.model;

        _logo_click_count = 0;
        _logo_click_time = 0f;

        // A null last server is treated as a new account, so the recent server from page info is
        // used.
        if (m.last_Server == null)
        {   // 最近登录无，就是新账号
            m_defaultServer = m.server_Pageinfo.recent;
        }
        else
        {
            m_defaultServer = m.last_Server;
        }

        // With no default server the start button is hidden, and cur_server and the change button
        // are left as they were.
        if (m_defaultServer == null)
        {   // 如果默认服也无，那就无法登录
            m_startGo.SetActive(false);
        }
        else
        {
            // cur_server must be set before updateview, which reads it.
            m.cur_server = m_defaultServer;

            updateview();

            PlayEffect("34071480", m_startGo, Vector2.zero, 0, -5);
        }
    }

    void updateview()
    {
        if (!Visible) return;

        LoginModel m = BaseMM.login.model;
        ServerInfoRegion info = BaseMM.login.model.cur_server;
        // A non-empty err_msg takes over the name slot and hides the recommend, state, text and
        // change-area parts; the else branch turns them back on.
        if(m.server_Pageinfo.err_msg!="")
        {
            mygui_ext.SetText(mygui_ext.FindChild(m_changeGo, "name"), m.server_Pageinfo.err_msg);
            mygui_ext.FindChild(m_changeGo, "tuijian").SetActive(false);
            mygui_ext.FindChild(m_changeGo, "state").SetActive(false);
            mygui_ext.FindChild(m_changeGo, "Text").SetActive(false);
            mygui_ext.FindChild(m_changeGo, "huanqu").SetActive(false);
        }
        else
        {
            mygui_ext.SetText(mygui_ext.FindChild(m_changeGo, "name"), info.title);
            mygui_ext.FindChild(m_changeGo, "tuijian").SetActive(true);
            mygui_ext.FindChild(m_changeGo, "state").SetActive(true);
            mygui_ext.FindChild(m_changeGo, "Text").SetActive(true);
            mygui_ext.FindChild(m_changeGo, "huanqu").SetActive(true);

            // The state marker shows for any hot of 1 or more; hot 0 hides it again right after
            // the line above enabled it.
            if (info.hot >= 1)
            {
                mygui_ext.FindChild(m_changeGo, "state").SetActive(true);
            }
            else
            {
                mygui_ext.FindChild(m_changeGo, "state").SetActive(false);
            }
        }
    }

	protected override void OnClick (string id)
	{
        if (id == "btn_change")
        {
            // Server selection opens only when there is no page-info error; otherwise the error is
            // shown as a tip.
            if(BaseMM.login.model.server_Pageinfo.err_msg=="")
                BaseMM.login.ShowSelectServer();
            else
                BaseMM.notice.ShowTip(BaseMM.login.model.server_Pageinfo.err_msg);
        }
        else if (id == "btn_start")
        {
            if (BaseMM.login.model.server_Pageinfo.err_msg == "")
                BaseMM.login.EnterGame();
            else
                BaseMM.notice.ShowTip(BaseMM.login.model.server_Pageinfo.err_msg);
        }
        else if(id == "btn_switch")
        {
            BaseMM.base_loader.Restart(RestartType.ChangeAccount);
        }
        else if (id == "btn_gameinfo")
        {
            BaseLoader.KoreanItemPanel panel = new BaseLoader.KoreanItemPanel();
            panel.Show();
        }
        else if (id == "logo") 
        {
            // Taps are ignored while the report bar is already shown.
            if (!BaseMM.report.HasReportBar)
            {
                // A tap within 2 seconds of the previous one adds to the count, and a longer gap
                // restarts it at 1. Taps at 0, 1, 2, 3, 4 and 5 seconds reach 6 and open the bar.
                // A 2.5-second gap before the sixth tap drops the count back to 1.
                if (Time.time - _logo_click_time <= 2.0f)
                    ++_logo_click_count;
                else
                    _logo_click_count = 1;

                _logo_click_time = Time.time;

                if (_logo_click_count >= 6)
                {    
                    BaseMM.report.ShowReportBar(true);   // 显示上传面板
                }     
            }
        }  
        else if (id == "btn_rule") 
        {
            BaseMM.login.ShowRulePanel();
        }
        else if (id == "btn_inherit") 
        {
            BaseMM.login.ShowInheritPanel();    
        }
    }
}
