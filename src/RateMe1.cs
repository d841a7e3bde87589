using UnityEngine;

public class RateMe1 : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnMouseDown()
    {
    }

    void OnMouseUpAsButton()
    {
        // Unity calls this only when the release happens over the same collider that got the
        // press.
        UniRate.Instance.OpenRatePage();
    }

    void OnMouseExit()
    {
    }

}
