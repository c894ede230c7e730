// Stands in for the analytics service: each event is written out as one line.
public enum StoreEffectorEnum
{
    ATTEMPT,
    PURCHASE,
    FAIL
}

public static class Analytics
{
    public static void Store_Event(StoreEffectorEnum effector, string sku, int coins, string origin)
    {
        UnityEngine.Debug.Log("Analytics: Store " + effector + " sku=" + sku + " coins=" + coins + " origin=" + origin);
    }
}
