/*
 * Sets GameModel.NewRole to the requested id or to a random role not yet owned, but only when the
 * model reports enough coins.
 */
using System.Linq;
using UnityEngine;

public class UnlockRoleCommand : Controller {

	public override void Execute (object data)
	{
		UnlockArgs _param = (UnlockArgs)data;

		GameModel _gameModel = GetModel<GameModel>();
		// With every role owned a random pick has nothing to find, so nothing is bought.
		if (_param.isRandom && Singleton<Game>.Instance.StaticData.PlayerInfo.Values.All(p => Saver.GetRoleOwn(p.id, p.name)))
			return;
		if (!_gameModel.HaveEnoughCoin)
			return;

		if (_param.isRandom)
		{
			int _index = GetRandomRoleIndex();
			GetModel<GameModel>().NewRole = _index;
		}
		else
		{	
			GetModel<GameModel>().NewRole = _param.id;
		}
	}

	int GetRandomRoleIndex()
	{
		// Random.Range with ints excludes the upper bound, so with 4 roles it returns 1 to 4 and
		// lookups expect PlayerInfo keys 1 to Count; an owned pick retries recursively.
		int _index = Random.Range(1, Singleton<Game>.Instance.StaticData.PlayerInfo.Count + 1);
		PlayerInfo _playInfo = Singleton<Game>.Instance.StaticData.PlayerInfo[_index];
		int _id = _playInfo.id;
		string _name = _playInfo.name;
		if (Saver.GetRoleOwn(_id,_name))
		{
			return GetRandomRoleIndex();
		}
		
		return _index;
	}
}
