/*
 * Enums with explicit numeric values for platform, analytics and ad queue ordering.
 */
using UnityEngine;

public enum Platform {
     Google = 41,
     Apple = 42,
     Amazon = 43
}
public enum Analytics {
    NoAnalytics = 0,
    Google = 16,
    Flurry = 17    
}
public enum AdNetworkQueueType {
    RoundRobin = 1,
    Priority = 2
}
