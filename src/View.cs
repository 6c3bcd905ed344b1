using UnityEngine;

/// <summary>
/// A view whose prefab is named after its class. T is the view itself.
/// </summary>
public class View<T> : BaseView where T : View<T>
{
    public static ViewInfo Info = new ViewInfo(typeof(T).Name);
    public static T Current;

    protected void Start()
    {
        Current = (T)this;
    }
}
