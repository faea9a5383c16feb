using UnityEngine;

namespace AnimationOrTween
{
	// If the target is initially disabled when the trigger event happens, this condition determines what to do with it.
    public enum EnableCondition
    {
    	// Just play the tween without enabling the game object first. Probably not what you'd usually want.
        DoNothing       = 0,

        // Enable the object, then play the tween
        EnableThenPlay  = 1,
    }
}
