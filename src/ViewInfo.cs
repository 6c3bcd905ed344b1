using UnityEngine;

public class ViewInfo
{
    public string Path;

    public ViewInfo(string path)
    {
        Path = path;
    }

    /// <summary>
    /// Makes the view under MyCanvas.Main and pushes it with this info, keeping History and Views in
    /// step.
    /// </summary>
    public BaseView GetInstance()
    {
        BaseView view = PrefabManager.New(Path).GetComponent<BaseView>();
        view.transform.SetParent(MyCanvas.Main.transform, false);
        MyCanvas.Main.History.Push(this);
        MyCanvas.Main.Views.Push(view);
        return view;
    }
}
