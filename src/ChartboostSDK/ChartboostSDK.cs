using UnityEngine;

namespace ChartboostSDK{
/// <summary>
/// Describes the different level types used by the Chartboost SDK.
/// </summary>
public enum CBLevelType {
	/// <summary>
	/// Specifies that this level is the highest level a user has reached, for games that progress linearly through levels. 
	/// </summary>
	HIGHEST_LEVEL_REACHED 	= 1,
	
	/// <summary> 
	/// Specifies that this level is the level the user is currently visiting. 
	/// </summary>
	CURRENT_AREA 			= 2,
	
	/// <summary>
	/// Specifies that this level describes the attainment of an in-game character or skill level. 
	/// </summary>
	CHARACTER_LEVEL 		= 3,
	
	/// <summary> 
	/// For games that don't progress linearly in levels, specifies that this level marks a significant sequential event in the course of the game. 
	/// </summary>
	OTHER_SEQUENTIAL 		= 4,
	
	/// <summary> 
	/// For games that don't progress linearly in levels, specifies that this level marks a non-sequential or recurring game event. 
	/// </summary>
	OTHER_NONSEQUENTIAL 	= 5
};

/// <summary>
/// The below describes the different behavior styles for the status bar when showing a Chartboost interstitial ad on iOS only.
/// On iOS, the Chartboost SDK will restore the status bar to its visable state after dimissing an interstitial. The behavior 
/// mode chosen does not affect how the Chartboost UIViewController is presented on screen.
/// </summary>
public enum CBStatusBarBehavior {
	/// <summary> 
	/// Indicates that the Chartboost UIViewController will be presented over the entire screen and obscure the status bar completely.
	/// The Chartboost SDK does not change the status bar visability.
	/// </summary>
	Ignore,
	
	/// <summary> 
	/// Indicates that the Chartboost UIViewController will present itself aligned with the height of the status bar, revealing
	/// it in full if it is visable. Default behavior.
	/// </summary>
	RespectButtons,
	
	/// <summary> 
	/// Indicates that the Chartboost UIViewController will present itself full screen and cover the status bar if it is visable. The Chartboost SDK will
	/// not re-show a status bar hidden by a Chartboost UIViewController. 
	/// </summary>
	Respect
};

/// <summary>
/// The below describes the different error types that can occur when a banner click event is captured by the Chartboost SDK.
/// </summary>
public enum CBClickError {
	/// <summary> 
	/// Indicates that a click callback was captured for a banner container whose URI or content associated content is invalid
	/// or otherwise null or empty. 
	/// </summary>
	UriInvalid,
	
	/// <summary> 
	/// Indicates that a click callback was captured for a banner container whose URI type is unrecognized against known click 
	/// actions, which toggle fullscreen mode, web mode or the Google Play store.
	/// </summary>
	UriUnrecognized,
	
	/// <summary> 
	/// Indicates that a click callback was captured for a banner container whose associated attribution could not be played due 
	/// to an age gate failure.
	/// </summary>
	AgeGateFailure,
	
	/// <summary> 
	/// Indicates that a click callback was captured for a banner whose associated attribution could not be played due to an 
	/// Internal Chartboost SDK failure.
	/// </summary>
	Internal
  };

} 
