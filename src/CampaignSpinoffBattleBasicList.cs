/*
 * Wrapper list type for spin-off battles; each repeated element binds to one
 * CampaignSpinoffBattleBasic.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

[System.Serializable]
public class CampaignSpinoffBattleBasicList
{
	[XmlElement(Type = typeof(CampaignSpinoffBattleBasic))]
	public List<CampaignSpinoffBattleBasic> _itemList;
}
