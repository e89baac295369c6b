public static class GameSettingManager
{
    public static GameSettingData GameSettingData = new GameSettingData();
}
