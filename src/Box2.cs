using UnityEngine;
using UnityEngine.UI;

public class Box2 : MonoBehaviour
{
    public int X;
    public int Y;
    public int maxHP;
    public int hp;
    public Text numText;

    public void RefreshUI()
    {
        numText.text = hp.ToString();
    }
}
