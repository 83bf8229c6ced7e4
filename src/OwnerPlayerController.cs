using UnityEngine;

/// <summary>
/// The player that this device controls, as PlayerSpawner spawned it; it carries a MaterialManager.
/// </summary>
public class OwnerPlayerController : MonoBehaviour
{
}
