using UnityEngine;

public class CollideableObject : MonoBehaviour
{
    private Transform transformPlayerCar;
    Collider m_Collider;

    public AudioSource mAudioSource;
    public UnityEngine.UI.Image healthbar;
    public GameObject text;

    void Start()
    {
        m_Collider = GetComponent<Collider>();
        transformPlayerCar = GameObject.Find("busHolder").transform.GetChild(TruckSwitchManager.SELECTED_TRUCK);


    }

    /// <summary>
    /// Failure is checked only on a physical collision once the bar is already empty, and only until
    /// the level has failed. The trigger hit that drains it does not fail the level by itself.
    /// </summary>
    void OnCollisionEnter()
    {
        
        if (healthbar.fillAmount <= 0 && !GameManager.instance.levelFailedMenu.activeSelf)
        {
            mAudioSource.Play();
            GameManager.instance.levelFailed();
            
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Handheld.Vibrate();
            text.SetActive(true);
            Debug.Log("hit");
            // Each entry of the player costs 0.3. From full that gives 0.7, 0.4, 0.1, then 0 after
            // clamping.
            healthbar.fillAmount -= 0.3f;
            SoundManager.instance.efxSource.Play();
        }

    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            text.SetActive(false);
        }
        Debug.Log("hit ext");
        SoundManager.instance.efxSource.Stop();
    }

}
