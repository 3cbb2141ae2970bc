/*
 * A static registry and dispatcher. Models and views are stored by name, and event names map to
 * controller types. SendEvent first runs a new controller for the event, if one is mapped. It then
 * passes the event to every registered view whose AttentionEvents contains it.
 */
using System;
using System.Collections.Generic;

public static class MVC
{
    public static Dictionary<string, Model> Models = new Dictionary<string, Model>();
    public static Dictionary<string, View> Views = new Dictionary<string, View>();
    public static Dictionary<string, Type> CommandMap = new Dictionary<string, Type>();

    public static void RegisterModel(Model model)
    {
        // A model registered under an existing name replaces the earlier one.
        Models[model.Name] = model;
    }

    public static void RegisterView(View view)
    {
        // An earlier view with the same name is dropped before the new view registers its events.
        if (Views.ContainsKey(view.Name))
        {
            Views.Remove(view.Name);
        }

        view.RegisterEvents();
        Views[view.Name] = view;
    }

    public static void RegisterController(string eventName, Type controllerType)
    {
        CommandMap[eventName] = controllerType;
    }

    /// <summary>
    /// Scans all models and returns the first one of type T, in dictionary enumeration order.
    /// Returns null if none matches.
    /// </summary>
    public static T GetModel<T>() where T : Model
    {
        foreach (var model in Models.Values)
        {
            if (model is T)
            {
                return (T) model;
            }
        }

        return null;
    }

    public static T GetView<T>() where T : View
    {
        foreach (var view in Views.Values)
        {
            if (view is T)
            {
                return (T) view;
            }
        }

        return null;
    }

    public static void SendEvent(string eventName, object data = null)
    {
        //Controller
        if (CommandMap.ContainsKey(eventName))
        {
            var controllerType = CommandMap[eventName];
            // Each event gets a fresh controller built with the parameterless constructor. The
            // mapped type must derive from Controller for the cast to produce an instance.
            var controller = Activator.CreateInstance(controllerType) as Controller;
            controller.Execute(data);
        }

        //Views
        foreach (var view in Views.Values)
        {
            if (view.AttentionEvents.Contains(eventName))
            {
                view.HandleEvent(eventName, data);
            }
        }
    }
}
