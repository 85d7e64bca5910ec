namespace Firmware
{
    public class PanelSession : ISettingsPayload
    {
        public PanelSession(bool value)
        {
             A(value);
        }
    }
}
