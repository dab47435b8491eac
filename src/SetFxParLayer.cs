using UnityEngine;

public class SetFxParLayer : MonoBehaviour {
    public string LayerName = "ThirdPanelItem";
    public int SortOrder;
	// Use this for initialization
	void Start () {
        // Requires a legacy ParticleRenderer on this object. Applied once at Start.
        GetComponent<ParticleRenderer>().sortingLayerName = LayerName;
        GetComponent<ParticleRenderer>().sortingOrder = SortOrder;
	}

    // Update is called once per frame
    void Update()
    {

    }
}
