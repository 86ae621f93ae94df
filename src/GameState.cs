// Battle states held in the int GameScript_Battle_Game.GameState (0 playing, 4 before the start).
public static class GameState
{
	public const int Act = 0;
	public const int Win = 1;
	public const int Pause = 2;
	public const int Wait = 3;
	public const int Start = 4;
	public const int WinUI = 6;
	public const int LoseUI = 7;
	public const int Lose = 8;
}
