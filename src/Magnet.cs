using UnityEngine;

//The player's magnet: cranes charge it, and the Gui shows its power and the mass of the metal it holds
public class Magnet : MonoBehaviour {

	public float strength = 10;
	public float maxMagnetSuckVelocity = 5;
	public int dischargePower = 100;
	public int currentDischargePower = 0;
	public bool InitiallyCharged = false;

	// Held mass from which the character counts as medium and as heavy.
	const float mediumMass = 2;
	const float heavyMass = 5;

	public bool GetIsCharged(){
		return currentDischargePower > 0;
	}

	public void SetMaxPower(){
		currentDischargePower = dischargePower;
		InitiallyCharged = true;
	}

	// The mass of the metal stuck to the magnet, 0 when it holds none.
	public float Mass{
		get{
			float mass = 0;
			foreach(Metal metal in gameObject.GetComponentsInChildren<Metal>()){
				mass += metal.rigidbody.mass;
			}
			return mass;
		}
	}

	public InterpretedMass charMass{
		get{
			float mass = Mass;
			if(mass >= heavyMass) return InterpretedMass.heavy;
			return mass >= mediumMass ? InterpretedMass.medium : InterpretedMass.light;
		}
	}
}
