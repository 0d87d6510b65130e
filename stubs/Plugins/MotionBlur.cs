// Stand-in for the MotionBlur image effect (Unity's standard assets) that CarPlayer turns on and
// off through its motionblur field. Nothing is drawn here, so the effect is only its enabled state.
using UnityEngine;

public class MotionBlur : MonoBehaviour
{
}
