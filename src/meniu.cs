/*
 * Draws the start menu with IMGUI: a logo in the top-left corner and a row of image buttons near
 * the vertical centre. Awake reads a saved scene index from the PlayerPrefs key Zaidimas. When
 * that index is above zero, a second button loads that scene; otherwise a single centred button
 * appears. The new-game button clears the key and shows four buttons that load scenes 1 to 4. Once
 * the first row is hidden and meniu2 is off, a loading box appears.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class meniu : MonoBehaviour {
	float judaMeniu = 1;
	float smooth = 10;
	public Vector2[] ekranoKordinates;	
	public bool meniuPaslepti;
	bool meniu2;
	public GUISkin meniuSkin;
	public Texture2D[]	KortuPaveikslelisNew;
	public int ArZaidimasIsaugotas;
	
	void Awake(){
			ArZaidimasIsaugotas = PlayerPrefs.GetInt("Zaidimas");
	}
	
	void Start () {
	}
	
	void Update () {
	}
	IEnumerator Juda (){
		
		if(Input.GetKeyDown("a"))
			while	(judaMeniu < 500){
               judaMeniu += 1;
                yield return null;
				}
		} 
	public virtual void OnGUI() {
		GUI.Label(new Rect(0, 0, Screen.width /4 , Screen.width /4 ), KortuPaveikslelisNew[6]);
		GUI.skin = meniuSkin;
		// Buttons are squares of side buttonSizeH, and buttonSizeW spaces them. With a width of
		// 800 and (8, 2), W is 100 and H is 50. That puts the buttons at x positions 200, 300, 375
		// (the centred one), 450 and 600.
		var buttonSizeW = (int)(Screen.width / ekranoKordinates[1].x);
		var buttonSizeH = (int)(buttonSizeW / ekranoKordinates[1].y);
		var buttonPosW = Screen.width / 2 - buttonSizeH / 2;
		var buttonPos2W = Screen.width / 2 - buttonSizeW;
		var buttonPos3W = Screen.width / 2 - buttonSizeW * 2;
		var buttonPos4W = Screen.width / 2 + buttonSizeW - buttonSizeH;
		var buttonPos5W = buttonPos4W + buttonSizeW + (buttonSizeW - buttonSizeH);
		var buttonPos1H = (int)(Screen.height / 2 - ekranoKordinates[0].x - buttonSizeW / 2);
		if(!meniuPaslepti)
			if(ArZaidimasIsaugotas > 0){
		  if(GUI.Button(new Rect(buttonPos2W, buttonPos1H, buttonSizeH, buttonSizeH), KortuPaveikslelisNew[0])){
				PlayerPrefs.SetInt("Zaidimas", 0);
				meniuPaslepti = true;
				meniu2 = true;
			}
		  if(GUI.Button(new Rect(buttonPos4W, buttonPos1H, buttonSizeH, buttonSizeH), KortuPaveikslelisNew[1])){
				// Turning meniu2 off while the menu is hidden makes the loading box appear.
				Application.LoadLevel(ArZaidimasIsaugotas);
				meniuPaslepti = true;
				meniu2 = false;
			}
			 
		}else if(GUI.Button(new Rect(buttonPosW, buttonPos1H, buttonSizeH, buttonSizeH), KortuPaveikslelisNew[0])){
				PlayerPrefs.SetInt("Zaidimas", 0);
				meniuPaslepti = true;
				meniu2 = true;
			}
		if(meniu2){
			
			// These reuse the slots of the first row, which is hidden by now because meniuPaslepti
			// is set. Each button clears the saved index before loading.
			if(GUI.Button(new Rect(buttonPos3W, buttonPos1H, buttonSizeH, buttonSizeH), KortuPaveikslelisNew[4])){
				PlayerPrefs.SetInt("Zaidimas", 0);
				Application.LoadLevel(3);
				meniu2 = false;
			}
			if(GUI.Button(new Rect(buttonPos2W, buttonPos1H, buttonSizeH, buttonSizeH), KortuPaveikslelisNew[2])){
				PlayerPrefs.SetInt("Zaidimas", 0);
				Application.LoadLevel(1);
				meniu2 = false;
			}
			
			if(GUI.Button(new Rect(buttonPos4W, buttonPos1H, buttonSizeH, buttonSizeH), KortuPaveikslelisNew[5])){
				PlayerPrefs.SetInt("Zaidimas", 0);
				Application.LoadLevel(4);
				meniu2 = false;
			}
			if(GUI.Button(new Rect(buttonPos5W, buttonPos1H, buttonSizeH, buttonSizeH), KortuPaveikslelisNew[3])){
				PlayerPrefs.SetInt("Zaidimas", 0);
				Application.LoadLevel(2);
				meniu2 = false;
			}
			
		}
		if(!meniu2 && meniuPaslepti)
			GUI.Box(new Rect(Screen.width / 2 -100, Screen.height - 50, 200, 25), "loading...");
		}
}
