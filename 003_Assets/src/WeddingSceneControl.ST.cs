// 婚礼状态 (M2C_WEDDING_INFO.status: 1开始2发送祝福3抛绣球4敬茶5拜堂6结束)
partial class WeddingSceneControl
{
    public enum ST
    {
        Start = 1,
        End = 6,
    }
}
