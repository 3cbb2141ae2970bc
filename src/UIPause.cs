/*
 * Pause panel that opens and closes itself on each E_Pause event and lets the player switch sound
 * effects on or off. The resume button only sends E_Pause, so both opening and closing go through
 * HandleEvent. The sound button and Show read the same EFFECT_ISOPEN preference, which defaults to
 * 1 (on), to pick between the sound and closeSound sprites.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIPause : View {

    public GameObject but_sound;

    public void OnClickResume() {
        SendEvent(Consts.E_Pause);
    }

    public void OnClickSound() {
        Singleton<Sound>.Instance.PlayEffect("button");
        // The flag is read before SetEffect changes it, so this branch runs when effects were on:
        // they are turned off and the button switches to closeSound.
        if (PlayerPrefs.GetInt("EFFECT_ISOPEN",1)==1) {
            Singleton<Sound>.Instance.SetEffect(0);
            but_sound.GetComponent<Image>().overrideSprite = (Resources.Load("Texture/closeSound",typeof(Sprite))) as Sprite;
            but_sound.transform.DOScale(1, 0f);
        }else{
            Singleton<Sound>.Instance.SetEffect(1);
            but_sound.GetComponent<Image>().overrideSprite = (Resources.Load("Texture/sound", typeof(Sprite))) as Sprite;
            but_sound.transform.DOScale(1, 0f);
        };
    }
    public override string Name {
        get {
            return "V_UIPause";
        }
    }
    public void Show() {
        gameObject.SetActive(true);
        // A timeScale of 0 freezes scaled game time while the panel is open; Hide sets it back to
        // 1.
        Time.timeScale=0;
        if (PlayerPrefs.GetInt("EFFECT_ISOPEN",1)==1) {
            but_sound.GetComponent<Image>().overrideSprite = (Resources.Load("Texture/sound",typeof(Sprite))) as Sprite;
            but_sound.transform.DOScale(1, 0f);
        }else {
            but_sound.GetComponent<Image>().overrideSprite =  (Resources.Load("Texture/closeSound", typeof(Sprite))) as Sprite;
            but_sound.transform.DOScale(1, 0f);
        };
    }
    public void Hide() {
        gameObject.SetActive(false);
        Time.timeScale=1;
    }
    public override void RegisterEvents() {
        AttentionEvents.Add(Consts.E_Pause);
    }
    public override void UnRegisterEvents() {
        AttentionEvents.Remove(Consts.E_Pause);
    }
    public override void HandleEvent(string eventName, object data) {
        switch (eventName) {
            case Consts.E_Pause:
                if (gameObject.activeSelf) {
                    Hide();
                } else {
                    Show();
                }
                break;
        }
    }
}
