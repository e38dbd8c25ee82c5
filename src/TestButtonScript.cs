using UnityEngine;

/// <summary>
/// Its methods do nothing, so clicking this button has no effect.
/// </summary>
public class TestButtonScript : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnClick()
    {
        
    }
}
