// 圣杯入口界面的子节点名与图片名
public static class ResCollect
{
    public const string CloseButton = "CloseButton";
    public const string CollectPart = "CollectPart";
    public const string Enter1Btn = "Enter1Btn";
    public const string Enter2Btn = "Enter2Btn";
    public const string Enter3Btn = "Enter3Btn";
    public const string Level1Icon = "Level1Icon";
    public const string Level1UI = "Level1UI";
    public const string Level2Icon = "Level2Icon";
    public const string Level2UI = "Level2UI";
    public const string Level3Icon = "Level3Icon";
    public const string Level3UI = "Level3UI";
    public const string ManyType1 = "ManyType1";
    public const string RTMoneyTip = "RTMoneyTip";
    public const string ShengBeiDetail = "ShengBeiDetail";
    public const string ShengBeiWait = "ShengBeiWait";
    public const string resultIcon = "resultIcon";
    public const string resultLabel = "resultLabel";
    public const string tipLabel = "tipLabel";
    public const string titleBg = "titleBg";
    public const string titleManyBg = "titleManyBg";
}
