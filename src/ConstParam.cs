/// <summary>
/// The game's constants: level ids, in the stage-move buttons' order, and the map panels' speeds.
/// </summary>
public static class ConstParam
{
	public const int LEVEL_NONE = 0;
	public const int LEVEL_GRAY = 1;
	public const int LEVEL_YELLOW = 2;
	public const int LEVEL_BLUE = 3;
	public const int LEVEL_GREEN = 4;
	public const int LEVEL_RED = 5;
	public const int LEVEL_BLACK = 6;

	public const float SPEED_STAGE_BUTTON_PANEL = 4000f;
	public const float SPEED_LEVEL_PANEL = 4500f;
}
