/*
 * Moves Game into Wait, where the next tap starts the run.
 */
using UnityEngine;

public class StartGameCommand : Controller {
    public override void Execute(object data)
    {
        Singleton<Game>.Instance.ChangeState(GameState.Wait);
    }
}
