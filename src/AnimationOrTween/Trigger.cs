namespace AnimationOrTween
{
	// Defines how the tween will be activated
    public enum Trigger
    {
        /// <summary>
        /// Unity saves enum fields by number, so changing these values remaps triggers already set
        /// in scenes.
        /// </summary>
        OnClick = 0,
        OnHover = 1,
        OnPress = 2,

		// Similar to OnEnable, but works with a bool parameter
        OnHoverTrue = 3,
        OnHoverFalse = 4,
        OnPressTrue = 5,
		OnPressFalse = 6,
		
		// Same as MonoBehaviour.OnEnable
		OnActivate = 7,
		OnActivateTrue = 8,
		OnActivateFalse = 9,
		
		// Event triggered when the GameObject is double clicked
		OnDoubleClick = 10,
		
		OnSelect = 11,
		OnSelectTrue = 12,
		OnSelectFalse = 13
    }
}
