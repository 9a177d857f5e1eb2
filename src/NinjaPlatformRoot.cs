using UnityEngine;

public class NinjaPlatformRoot : MonoBehaviour
{
    public GameObject RootedTo;

    // Update is called once per frame
    void Update()
    {
        if(RootedTo != null)
        {
            // Copies position only, every frame; a null RootedTo leaves it where it last was.
            transform.position = RootedTo.transform.position;
        }
    }
}
