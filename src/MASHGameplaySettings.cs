/// <summary>
/// The gameplay settings: the number of levels, the main menu scene and the level button style.
/// </summary>
public class MASHGameplaySettings {

	public static int getTotalNoOfLevels(){ return 10; }
	public static string getMAIN_MENU_NAME(){ return "MainMenu"; }
	public static int getButtonsTypeInLevelSelectionIndex(){ return 0; }
}
