/*
 * Holds one game mode's state; equality and hashing compare only game_id, so hashed collections
 * treat entries with the same id as duplicates.
 */
using entity;

//玩法信息
public class GameInfo
{
    public override bool Equals(object obj)
    {
        return obj is GameInfo && (obj as GameInfo).game_id == this.game_id;
    }

    public override int GetHashCode()
    {
        // Casting wraps ids above int.MaxValue to negative hashes, which still stay consistent
        // with Equals.
        return (int)this.game_id;
    }

    public uint game_id;
    //活动数据

    public ActiveBase abase;
    public PackActive.active_info time_info;
    public string msg;
    public bool can_entry;
    public bool is_wait;
    public int priority;
    public bool use_extra_time;
    public uint extra_endtime;
}
