using UnityEngine;

public class LevelsController : MonoBehaviour {

	/// <summary>
	/// Cleared by UIController.OnVideoComplete when the game over dialog closes.
	/// </summary>
	public static bool isGameOver;
}
