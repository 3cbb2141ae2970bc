using System;
using UnityEngine;

/// <summary>
/// Singleton entry point of the application that registers commands and sends events through MVC.
/// </summary>
public abstract class ApplicationBase<T> : Singleton<T> where T : MonoBehaviour
{
    protected void RegisterController(string eventName, Type controllerType)
    {
        MVC.RegisterController(eventName, controllerType);
    }

    public void SendEvent(string eventName, object data = null)
    {
        MVC.SendEvent(eventName, data);
    }
}
