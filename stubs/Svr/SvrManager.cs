// Stand-in for the VR renderer's SvrManager: one instance whose session ends on OnDestroy.
using UnityEngine;

public class SvrManager : MonoBehaviour
{
    public static SvrManager Instance;

    public bool sessionEnded;

    private void Awake()
    {
        Instance = this;
    }

    public void OnDestroy()
    {
        sessionEnded = true;
        Debug.Log("SvrManager: VR session ended");
    }
}
