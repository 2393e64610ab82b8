// Stand-ins for two CameraFilterPack image effects (a renderer's work): camera components whose one used member is enabled.
using UnityEngine;

public class CameraFilterPack_TV_Chromatical : MonoBehaviour
{
}

public class CameraFilterPack_Glow_Glow : MonoBehaviour
{
}
