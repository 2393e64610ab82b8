/*
 * Runs in the editor too: ticking Do clones the first child ii times under this object, each 1/ii
 * wide and placed side by side centred on zero, then clears Do. For example, ii 7 places centres
 * from -3/7 to 3/7.
 */
using UnityEngine;

[ExecuteInEditMode]
public class RamkaPrepade00Scr : MonoBehaviour {

    GameObject go;
    public bool Do;
    public float ii = 7;

    void Awake() {
        
    }
	
	void Update () {
		if(Do) {
            DoMyWork();
            Do = false;
        }
	}

    void DoMyWork() {
        go = transform.GetChild(0).gameObject;
        float size = 1 / ii;
        for(int i = 0; i < ii; i++) {
            GameObject temp = Instantiate(go, transform);
            temp.transform.localScale = new Vector3(size, 1, 1);
            temp.transform.localPosition = new Vector3(size/2 - size*ii/2 + size * i, 0, 0);
        }
    }
}
