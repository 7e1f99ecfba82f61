/*
 * Rotates this object from the gyroscope when the device has one, otherwise from mouse drags with
 * an easing spin. With a gyroscope, Start tilts the parent 90 degrees about X once, and OnDestroy
 * turns the gyroscope off again.
 */
using UnityEngine;
using UnityEngine.UI;


public class SphereDemo : MonoBehaviour
{
    private float _spinX;
    private float _spinY;

    // Use this for initialization
    private void Start()
    {
        if (SystemInfo.supportsGyroscope)
        {
            Input.gyro.enabled = true;

            // if gyro is supported, ignore mouse-grab controls
            transform.parent.Rotate(new Vector3(90, 0, 0));
        }
    }

    void OnDestroy()
    {
        if (SystemInfo.supportsGyroscope)
        {
            Input.gyro.enabled = false;
        }
    }

    // Update is called once per frame
    private void Update()
    {
        if (SystemInfo.supportsGyroscope)
        {
            // Negating z and w converts the gyroscope attitude into Unity's left-handed
            // coordinates.
            transform.localRotation = new Quaternion(Input.gyro.attitude.x, Input.gyro.attitude.y, -Input.gyro.attitude.z, -Input.gyro.attitude.w);
        }
        else
        {
            if (Input.GetMouseButton(0))
            {
                // For example, a Mouse X of 1 at 60 fps gives 40 * -1 / 60 ≈ -0.67, which is
                // clamped to -0.5 and added to the spin.
                float xsp = 40 * -Input.GetAxis("Mouse X") * Time.deltaTime;
                float ysp = 40 * Input.GetAxis("Mouse Y") * Time.deltaTime;

                // clamp the values, because having them adjust the view too quickly is nauseating.
                xsp = Mathf.Clamp(xsp, -0.5f, 0.5f);
                ysp = Mathf.Clamp(ysp, -0.5f, 0.5f);

                _spinX += xsp;
                _spinY += ysp;
            }
        }

        // The spins keep rotating after release and decay toward 0 at 5 per second; in gyro mode
        // they stay 0, so this block is skipped.
        if (!Mathf.Approximately(_spinX, 0) ||!Mathf.Approximately(_spinY, 0))
        {
            transform.Rotate(Vector3.up, _spinX);
            transform.Rotate(Vector3.right, _spinY);

            _spinX = Mathf.MoveTowards(_spinX, 0, 5 * Time.deltaTime);
            _spinY = Mathf.MoveTowards(_spinY, 0, 5 * Time.deltaTime);
        }
    }
}
