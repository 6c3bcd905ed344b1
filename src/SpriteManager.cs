using UnityEngine;

public class SpriteManager
{
    public static Sprite Load(string path)
    {
        return Resources.Load<Sprite>(path);
    }
}
