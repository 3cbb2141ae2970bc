/*
 * Holds the session's game state (score, coin balance, owned role count, playing flag and
 * finished-level count) and pushes changes outward. The Score and Coin setters raise update
 * events, and Coin also saves itself through Saver. Unlocking a role writes ownership through
 * Saver and raises EV_Unlock. Init loads the saved coins and resets the score; StartGame sets the
 * playing flag, and EndGame clears it, counts the finish, stores the high score and raises E_End.
 * Reading HaveEnoughCoin is itself a purchase attempt, because it spends CoinNeed whenever the
 * balance covers it.
 */
using UnityEngine;

//游戏数据模型
public class GameModel : Model
{
    private int m_score;    //当前选定关卡已得分数
    private int m_coin;//当前账号拥有金币数
    private int m_ownRolesNum;      //账号拥有皮囊数
    private bool  m_isPlaying = false;  //当前游戏是否正在游戏过程中
    /// <summary>
    /// Incremented by every EndGame call; its parity decides when the interstitial is shown.
    /// </summary>
    private int m_successNum;   
    /// <summary>
    /// Price of one role unlock charged by HaveEnoughCoin; it has no setter, so it stays 2000.
    /// </summary>
    private int m_coinNeed = 2000;

    public GameModel()
    {}

    public override string Name
    {
        get
        {
            return "M_GameModel";
        }
    }
    
    //已成功通关关卡数
    public int SuccessNum
    {
        get { return m_successNum; }
    }

    //更新得分
    public int Score     
    {   
        get
        { 
            return m_score; 
        }
        set
        { 
            m_score = value;
            ScoreArgs args = new ScoreArgs();
            // Reading Score here returns the value just stored, so the event carries the new
            // score.
            args.Score = Score;
            SendEvent("EV_UpdateScore", args);  
        }
    }

    //获得最高分数
    public int HiScore
    {
        get 
        {
            return Saver.GetHiScore();
        }
        set
        {
            // Only a higher value is written: with 120 stored, setting 90 changes nothing and
            // setting 150 saves 150.
            int t = Saver.GetHiScore();
            if (value > t)
            { 
                t = value;
                Saver.SetHiScore(t);
            }
        }
    }

    public int Coin
    {
        get{return m_coin;}
        set
        {
            m_coin = value;
            // Every assignment both persists the balance and broadcasts it as a plain int, which
            // the coin display casts back with (int).
            Saver.SetCoin(Coin);
            SendEvent("EV_UpdateCoin", Coin);
        }
    }

    public int CoinNeed
    {
        get {return m_coinNeed;}
    }

    public bool IsPlaying
    {
        set{m_isPlaying = value;}
        get{return m_isPlaying;}
    }

    //获得拥有皮囊数目
    public int OwnRoleNum
    {
        get
        {
            return m_ownRolesNum;
        }
        set
        {
            m_ownRolesNum = value;
            //如果皮囊数目大于等于总的皮囊数目
            if (OwnRoleNum >= Singleton<Game>.Instance.StaticData.PlayerInfo.Count)
            {
                Saver.SetOwnAllRole();
            }
        }
    }
    //解锁新的皮囊
    public int NewRole
    {
        set
        {
            // value is a position in StaticData.PlayerInfo, not a role id; the saved id comes from
            // that entry.
            PlayerInfo info = Singleton<Game>.Instance.StaticData.PlayerInfo[value];
            int id = info.id;
            string name = info.name;
            Saver.SetRoleOwn(id,name);
            Saver.SetRole(id);
            // Incremented through the setter so the all-roles-owned check runs.
            OwnRoleNum ++;
            UnlockArgs args = new UnlockArgs();
            args.id = id;
            SendEvent("EV_Unlock", args);
        }
    }


    public bool HaveEnoughCoin
    {
        get
        {
            // Coin 2500 with CoinNeed 2000 leaves 500, sends TotalCoins 500 and CoinChanged 2000,
            // and returns true; Coin 1500 only shows the tip and returns false.
            if(Coin >= CoinNeed)
            {
                // Goes through the Coin setter, which already saves and sends EV_UpdateCoin before
                // the role events below.
                Coin -= CoinNeed;
                ScoreArgs args = new ScoreArgs();
                args.TotalCoins = Coin;
                args.CoinChanged = CoinNeed;
                SendEvent("EV_UpdataRole", args);
                SendEvent("EV_UnlockGet", null);
                Saver.SetCoin(Coin);
                return true;
            }
            else
            {
                GetResAnimArgs get = new GetResAnimArgs();
                get.tipsInfo = "金币不足，请前往商店购买";
                SendEvent("E_TipsAnim",get);
                return false;
            }
        }
    }

    public void Init()
    {
        Score = 0;
        // Assigning through the setter writes the loaded balance back and broadcasts it, so the
        // coin display matches the save.
        Coin = Saver.GetCoin();
    }

    public void StartGame(int levelIndex)
    {

        m_isPlaying = true;
    }

    public void EndGame()
    {
        m_isPlaying = false;
        m_successNum ++;
        Saver.SetCoin(Coin);
        // The setter keeps the larger value, so HiScore read below may exceed this run's Score.
        HiScore = Score;
        ScoreArgs args = new ScoreArgs();
        args.Score = Score; 
        args.HiScore = HiScore; 
        args.TotalCoins = Coin;
        SendEvent("E_End", args);
        // The interstitial is shown on finishes 2, 4, 6 and so on.
        if(m_successNum % 2 == 0)
        {
            Debug.Log("game Lost 2");
            Saver.ShowInterstitial("end");
        }
    }

    public void ClearProgress()
    {
        m_isPlaying = false;
    }

}
