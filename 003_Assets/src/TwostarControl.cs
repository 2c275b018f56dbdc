/// <summary>
/// 宠物双星装备: 打开穿戴界面
/// </summary>
public class TwostarControl : Control
{
    public TwostarModel model;

    TwostarDresspanel m_dresspanel;

    // order_by: 装备栏位 (23..28), 由它得到星位类型和宠物类型
    public void ShowDresspanel(int order_by)
    {
        if (m_dresspanel == null)
        {
            m_dresspanel = new TwostarDresspanel();
        }
        m_dresspanel.star_type = TwostarModel.getStartype(order_by);
        m_dresspanel.pet_type = TwostarModel.getPettype(order_by);
        ShowPanel<TwostarDresspanel>(ref m_dresspanel, true);
    }
}
