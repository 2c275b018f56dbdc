// 情侣离婚界面用到的字符串常量（子节点名、语言键、本地存档键）
internal static class UI_Name
{
    public const string BtnAgree = "BtnAgree"; // language key; value not fixed by the code
    public const string BtnCancel = "BtnCancel"; // language key; value not fixed by the code
    public const string BtnClose = "BtnClose";
    public const string BtnDisAgree = "BtnDisAgree"; // language key; value not fixed by the code
    public const string BtnLike = "BtnLike"; // language key; value not fixed by the code
    public const string BtnOk = "BtnOk";
    public const string BtnOpen = "BtnOpen"; // language key; value not fixed by the code
    public const string DivorceCancleTips = "DivorceCancleTips"; // language key; value not fixed by the code
    public const string DivorceEndText = "DivorceEndText"; // shown text; value not fixed by the code
    public const string DivorceGiftNum = "DivorceGiftNum"; // language key; value not fixed by the code
    public const string DivorceOpen = "DivorceOpen"; // language key; value not fixed by the code
    public const string DivorceRed = "DivorceRed"; // language key; value not fixed by the code
    public const string DivorceSuccess = "DivorceSuccess"; // language key; value not fixed by the code
    public const string DivorceTipsBeForced = "DivorceTipsBeForced"; // language key; value not fixed by the code
    public const string DivorceTipsForce = "DivorceTipsForce"; // language key; value not fixed by the code
    public const string DivorceTipsSingle = "DivorceTipsSingle"; // language key; value not fixed by the code
    public const string DivorceWait = "DivorceWait"; // language key; value not fixed by the code
    public const string DivorceWaitAgree = "DivorceWaitAgree"; // language key; value not fixed by the code
    public const string DivorceWaitForCancle = "DivorceWaitForCancle"; // language key; value not fixed by the code
    public const string GoldNotEnough = "GoldNotEnough"; // language key; value not fixed by the code
    public const string ImgWaitTipsToAgree = "ImgWaitTipsToAgree"; // language key; value not fixed by the code
    public const string ImgWaitTipsToApply = "ImgWaitTipsToApply"; // language key; value not fixed by the code
    public const string ItemShenHun = "ItemShenHun"; // price function name; value not fixed by the code
    public const string KeySep = "_"; // separator of the local prefs key; value not fixed by the code
    public const string LabelStr = "Lovers_DivorceStatus_"; // local prefs key part, as LoversControl's red dot reads it
    public const string TxtBtnConfirm = "TxtBtnConfirm"; // language key; value not fixed by the code
    public const string TxtLikeDivorceTips = "TxtLikeDivorceTips"; // language key; value not fixed by the code
    public const string ValueShow = "0"; // local prefs value: viewed, as LoversControl's red dot reads it
}
