using UnityEngine;

/// <summary>
/// Makes an NPC's figure from its prefab (Prefabs/Npc/NAME) under a parent.
/// </summary>
public class NpcPrefabsManager
{
    private static NpcPrefabsManager _instance = null;

    public static NpcPrefabsManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new NpcPrefabsManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// A copy of the NPC's prefab at the position under the parent, or null when there is no such NPC.
    /// </summary>
    public GameObject GetNpcPrefab(string _name, Transform _parent, Vector3 _position, Quaternion _rotation)
    {
        GameObject _prefab = Resources.Load("Prefabs/Npc/" + _name, typeof(GameObject)) as GameObject;
        if (_prefab == null)
        {
            return null;
        }
        GameObject _npc = Object.Instantiate(_prefab, Vector3.zero, _rotation) as GameObject;
        _npc.transform.parent = _parent;
        _npc.transform.localPosition = _position;
        return _npc;
    }
}
