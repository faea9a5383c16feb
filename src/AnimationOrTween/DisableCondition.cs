using UnityEngine;

namespace AnimationOrTween
{
	// What to do with the game object when the forward animation has finished playing
	// DoNotDisable = leave the object as-is
	// DisableAfterForward = set inactive after forward has finished (alpha fade out)
	// DisableAfterReverse = set active after reverse has finished (fade in)
    public enum DisableCondition
    {
        /// <summary>
        /// Zero is DoNotDisable, so an unset field leaves the object as it is.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable        = 0,
        DisableAfterForward = 1,
    }
}
