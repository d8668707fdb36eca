using UnityEngine;

public class DestinationManager : MonoBehaviour
{

    private GameManager mGameManager;

    private Rigidbody playerRigidbody;
    public GameObject fireWorks;
    public GameObject carCamra;
    public GameObject DestinationCamra;
    public string Tag;

    /// <summary>
    /// The fireworks and the destination camera start hidden, so they only appear after the tagged
    /// object enters the trigger.
    /// </summary>
    private void Awake()
    {
        fireWorks.SetActive(false);
        DestinationCamra.SetActive(false);
    }
    // Use this for initialization
    void Start()
    {
        mGameManager = FindObjectOfType<GameManager>();
    }

    /// <summary>
    /// A solid collision with the tagged object completes the level at once, with no fireworks and
    /// no delay.
    /// </summary>
    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.CompareTag(Tag))
        {
            Debug.Log("inside the CollsionEnter" + col.gameObject.name);
            mGameManager.levelComplete();
        }
        else
        {
            return;
        }
    }

    private void gameComplete()
    {
        mGameManager.levelComplete();
    }

    private void showFireWorks()
    {
        DestinationCamra.SetActive(true);
        carCamra.SetActive(false);
        fireWorks.SetActive(true);
        mGameManager.playLevelCompleteSounds();
    }

    private void stopTheTruck()
    {
        playerRigidbody.isKinematic = true;
    }
    /// <summary>
    /// On the trigger, fireworks show at once, the rigidbody freezes after 1 s, and the level
    /// completes after 7 s so the celebration plays before the menu. Only the first entry counts:
    /// the fireworks stay on from then.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.CompareTag(Tag) && !fireWorks.activeSelf)
        {
            Debug.Log("inside the triggerEnter" + col.gameObject.name);
            showFireWorks();
            // The rigidbody is stored in a field because stopTheTruck is invoked by name later and
            // takes no argument.
            playerRigidbody = col.gameObject.transform.GetComponent<Rigidbody>();
            Invoke("stopTheTruck", 1f);
            Invoke("gameComplete", 7f);
        }
        else
        {
            return;
        }
    }
}
