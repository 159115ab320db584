// Stand-in for the FxPro camera image effect (outside code, not rebuilt): a plain stand-in. No
// image is rendered, and the game only holds a reference to it.
using UnityEngine;

public class FxPro : MonoBehaviour
{
}
