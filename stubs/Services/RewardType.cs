// Services stand-in: no real ads, billing or sign-in; billing answers unpaid; sign-in reports not signed in.
// Stand-in for the ads plug-in's rewarded-video reward kinds: only the members src uses.
public enum RewardType { WatchToResume, DoubleReward, Coins, Unlock }
