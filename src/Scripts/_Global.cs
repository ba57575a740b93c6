/// <summary>
/// Nests static game-wide values, here one interstitial ad counter.
/// </summary>
public static class _Global
{
    public static class _Common
    {
        public static int AdInterStitialCount = 0;//シーンをまたいで残る
    }
}
