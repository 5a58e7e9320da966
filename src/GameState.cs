/*
 * Holds the game's current phase in one static field, which starts at none.
 */
using UnityEngine;


public class  GameState  {

	public static _currentState  m_currentState = _currentState.none;

	public enum _currentState
	{
		none,
		Setup,
		Normal,
		Pause,
		Dead,
		GameStart,
		SelectCar,
		GameRestart
	}
	// Use this for initialization
	public GameState () {
	}
}
