namespace torneTec.PlatformObjects
{
    /// <summary>
    /// Help ids of the network adapter selection dialog and wizard page.
    /// </summary>
    internal enum HelpId
    {
        HID_NETWORK_ADAPTER_DLG = 0x0300F003,
        HID_NETWORK_ADAPTER_WP = 0x0300F004
    }
}
