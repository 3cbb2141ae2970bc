using System;

/// <summary>
/// Base of every command. MVC builds a new one for each event mapped to its type and calls Execute.
/// </summary>
public abstract class Controller
{
    public abstract void Execute(object data);

    protected void RegisterModel(Model model)
    {
        MVC.RegisterModel(model);
    }

    protected void RegisterView(View view)
    {
        MVC.RegisterView(view);
    }

    protected void RegisterController(string eventName, Type controllerType)
    {
        MVC.RegisterController(eventName, controllerType);
    }

    protected T GetModel<T>() where T : Model
    {
        return MVC.GetModel<T>();
    }
}
