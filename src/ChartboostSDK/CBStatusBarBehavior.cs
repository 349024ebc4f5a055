namespace ChartboostSDK {

	/// Android-only, this enum determines how the default way of hiding the status bar will be changed.
	/// 	- Ignore (default) - The SDK will do the default status-hiding methods.
	/// 	- RespectButtons - The SDK will still do the default status-hiding methods but will respect any buttons that are located in the bottom part of the screen.
	/// 			This is useful if you have buttons placed under the tittle bar area and do not want it stealing touches.
	/// 			This respecting is acchieved but adding padding of the system bar size.
	/// 	- Respect - Attempts to do the minimum amount of screen-modifications needed to display an ad.
	/// 			Useful if you want the ad to just display and you IS taking care of the status bar/buttons yourself.
	public enum CBStatusBarBehavior {
		Ignore,
		RespectButtons,
		Respect
	}
}
