/*
 * Exposes key bone references of a character rig and prepares its child colliders for interaction.
 * AddColliders gathers the child colliders and, for every non-capsule one, makes sure TPlayer,
 * WallShooter and OutlineObject components exist and point them at the parent PlayerStateManager.
 * GetBones builds a name-to-transform lookup of the hierarchy.
 */
using System.Collections.Generic;
using UnityEngine;

public class BipedBones : MonoBehaviour
{
    public Transform eyeBone;

    public Transform padBone;

    // gameobject of the book's first bone
    public Transform bookBone;
    public Transform handBoneL;
    public Transform handBoneR;
    public Transform headBone;

    private List<Collider> colliders;

    public Collider[] AddColliders(bool isMainChar = false)
    {
        colliders = new List<Collider>();

        // GetComponentsInChildren includes this object itself and skips inactive children.
        foreach (Collider c in gameObject.GetComponentsInChildren(typeof(Collider)))
        {
            colliders.Add(c);

            // Capsule colliders are still returned in the array but receive no added components.
            if (c is CapsuleCollider) continue;

            // Reuses a component already present, so calling AddColliders again does not stack
            // duplicates.
            TPlayer tr = c.gameObject.GetComponent<TPlayer>() == null ? c.gameObject.AddComponent<TPlayer>() : c.gameObject.GetComponent<TPlayer>();
            WallShooter ws = c.gameObject.GetComponent<WallShooter>() == null ? c.gameObject.AddComponent<WallShooter>() : c.gameObject.GetComponent<WallShooter>();

            PlayerStateManager psm = gameObject.GetComponentInParent<PlayerStateManager>();

            if (psm.youtuber != null) {
                tr.literalName = psm.youtuber.name;
            }

            // sets of the outline
            
            OutlineObject outObject = (c.gameObject.GetComponent<OutlineObject>() == null) ? c.gameObject.AddComponent<OutlineObject>() : c.gameObject.GetComponent<OutlineObject>();
            outObject.player = psm;
            outObject.isPlayer = true;
            outObject.GrabPlayerRenderers();

            tr.targetPlayer = psm;
            tr.trStart = psm.transform;
        }

        return colliders.ToArray();
    }

    public Dictionary<string, Transform> GetBones()
    {
        Dictionary<string, Transform> output = new Dictionary<string, Transform>();

        Transform[] bones = gameObject.GetComponentsInChildren<Transform>();

        foreach (var bone in bones)
        {
            // Bones with repeated names keep the first transform found in hierarchy order; later
            // ones are dropped.
            if (!output.ContainsKey(bone.name))
                output.Add(bone.name, bone);
        }

        return output;
    }
}
