/*
 * Receives callbacks from a native SDK and turns them into C# events that the rest of the game
 * subscribes to. A successful login marks the SDK session and passes the credentials to the login
 * model. Logout clears the stored account info and raises OnLoginOutEvent. Purchase callbacks pull
 * the product id out of the purchase JSON before raising their events. OnDialogResult takes a
 * numeric code and a context string and routes them to the matching handler or event; calls back
 * into the SDK go through App.sdk.CallSDKFunc.
 */
using System;
using System.Collections;
using UnityEngine;

public class SDKControl : Control, ISdkCallBack
{
    /// <summary>
    /// Set true by LoginSuccess and false by LoginOut.
    /// </summary>
    public bool isSdkLogin = false;
    /// <summary>
    /// Codes 10 to 22 are the btn_index values that OnDialogResult compares against, and each one
    /// selects a single branch there. A code outside this set is ignored.
    /// </summary>
    public const int GetInheritPwdOK_index = 10;
    public const int GetUsercodeOK_index = 11;
    public const int UnityAds_index = 12;
    public const int GetLoginLog_index = 13;
    public const int unlockok_index = 14;
    public const int GetSdkNotify = 15;
    public const int GetGoogleBillRes = 16;
    public const int GoogleBillDisconnect = 17;
    public const int GoogleBillconnectOk = 18;
    public const int GetMoBileCodeOk = 19;
    public const int BindMoBileCodeOk = 20;
    public const int GetEmailCodeOk = 21;
    public const int BindEmailCodeOk = 22;
    public override void OnAppInit()
    {

    }

    public event Action OnLoginOutEvent;

    /// <summary>
    /// The password from the most recent getInheritPwdOK call. OnGetpasswdOK passes no arguments,
    /// so its handlers read the value from this field.
    /// </summary>
    public String getcode_password = "";
    /// <summary>
    /// The picture name from the most recent getUsercodeOK call, read by OnUsercodeOk handlers in
    /// the same way.
    /// </summary>
    public String code_picname = "";

    /// <summary>
    /// The field is stored before the event is raised, so handlers already see the new password.
    /// </summary>
    public void getInheritPwdOK(string password)
    {
        Log.LogInfo("getInheritPwdOK ok");
        getcode_password = password;
        if (null != OnGetpasswdOK)
        {
            OnGetpasswdOK();
        }
    }

    public void getUsercodeOK(string picname)
    {
        Log.LogInfo("get picname ok:{0}", picname);
        code_picname = picname;
        if (null != OnUsercodeOk)
        {
            OnUsercodeOk();
        }
    }

    public void getsubmitGoogleCallback(string name)
    {
        if (null != OnGoogleScoreOk)
        {
            OnGoogleScoreOk(name);
        }
    }

    /// <summary>
    /// isSdkLogin is set before the login is sent, so it is already true while SendLogin runs.
    /// </summary>
    public void LoginSuccess(string accoount, string token, string pid)
    {
        Log.LogInfo("login sucess :{0} ", accoount);
        isSdkLogin = true;
        BaseMM.login.model.SendLogin(accoount, token, pid);
    }

    public void LoginOut(string loginoutStr)
    {

        Log.LogInfo("loginoutStr:{0} clear account info",loginoutStr);
        isSdkLogin = false;
        // Clearing the account info comes before the event, so logout handlers already see no
        // account.
        BaseMM.login.model.account_info = null;
        // The floating button is hidden only on iOS builds where BaseApp.IsLyTw is set.
        if (BaseApp.IsLyTw && (BuilderConfig.os_name == "ios"))
        {
            App.sdk.CallSDKFunc("hidefacebookFloat");
        }
        if (null != OnLoginOutEvent)
        {
            OnLoginOutEvent();
        }
    }

    /// <summary>
    /// Arguments are passed in the order sku, original JSON, item type, signature, and the same
    /// order is used for OnCosumePromotions.
    /// </summary>
    public event Action<string,string,string,string> OnGetPromotions;
    public event Action<string , string , string, string> OnCosumePromotions;
    public event Action<string> OnGetMyFacebookInfo;
    public event Action<string> OnInviteFacebookOk;
    public event Action<string> OnGoogleScoreOk;
    public event Action<string> OnUnityAdsFinish;   
    public event Action OnUsercodeOk;
    public event Action OnGetpasswdOK;
    public event Action<string> OnGetLoginLogOK;
    public event Action<string> OnunlockAchiveOk;
    public event Action<string, string, string> OnSdkNotify;
    public event Action OnConnectGoogleBillOk;
    public event Action<string> OnGoogleBillRes;
    public event Action<string> OnGetMoBileCodeOk;
    public event Action<string> OnBindMoBileCodeOk;
    public event Action<string> OnGetEmailCodeOk;
    public event Action<string> OnBindEmailCodeOk;

    public void copyToClipboard(string text)
    {
        if (App.sdk.IsSupported)
        {
            App.sdk.CallSDKFunc("copyToClipboard",text);
        }
    }

    public void addBugglyData(string key, string value)
    {
        if (App.sdk.IsSupported)
        {
            App.sdk.CallSDKFunc("setBugglyData",key,value);
        }
    }

    /// <summary>
    /// Returns null in several cases: when the key is missing, when the value is not a string, and
    /// when ht is null, because the NullReferenceException is caught.
    /// </summary>
    private string getproductid(Hashtable ht)
    {
        try
        {
            return (string)ht["productId"];
        }
        catch (Exception)
        {
            return null;
        }
    }

    public void getPromotionsBack(string OriginalJson ,string itemtype, string Signature)
    {
        Log.LogInfo("getPromotionsBack:getOriginalJson:{0} itemtype:{1} getSignature:{2}", OriginalJson,itemtype ,Signature);
        // A JSON text that is not an object gives a null ht. The sku is then null, but the event
        // is still raised with the raw JSON.
        Hashtable ht = MiniJSON.JsonDecode(OriginalJson) as Hashtable;
        string sku = getproductid(ht);

        if (null != OnGetPromotions)
        {
            OnGetPromotions(sku, OriginalJson, itemtype, Signature);
        }
    }
    public void consumPromotionsOK( string OriginalJson, string itemtype, string Signature)
    {
        Log.LogInfo("consumPromotionsOK:getOriginalJson:{0} itemtype:{1} getSignature:{2}", OriginalJson, itemtype, Signature);
        Hashtable ht = MiniJSON.JsonDecode(OriginalJson) as Hashtable;
        string sku = getproductid(ht);
        if (null != OnCosumePromotions)
        {
            OnCosumePromotions(sku, OriginalJson, itemtype, Signature);
        }
    }

    /// <summary>
    /// Each branch is chosen by comparing btn_index against the constants above. Several branches
    /// only forward context to an event and do nothing when it has no subscribers.
    /// </summary>
    public void OnDialogResult(string context, int btn_index)
    {
        if (btn_index == GetInheritPwdOK_index)
        {
            getInheritPwdOK(context);
        }
        else if (btn_index == GetUsercodeOK_index)
        {
            getUsercodeOK(context);
        }
        else if (btn_index == GetLoginLog_index)
        {
            if (null != OnGetLoginLogOK)
            {
                OnGetLoginLogOK(context);
            }
        }
        else if (btn_index == unlockok_index)
        {
            if (null != OnunlockAchiveOk)
            {
                OnunlockAchiveOk(context);
            }
        }

        else if (btn_index == GetSdkNotify)
        {
            Log.LogInfo("get content", context);
            // The context must look like "type;title;text". For example, "1;Hi;Body" gives type
            // "1", title "Hi" and text "Body". Parts after the third are ignored, and fewer than
            // three parts make the indexing below throw.
            string [] splitKey = context.Split(';');
            string type = splitKey[0];
            string title = splitKey[1];
            string text = splitKey[2];
            if (null != OnSdkNotify)
            {
                OnSdkNotify(type,title,text);
            }
        }
        else if (btn_index == UnityAds_index)
        {
            Log.LogInfo("get content" ,context);
            // The context has the form "itemName,result". "gold,1" raises
            // OnUnityAdsFinish("gold"), while "gold,0" raises nothing. A context with no comma
            // makes the indexing below throw.
            string[] splitKeyAds = context.Split(',');
            string itemName = splitKeyAds[0];
            string result = splitKeyAds[1];
            if (result == "1")
            {
                if (null != OnUnityAdsFinish)
                {
                    OnUnityAdsFinish(itemName);
                }
            }
        }
        else if (btn_index == GoogleBillconnectOk)
        {
            if (null != OnConnectGoogleBillOk)
            {
                OnConnectGoogleBillOk();
            }
        }

        else if (btn_index == GoogleBillDisconnect)
        {
            Debug.Log("GoogleBillDisconnect");
            // No event is raised for a disconnect; the SDK is only asked to connect the billing
            // service again.
            App.sdk.CallSDKFunc("ConnectBillService");
        }
        else if(btn_index ==GetGoogleBillRes)
        {
            if (null != OnGoogleBillRes)
            {
                OnGoogleBillRes(context);
            }
        }

        else if (btn_index == GetMoBileCodeOk)
        {
            if (null != OnGetMoBileCodeOk)
            {
                OnGetMoBileCodeOk(context);
            }
        }

        else if (btn_index == BindMoBileCodeOk)
        {
            if (null != OnBindMoBileCodeOk)
            {
                OnBindMoBileCodeOk(context);
            }
        }

        else if (btn_index == GetEmailCodeOk)
        {
            if (null != OnGetEmailCodeOk)
            {
                OnGetEmailCodeOk(context);
            }
        }

        else if (btn_index == BindEmailCodeOk)
        {
            if (null != OnBindEmailCodeOk)
            {
                OnBindEmailCodeOk(context);
            }
        }
    }

    /// <summary>
    /// Passes the SDK's context string through unchanged and does nothing when there are no
    /// subscribers.
    /// </summary>
    public void getFacebookInfo(string context)
    {
        if (null != OnGetMyFacebookInfo)
        {
            OnGetMyFacebookInfo(context);
        }
    }

    /// <summary>
    /// Relays the SDK's result string to OnInviteFacebookOk unchanged.
    /// </summary>
    public void AddFacebookFriendOk(string context)
    {
        if (null != OnInviteFacebookOk)
        {
            OnInviteFacebookOk(context);
        }
    }
}
