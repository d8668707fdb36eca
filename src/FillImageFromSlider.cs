using UnityEngine;
using UnityEngine.UI;

public class FillImageFromSlider : MonoBehaviour
{

    public Slider slider;
    private Image image;

    // Use this for initialization
    void Awake()
    {

        image = GetComponent<Image>();

    }

    // Update is called once per frame
    void Update()
    {
        // Copied each frame. fillAmount is clamped to 0..1 whatever the slider range.
        image.fillAmount = slider.value;

    }
}
