// Stand-in for the app store's billing: it sells, and answers every purchase unpaid. Only a test's own
// call may set it to pay.
namespace Store
{
    public static class AppStore
    {
        internal static bool pays;

        public static bool Sells()
        {
            return true;
        }

        public static bool Purchase(string productId)
        {
            UnityEngine.Debug.Log("App store: " + productId + (pays ? " paid" : " not paid"));
            return pays;
        }
    }
}
