// Status of a character's task (entity.CharacterTask.status), under the names the task guide and autoplay use.
public enum TaskStatus
{
    Owner = entity.CharacterTask.STATUS_INPROGRESS,                     // 进行中
    Complete = entity.CharacterTask.STATUS_DONE,                        // 已完成, 待交付
    TASK_STAT_CAN_NOT_DELIVER = entity.CharacterTask.STATUS_INPROGRESS, // 进行中, 不能交付
    TASK_STAT_CAN_DELIVER = entity.CharacterTask.STATUS_DONE,           // 可交付
    TASK_STAT_CAN_ACCEPT = entity.CharacterTask.STATUS_CAN_ACCEPT,      // 可接取
    TASK_STAT_LEVEL_LIMIT = entity.CharacterTask.STATUS_NOT_READY,      // 等级不足, 未解锁
}
