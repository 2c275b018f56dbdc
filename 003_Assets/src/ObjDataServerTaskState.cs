// 服务端给出的 NPC 身上任务的状态 (ObjData.task_state), 同 CharacterTask.status
public enum ObjDataServerTaskState
{
    Complete = entity.CharacterTask.STATUS_DONE,
}
