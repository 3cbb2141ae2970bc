/*
 * Returns all pooled objects, then reloads the game scene, which raises exit and enter events.
 */
using UnityEngine;

public class RestartGameCommand : Controller {
    public override void Execute(object data)
    {
		Singleton<ObjectPool>.Instance.UnspawnAll();
        Singleton<Game>.Instance.LoadScene((int)Consts.E_SceneIndex.UISceneGame);
    }
}
