/*
 * Copies the CameraMove object's world position each LateUpdate, but not its rotation.
 */
using UnityEngine;

public class CameraWorldAdjust : MonoBehaviour
{
    public CameraMove camMove;
    private void LateUpdate()
    {
        transform.position = camMove.transform.position;
    }
}
