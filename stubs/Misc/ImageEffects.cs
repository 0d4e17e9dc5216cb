// Stand-in for Unity's Standard Assets image effects; not the effects: plain components that only switch on and off.
using UnityEngine;

public class Bloom : MonoBehaviour { }

public class AntialiasingAsPostEffect : MonoBehaviour { }

public class ColorCorrectionCurves : MonoBehaviour { }

public class ContrastEnhance : MonoBehaviour { }
