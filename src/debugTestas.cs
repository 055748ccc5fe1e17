/*
 * Steps a turn order over zaidejai from the keyboard. Pressing A advances to the next player still
 * present and counts that player's move. Pressing S adds a move to the current player without
 * advancing.
 */
using UnityEngine;

[System.Serializable]
public class debugTestas : MonoBehaviour {
	
	public Transform[] zaidejai;
	
	
	public int kurioZaidejoEile;
	public int[] ZaidejuTuras;
	public int ZaidimoTuras;
	
	
	void Start () {
	
	}
	public virtual void Kauliukas (){
		// A player is passed only once their move count exceeds ZaidimoTuras. Wrapping past the
		// last player starts a new round.
		if(ZaidejuTuras[kurioZaidejoEile] > ZaidimoTuras)
			kurioZaidejoEile ++;
		if(kurioZaidejoEile == zaidejai.Length){
			kurioZaidejoEile = 0;
			ZaidimoTuras ++;
		}
		
		// Empty or destroyed entries are skipped, trying at most once per slot.
		if(!zaidejai[kurioZaidejoEile]){
			for(var i=0; i< zaidejai.Length; i++){
			kurioZaidejoEile ++;
				if(kurioZaidejoEile == zaidejai.Length){
					kurioZaidejoEile = 0;
					ZaidimoTuras ++;
				}
			if(zaidejai[kurioZaidejoEile])
				break; 
			}
		}
		ZaidejoEjimas();
	}
	public virtual void ZaidejoEjimas (){
	ZaidejuTuras[kurioZaidejoEile] = ZaidejuTuras[kurioZaidejoEile] + 1;
	}
	void Update(){
		if(Input.GetKeyUp("a"))
			Kauliukas();
		if(Input.GetKeyUp("s"))
			ZaidejuTuras[kurioZaidejoEile] = ZaidejuTuras[kurioZaidejoEile] + 1;
	}
}
