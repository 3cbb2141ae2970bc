/*
 * Ends the game in the model and puts Game into the End state, where Update ignores input.
 */
using UnityEngine;

public class GameOverCommand : Controller {
    public override void Execute(object data)
    {
        GameModel _gameModel = this.GetModel<GameModel>();
        _gameModel.EndGame();
		Singleton<Game>.Instance.ChangeState(GameState.End);
       
    }
}
