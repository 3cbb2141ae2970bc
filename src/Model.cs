/// <summary>
/// Base for named models that raise events through the static MVC dispatcher.
/// </summary>
public abstract class Model
{
    public abstract string Name { get; }

    protected Model()
    {
    }

    protected void SendEvent(string eventName, object data = null)
    {
        MVC.SendEvent(eventName, data);
    }
}
