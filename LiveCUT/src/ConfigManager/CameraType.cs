namespace LiveCUT.ConfigManager
{
    /// <summary>
    /// Тип камеры (план съемки).
    /// </summary>
    public enum CameraType
    {
        /// <summary>
        /// Lead types follow mic 1 and guest types follow mic 2.
        /// </summary>
        CloseupLead,
        CloseupGuest,
        Wide,
        SuperCloseupLead,
        SuperCloseupGuest
    }
}
