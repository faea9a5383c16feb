using UnityEngine;

namespace AnimationOrTween
{
	// Direction enum defines the direction in which the animation should play
	// Specify Toggle to make the tween direction depend on its current state.
	// Under this setting if the tween is currently playing forward, it will be reversed.
	// If the tween was playing in reverse, it will be set to play in forward.
	// If you specify Forward or Reverse, the tween will always play in that same direction.
	// For example if you hover over an animated button, the tween will play in forward,
	// and if you then hover away, you expect the same animation in reverse, so you should
	// leave the direction as Toggle.
    public enum Direction
    {
        /// <summary>
        /// Reverse and Forward have opposite signs. Toggle is zero, so it is the default for an
        /// unset field.
        /// </summary>
        Reverse = -1,
        Toggle  = 0,
        Forward = 1,
    }
}
