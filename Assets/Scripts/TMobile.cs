/*
 * A console that can be carried. SetToPlayer reparents it to the player's left hand bone at zero
 * offset and shows it, and LeaveMobile puts it back under the parent and world pose saved in
 * Start.
 */
using UnityEngine;

public class TMobile : TGenericConsole
{
  private Vector3 originalPosition;
  private Quaternion originalRotation;
  private Transform originalParent;

  public override void Start()
  {
    base.Start();
    originalPosition = transform.position;
    originalRotation = transform.rotation;
    originalParent = transform.parent;
  }

  public void SetToPlayer(PlayerStateManager m)
  {    
    transform.SetParent(m.gameObject.GetComponent<PlayerCustomizer>().smc.root.GetComponent<BipedBones>().handBoneL);
    transform.localPosition = Vector3.zero;
    transform.localRotation = Quaternion.identity;    
    gameObject.SetActive(true);
  }

  public void LeaveMobile()
  {
    if (gameObject == null)
      return;

      transform.SetParent(originalParent);

    // World position and rotation are set after reparenting, so the pose saved in Start is
    // restored whatever the parent's transform is.
    transform.position = originalPosition;
    transform.rotation = originalRotation;
  }
}
