using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Territory battle settings.
/// </summary>
public class TerritorialBasicList
{
    public int _territorialMovementCount; // territory clears each day

    [XmlElement(Type = typeof(TerritorialRewardBasic))]
    public List<TerritorialRewardBasic> _rewardList;
}
