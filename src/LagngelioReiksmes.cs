/*
 * Keeps one board cell's state and shows it on screen. An integer value chooses between the
 * neutral and the owner colour and decides whether a mine object sits on the cell. A player index
 * picks the colour from the array handed to Setup, and an extra value sets the mine's size. The
 * setters store a field and then redraw, except PakeistiLangelioZaideja, which only stores. A new
 * owner's colour therefore shows only after the next value change or Setup. The cell can also
 * spawn an explosion and a floating number, each destroyed after two seconds.
 */
using UnityEngine;

[System.Serializable]
public class LagngelioReiksmes : MonoBehaviour {
	
	public int langelioReiksme;
	public int langelioItaka = 1;
	public int langelioZaidejas;
	public int langelioPapildomaReiksme;
	/// <summary>
	/// Index 0 is the neutral colour, and langelioZaidejas must be a valid index into this array.
	/// </summary>
	public Color[] zaidejuSpalva;
	public Transform minosTemplate;
	public Transform sprogimoTemplate;
	public Transform tekstoTemplate;
	public Transform mina;
	public Transform sprogimas;
	public Transform tekstas;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public virtual void AtnaujintiLangeli (){
		// Values 0 and 2 use the neutral colour, and 1 and 3 use the owner's colour. Values 2 and
		// 3 also create a mine if none exists, tinted 0.2 darker per channel. Values 0 and 1
		// destroy any mine.
		if(langelioReiksme == 0){
			renderer.material.color = zaidejuSpalva[0];
			if(mina)
				Destroy(mina.gameObject);
		}
		if(langelioReiksme == 1){
			renderer.material.color = zaidejuSpalva[langelioZaidejas];
			if(mina)
				Destroy(mina.gameObject);
		}
		if( langelioReiksme == 2 ){
			renderer.material.color = zaidejuSpalva[0];
			if(!mina){
				mina = (Transform)Instantiate (minosTemplate, transform.position, transform.rotation);
				mina.renderer.material.color = zaidejuSpalva[langelioZaidejas] - new Color(0.2f,0.2f,0.2f,0);
			}
		}
		if( langelioReiksme == 3 ){
			renderer.material.color = zaidejuSpalva[langelioZaidejas];
			if(!mina){
				mina = (Transform)Instantiate (minosTemplate, transform.position, transform.rotation);
				mina.renderer.material.color = zaidejuSpalva[langelioZaidejas] - new Color(0.2f,0.2f,0.2f,0);
			}
		}
	}
	public virtual void AtnaujintiLangelioReiksmes (){
	}
	public virtual void AtnaujintiLangelioDydi (){
		// The value is copied to a float so that dividing by 20 keeps its fraction. For example, 4
		// gives a scale of 0.5 and 10 gives 0.8, and anything above 10 is held at 0.8.
		float temp = langelioPapildomaReiksme;
		if(mina)
			if(langelioPapildomaReiksme > 10)
				mina.localScale  = new Vector3(0.8f,0.8f,0.8f);
			else
				mina.localScale  = new Vector3(0.3f + temp / 20, 0.3f + temp / 20, 0.3f + temp / 20);
	}
	/// <summary>
	/// Setup must come before any redraw, because AtnaujintiLangeli indexes this array.
	/// </summary>
	public virtual void Setup (Color[] tempSpalva){
		zaidejuSpalva = tempSpalva;
		AtnaujintiLangeli();
	}
	
	// get reiksmes
	public virtual int GetLangelioReiksme (){
		return langelioReiksme;
	}
	public virtual int GetLangelioItaka (){
		return langelioItaka;
	}
	public virtual int GetLangelioZaidejas (){
		return langelioZaidejas;
	}
	public virtual int GetLangelioPapildomaReiksme (){
		return langelioPapildomaReiksme;
	}
	//atnaujina
	public virtual void PakeistiLangelioZaideja (int tempZaidejas ){
		langelioZaidejas = tempZaidejas;
	}
	/// <summary>
	/// Set the player first, because the redraw here reads langelioZaidejas.
	/// </summary>
	public virtual void PakeistiLangelioReiksme (int tempReiksme){
		langelioReiksme = tempReiksme;
		AtnaujintiLangeli();
		AtnaujintiLangelioDydi();
	}
	public virtual void PakeistiLangelioPapildomaReiksme (int tempReiksme){
		langelioPapildomaReiksme = tempReiksme;
		AtnaujintiLangelioDydi();
	}
	public virtual void SprogstaMina(){
		sprogimas = (Transform)Instantiate(sprogimoTemplate, transform.position, transform.rotation);
		sprogimas.transform.rotation = Quaternion.Euler(-90, 0, 0);
		Destroy(sprogimas.gameObject, 2);
	}
	public virtual void UzrasoTexta (int tempTextas){
		// The number goes into the child named textasSkrenda. It is red when negative and yellow
		// otherwise, including zero.
		tekstas = (Transform)Instantiate(tekstoTemplate, transform.position, transform.rotation);
		Destroy(tekstas.gameObject, 2);
		Transform childAtoki = null;
		childAtoki = tekstas.transform.Find("textasSkrenda");
		(childAtoki.GetComponent(typeof(TextMesh)) as TextMesh).text = tempTextas.ToString();
		if(tempTextas < 0)
			childAtoki.renderer.material.color = Color.red;
		else
			childAtoki.renderer.material.color = Color.yellow;
	}
	public virtual void PakeistiLangelioSpalva (Color tempSpalva){
	}
}
