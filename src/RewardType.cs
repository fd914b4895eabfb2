/// <summary>
/// Kinds of reward that can be granted: a revive, coins or gems.
/// </summary>
public enum RewardType {
    Resurrection,
    Coins,
    Gems
}
