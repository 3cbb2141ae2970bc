/*
 * Application root that lives across scene loads and drives the game loop. Start caches the
 * required helper components, then registers and fires the startup command, which registers the
 * model and the other commands. Each frame Update advances a state machine that commands also
 * change: Meun moves on to Wait, a tap in Guide sends E_GameStart, and taps in Wait and Run call
 * the player's PlayUp. It also handles the Android double-back exit, idle interstitials and scene
 * change events.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 具体应用
/// </summary>
[RequireComponent(typeof(ObjectPool))]
[RequireComponent(typeof(Sound))]
[RequireComponent(typeof(StaticData))]
[RequireComponent(typeof(Atlas))]
[RequireComponent(typeof(Timer))]

public class Game : ApplicationBase<Game>
{
	TargetManager targetManager;
	[HideInInspector]
    public ObjectPool ObjectPool;
	[HideInInspector]
    public Sound Sound;
	[HideInInspector]
    public StaticData StaticData;
	[HideInInspector]
	public Atlas Atlas;
	[HideInInspector]
	public Timer Timer;

    [HideInInspector]
	public GameState state;
	/// <summary>
	/// Android back-button exit state: the counter marks that a first press happened, fading says
	/// the 3 second window is open, and time measures it.
	/// </summary>
	float startFadingTimep;
	private bool fading;
	private float time;
	private float touchTime;
	void Start()
	{
		UnityEngine.Application.targetFrameRate = 60;
        DontDestroyOnLoad(gameObject);
		ObjectPool = Singleton<ObjectPool>.Instance;
		Sound = Singleton<Sound>.Instance;
		StaticData = Singleton<StaticData>.Instance;
		Atlas = Singleton<Atlas> .Instance;
		Timer = Singleton<Timer>.Instance;

		//发送启动应用程序命令
		RegisterController(Consts.E_StartUp, typeof(StartUpCommand));
		SendEvent(Consts.E_StartUp);
	}

    public void ChangeState(GameState st)
    {
        state = st;
    }

	void Update()
	{
		CheckTouchIntervalTime();
		switch (state)
		{
			case GameState.Init:
				ChangeState(GameState.Meun);
				break;
			case GameState.Meun:
				// While Is_First is true the state stays Meun until other code changes it;
				// otherwise StartGameCommand moves it to Wait on this event.
				if (!Utilities.Is_First)
				{
					SendEvent(Consts.E_GameStart);
				}
				break;
			case GameState.Guide:
				Click();
				break;
			case GameState.Wait:
				Click();
				break;
			case GameState.Run:
				Click();
				break;
			case GameState.End:
				break;
			case GameState.Null:
				break;
		}

		if (UnityEngine.Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			// Example: a first press sets the counter to 1 and opens the window; a second press
			// within 3 seconds calls ExitSDK on the Android activity, otherwise the window closes
			// and the next press starts over.
			if (startFadingTimep == 0.0f)
			{
				startFadingTimep = startFadingTimep + 1;
				fading = true;
			}
			else
			{
				startFadingTimep = 0.0f;
				time = 0.0f;
				fading = false;
				AndroidJavaClass _jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject _jo = _jc.GetStatic<AndroidJavaObject>("currentActivity");
				_jo.Call("ExitSDK");
			}
		}
		if (fading)
		{
			time = time + Time.deltaTime;
			if (time >= 3f)
			{
				startFadingTimep = 0.0f;
				time = 0.0f;
				fading = false;
			}
		}
	}

	void Click()
	{
		if (state == GameState.Pause)
		{
			return;
		}
		if(Input.GetMouseButtonDown(0))
		{
			if (state == GameState.Guide)
			{
				SendEvent(Consts.E_GameStart);
			}
			else if (state == GameState.Wait)
			{
				// Clearing Is_First makes later Meun states, such as after a restart, send
				// E_GameStart at once.
				Utilities.Is_First = false;
				Singleton<Game>.Instance.Sound.PlayBg("BgMusic");
				SendEvent(Consts.E_Wait);
				GameObject.FindGameObjectWithTag("Player").GetComponent<playerScripts>().PlayUp();
			}
			else if (state == GameState.Run)
			{
				GameObject.FindGameObjectWithTag("Player").GetComponent<playerScripts>().PlayUp();
			}
		}
	}

    /// <summary>
    /// 启动场景命令
    /// </summary>
    /// <param name="level"></param>
    public void LoadScene(int level)
    {
        //派发场景退出事件
        SceneArgs _param = new SceneArgs();
        // The exit event goes out before LoadScene so the exit command can still find the current
        // scene's views.
        _param.SceneIndex = SceneManager.GetActiveScene().buildIndex;
        SendEvent(Consts.E_ExitScene, _param);

		//切换场景
        SceneManager.LoadScene(level);

        //当前应用程序状态切换到正在初始化
        ChangeState(GameState.Init);

    }

    /// <summary>
    /// 场景载入后
    /// </summary>
    /// <param name="level">Level.</param>
    void OnLevelWasLoaded(int level)
    {
        Debug.Log("======= OnLevelWasLoaded:" + level + "=======");

        SceneArgs _param = new SceneArgs();
        _param.SceneIndex = level;

        //发送场景进入事件
        SendEvent(Consts.E_EnterScene, _param);
    }

	void CheckTouchIntervalTime()
	{
		if (Input.touchCount <= 0 && !Input.anyKey)
		{
			touchTime += Time.deltaTime;
			// Idle means no touches and no key or mouse button held; after 30 idle seconds an
			// interstitial is shown and the timer restarts.
			if (touchTime >= 30)
			{
				Saver.ShowInterstitial("main");
				touchTime = 0;
			}
		}
		else 
		{
			touchTime = 0;
		}
	}

	public void TimeBack(string time)
	{
		
		// long.Parse throws on text that is not an integer.
		Timer.GameTime = long.Parse(time);
		Debug.Log("-----TimeBack  :" + time);
	}
}
