using UnityEngine;

public class TJComponent : MonoBehaviour {
}
