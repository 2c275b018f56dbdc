/*
 * Shows the JP login choice over the loading background: one button logs in through the SDK's
 * autologin and the other starts a new SDK login.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class SelectJpPanel : MyPanel2
{
    public int logintype = 1; // 1:登陆;2:切换账号

    public SelectJpPanel()
        : base("select_jplogin_panel")
    {
        _show_mode = ShowMode.ReplaceCurrent;
    }

    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        gameObject.GetComponent<RawImage>().texture = Resources.Load("images/loading/bg_loading", typeof(Texture)) as Texture;
        updateview();
    }

    void updateview()
    {
    }

    protected override void OnClick(string id)
    {
        if (id == "btn_codelogin")  // 指定代码登录
        {
            App.sdk.CallSDKFunc("autologin");
        }
        else if (id == "btn_newlogin")  // 新登录
        {
            App.sdk.Login();  
        }
    }
}
