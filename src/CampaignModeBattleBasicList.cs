/*
 * Wrapper list type for a season's campaign battles; each repeated element binds to one
 * CampaignModeBattleBasic.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[System.Serializable]
public class CampaignModeBattleBasicList
{
	[XmlElement(Type = typeof(CampaignModeBattleBasic))]
	public List<CampaignModeBattleBasic> _itemList;
}
