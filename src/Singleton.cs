/*
 * Instance points at the most recently awakened T and is null until then. Overrides of Awake must
 * call base.Awake.
 */
using UnityEngine;

/// <summary>
/// 泛型单例，继承MonoBehaviour，自动成为单例
/// </summary>
public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T m_instance;

    public static T Instance { get { return m_instance; } }

    protected virtual void Awake()
    {
        m_instance = this as T;
    }
}
