/*
 * Adds the event's int payload to the model's coin count.
 */
using UnityEngine;

public class UpdateCoinCommnad : Controller {

	public override void Execute(object data)
	{
		GameModel _gameModel = this.GetModel<GameModel>();
		int _coin = (int)data;
		_gameModel.Coin += _coin;
	}
}
