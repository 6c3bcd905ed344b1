using UnityEngine;

public class Prop : MonoBehaviour
{
    /// <summary>
    /// Saves keep a prop's type as its integer value.
    /// </summary>
    public enum PropType
    {
    }

    public int X;
    public int Y;
    public PropType propType;
}
