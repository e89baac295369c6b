/*
 * Holds the arena AI settings and opponent list read through XmlSerializer, with each list item
 * read as an ArenaBattleAIBasic element. SetBasic must run after loading and before stage names
 * are read, since it fills every opponent's localized name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

public class ArenaBattleAIBasicList
{
	public int _eloKWin;
	public int _eloKLose;

	public float _rewardHonorModeValue;
	
	public int _botDeployMinTime;
	public int _botDeployMaxTime;
	public int _botReadyMinTime;
	public int _botReadyMaxTime;
	
	public int _arenaBattleMapIndex;
	
    [XmlElement(Type=typeof(ArenaBattleAIBasic))]
    public List<ArenaBattleAIBasic> _itemList;

    public ArenaBattleAIBasicList()
    {
    }

    public void SetBasic()
    {
    	for(int i=0, count = _itemList.Count; i < count; ++i)
    	{
    		_itemList[i].SetName();
    	}
    }
}
