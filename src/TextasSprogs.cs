/*
 * Fades the child textasSkrenda to transparent: Start keeps its colour, builds the same colour
 * with alpha 0 and starts FadeOut, which waits starDuration seconds and then lerps over duration
 * seconds. UzrasytiTeksta sets that child's TextMesh text and needs Start to have found the child
 * first.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TextasSprogs : MonoBehaviour {
 public TextasSprogs() {
    starDuration = 1f;
    duration = 1f;
 }




	 public Color colorStart ;
	
	 public Color colorEnd;
	
	 public float starDuration;
     public float duration;
	
	
	public Transform Textas;


	// Use this for initialization
	public virtual void Start ()
	{
		Textas = transform.Find("textasSkrenda");

		colorStart = Textas.renderer.material.color;
		
		colorEnd = new Color(colorStart.r,colorStart.g,colorStart.b,0);
		
     	StartCoroutine(FadeOut());	
	}
	
	public virtual void UzrasytiTeksta(string temp)
	{
		
		TextMesh txt = Textas.GetComponent(typeof(TextMesh)) as       TextMesh;
		
		
		
		txt.text=temp;
	}
	
	// Update is called once per frame
	
	public virtual void Update () {

	}
	
		
    public virtual IEnumerator FadeOut()
    {
        float t = 0;
		
		yield return new WaitForSeconds(starDuration);	
		
        while (t < duration)
        {
            Textas.renderer.material.color = Color.Lerp(colorStart, colorEnd, t / duration);

            yield return null;
            // t grows only after the yield, so the first fading frame still shows colorStart
            // exactly.
            t += Time.deltaTime;
        }
    }
	

	public virtual void Main() {}
}
