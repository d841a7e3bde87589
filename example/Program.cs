// Does the engine's part: it makes the scene's objects and sends them the messages that Unity would
// send, Start to the ad manager and then each message named on the command line.
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        GameObject rateButton = new GameObject("RateButton");
        rateButton.AddComponent<RateMe1>();
        Ads.Instance.gameObject.SendMessage("Start");
        foreach (string message in args)
        {
            GameObject receiver = message == "OnMouseUpAsButton" ? rateButton : Ads.Instance.gameObject;
            receiver.SendMessage(message);
        }
    }
}
