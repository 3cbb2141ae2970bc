using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of every view: it names the events it hears in AttentionEvents, and MVC hands each of them
/// to HandleEvent.
/// </summary>
public abstract class View : MonoBehaviour
{
    public abstract string Name { get; }

    [HideInInspector]
    public List<string> AttentionEvents = new List<string>();

    public virtual void RegisterEvents()
    {
    }

    /// <summary>
    /// By default the view stops hearing every event it listed.
    /// </summary>
    public virtual void UnRegisterEvents()
    {
        AttentionEvents.Clear();
    }

    public abstract void HandleEvent(string eventName, object data);

    protected void SendEvent(string eventName, object data = null)
    {
        MVC.SendEvent(eventName, data);
    }

    protected T GetModel<T>() where T : Model
    {
        return MVC.GetModel<T>();
    }
}
