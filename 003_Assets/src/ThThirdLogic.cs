/*
 * Page logic that reacts to just one button, "imgwx". A click on it asks the SDK for a mobile
 * verification code, passing 0 and a string made of "mohu/" and the current role's unique key.
 */
using entity;


using UnityEngine;

using mygui2;

//第三方页面
public class ThThirdLogic : mygui2.UILogic
{
    public ThThirdLogic()
	{
    }
    protected override void OnInit()
    {

    }
    protected override void OnShow()
    {

    }

    protected override void OnTerm()
    {

    }

    protected override void OnClick(string id)
    {
        if (id == "imgwx")
        {
            Log.LogInfo("点击对应的按钮2");
            // Both branches make the same call.
            if (BuilderConfig.vercode >= 1529337639)
            {
                App.sdk.CallSDKFunc(SdkProtocol.GET_MOBILE_VERIFY_CODE, 0, "mohu/" + PluginMM.role.model.role.unique_key);
            }
            else {
                App.sdk.CallSDKFunc(SdkProtocol.GET_MOBILE_VERIFY_CODE, 0, "mohu/" + PluginMM.role.model.role.unique_key);
            }
        }
    }
}
