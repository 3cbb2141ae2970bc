/*
 * Adds only ScoreChange from the ScoreArgs payload to the model's score; the other fields are
 * ignored.
 */
using UnityEngine;

public class UpdateScoreCommand : Controller {

    public override void Execute(object data)
    {
        GameModel _gameModel = this.GetModel<GameModel>();
        ScoreArgs _newScore = (ScoreArgs)data;
        _gameModel.Score += _newScore.ScoreChange;
    }

}
