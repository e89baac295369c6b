/*
 * Hides this component's GameObject when OnClose is called, deactivating it instead of destroying
 * it.
 */
using UnityEngine;

public class GameObjectTouchDisable : MonoBehaviour {
    public void OnClose() { 
        // Deactivating also hides its children until the object is reactivated.
        gameObject.SetActive(false);
    }
}
