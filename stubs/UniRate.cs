// A small working replacement for the UniRate plug-in: only what RateMe1 calls.
using UnityEngine;

public class UniRate : MonoBehaviour
{
    static UniRate _instance;

    public static UniRate Instance
    {
        get
        {
            if (!_instance)
                _instance = new GameObject("UniRate").AddComponent<UniRate>();
            return _instance;
        }
    }

    // Opens this app's page on the store, where the player rates it.
    public void OpenRatePage()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
    }
}
