using UnityEngine;

/// <summary>
/// Plays the background music and the sound effects from Resources/Sound. Effects are switched by
/// "EFFECT_ISOPEN" (1, the default, is on).
/// </summary>
public class Sound : Singleton<Sound>
{
    private AudioSource m_bgSound;
    private AudioSource m_effectSound;

    protected override void Awake()
    {
        base.Awake();
        m_bgSound = gameObject.AddComponent<AudioSource>();
        m_bgSound.loop = true;
        m_effectSound = gameObject.AddComponent<AudioSource>();
    }

    public void PlayBg(string audioName)
    {
        m_bgSound.clip = Resources.Load<AudioClip>("Sound/" + audioName);
        m_bgSound.Play();
    }

    public void PlayEffect(string audioName)
    {
        if (PlayerPrefs.GetInt("EFFECT_ISOPEN", 1) != 1)
        {
            return;
        }
        m_effectSound.PlayOneShot(Resources.Load<AudioClip>("Sound/" + audioName));
    }

    public void SetEffect(int isOpen)
    {
        PlayerPrefs.SetInt("EFFECT_ISOPEN", isOpen);
    }
}
