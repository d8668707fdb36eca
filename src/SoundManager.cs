using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance = null;

    /// <summary>
    /// The effects source that the obstacles play and stop, and that the game stops on every menu.
    /// </summary>
    public AudioSource efxSource;

    void Awake()
    {
        instance = this;
    }
}
