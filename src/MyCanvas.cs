/*
 * Keeps the navigation stack of screen views. History holds the ViewInfo of each entered view and
 * Views holds the live BaseView objects, and both are read with index 0 as the top. IntoView
 * destroys the current view's object and builds the new one through ViewInfo.GetInstance. Going
 * back pops History and Views entries in pairs and rebuilds the view on top from History when its
 * object is gone. debug copies the state into inspector fields one frame later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Each Push and Pop shifts every element, because index 0 is the top. Calling Peek or Pop on an
/// empty list throws ArgumentOutOfRangeException.
/// </summary>
public class StackList<T> : List<T>
{
    public void Push(T obj)
    {
        Insert(0, obj);
    }

    public T Peek()
    {
        return this[0];
    }

    public T Pop()
    {
        T o = this[0];
        RemoveAt(0);
        return o;
    }
}

public class MyCanvas : MonoBehaviour
{

    public static MyCanvas Main;

    public float ScaleX
    {
        get { return transform.lossyScale.x; }
    }

    public float ScaleY
    {
        get { return transform.lossyScale.y; }
    }

    public StackList<ViewInfo> History = new StackList<ViewInfo>();
    public StackList<BaseView> Views = new StackList<BaseView>();
    public string debugCurrent;
    public List<string> debugHistory;

    void Awake()
    {
        Main = this;
        Application.targetFrameRate = 60;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // The Add here is matched by the Sub in Start, 0.1 seconds after the main menu is entered.
        ProtectImage.Add(false);
    }

    IEnumerator Start()
    {
        IntoView(View<MainMenuView>.Info);
        yield return new WaitForSeconds(0.1f);
        ProtectImage.Sub();
        TJGA.Event("JRYX");
    }

    public string CurrentViewName
    {
        get
        {
            if (Views.Count > 0 && Views.Peek() != null)
            {
                return Views.Peek().name;
            }
            else
            {
                return string.Empty;
            }
        }
    }

    public BaseView CurrentView
    {
        get
        {
            if (Views.Count > 0 && Views.Peek() != null)
            {
                return Views.Peek();
            }
            else
            {
                return null;
            }
        }
    }

    public void RefreshCurrentView()
    {
        // Peek throws if History is empty. The top pair is popped and the same view is rebuilt
        // from its info.
        ViewInfo info = History.Peek();
        RemoveCurrentView();
        info.GetInstance();
        debug();
    }

    public void CloseCurrentView()
    {
        if (Views.Count > 0 && Views.Peek() != null)
        {
            // Destroys only the object and leaves both entries, so the top of Views reads as null
            // until ReturnLastView or RefreshCurrentView rebuilds it from History.
            DestroyImmediate(Views.Peek().gameObject);
        }
        debug();
    }

    public void RemoveCurrentView()
    {
        if (Views.Count > 0)
        {
            BaseView view = Views.Pop();
            if (view != null)
            {
                DestroyImmediate(view.gameObject);
            }
            // Both entries are popped even when the view is already destroyed, keeping the lists
            // aligned.
            History.Pop();
        }
        debug();
    }

    public void ReturnLastView(int step = 1)
    {
        for (int i = 0; i < step; i++)
        {
            RemoveCurrentView();
        }
        // Peek throws if every view was popped. A null top is a view that CloseCurrentView
        // destroyed when a newer one was entered, so it is rebuilt.
        if (Views.Peek() == null)
        {
            RefreshCurrentView();
        }
        debug();
    }

    public void IntoView(ViewInfo info)
    {
        CloseCurrentView();
        info.GetInstance();
        debug();
    }

    public void ReturnRoot()
    {
        // The pairs are popped until one entry remains, and the root is then rebuilt so it is live
        // again.
        while (History.Count > 1)
        {
            RemoveCurrentView();
        }
        RefreshCurrentView();
    }

    public void ReturnTo(ViewInfo info)
    {
        // The index equals the number of entries above info. For example, index 2 goes back two
        // steps. At index 0 the view is already on top and is rebuilt only if destroyed.
        for (int i = 0; i < History.Count; i++)
        {
            if (History[i] == info)
            {
                ReturnLastView(i);
                break;
            }
        }
    }

    public void debug()
    {
        StartCoroutine(waitRefresh());
    }

    private IEnumerator waitRefresh()
    {
        // Waits one frame before copying the current view name and the History paths.
        yield return 1;
        debugCurrent = CurrentViewName;
        debugHistory = new List<string>();
        foreach (ViewInfo item in History)
        {
            debugHistory.Add(item.Path);
        }
    }
}
