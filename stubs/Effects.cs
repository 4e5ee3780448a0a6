// Stand-ins for the camera effect add-ons the game toggles (UnityStandardAssets.ImageEffects'
// BlurOptimized, SuperBlur's SuperBlurFast, AmplifyColorEffect) and for the character controller
// namespace it imports: the effects only keep whether they are enabled.
namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : UnityEngine.Behaviour { }
}

namespace SuperBlur
{
    public class SuperBlurFast : UnityEngine.Behaviour { }
}

public class AmplifyColorEffect : UnityEngine.Behaviour { }

namespace lanriniaCharacterController
{
    /// <summary>The namespace is imported by the game but none of its members are used.</summary>
    internal static class Imported { }
}
