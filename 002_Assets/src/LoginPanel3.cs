/*
 * Shows a simple login form filled with the last account. Enter sends a login using the typed
 * account as the first and third arguments and an empty string as the second. The server button
 * and the back key do nothing here.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;

class LoginPanel3 : MyPanel2
{
    public LoginPanel3()
        : base("login_panel")
    {
        _show_mode = ShowMode.ReplaceCurrent;
    }

    protected override void OnShow()
    {
        string account = BaseMM.login.model.GetLastAccount();
        SetText("txt_account", account);
    }

    public override bool OnPressBack()
    {
        return false;
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {       
            case "btn_enter":   // 进入游戏 
                {
                    string account = GetText("txt_account");
                    // The typed account is passed twice, with an empty string between the two.
                    BaseMM.login.model.SendLogin(account, "", account);
                }
                break;
            case "btn_select_server":   // 选择服务器
                break;
        }
    }
}
