/*
 * A singleton clock. A coroutine started in Awake adds one to GameTime each second. When GameTime
 * reaches the stored refresh time, the coroutine clears daily counters in Saver and PlayerPrefs
 * and moves the refresh time forward by whole days. On resume, the clock is reloaded from Saver.
 * On Android with a network connection, Saver.GetTime is called instead.
 */
using System.Collections;
using UnityEngine;
public class Timer : Singleton<Timer>
{
    private long m_GameTime;
    private long nextUpdateTime ;
    public long GameTime
    {
        get { return m_GameTime; }
        set { m_GameTime = value; }
    }


    protected override void Awake()
    {
        base.Awake();
        // long.Parse throws if the stored text is not a whole number.
        nextUpdateTime = long.Parse(Saver.GetUpdateTime());
        StartCoroutine(RegisterTime());
    }
    
    IEnumerator RegisterTime()
    {
        while (true)
        {
            m_GameTime++;
            if (m_GameTime>=nextUpdateTime)     //当前时间大于隔天时间
            {
                long time = m_GameTime- nextUpdateTime;//time-当前时间和预设刷新时间差值
                // This counts full days overdue, so the new refresh time lands after the current
                // time. For example, 90000 seconds late gives day 1, and 172800 is added.
                long day = time / (24*60*60);
                if (Saver.GetSignIn() >= 7)     //重置7天签到计数
                {
                    Saver.SetSignIn(0);
                }
                
                Saver.SetSignIsTime(3);         //重置当天签到

                PlayerPrefs.SetInt("GetGiftNum", 0);    //重置今日礼盒领取数
                PlayerPrefs.SetInt("GetVideoNum", 0);   //重置今日视频广告领钻数
                
                Saver.SetFirstShare(0);
                // The gift time is set 60 seconds past the current clock.
                Saver.SetGiftTime((int)m_GameTime+60);
                nextUpdateTime += (24*60*60) * (day+1); //存储下一次刷新时间

                Saver.SetUpdateTime(nextUpdateTime.ToString());
            }
            
            // WaitForSeconds uses scaled time, so GameTime depends on timeScale and is resynced
            // after a pause.
            yield return new WaitForSeconds(1f);
        }
    }
    
    /*游戏返回重置游戏时间 */
    void OnApplicationPause(bool focus)
    {
        // The argument is true when the app pauses, so this branch runs on leaving and the else
        // branch on returning.
        if (focus)
        {
            Debug.Log("离开游戏   :"+ m_GameTime);
        }
        else
        {
            Debug.Log("进入游戏   :"+ m_GameTime);
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                Debug.Log("没有网络  :");
                m_GameTime = Saver.GetNowTime(); 
            }
            else
            {
                Debug.Log("有网络  :");
                if (Application.platform == RuntimePlatform.Android)
                {
                    Saver.GetTime();
                }
                else
                {
                    m_GameTime = Saver.GetNowTime();  
                }
            }
        }
    }
}
