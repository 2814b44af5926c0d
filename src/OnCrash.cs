using UnityEngine;

public class OnCrash : MonoBehaviour {
	public string messageTo;
	public string MessageWhat;

	void Start() {
	}
	
	void Update() {
	}

    void OnTriggerEnter(Collider collision) 
    {
		// Sends on every trigger entry; the named target must exist and be active.
		GameObject.Find(messageTo).SendMessage(MessageWhat);      
    }
}
