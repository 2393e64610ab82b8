using UnityEngine;

/// <summary>
/// Enables the referenced component. It is one-way: undo does nothing, and id is ignored.
/// </summary>
public class DSEnableScriptScr : DoSmthOnScr
{
    public Component script;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// script must be a MonoBehaviour, because the as-cast gives null for any other component.
    /// </summary>
    public override void doThis(int id)
    {
        (script as MonoBehaviour).enabled = true;
    }

    public override void undoThis(int id)
    {
        
    }
}
