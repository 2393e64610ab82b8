using UnityEngine;

public class part70ascr : partScr
{
    public GameObject[] toDis;
    public GameObject[] toEnab;
    public GameObject dark2;
    private void Awake()
    {
        partScr.instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // toDis is hidden before toEnab is shown, so an object in both lists ends active.
        for (int i = 0; i < toDis.Length; i++)
        {
            toDis[i].SetActive(false);
        }
        for (int i = 0; i < toEnab.Length; i++)
        {
            toEnab[i].SetActive(true);
        }
        HeroScr.instance.setType(3);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void goMenu()
    {
        StoryUIscr.instance.clkMenu(false);
    }
}
