using UnityEngine;

/// <summary>
/// The catching mode's manager, held by RugbyGameManager; the mode has no game yet.
/// </summary>
public class CatchingManager : MonoBehaviour 
{
}
