/*
 * Each frame, copies the pose of the device chosen by NoloVR_Manager.uiDeviceType onto this
 * object's local position and rotation, relative to its parent.
 */
using UnityEngine;

public class DordatorArmModelOffsets : MonoBehaviour {

    public Transform left;

    // Update is called once per frame
    void Update()
    {
        Nolo_Transform pose = NoloVR_Controller.GetDevice(NoloVR_Manager.uiDeviceType).GetPose();
        this.transform.localPosition = pose.pos;
        this.transform.localRotation =pose.rot;
    }
}
