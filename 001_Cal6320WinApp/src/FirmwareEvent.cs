/*
 * Carries one status report from FlashMagicFirmwareLoader to its FWEventHandler listeners: an
 * event type and display text, both fixed at construction.
 */
namespace Cal6320WinApp
{
    public class FirmwareEvent
    {
        private FirmwareEventType eventType;
        private string message;

        public FirmwareEvent(FirmwareEventType t, string msg)
        {
            eventType = t;
            message = msg;
        }

        public FirmwareEventType getEventType()
        {
            return eventType;
        }

        public string getMessage()
        {
            return message;
        }
    }
}
