using UnityEngine;

/// <summary>
/// A step of a tutorial (TutorialBasicList.xml): its tutorial and step, the NPC who speaks, the
/// text ("$" stands for the user's ID), the spot that the focus outlines and the guide prefab.
/// </summary>
public class TutorialBasic
{
    public int _tutorialIndex;
    public int _step;
    public string _npcIcon;
    public string _npcName;
    public string _helpScriptText;
    public Vector2 _vecFocusPostion;
    public string _prefabsName;
}
