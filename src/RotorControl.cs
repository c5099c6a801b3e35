/*
 * Spins this object about local Y at 550 degrees a second while the UI slider reached through
 * GameManager exceeds 1, otherwise holds still.
 */
using UnityEngine;

public class RotorControl : MonoBehaviour
{
    public float speed;
    public GameManager manager;
    void Start()
    {
        manager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (manager.uiManager.slider.value>1)
        {
            speed = 550;
        }
        else
        {
            speed = 0;
        }
        transform.Rotate(0, speed * Time.deltaTime, 0);
    }
}
