/*
 * At Start, schedules one switchGo call per entry in times. Each call flips the active state of
 * the next entry in gos.
 */
using System.Collections.Generic;
using UnityEngine;

public class SetGameObjectByTimerScr : MonoBehaviour
{
    public List<GameObject> gos;
    public List<float> times;
    private int ii;

    private void Start()
    {
        for(int i = 0; i < times.Count; i++)
        {
            Invoke("switchGo", times[i]);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void switchGo()
    {
        // ii advances once per call, so the k-th call to fire handles gos[k], whichever delay
        // fired it. A null entry is skipped but still uses up its turn.
        if (gos[ii] == null)
        {
            ii++;
            return;
        }
        gos[ii].SetActive(!gos[ii].activeSelf);
        ii++;
    }
}
