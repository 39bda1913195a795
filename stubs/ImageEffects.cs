// Stand-ins for the camera image effects the scripts drive (Vignetting, ScreenOverlay, Bloom, Blur,
// CameraMotionBlur, SunShafts, ColorCorrectionCurves and VortexEffect): MonoBehaviours with just the
// fields the scripts set. They draw nothing.
using UnityEngine;

public class Vignetting : MonoBehaviour
{
	public float intensity;
	public float chromaticAberration;
	public float blur;
}

public class ScreenOverlay : MonoBehaviour
{
	public float intensity;
}

public class Bloom : MonoBehaviour
{
	public float bloomIntensity;
	public float bloomThreshhold;
}

public class Blur : MonoBehaviour
{
	public int blurIterations;
	public float blurSize;
	public int downsample;
}

public class CameraMotionBlur : MonoBehaviour
{
}

public class SunShafts : MonoBehaviour
{
}

public class ColorCorrectionCurves : MonoBehaviour
{
	public float saturation;
}

public class VortexEffect : MonoBehaviour
{
}
