/*
 * Runs on the exit-scene event that Game.LoadScene raises before switching scenes, carrying the
 * index of the scene being left. Leaving the game scene calls UnRegisterEvents on every view that
 * the enter command registered, found by the same tag and child names. Other scenes need no
 * teardown.
 */
using UnityEngine;

/// <summary>
/// 退出场景命令（该命令执行后表示将切换场景）
/// </summary>
public class ExitSceneCommand : Controller {

	public override void Execute(object data)
	{
		// The index comes from the still-active scene, so this runs while the views being
		// unregistered still exist.
		SceneArgs _param = (data as SceneArgs);
		switch (_param.SceneIndex)
		{
			case (int)Consts.E_SceneIndex.UISceneLoading:
				
				break;
			case (int)Consts.E_SceneIndex.UISceneGame:
				//移除视图对视图的引用，解除视图与模型（模型改变时会向视图发送事件）的绑定。
				GameObject.FindGameObjectWithTag("UI").GetComponent<UICanvas>().UnRegisterEvents();
				// These lookups must match the object layout used at registration; a missing child
				// makes Find return null and the chained GetComponent throw.
				GameObject.FindGameObjectWithTag("UI").transform.Find("Start").GetComponent<UIStart>().UnRegisterEvents();
				GameObject.FindGameObjectWithTag("UI").transform.Find("Run").GetComponent<UIRun>().UnRegisterEvents();
				GameObject.FindGameObjectWithTag("UI").transform.Find("Shop").GetComponent<UIShop>().UnRegisterEvents();
				GameObject.FindGameObjectWithTag("UI").transform.Find("End").GetComponent<UIEnd>().UnRegisterEvents();
				GameObject.FindGameObjectWithTag("UI").transform.Find("Pause").GetComponent<UIPause>().UnRegisterEvents();
				GameObject.FindGameObjectWithTag("UI").transform.Find("End").transform.Find("Gift").GetComponent<UIGift>().UnRegisterEvents();
				GameObject.FindGameObjectWithTag("UI").transform.Find("End").transform.Find("Role").GetComponent<UIRole>().UnRegisterEvents();
				GameObject.FindGameObjectWithTag("UI").transform.Find("Unlock").GetComponent<UIUnlock>().UnRegisterEvents();
				GameObject.FindGameObjectWithTag("UI").transform.Find("SignIn").GetComponent<UISign>().UnRegisterEvents();
				GameObject.FindGameObjectWithTag("UI").transform.Find("Setting").GetComponent<UISetting>().UnRegisterEvents();
				GameObject.FindGameObjectWithTag("UI").transform.Find("RedeemCode").GetComponent<UIRedeemCode>().UnRegisterEvents();
				GameObject.FindGameObjectWithTag("UI").transform.Find("AboutUs").GetComponent<UIAboutUs>().UnRegisterEvents();
				GameObject.FindGameObjectWithTag("UI").transform.Find("GoodComment").GetComponent<UIGoodComment>().UnRegisterEvents();
				// Spawner is unregistered too, since it was registered as a view alongside the UI
				// panels.
				GameObject.Find("Spawner").GetComponent<Spawner>().UnRegisterEvents();
				break;
			case (int)Consts.E_SceneIndex.UISceneStart:
				
				break;

		default:
			break;
		}
	}
}
