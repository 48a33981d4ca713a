// Stand-in for the joystick movement script FirstPersonControl: a plain MonoBehaviour that
// PlayerFire turns on and off.
public class FirstPersonControl : UnityEngine.MonoBehaviour {
}
