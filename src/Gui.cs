using UnityEngine;
using System.Collections;

//GUI system, uses the refactored magnet-system and health-system
//for graphical representation of the state of the character and magnet
//to display these, three icons are used (woodpiece, fire, magnet) as well
//as a health-bar and a magnetic-power-bar. BG and FG are used to create 
//a filling of the bars.
//The GUI can be temporarily rendered visible/invisible with the 
//visibility- variable

//the class is straight forward to use, insert in an empty gameobject,
//configure in editor, expose- and forget

public class Gui : MonoBehaviour {
	
	public Texture w_ico;			
	public Texture w_zero;			// graphics for w (mass) object
	public Texture w_light;
	public Texture w_med;
	public Texture w_heavy;
	
	public Texture h_ico;			// graphis for h (health/fire) object
	public Texture h_back;
	public Texture h_back_empty;
	public Texture h_fore;
	
	public Texture ma_ico;			// graphics for ma (magnet) object
	public Texture ma_start;
	public Texture ma_end;
	public Texture ma_bar;

	public Texture2D fadeTex;
	private float startFadeTime;
	
	private Magnet m;				//magnet object reference
	private Health4Player h;		//health object reference
	
	private float visibility = 1.0f;		// used to show/hide
	
	void Start () {

		CameraFade.StartAlphaFade(Color.black, true, 2f);

		iTween.CameraFadeAdd();
		// A very high depth keeps the iTween fade drawn above the rest of the scene.
		iTween.CameraFadeDepth(999999999);
		h = GameObject.FindGameObjectWithTag("Player").GetComponent<Health4Player>();
		// The magnet is looked up among the player's children once, so a magnet added later is not
		// found.
		m = h.gameObject.GetComponentInChildren<Magnet>();
	}
	
	void OnGUI() {
		// Only visibility above 0.9 draws anything, so the HUD vanishes early in a fade out and
		// appears late in a fade in.
		if(visibility<0.9) return;			// dont render unless visible!
		
		
		Texture w = w_light;
		
		switch(m.charMass) {
		case InterpretedMass.light: 			// set correct image for w based on charMass 'zero' is only when not holding anything
			// The zero image is shown only for light mass with nothing held.
			w = m.Mass == 0 ? w_zero : w_light;
		break;
		case InterpretedMass.medium:
			w = w_med;
		break;
		case InterpretedMass.heavy:
			w = w_heavy;
		break;
		}
		
		// The multiply by 1.0f forces float division; a dischargePower of 0 gives infinity or NaN.
		float magnet_level = m.currentDischargePower*1.0f / m.dischargePower;	// calculate sizes of bars based on power-fill
		float health_level = h.Current()*1.0f / h.Max;							// calculate sizes of bars based on hp
		
		float bar_width = 200;
		
		if(m.InitiallyCharged) {												// only show magnet once initially charged
			GUI.DrawTexture (new Rect(0,0,70,70), ma_ico);
			GUI.DrawTexture (new Rect(45, 25, 25, 25), ma_start);
			GUI.DrawTexture (new Rect(70,25, magnet_level*bar_width, 25), ma_bar);
			// The end cap follows the fill, so at level 1 it sits at x 270.
			GUI.DrawTexture (new Rect(70+magnet_level*bar_width, 25, 25, 25), ma_end);
		
			GUI.DrawTexture (new Rect(0,70,70,70), w_ico);
			GUI.DrawTexture (new Rect(70,95, bar_width, 25), w);
			
			// The respawn manager's damage flag wins over the player's own flag whenever a manager
			// exists.
			GameObject respawnManager = GameObject.FindGameObjectWithTag("RespawnManager");
			if(respawnManager != null)
			{
				if(respawnManager.GetComponent<RespawnManager>().hasTakenDmg)
				{
					GUI.DrawTexture (new Rect(0,140,70,70), h_ico);
					GUI.DrawTexture (new Rect(70,165, bar_width, 25), h_back);
					// The fill is inset by 2 pixels and drawn between the back and the empty
					// frame, so the frame overlays it.
					GUI.DrawTexture (new Rect(72,166, health_level*(bar_width-3), 23), h_fore);
					GUI.DrawTexture (new Rect(70,165, bar_width, 25), h_back_empty);

				}
			}
			else if(h.hasTakenDmg)
			{
				GUI.DrawTexture (new Rect(0,140,70,70), h_ico);
				GUI.DrawTexture (new Rect(70,165, bar_width, 25), h_back);
				GUI.DrawTexture (new Rect(72,166, health_level*(bar_width-3), 23), h_fore);
				GUI.DrawTexture (new Rect(70,165, bar_width, 25), h_back_empty);

			}
		}
	}
	
	public void FadeOut(float fadeTime) {
		// The camera fade and the HUD visibility tween share fadeTime, so the HUD hides in step
		// with the screen going dark.
		iTween.CameraFadeTo(1.0f, fadeTime);
		Hashtable iTweenArgs = new Hashtable();
		iTweenArgs.Add("from", 1.0f);
		iTweenArgs.Add("to", 0.0f);
		iTweenArgs.Add("time", fadeTime);
		iTweenArgs.Add("onupdate", "TweenedVisibility");
		iTween.ValueTo(this.gameObject, iTweenArgs);
		
	}
	
	public void FadeIn(float fadeTime) {
		iTween.CameraFadeTo(0.0f, fadeTime);
		Hashtable iTweenArgs = new Hashtable();
		iTweenArgs.Add("from", 0.0f);
		iTweenArgs.Add("to", 1.0f);
		iTweenArgs.Add("time", fadeTime);
		iTweenArgs.Add("onupdate", "TweenedVisibility");
		iTween.ValueTo(this.gameObject, iTweenArgs);
	}
	/// <summary>
	/// iTween calls this by name through onupdate, so renaming it breaks both fades.
	/// </summary>
	public void TweenedVisibility(float val) {
		visibility = val;
	}
}
