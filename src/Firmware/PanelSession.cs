/*
 * A settings payload that holds one enable flag, set at construction.
 */
namespace Firmware
{
    public class PanelSession : ISettingsPayload
    {
        public PanelSession(bool value)
        {
             SetEnabled(value);
        }
    }
}
