using UnityEngine;

public class TargetCollector : MonoBehaviour
{
    public GameManager manager;
    void Start()
    {
        manager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    // A target of the level is collected: it hides and counts off; the last one completes the level.
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == manager.ringTag)
        {
            other.gameObject.SetActive(false);
            manager.TargetCount--;
            if (manager.TargetCount == 0)
            {
                manager.uiManager.ShowLevelComplete();
            }
        }
    }
}
