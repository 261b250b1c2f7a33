/*
 * After Delay seconds, lowers the light's intensity by Down per second until it reaches 0,
 * clamping any overshoot to exactly 0.
 */
using UnityEngine;

public class csLightControl : MonoBehaviour {

    public Light _lihgt;
    public float Delay=0.5f;
    public float Down = 1;
    float _time;
    void Update()
    {
        _time += Time.deltaTime;
        if (_time > Delay)
        {
            if (_lihgt.intensity > 0)
            {
                _lihgt.intensity -= Time.deltaTime * Down;
            }

            if (_lihgt.intensity <= 0)
            {
                _lihgt.intensity = 0;
            }
        }
    }
}
