using UnityEngine;

public class PrefabManager
{
    public static GameObject New(string name)
    {
        return Object.Instantiate(Resources.Load<GameObject>("Prefabs/" + name));
    }
}
