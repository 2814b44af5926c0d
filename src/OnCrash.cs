using UnityEngine;

public class OnCrash : MonoBehaviour {
	public string messageTo;
	public string MessageWhat;

	void Start() {
		// Sends once at start and again on every trigger entry; the named target must exist and be
		// active.
		GameObject.Find(messageTo).SendMessage(MessageWhat);
	}
	
	void Update() {
	}

    void OnTriggerEnter(Collider collision) 
    {
		GameObject.Find(messageTo).SendMessage(MessageWhat);      
    }
}
