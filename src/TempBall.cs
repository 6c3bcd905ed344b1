/*
 * Holds a 2D rigidbody and a colour image; its lifecycle methods are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class TempBall : MonoBehaviour
{
    public Rigidbody2D rb2D;
    public Image colorImage;

    void Awake()
    {

    }

    private void Start()
    {


    }

    private void Update()
    {

    }



}
