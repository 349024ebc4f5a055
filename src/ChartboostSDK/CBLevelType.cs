namespace ChartboostSDK {

	public enum CBLevelType {

		// Keep these enum values in sync with the CBLevelTypes class
		HIGHEST_LEVEL_REACHED = 1,
		CURRENT_AREA,
		CHARACTER_LEVEL,
		OTHER_SEQUENTIAL,
		OTHER_NONSEQUENTIAL
	}
}
