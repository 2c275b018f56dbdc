/*
 * Caches the center boss enemy list from an outdoor server message and raises an update event;
 * OnAppInit must register the handler, and LinweiBossInfo stays null until a message arrives.
 */
using System;
using System.Collections.Generic;
internal class OutDoorBossModel : Model
{
    public OutDoorBossControl control;

    public event Action EventBossInfoUpdate;

    List<PackOutdoor.center_boss_enemy> _linwei_boss_info;
    public List<PackOutdoor.center_boss_enemy> LinweiBossInfo => _linwei_boss_info;

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(PackOutdoor.M2C_OUTDOOR_CENTER_BOSS_ENEMY), ON_M2C_OUTDOOR_CENTER_BOSS_ENEMY);
    }

    void ON_M2C_OUTDOOR_CENTER_BOSS_ENEMY(object obj)
    {
        var msg = (PackOutdoor.M2C_OUTDOOR_CENTER_BOSS_ENEMY)obj;
        // Replaces the previous list with the message's list rather than merging.
        _linwei_boss_info = msg.center_boss_info;
        // With no subscribers the event is null, so invoking it would throw.
        if (EventBossInfoUpdate == null) return;
        EventBossInfoUpdate();
    }

    public OutDoorBossModel()
    {
    }
}
