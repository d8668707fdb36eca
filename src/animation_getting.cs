using UnityEngine;
using UnityEngine.UI;

public class animation_getting : MonoBehaviour
{
    public GameObject cam2;
    public GameObject canvass;
    public GameObject skip_button;
    private int tapCount = 1;
    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    public void Update()
    {

    }
    /// <summary>
    /// Turns on the second camera and the canvas, turns this object off, and hides the skip button
    /// so it can't be pressed again.
    /// </summary>
    public void call()
    {

            cam2.SetActive(true);
            this.gameObject.SetActive(false);
            canvass.SetActive(true);
            skip_button.SetActive(false);

    }
}
