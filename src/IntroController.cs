/*
 * Starts a pack from the intro by storing its id as UserData's last played pack and then loading
 * the game scene, so GameController's pack and level lookups use that pack.
 */
using Assets._Scripts.Data;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Assets._Scripts.Control
{
	public class IntroController : MonoBehaviour
	{
		public void LoadPack(int packId)
		{
			UnityEngine.Object.FindObjectOfType<UserData>().LastPlayedPackId = packId;
			SceneManager.LoadScene("GameScene");
		}
	}
}
