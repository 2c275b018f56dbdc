/*
 * Handles the recharge button by logging the click and calling the SDK's "recharge" function.
 * Clicks from any other control are ignored.
 */
using mygui2;

public class OtherChLogic : UILogic
{
    protected override void OnInit() {
        
    }

    protected override void OnShow()
    {
        
    }

    protected override void OnTerm()
    {

    }

    protected override void OnClick(string id) {
        if (id != "button_recharge")
            return;
        Log.LogInfo("OtherChLogic recharge click");
        // Both branches send the same arguments: 0 and the role's unique_key prefixed by
        // "@allsvr".
        if (BuilderConfig.vercode >= 1529337639)
        {
            ISdk sdk = App.sdk;
            string call = "recharge";
            object[] objArray = new object[2];

            objArray[0] = 0;
            objArray[1] = "@allsvr" + PluginMM.role.model.role.unique_key;
            sdk.CallSDKFunc(call, objArray);
        }
        else
        {
            ISdk sdk = App.sdk;
            string call = "recharge";
            object[] objArray = new object[2];

            objArray[0] = 0;
            objArray[1] = "@allsvr" + PluginMM.role.model.role.unique_key;
            sdk.CallSDKFunc(call, objArray);
        }
    }
}
