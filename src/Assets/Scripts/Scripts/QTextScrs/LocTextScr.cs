/*
 * Shows a localized string on this object's TextMesh, looked up by key through LanguageManager.
 * setText either swaps the key at once or queues it together with its sound and lets Invoke call
 * showLater after the delay. showLater takes the key and the sound from the fronts of the two
 * queues.
 */
using System.Collections.Generic;
using SmartLocalization;
using UnityEngine;

public class LocTextScr : MonoBehaviour
{
    public string key = "";
    private TextMesh tm;
    private Queue<string> laterKeys = new Queue<string>();
    private Queue<int> laterSounds = new Queue<int>();

    private void Awake()
    {
        refresh();
    }

    // the text of new_key after delay seconds, with the sound sound_id when it shows
    public void setText(string new_key, float delay = 0, int sound_id = -1)
    {
        if (delay <= 0)
        {
            show(new_key, sound_id);
            return;
        }
        laterKeys.Enqueue(new_key);
        laterSounds.Enqueue(sound_id);
        Invoke("showLater", delay);
    }

    public void showLater()
    {
        show(laterKeys.Dequeue(), laterSounds.Dequeue());
    }

    private void show(string new_key, int sound_id)
    {
        key = new_key;
        refresh();
        // The default of -1 plays nothing; any id from 0 upward indexes SoundBarScr.sounds.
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
        // An empty key leaves the mesh text as it was.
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
