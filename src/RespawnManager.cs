/*
 * Health4Player sets hasTakenDmg here on damage; GoToMenu fades to black over two seconds, then
 * loads the menu level.
 */
using UnityEngine;

public class RespawnManager : MonoBehaviour {

	public bool hasTakenDmg = false;

	public void GoToMenu(){
		CameraFade.StartAlphaFade(Color.black, false, 2f, 0f, () => { Application.LoadLevel("10_InitialMenu"); });
	}
}
