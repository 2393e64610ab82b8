using System.Collections.Generic;
using SmartLocalization;
using UnityEngine;

public class LocTextScr : MonoBehaviour
{
    public string key = "";
    private TextMesh tm;
    private List<Delayed> queue = new List<Delayed>();

    private class Delayed
    {
        public string key;
        public float time;
        public int soundId;
    }

    private void Awake()
    {
        refresh();
    }

    void Update()
    {
        while (queue.Count > 0 && queue[0].time <= Time.time)
        {
            Delayed d = queue[0];
            queue.RemoveAt(0);
            show(d.key, d.soundId);
        }
    }

    // the text of new_key after delay seconds, with the sound sound_id when it shows
    public void setText(string new_key, float delay = 0, int sound_id = -1)
    {
        if (delay <= 0)
        {
            show(new_key, sound_id);
            return;
        }
        Delayed d = new Delayed { key = new_key, time = Time.time + delay, soundId = sound_id };
        queue.Insert(queue.FindLastIndex(q => q.time <= d.time) + 1, d);
    }

    private void show(string new_key, int sound_id)
    {
        key = new_key;
        refresh();
        if (sound_id >= 0)
        {
            SoundBarScr.instance.play(sound_id);
        }
    }

    public TextMesh getTM()
    {
        if (tm == null)
        {
            tm = GetComponent<TextMesh>();
        }
        return tm;
    }

    public void refresh()
    {
        if (key != "")
        {
            getTM().text = LanguageManager.Instance.GetTextValue(key);
        }
    }

    public void setSort(int order)
    {
        GetComponent<Renderer>().sortingOrder = order;
    }
}
