/*
 * Runs once from Game.Start. It registers the single GameModel and binds each game event name to
 * its command type, so later SendEvent calls dispatch to those commands.
 */
using UnityEngine;

public class StartUpCommand : Controller 
{
	public override void Execute (object data)
	{
		//注册模型
        RegisterModel (new GameModel ());
		
		//注册控制器
        RegisterController(Consts.E_EnterScene, typeof(EnterSceneCommand));
		RegisterController(Consts.E_ExitScene, typeof(ExitSceneCommand));
        RegisterController(Consts.E_GameStart, typeof(StartGameCommand));
        RegisterController(Consts.E_Restart, typeof(RestartGameCommand));
        RegisterController(Consts.E_GameOver, typeof(GameOverCommand));
        RegisterController(Consts.E_UpdateScore, typeof(UpdateScoreCommand));
        RegisterController(Consts.E_UpdateCoin, typeof(UpdateCoinCommnad));
        RegisterController (Consts.E_Unlock, typeof(UnlockRoleCommand));
        // E_Wait is sent by a tap in the Wait state and moves Game to Run.
        RegisterController (Consts.E_Wait, typeof(WaitGameCommand));
    }
}
