// Stand-in for the ads service (Unity Ads): no ad can be shown here; it prints that it showed one.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show() { Debug.Print("Ad shown"); }
    }
}
