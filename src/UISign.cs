/*
 * Shows a daily sign-in panel that E_Sign toggles. Show animates the slots in, and LoadingSign
 * marks the slots before the saved day count as claimed and enables the get button for the current
 * slot only when Saver says a sign-in is due. GetSignOk pays coins by day, marks the slot,
 * advances the count in Saver and clears the due flag. When ES_HasSignVideo arrives, the button
 * opens a video panel instead, and ES_SignVideoBack pays the doubled reward. Update keeps the
 * timer text and the button in line with the due flag each frame.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
public class UISign : View
{
    public GameObject box;
    public GameObject[] img_Signs;
    public GameObject[] img_SignsOk;
    public Button btn_get;
    /// <summary>
    /// Next refresh time in GameTime units, read by LoadingSign and used by Update for the
    /// countdown text.
    /// </summary>
    long nextUpdateTime;
    /// <summary>
    /// Number of days already claimed, which is also the index of the slot to claim next.
    /// </summary>
    int m_day;
    public GameObject showVideoPlaneMask;
    public GameObject img_videoPlane;
    public Text txt_timer;
    public Color m_colMask;

    public void DoubleGetSign()
    {
        showVideoPlaneMask.SetActive(false);
        // The doubled reward is paid later, when ES_SignVideoBack arrives.
        Saver.ShowVideo("signin");
    }
    public void OnClickBack()
    {
        // Raising E_Sign while the panel is open makes HandleEvent hide it.
        SendEvent(Consts.E_Sign);
    }

    private void ShowVideoPlane()
    {
        showVideoPlaneMask.SetActive(true);
        // Scale is reset to one so From() pops the panel from zero to full size even after
        // CloseVideoPlane shrank it.
        img_videoPlane.transform.localScale = Vector3.one;
        img_videoPlane.transform.DOScale(Vector2.zero, 0.4f).From().SetEase(Ease.OutBack);
    }

    public void CloseVideoPlane()
    {
        showVideoPlaneMask.SetActive(false);
        img_videoPlane.transform.DOScale(Vector2.zero, 0.2f);
    }

    public override string Name
    {
        get { return Consts.V_UISign; }
    }

    void LoadingSign()
    {
        nextUpdateTime = long.Parse(Saver.GetUpdateTime());
        btn_get.GetComponent<Image>().color = Color.gray;
        // Listeners are cleared first so repeated loads do not stack claim handlers;
        // ES_HasSignVideo may later swap this one for the video panel.
        btn_get.onClick.RemoveAllListeners();
        btn_get.onClick.AddListener(() =>
        {
            GetSignOk(1);
        });
        btn_get.enabled = false;
        m_day = Saver.GetSignIn();

        for (int i = 0; i < img_Signs.Length; i++)
        {
            // Slots from m_day onward show as unclaimed and earlier ones as claimed; with m_day 2,
            // slots 0 and 1 show as done and slot 2 can be claimed if due.
            if (m_day <= i)
            {
                img_SignsOk[i].SetActive(false);
                img_Signs[i].GetComponent<Image>().color = Color.white;
                if (m_day == i && Saver.GetSignIsTime())
                {
                    // Ad availability is checked only when a claim is actually possible.
                    Saver.CheckHasAwardAds("signin");
                    img_Signs[i].GetComponent<Image>().color = Color.white;
                    btn_get.GetComponent<Image>().color = Color.white;
                    btn_get.enabled = true;
                }
            }
            else
            {
                img_Signs[i].GetComponent<Image>().color = Color.gray;
                img_SignsOk[i].SetActive(true);

            }
        }
    }

    public void GetSignOk(int count)
    {
        // m_day counts claimed days, so the one-based day being claimed is one more; count is 1
        // for a normal claim and 2 after the video, so day 3 with the video pays 600, and a day
        // outside 1 to 7 pays 0.
        int day = m_day + 1;
        int coins = 0;
        switch (day)
        {
            case 1:
            case 2:
                coins = 100 * count;
                break;
            case 3:
                coins = 300 * count;
                break;
            case 4:
            case 5:
            case 6:
                coins = 200 * count;
                break;
            case 7:
                coins = 500 * count;
                break;
        }

        SendEvent(Consts.E_GoldFly, coins);
        Singleton<Utilities>.Instance.UptateCoin(coins);

        // The slot at the old m_day is marked before m_day is advanced and saved.
        img_Signs[m_day].GetComponent<Image>().color = Color.gray;
        img_SignsOk[m_day].SetActive(true);
        btn_get.GetComponent<Image>().color = Color.gray;
        btn_get.enabled = false;
        m_day++;
        Saver.SetSignIn(m_day);
        // Clearing the due flag stops Update from re-enabling the button.
        Saver.SetSignIsTime(0);
    }

    void Show()
    {
        for (int i = 0; i < box.transform.childCount; i++)
        {
            // Scales are reset to one so the From() tweens end at full size even after Hide left
            // them at zero.
            box.transform.GetChild(i).localScale = Vector2.one;
        }

        btn_get.transform.localScale = Vector2.one;
        gameObject.SetActive(true);
        for (int i = 0; i < box.transform.childCount; i++)
        {
            // Each child starts 0.05 s after the one before, and the button follows at 0.5 s.
            box.transform.GetChild(i).DOScale(new Vector2(0, 0), 0.4f).From().SetEase(Ease.OutBack).SetDelay(0.050f * i);
        }
        btn_get.transform.DOScale(new Vector2(0, 0), 0.4f).From().SetEase(Ease.OutBack).SetDelay(0.5f);
        // Runs after the tweens start, and resets the button's handler, colors and enabled state
        // each time the panel opens.
        LoadingSign();
    }

    void Hide()
    {
        float totalTime = 0;
        for (int i = 0; i < box.transform.childCount; i++)
        {
            // The stagger grows with the index; the hide coroutine waits for the last child's
            // delay plus its 0.3 s tween, and at least for the button's 0.6 s.
            float dur = 0.02f * i;
            totalTime = dur + 0.3f;
            box.transform.GetChild(i).DOScale(new Vector2(0, 0), 0.3f).SetEase(Ease.InBack).SetDelay(dur);
        }

        btn_get.transform.DOScale(new Vector2(0, 0), 0.3f).SetEase(Ease.InBack).SetDelay(0.3f);
        // With five children the last delay is 0.08 s, giving 0.38 s, so the wait is 0.6 s.
        StartCoroutine(IEEndHide(Mathf.Max(totalTime, 0.6f)));
    }

    IEnumerator IEEndHide(float dur)
    {
        yield return new WaitForSeconds(dur);
        gameObject.SetActive(false);
    }

    void Update()
    {
        // Runs each frame while the panel is active, so once Saver reports a due sign-in the
        // button turns white and enabled even if LoadingSign had disabled it.
        if (Saver.GetSignIsTime())
        {
            txt_timer.text = "当前可以领取";
            btn_get.GetComponent<Image>().color = Color.white;
            btn_get.enabled = true;
        }
        else
        {
            // The wait shown is nextUpdateTime minus the current GameTime, formatted by
            // Saver.TimeCycle.
            string cycle = Saver.TimeCycle(nextUpdateTime - Singleton<Game>.Instance.Timer.GameTime);
            txt_timer.text = "下一次领取：" + cycle;
        }
    }


    public override void UnRegisterEvents()
    {
        AttentionEvents.Remove(Consts.E_Sign);
        AttentionEvents.Remove(Consts.E_End);
        AttentionEvents.Remove(Consts.ES_HasSignVideo);
        AttentionEvents.Remove(Consts.ES_SignVideoBack);
    }
    public override void RegisterEvents()
    {
        AttentionEvents.Add(Consts.E_Sign);
        AttentionEvents.Add(Consts.E_End);
        AttentionEvents.Add(Consts.ES_HasSignVideo);
        AttentionEvents.Add(Consts.ES_SignVideoBack);
    }

    public override void HandleEvent(string eventName, object data)
    {
        switch (eventName)
        {
            case Consts.E_Sign:
                if (gameObject.activeSelf)
                    Hide();
                else
                    Show();
                break;
            case Consts.ES_HasSignVideo:
                Debug.Log("-----------------ES_Has SIGNIN Video   ");
                // Replaces the single-claim handler so the get button opens the video panel
                // instead.
                btn_get.onClick.RemoveAllListeners();
                btn_get.onClick.AddListener(() =>
                {
                    ShowVideoPlane();
                });
                break;
            case Consts.ES_SignVideoBack:
                Debug.Log("-----------------Sign VideoBack   ");
                // The video reward pays the same day's amount doubled.
                GetSignOk(2);
                break;
        }
    }

}
