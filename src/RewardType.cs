/// <summary>
/// Enumerates seven reward kinds, numbered zero to six in declaration order, so reordering changes
/// each member's integer value.
/// </summary>
public enum RewardType
{
    Cash, Gold, Coins, Grenades, RewardedVideo,
    Continue, DoubleReward,
}
