// 主角名片: 看任务做了多久
class PlayerCard
{
    public static readonly PlayerCard Instance = new PlayerCard();

    // 任务已接下还没做完
    public bool isLongTime(entity.CharacterTask task)
    {
        return task != null && task.status == entity.CharacterTask.STATUS_INPROGRESS;
    }
}
