using UnityEngine;

//The player's health: Interact adds to it, damage is negative, and at 0 the player is dead
public class Health4Player : MonoBehaviour {

	public int Max = 100;
	public int _current = 100;
	public bool hasTakenDmg = false;

	public int Current(){
		return _current;
	}

	public void Interact(int amount, CauseOfDeath cause){
		_current = Mathf.Clamp(_current + amount, 0, Max);
		if(amount < 0){
			hasTakenDmg = true;
			GameObject respawnManager = GameObject.FindGameObjectWithTag("RespawnManager");
			if(respawnManager != null){
				respawnManager.GetComponent<RespawnManager>().hasTakenDmg = true;
			}
			if(_current == 0){
				print("dead: " + cause);
			}
		}
	}
}
