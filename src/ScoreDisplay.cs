/*
 * Draws "SCORE" with the current score below it, using thousands separators, both centred on the
 * logical width. The styles come from scoreStyle under this object's name and that name plus "
 * Score". A style push and pop plus a matrix reset bracket the drawing.
 */
using UnityEngine;

public class ScoreDisplay : MonoBehaviour {
	
	public Scoring scoring;
	
	public GUIStyleAsset textStyle;
	public GUIStyleAsset scoreStyle;
	
	void OnGUI()
	{
		GUI.depth = 10;
		
		// Scales the GUI to the logical resolution; ResetInputMatrix at the end undoes this.
		UI2DTools.ScaleForResolution(UI2DTools.GUIResolutionScaler.fill);
		UI2DTools.PushStyle(new GUIStyle(scoreStyle.Get(gameObject.name)));
		
		Vector2 textSize = UI2DTools.skin.label.CalcSize(new GUIContent("SCORE"));
		
		
		Vector2 scoreSize = scoreStyle.Get(gameObject.name + " Score").CalcSize(new GUIContent(scoring.current.score.ToString("n0")));
		
		Rect rect = new Rect(UI2DTools.logicalWidth*0.5f - (textSize.x*0.5f) + 2f, 20f, textSize.x, textSize.y);
		Rect rect2 = new Rect(UI2DTools.logicalWidth*0.5f - (scoreSize.x*0.5f), rect.y+rect.height, textSize.x, textSize.y);
		
		
		GUI.Label(rect, "SCORE", UI2DTools.skin.label);
		GUI.Label(rect2, scoring.current.score.ToString("n0"), new GUIStyle(scoreStyle.Get(gameObject.name + " Score")));
		
		UI2DTools.PopStyle();
		
		UI2DTools.ResetInputMatrix();
	}
}
