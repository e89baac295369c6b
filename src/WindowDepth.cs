/*
 * Stores a panel depth integer set in the inspector, default 0.
 */
using UnityEngine;

public class WindowDepth : MonoBehaviour
{
    public int _penelDepth = 0;
}
