/*
 * Starts the microphone through AndBri on Awake and calls doThis(0) on the door when the smoothed
 * amplitude exceeds 3. On destroy it stops the mic unless the door has already fired.
 */
using UnityEngine;

public class w49scr : MonoBehaviour
{
    public DoorScr ds;
    bool flag, flag2;
    float f;

    void Awake()
    {
        AndBri.instance.startMic();
    }

    void Update()
    {
        f = AndBri.instance.getAmplitudeEMA();
        if (f > 3)
        {
            AndBri.instance.stopMic();
            ds.doThis(0);
            flag = true;
        }
    }

    void OnDestroy()
    {
        if (!flag)
            AndBri.instance.stopMic();
    }
}
