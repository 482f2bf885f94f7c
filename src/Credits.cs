/*
 * Shows a scrolling credits screen and returns to the menu on request. Start records the screen
 * height as the top of the first row, runs a fade from black and fills the credits list in display
 * order, with empty entries as spacer rows. Each OnGUI call stacks the rows downward from
 * startPoint, and the repaint event lowers startPoint so the whole block rises. Pressing p or
 * using the Explode axis sends the player to the menu, through the respawn manager when one is
 * tagged in the scene.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Credits : MonoBehaviour {
	
	public UnityEngine.Texture Tex;

	public Font font;

	/// <summary>
	/// Scroll rate in pixels per second: startPoint falls by ScrollSpeed times the frame time on
	/// each repaint, so 30 at 60 frames per second moves the block 0.5 pixels a frame.
	/// </summary>
	public float ScrollSpeed = 1.0f;

	/// <summary>
	/// Start point is read at Start, so the credits begin just below the bottom of the screen.
	/// </summary>
	protected float startPoint;

	protected List<Credit> credits;

	protected float scrollCredits;

	public GUIStyle CreditsStyle;
	public GUIStyle CreditsHeadlineStyle;
	
	private static Action cf;
	
	bool leaving;
	
	
	/// <summary>
	/// One credit row: its text and the style used both to measure its height and to draw it.
	/// </summary>
	protected struct Credit {
		public string text;
		
		public GUIStyle style;
	}

	void Start()
	{
		startPoint = Screen.height;
		CameraFade.StartAlphaFade(Color.black, true, 2f);
		// The list is created here, before any AddCredit call, because AddCredit adds to it
		// directly.
		credits = new List<Credit>();

		AddCredit("Game Director", CreditsHeadlineStyle);
		AddCredit("Avery Example", CreditsStyle);
		// Empty strings are spacer rows, and their height is whatever the row's style reports for
		// empty text.
		AddCredit(string.Empty, CreditsStyle);

		AddCredit("Game Designer", CreditsHeadlineStyle);
		AddCredit("Blake “B” Sample-Doe", CreditsStyle);
		AddCredit(string.Empty, CreditsStyle);

		AddCredit("Level Design", CreditsHeadlineStyle);
		AddCredit("Casey Placeholder", CreditsStyle);
		AddCredit(string.Empty, CreditsStyle);

		AddCredit("Lead Game Programmer", CreditsHeadlineStyle);
		AddCredit("Dana Example", CreditsStyle);
		AddCredit(string.Empty, CreditsStyle);

		AddCredit("Game Programmers", CreditsHeadlineStyle);
		AddCredit("Eli Sample", CreditsStyle);
		AddCredit("Finley Doe", CreditsStyle);
		AddCredit("Gray Example", CreditsStyle);
		AddCredit(string.Empty, CreditsStyle);

		AddCredit("Animator", CreditsHeadlineStyle);
		AddCredit("Harper Sample", CreditsStyle);
		AddCredit(string.Empty, CreditsStyle);

		AddCredit("Art Director", CreditsHeadlineStyle);
		AddCredit("Indigo Doe", CreditsStyle);
		AddCredit(string.Empty, CreditsStyle);

		AddCredit("Visual Artist", CreditsHeadlineStyle);
		AddCredit("Jordan Example", CreditsStyle);
		AddCredit(string.Empty, CreditsStyle);

		AddCredit("CG Artists", CreditsHeadlineStyle);
		AddCredit("Kendall Sample", CreditsStyle);
		AddCredit("Logan Doe", CreditsStyle);
		AddCredit("Morgan Example", CreditsStyle);
		AddCredit(string.Empty, CreditsStyle);

		AddCredit("Audio Design and Composer", CreditsHeadlineStyle);
		AddCredit("Noel “Nickname” Sample", CreditsStyle);
		AddCredit(string.Empty, CreditsStyle);

		AddCredit("Project Manager", CreditsHeadlineStyle);
		AddCredit("Oakley Doe", CreditsStyle);
		AddCredit(string.Empty, CreditsStyle);

		AddCredit("Narrator", CreditsHeadlineStyle);
		AddCredit("Parker Example", CreditsStyle);
		AddCredit(string.Empty, CreditsStyle);

		AddCredit("Additional voices", CreditsHeadlineStyle);
		AddCredit("Quinn Sample", CreditsStyle);
		AddCredit(string.Empty, CreditsStyle);

		AddCredit(string.Empty, CreditsStyle);
		AddCredit("We would like to thank", CreditsHeadlineStyle);
		AddCredit("Riley Doe, Rowan Example, Sage Sample, Skyler Doe, Tatum Example, Taylor Sample, Val Doe,", CreditsStyle);
		AddCredit("Wren Example, Ash Sample, Bay Doe, Cam Example, Drew Sample, Emery Doe, Frankie Example,", CreditsStyle);
		AddCredit("Gale Sample, Hollis Doe, Jesse Example, Kai Sample, Lane Doe,", CreditsStyle);
		AddCredit("Marley Example, Nico Sample, Ollie Doe, Pat Example, Example Crew,", CreditsStyle);
		AddCredit("Remy, Scout, Tully", CreditsStyle);
		AddCredit(string.Empty, CreditsStyle);

		AddCredit("The Royal Danish Academy of Fine Arts", CreditsStyle);
		AddCredit("IT-University of Copenhagen", CreditsStyle);
		AddCredit("TRUEMAX Academy", CreditsStyle);
		AddCredit("University of Copenhagen", CreditsStyle);
		AddCredit("University of Aalborg, Copenhagen", CreditsStyle);
		AddCredit("University of Århus", CreditsStyle);
		AddCredit("Technical University of Denmark", CreditsStyle);
		AddCredit("Volda University College - Animation", CreditsStyle);
		AddCredit("The National Film School of Denmark", CreditsStyle);		
		AddCredit(string.Empty, CreditsStyle);

		AddCredit("Our Friends and Families", CreditsStyle);
		AddCredit(string.Empty, CreditsStyle);
		AddCredit(string.Empty, CreditsStyle);
		AddCredit(string.Empty, CreditsStyle);
		AddCredit(string.Empty, CreditsStyle);

		AddCredit("Produced by WELLETIX", CreditsStyle);
		AddCredit("Eksempelakademiet 2012", CreditsStyle);
		AddCredit("Example Academy 2012", CreditsStyle);
		AddCredit("www.welletix.dk", CreditsStyle);
		AddCredit(string.Empty, CreditsStyle);
		AddCredit(string.Empty, CreditsStyle);

		AddCredit("© Example Studio 2012", CreditsStyle);
	}

	/// <summary>
	/// Appends one row; rows are drawn in the order they are added, so the call order in Start is
	/// the screen order.
	/// </summary>
	void AddCredit(string text, GUIStyle style)
	{
		Credit credit = new Credit();

		credit.text = text;
		credit.style = style;

		credits.Add(credit);
	}

	void OnGUI()
	{
		// Rows are laid out afresh on every call from the current startPoint, each placed directly
		// below the one before.
		float usedSpace = startPoint;
		foreach (Credit credit in credits)
		{
			GUIContent gui = new GUIContent(credit.text);
			// Heights are rounded up to whole pixels, so a measured 18.4 gives a 19-pixel row and
			// the next row starts 19 pixels lower.
			int height = Mathf.CeilToInt(credit.style.CalcSize(gui).y);
			// Each label spans the full screen width from x 0, so horizontal placement comes from
			// the style's alignment.
			GUI.Label(new Rect(0, usedSpace, Screen.width, height), gui, credit.style);
			usedSpace += height;
		}
		// OnGUI runs several times per frame, so the scroll moves on the repaint event alone.
		if (Event.current.type == EventType.Repaint)
			startPoint -= ScrollSpeed * Time.deltaTime;

		// The fade to the menu starts once, however long the key is held.
		if (!leaving && (Input.GetKey("p") || Input.GetAxis("Explode") != 0))
		{
			leaving = true;
			// With a respawn manager present, its GoToMenu handles the exit; otherwise this screen
			// fades to black over two seconds itself and loads the initial menu scene when the
			// fade's callback runs.
			GameObject respawnManager = GameObject.FindGameObjectWithTag("RespawnManager");
			if(respawnManager != null)
			{
				respawnManager.GetComponent<RespawnManager>().GoToMenu();
			}
			else
			{
				CameraFade.StartAlphaFade(Color.black, false, 2f, 0f, () => { Application.LoadLevel("10_InitialMenu"); });
			}
		}
		
		
	}
	

}
