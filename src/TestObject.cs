/*
 * Spins the object 3 degrees around Y each frame while gazed at, so the turning rate depends on
 * frame rate.
 */
using UnityEngine;

public class TestObject : MonoBehaviour, iGazeReceiver
{
    bool isGazingUpon;
    void Update()
    {
        if(isGazingUpon)
        {
            transform.Rotate(0, 3, 0);
        }
    }

    public void GazingUpon()
    {
        isGazingUpon = true;
    }

    public void NotGazingUpon()
    {
        isGazingUpon = false;
    }

   
}
