// The child names and the flag id QihunTipsPanel reads: name-as-value.
public partial class QihunTipsPanel
{
    const string TextName = "TextName";
    const string TextDesc = "TextDesc";
    const string ImageIcon = "ImageIcon";
    const string TextIsHas = "TextIsHas";
    const string TextCd = "TextCd";
    const string Btn1 = "Btn1";
    const string Btn2 = "Btn2";
    const string QIHUN_FLAG_ID = "QIHUN_FLAG_ID";
}
