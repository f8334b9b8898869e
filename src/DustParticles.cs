using UnityEngine;

public class DustParticles : MonoBehaviour {

    public GameObject Dust;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Checked every frame so the dust object follows the shared flag.
        if (Constants.Dust)
        {
            Dust.SetActive(true);
        }
        if(!Constants.Dust)
        {
            Dust.SetActive(false);
        }
    }
}
