/*
 * Shared enums for game state and monster kinds, plus a spawn/unspawn callback interface.
 */
using UnityEngine;

public enum GameState
{
	Init,
	Meun,
	Guide,
	Run,
	Wait,
	End,
	GameOver,
	Pause,
	Null
}

public interface IReusable
{
	void OnSpawn();

	void OnUnspawn();
}

public enum MonsterType
{
	Monster0,
	Monster1,
	Monster2,
	Monster3,
	Monster4,
	Monster5,
}
