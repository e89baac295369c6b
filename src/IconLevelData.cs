/// <summary>
/// The level that a character icon shows, with the character's maximum level.
/// </summary>
public class IconLevelData
{
	public int _level;
	public int _maxLevel;

	public IconLevelData(int _level, int _maxLevel)
	{
		this._level = _level;
		this._maxLevel = _maxLevel;
	}
}
