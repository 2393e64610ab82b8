using UnityEngine;
using UnityEngine.SceneManagement;

public class portalToEndScr : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D collision) {
        // Fires for any collider. Levels below 20 become 70 before chapter3 loads; higher levels
        // are kept.
        if (MyConst.nowLevel < 20) MyConst.nowLevel = 70;
        SceneManager.LoadScene("chapter3");
    }

}
