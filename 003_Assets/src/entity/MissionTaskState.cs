namespace entity
{
    // 任务状态, 即 CharacterTask.status
    public enum MissionTaskState
    {
        CanAccepted = CharacterTask.STATUS_CAN_ACCEPT,
        CannotDelivery = CharacterTask.STATUS_INPROGRESS,
        CanDelivery = CharacterTask.STATUS_DONE,
        HaveDelivered = 3, // value not fixed by the code
    }
}
