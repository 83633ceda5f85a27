// Stand-in for the standard assets' blur image effect: not the effect; the blur is rendering and is not rebuilt.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects;

public class BlurOptimized : MonoBehaviour { }
