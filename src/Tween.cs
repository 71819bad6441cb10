/// <summary>
/// Declares option enums for GUI tweens: what to move (self, children or both, valued 0 to 2),
/// where a move in starts and a move out ends (parallel sixteen-entry lists of edges, corners,
/// centers and parent, specific or current positions), and the easing curve.
/// </summary>
public enum eGUIMove
{ 
    Self				= 0,
    Children			= 1,
    SelfAndChildren		= 2
};
public enum ePosMoveIn
{
    From_ParentPosition,
    From_SpecificPosition,
    From_UpperScreenEdge,
    From_LeftScreenEdge,
    From_RightScreenEdge,
    From_BottomScreenEdge,
    From_UpperLeft,
    From_UpperCenter,
    From_UpperRight,
    From_LeftCenter,
    From_Center,
    From_RightCenter,
    From_BottomLeft,
    From_BottomCenter,
    From_BottomRight,
    From_CurrentPos
};
public enum ePosMoveOut
{
    To_ParentPosition,
    To_SpecificPosition,
    To_UpperScreenEdge,
    To_LeftScreenEdge,
    To_RightScreenEdge,
    To_BottomScreenEdge,
    To_UpperLeft,
    To_UpperCenter,
    To_UpperRight,
    To_LeftCenter,
    To_Center,
    To_RightCenter,
    To_BottomLeft,
    To_BottomCenter,
    To_BottomRight,
    To_CurrentPos
};
public enum eEaseType
{
    InQuad, 		OutQuad, 		InOutQuad,
    InCubic, 		OutCubic, 		InOutCubic,
    InQuart, 		OutQuart, 		InOutQuart,
    InQuint, 		OutQuint,		InOutQuint,
    InSine, 		OutSine, 		InOutSine,
    InExpo, 		OutExpo, 		InOutExpo,
    InCirc, 		OutCirc, 		InOutCirc,
    /// <summary>
    /// Breaks the In, Out, InOut rows: linear and spring stand alone, and the Bounce, Back and
    /// Elastic triads follow.
    /// </summary>
    linear, 		spring,			InBounce,
    OutBounce, 		InOutBounce, 	InBack,
    OutBack, 		InOutBack, 		InElastic,
    OutElastic, 	InOutElastic
};
