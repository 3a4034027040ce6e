// Stand-in for the ads plug-in's rewarded-video reward kinds (no real ads): only the members src uses.
public enum RewardType { WatchToResume, DoubleReward, Coins, Unlock }
