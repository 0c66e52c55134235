/*
 * Scrolls the water's main texture sideways and its detail albedo map forward with elapsed time.
 */
using UnityEngine;

public class Ocean : MonoBehaviour {


    public MeshRenderer     water;

	void Update () {
        // At 50 seconds the offsets are 0.5 and 0.625; material gives this renderer its own copy.
        water.material.mainTextureOffset = new Vector2(Time.time / 100, 0);
        water.material.SetTextureOffset("_DetailAlbedoMap", new Vector2(0, Time.time / 80));
    }
}
