/*
 * Loading-scene view that waits 1.2 seconds of real time and then asks Game to load the game
 * scene; it listens to no events.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UILoading : View
{
	public GameObject tips;
	public Text UninstInfo;
	public Image rrgLogo;
    private float al = 1f;
    public override string Name
    {
        get
        {
            return "V_UILoading";
        }
    }
    void Awake()
    {
	}

	void Start()
	{
        StartCoroutine(Logo());
    }

	IEnumerator Logo()
	{
        // Real time keeps the wait running even when Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(1.2f);
        Singleton<Game>.Instance.LoadScene((int)Consts.E_SceneIndex.UISceneGame);

    }
    public override void UnRegisterEvents()
	{
	}

	public override void RegisterEvents()
	{
	}

	public override void HandleEvent(string eventName, object data)
	{
	}
}
