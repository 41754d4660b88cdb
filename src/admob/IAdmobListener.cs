/*
 * Contract for receiving Admob events, each given an ad type, an event name and parameters.
 */
namespace admob {
    internal interface IAdmobListener {
        void onAdmobEvent(string adtype, string eventName, string paramString);
    }
}
