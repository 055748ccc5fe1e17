/*
 * Lets the player draw a track of cells by dragging the pointer over the ground, then hands the
 * placed cells to GameControleris. Setup decides whether painting runs at all, and if it doesn't,
 * this component is switched off and KAMERA_orbit takes over. Setup relies on the references that
 * Awake fills in. While painting, Update casts a ray from the pointer. The first press places the
 * start cell, and dragging places the next cell once the pointer is farther than the current
 * spacing from the previous cell. Releasing the button beyond minLangeliai opens a menu to
 * restart, keep drawing or finish.
 */
using UnityEngine;

[System.Serializable]
public class TastPaint : MonoBehaviour {
	
	public bool ArDezutes;
	bool meniuOn;
	bool firstM = true;
	
	bool painterOn;
	public GameObject obektasClonavimui;
	public GameObject pagrindas;
	public Transform[] langeliaiPaisymui;
	public int maxLangeliai = 40;
	public int minLangeliai = 20;
	public GUISkin meniuSkin;
	public Transform[] waypointSetup;
	/// <summary>
	/// Counts the cells placed so far and is also the next free slot in waypointSetup, which Start
	/// sizes to maxLangeliai.
	/// </summary>
	public int kurisLangelis;
	 
	Texture2D[]	KortuPaveikslelisNew;
	Vector2[] ekranoKordinates;
	Camera gameCamera;
	public float atstumasLangeliai;
	public Vector2 atstumaiMaxMini;
	float atstumasNutoles;
	Vector2 kitasLangelis;
	GameObject ZaidimoValdymas;
	GameControleris ValdymoScriptas;
	
	TastPaint script;
	KAMERA_orbit scriptOrbit;
	        
	public virtual void Setup ( bool mapEditor, Texture2D[]	KortuPaveikslelisTemp, Vector2[] ekranoKordinatesTemp){
			painterOn = mapEditor;
			KortuPaveikslelisNew = KortuPaveikslelisTemp;
			ekranoKordinates = ekranoKordinatesTemp;
			if(painterOn == false){
				script.enabled  = false;
				scriptOrbit.enabled = true;
			}
	}
	public virtual Transform[] GetLangeliai (){
		return langeliaiPaisymui;
	}
	
	public virtual void OnGUI() {
	// Until the first cell is placed, image 13 is shown centred at half its size.
	if(firstM && painterOn)
		GUI.Label(new Rect(Screen.width / 2 - KortuPaveikslelisNew[13].width /4 , Screen.height / 2 - KortuPaveikslelisNew[13].height /4 , KortuPaveikslelisNew[13].width /2, KortuPaveikslelisNew[13].height / 2 ), KortuPaveikslelisNew[13]);
	if(meniuOn){
		GUI.skin = meniuSkin;
		// For example, a screen width of 1000 with (5, 2) gives square buttons 100 pixels wide.
		// The row sits ekranoKordinates[0].x above the bottom edge, with one button at each side
		// margin and a third beside the left one.
		var buttonSizeW = (int)(Screen.width/ekranoKordinates[1].x/ekranoKordinates[1].y);
		var buttonPosH = (int)(Screen.height - ekranoKordinates[0].x - buttonSizeW);
		var buttonPos2W = (int)ekranoKordinates[0].y;
		var buttonPos3W = (int)(ekranoKordinates[0].y * 2 + buttonSizeW);
		var buttonPos4W = (int)(Screen.width - ekranoKordinates[0].y - buttonSizeW);
			
			// Restarting destroys every placed cell and resets the counter, but minLangeliai keeps
			// any value that continuing gave it.
			if(GUI.Button(new Rect(buttonPos2W, buttonPosH, buttonSizeW, buttonSizeW), KortuPaveikslelisNew[10])){
				for(var i=0; i< waypointSetup.Length; i++ )
					if(waypointSetup[i])
					Destroy (waypointSetup[i].gameObject);
				painterOn = true;
				kurisLangelis =0;
				meniuOn = false;
			}
			// Continuing is offered only while slots remain.
			if(kurisLangelis < maxLangeliai){
				if( GUI.Button(new Rect(buttonPos3W, buttonPosH, buttonSizeW, buttonSizeW), KortuPaveikslelisNew[12])){
					painterOn = true;
					meniuOn = false;
					// Raising the minimum means releasing reopens the menu only after at least two
					// more cells, or after the last cell when only one is left.
					minLangeliai = Mathf.Min(kurisLangelis + 1, maxLangeliai - 1);
				}
			}
			// Finishing passes the array and the count to PainterSetup, then returns control to
			// the camera script.
			if(GUI.Button(new Rect(buttonPos4W, buttonPosH, buttonSizeW, buttonSizeW), KortuPaveikslelisNew[11])){
				ValdymoScriptas.PainterSetup(waypointSetup,kurisLangelis);
				script.enabled  = false;
				scriptOrbit.enabled = true;
			}
		
	}
		
	}
	void Awake(){
		script =(TastPaint)GetComponent(typeof(TastPaint));
		scriptOrbit =(KAMERA_orbit)GetComponent(typeof(KAMERA_orbit));
	}
	void Start () {
		gameCamera = Camera.main;
		gameCamera.animation.Play("KameraZoom 1");
		waypointSetup = new Transform[maxLangeliai];
		atstumasNutoles = atstumaiMaxMini.x;
		
		ZaidimoValdymas = GameObject.FindWithTag("GameController");
		ValdymoScriptas = ZaidimoValdymas.GetComponent(typeof(GameControleris)) as GameControleris;
	}
	/// <summary>
	/// The next cell's type becomes the current one. With ArDezutes set, a roll of 1 to 19 makes
	/// the next type 2 on a 1 and type 3 on a 2, and type 1 otherwise. If either type is above 1,
	/// the spacing is atstumaiMaxMini.x; otherwise it is atstumaiMaxMini.y.
	/// </summary>
	public virtual void Nuotolis (){
		kitasLangelis.x = kitasLangelis.y;
		if( ArDezutes){
			var reiksme = Random.Range(1, 20);
			if(2 > reiksme)
				kitasLangelis.y = 2;
			else if(3 > reiksme)
				kitasLangelis.y = 3;
			else
				kitasLangelis.y = 1;
		}
		if( kitasLangelis.x > 1 || kitasLangelis.y > 1)
			atstumasNutoles = atstumaiMaxMini.x;
		else
			atstumasNutoles = atstumaiMaxMini.y;
	}
	/// <summary>
	/// The start cell uses prefab 0 and the second uses prefab 1. Later cells use the prefab whose
	/// index is the type that Nuotolis chose, so langeliaiPaisymui needs entries up to index 3 when
	/// ArDezutes is set.
	/// </summary>
	public virtual void PadetiObjekta (RaycastHit hit){
		
		if(kurisLangelis == 0){
			 waypointSetup[kurisLangelis] = (Transform)Instantiate(langeliaiPaisymui[0], hit.point, Quaternion.identity);
			 kurisLangelis ++;
			 kitasLangelis.x = 2;
			 kitasLangelis.y = 1;
			 atstumasNutoles = atstumaiMaxMini.x;
		} else if(kurisLangelis == 1){
			 atstumasNutoles = atstumaiMaxMini.x;
			 waypointSetup[kurisLangelis] = (Transform)Instantiate(langeliaiPaisymui[1], hit.point, Quaternion.identity);
			 kurisLangelis ++;
			 atstumasNutoles = atstumaiMaxMini.y;
		} else {
			 waypointSetup[kurisLangelis] = (Transform)Instantiate(langeliaiPaisymui[(int)kitasLangelis.y], hit.point, Quaternion.identity);
			 kurisLangelis ++;
			 Nuotolis();
			 
		}
	}
	void Update(){
		// Painting waits for the camera animation started in Start to finish.
		if(painterOn && !gameCamera.animation.isPlaying){
		var ray = camera.ScreenPointToRay(Input.mousePosition);
		var hit =  new RaycastHit();
		var pataike = Physics.Raycast (ray, out hit, 100.0f);
		Debug.DrawRay(ray.origin, ray.direction * 10, Color.yellow);
				if (pataike && maxLangeliai > kurisLangelis && Input.GetMouseButton(0) ) {
						Debug.DrawRay(ray.origin, ray.direction, Color.red);
						Debug.Log(hit.point);
						
						obektasClonavimui.transform.position = hit.point;
						// Dragging never places the first cell. On the first press this branch is
						// skipped, and the check below places it on the same frame.
						if(kurisLangelis > 0){
							atstumasLangeliai = Vector3.Distance(waypointSetup[kurisLangelis - 1].position, hit.point); 
							if(atstumasLangeliai > atstumasNutoles){
								PadetiObjekta(hit);
								
							}
						}
				}
				// The first cell goes down on the press itself, where the ray hits the ground, and
				// hides the hint image.
				if(Input.GetMouseButtonDown(0) && kurisLangelis == 0 && pataike){
						PadetiObjekta(hit);
						firstM = false;
					}
				// For example, with minLangeliai at 20, the menu opens on release once 21 cells
				// exist.
				if(Input.GetMouseButtonUp(0) && kurisLangelis > minLangeliai ){
						meniuOn = true;
						painterOn = false;
				}
		}
	}
}
