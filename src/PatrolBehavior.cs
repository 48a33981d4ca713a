using UnityEngine;

/// <summary>
/// Patrol behaviour that FindTarget runs before the sniper takes over.
/// </summary>
public class PatrolBehavior : MonoBehaviour {
}
