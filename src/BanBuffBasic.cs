using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// The buffs that a battle mode bans: those left out of its battles, and those that its screens
/// list as banned.
/// </summary>
public class BanBuffBasic
{
	public int _modeType;
	[XmlElement]
	public List<int> _banBuffCode = new List<int>();
	[XmlElement]
	public List<int> _uiBanBuffCode = new List<int>();
}
