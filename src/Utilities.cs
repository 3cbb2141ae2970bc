/*
 * Application singleton that relays score, coin and spawn requests as events. Start keeps its
 * GameObject across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;


public class Utilities : ApplicationBase<Utilities>
{
   public static  bool Is_First = true;

    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void UpdateScore(int num)
    {
        ScoreArgs e = new ScoreArgs()
        {
            ScoreChange = num
        };

        SendEvent("E_UpdateScore", e);
    }

    public void UptateCoin(int num)
    {

        // The coin change is sent as a raw int, while the score change is wrapped in ScoreArgs.
        SendEvent("E_UpdateCoin", num);
    }

    public void AddGameObject(string eventName, object data)
    {
        SendEvent(eventName, data);
    }
}
