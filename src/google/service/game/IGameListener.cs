/*
 * Contract for receiving game service events with a result code, a name and data.
 */
namespace google.service.game {
    internal interface IGameListener {
        void onGameEvent(int result_code, string eventName, string eventData);
    }
}
