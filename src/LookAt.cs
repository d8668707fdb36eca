using UnityEngine;


public class LookAt : MonoBehaviour
{
    public Transform m_target;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // With no target, the current rotation is simply kept.
        if (m_target == null)
        {
            return;
        }
        transform.LookAt(m_target);
    }

    public void SetTarget(Transform target)
    {
        m_target = target;
    }
}
