/*
 * Runs on the enter-scene event that Game raises after a scene loads. Only the game scene does
 * work here. It initialises the shared GameModel, then finds each UI panel under the object tagged
 * UI, plus the Spawner object, and registers their view components. The loading and start scene
 * cases do nothing.
 */
using UnityEngine;

/// <summary>
/// 开始场景命令（执行该命令表示游戏场景已正式开始）
/// </summary>
public class EnterSceneCommand : Controller {

    public override void Execute(object data)
    {
        // SceneArgs carries the build index of the scene just loaded, which is compared against
        // the E_SceneIndex values.
        SceneArgs _param = (data as SceneArgs);
        switch (_param.SceneIndex)
        {
			case (int)Consts.E_SceneIndex.UISceneLoading:
				
				break;
			case (int)Consts.E_SceneIndex.UISceneGame:
                GameModel _gameModel = this.GetModel<GameModel>();
                _gameModel.Init();
           // 注册视图
				//UI (Canvas -> Bg)
				RegisterView( GameObject.FindGameObjectWithTag("UI").GetComponent<UICanvas>());
				// Each panel is looked up by child name, so renaming a child under the UI object
				// makes Find return null and the chained GetComponent call throw.
				RegisterView( GameObject.FindGameObjectWithTag("UI").transform.Find("Start").GetComponent<UIStart>());
				RegisterView( GameObject.FindGameObjectWithTag("UI").transform.Find("Run").GetComponent<UIRun>());
				RegisterView( GameObject.FindGameObjectWithTag("UI").transform.Find("Pause").GetComponent<UIPause>());
				RegisterView( GameObject.FindGameObjectWithTag("UI").transform.Find("End").GetComponent<UIEnd>());
				RegisterView( GameObject.FindGameObjectWithTag("UI").transform.Find("Shop").GetComponent<UIShop>());
				// Gift and Role are nested inside the End panel, so they are reached through End
				// rather than directly under UI.
				RegisterView( GameObject.FindGameObjectWithTag("UI").transform.Find("End").transform.Find("Gift").GetComponent<UIGift>());
				RegisterView( GameObject.FindGameObjectWithTag("UI").transform.Find("End").transform.Find("Role").GetComponent<UIRole>());
				RegisterView( GameObject.FindGameObjectWithTag("UI").transform.Find("Unlock").GetComponent<UIUnlock>());
				RegisterView( GameObject.FindGameObjectWithTag("UI").transform.Find("SignIn").GetComponent<UISign>());
				RegisterView( GameObject.FindGameObjectWithTag("UI").transform.Find("Setting").GetComponent<UISetting>());
				RegisterView( GameObject.FindGameObjectWithTag("UI").transform.Find("RedeemCode").GetComponent<UIRedeemCode>());
				RegisterView( GameObject.FindGameObjectWithTag("UI").transform.Find("AboutUs").GetComponent<UIAboutUs>());
				RegisterView( GameObject.FindGameObjectWithTag("UI").transform.Find("GoodComment").GetComponent<UIGoodComment>());
				// The Spawner is found by object name across the scene, not under the UI object.
				RegisterView( GameObject.Find("Spawner").GetComponent<Spawner>());
                break;
			case (int)Consts.E_SceneIndex.UISceneStart:
				
				break;

            default:
                break;
        }
    }
}
