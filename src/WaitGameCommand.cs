/*
 * Sets Game to Run, so later taps call the player's PlayUp.
 */
using UnityEngine;

public class WaitGameCommand : Controller {

    public override void Execute(object data)
    {
        Singleton<Game>.Instance.ChangeState(GameState.Run);
    }
}
