using UnityEngine;

public class ArchiveFlag : MonoBehaviour
{
    public int Y;
}
