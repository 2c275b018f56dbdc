/// <summary>
/// 场景玩法的胜负结果 (ISceneBehavior.GetPkResult)
/// </summary>
public enum PkResult
{
    Unknown,        // 场景没有胜负
    None,
    On,             // 进行中
    NoEnd = On,
    Bad,
    Win,
    Lose,
    Lost = Lose,
    Failed = Lose,
}
