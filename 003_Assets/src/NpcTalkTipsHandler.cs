using UnityEngine;

/// <summary>
/// npc头上文本提示
/// </summary>
public delegate string NpcTalkTipsHandler(entity.NpcBase npc_base);
