// Stand-in for the radar script RadarSystem: a plain MonoBehaviour that PlayerFire turns on and off.
public class RadarSystem : UnityEngine.MonoBehaviour {
}
