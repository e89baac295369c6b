public static class GameSettingManager
{
    public static GameSettingData GameSettingData = new GameSettingData();

    /// <summary>
    /// Vibrates the device, unless the player switched vibration off.
    /// </summary>
    public static void DiviceVibration()
    {
        if (GameSettingData.IsSwitchOption(GameSettingSwitchType.GGST_VIBRATION))
        {
            UnityEngine.Handheld.Vibrate();
        }
    }
}
