using UnityEngine;

public class geting_collider : MonoBehaviour
{

    public int i;

    // Update is called once per frame
    void Update()
    {
        // This runs every frame. Once the current level is 9, the mesh collider is turned off and
        // nothing here turns it back on.
        i = PlayerPositionManager.currentLevel;
        if (i == 9)
        {
            this.gameObject.GetComponent<MeshCollider>().enabled = false;
        }
    }
}
