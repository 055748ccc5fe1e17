using UnityEngine;

[System.Serializable]
public class FigureliuJudintojas : MonoBehaviour 
{
	bool pause=false;//žinoma ar yra pauzė
	public bool NonStop=false;//ar negaliu sustoti žaidimą
	private Vector3 OfSet;//kaip jis nukrypsta nuo vietos centro, kad negula ant kito zaidejo
	public bool ArTikrintiKiekLangelyje=true;
	private int[] ZaidejuVieta;
	private int ZaidejoNr;
	private bool ArpradetiNuoEsamosVietos=false;
	private Transform[] waypoint;//nurodomos vietos
	public int currentWaypoint= 0;//koks yra šiuo metu
	private float speed= 1f;//greitis
	private bool zaidejoEimas=false;//zaidejo eimas i varata, neleidzia judeti jei true
	private bool Galvoja=false;//Ar dar galvoja kur eiti
	private bool eimasKauliuku=false;//jeigu eina su kauliuku
	private bool eimasIkiTikslo=false;//jei eina iki kurio nors tikslo
	private int KauliukoSkaicius;
	
	private float startTime;
	private float journeyLength;//atstumas tarp langeliu
	
	private Vector3 startMarker;
	private Vector3 endMarker;
	
	public virtual void SetPause(bool TempPause)
	{
		pause=TempPause;
	}
	
	
	
	public virtual void Update()
	{
		if(NonStop==true)
			zaidejoEimas=true;//žengti tik į priekį
		//pasitikrins ar dar nebaige judeti
		if (Galvoja==false && zaidejoEimas==true && pause==false)
		{
			// The fraction goes past 1 on the last frame of a segment; Vector3.Lerp clamps it, so
			// the token stops at endMarker until the next segment is set.
			float distCovered = (Time.time - startTime)*speed;
			// fraction of journey completed equals current distance divided by total distance
			float fracJourney = distCovered/ journeyLength;
			//zaidejas judes diskretiškai į priekį per eile
			
			transform.position=Vector3.Lerp(startMarker,endMarker, fracJourney);
			//kai nusikels i marker, judės į sekanti
			if( distCovered > journeyLength )
			{
				// Each finished segment advances one square and plans the next one at once, so
				// movement continues until JudetiPirmyn clears zaidejoEimas.
				currentWaypoint++;
				JudetiPirmyn(currentWaypoint);
				
			}	
		}
	
		
	}
	//pirmo paleidimo metu gaus nurodytas vietas visus veiksmus ir pan.
	public virtual void Setup(int tempGreitis, Transform[] tempWaypoint, int tempZaidejoNr, int[] tempVieta)
	{
		waypoint=tempWaypoint;
		speed=tempGreitis;
		ZaidejoNr=tempZaidejoNr;
		ZaidejuVieta=tempVieta;
		// The token starts on the square stored for this player; tempVieta must have an entry at
		// tempZaidejoNr.
		currentWaypoint=ZaidejuVieta[ZaidejoNr];
	}

	
	public virtual bool GetZaidejoEjimas()
	{
		return zaidejoEimas;
	}

	
	public virtual void AtsirandaVisiZaidejai(int[] tempVieta)//visu zaideju atsiradimas
	{
		ZaidejuVieta=tempVieta;
		int KekZaidejuYra=0;
		float nuokrypis=0.5f;//kiek suoko nuo centro
		// Tokens on square 0 are spread slightly wider, 0.6 instead of 0.5.
		if(ZaidejuVieta[ZaidejoNr]==0)
			nuokrypis=0.6f;
		for(int i=0;i<ZaidejuVieta.Length;i++)//pasitikrinam kiek yra zaideju su šita vieta
		{
			if(ZaidejuVieta[i]==ZaidejuVieta[ZaidejoNr])
				KekZaidejuYra++;
		}
		// A token alone on its square sits at the centre; the count includes this player itself.
		if(KekZaidejuYra==1)
			OfSet=new Vector3(0,0,0);
		else
		{
			// Offsets exist only for player numbers 0 to 8; any other number keeps the previous
			// OfSet.
			switch (ZaidejoNr)//atgul labiau į priekį priklausomai kas jis yra
			{
				case 0: OfSet=new Vector3(0,0,0); break;
				case 1: OfSet=new Vector3(nuokrypis,0,nuokrypis); break;
				case 2: OfSet=new Vector3(-nuokrypis,0,nuokrypis); break;
				case 3: OfSet=new Vector3(nuokrypis,0,-nuokrypis); break;
				case 4: OfSet=new Vector3(-nuokrypis,0,-nuokrypis); break;
				case 5: OfSet=new Vector3(0,0,nuokrypis); break;
				case 6: OfSet=new Vector3(0,0,-nuokrypis); break;
				case 7: OfSet=new Vector3(nuokrypis,0,0); break;
				case 8: OfSet=new Vector3(-nuokrypis,0,0); break;
			}
		}
		transform.position=new Vector3(waypoint[tempVieta[ZaidejoNr]].position.x+OfSet.x, 
		transform.position.y+OfSet.y, 
		waypoint[tempVieta[ZaidejoNr]].position.z+OfSet.z);
	}
	
	
	
	
	public virtual void KiekZaidejuLangelyje(int tempLangelis)//kai ateina į atnaujinimą
	{
		int KekZaidejuYra=0;
		float nuokrypis=0.5f;
		for(int i=0;i<ZaidejuVieta.Length;i++)//pasitikrinam kiek yra zaideju su šita vieta
		{
			// This player is always counted once, even when its stored square differs from
			// tempLangelis, so the count reflects where it is heading.
			if (i==ZaidejoNr){
				KekZaidejuYra++;
				continue;
			}
			if(ZaidejuVieta[i]==tempLangelis)
				KekZaidejuYra++;
		}
		if(KekZaidejuYra==1)
			OfSet=new Vector3(0,0,0);
		else
		{
			// This table differs from the one used at spawn and covers only players 0 to 7.
			switch (ZaidejoNr)//atgul labiau į priekį priklausomai kas jis yra
			{
				case 0: OfSet=new Vector3(nuokrypis,0,0); break;
				case 1: OfSet=new Vector3(-nuokrypis,0,0); break;
				case 2: OfSet=new Vector3(nuokrypis,0,nuokrypis); break;
				case 3: OfSet=new Vector3(-nuokrypis,0,nuokrypis); break;
				case 4: OfSet=new Vector3(nuokrypis,0,-nuokrypis); break;
				case 5: OfSet=new Vector3(-nuokrypis,0,-nuokrypis); break;
				case 6: OfSet=new Vector3(0,0,-nuokrypis); break;
				case 7: OfSet=new Vector3(0,0,nuokrypis); break;
			}
			
			
		}
	}
	
	public virtual void IsmestasKauliukas(int tempSkaicius, int[] tempVieta, bool tempNuoEsamosVietos)
	{
		KauliukoSkaicius=tempSkaicius;
		eimasKauliuku=true;
		ZaidejuVieta=tempVieta;
		ArpradetiNuoEsamosVietos=tempNuoEsamosVietos;
		// The path is planned before zaidejoEimas is set, so Update does not run a segment with
		// stale markers.
		JudetiPirmyn(tempVieta[ZaidejoNr]);
		zaidejoEimas=true;
	}
	
	
	public virtual void NueitiIkiLangelio(int tempTiklsoVieta, int[] tempVieta, bool tempNuoEsamosVietos)
	{
		KauliukoSkaicius=tempTiklsoVieta;
		eimasIkiTikslo=true;
		ZaidejuVieta=tempVieta;
		ArpradetiNuoEsamosVietos=tempNuoEsamosVietos;
		JudetiPirmyn(tempVieta[ZaidejoNr]);
		zaidejoEimas=true;
	}
	
	public virtual void AtsirastiVietoje(int[] tempVieta)
	{
		ZaidejuVieta=tempVieta;
		KiekZaidejuLangelyje(tempVieta[ZaidejoNr]);
		transform.position=new Vector3(waypoint[tempVieta[ZaidejoNr]].position.x+OfSet.x, 
		transform.position.y+OfSet.y, 
		waypoint[tempVieta[ZaidejoNr]].position.z+OfSet.z);
	}
	
	

	
	public virtual void JudetiPirmyn(int tempLokacija)
	{
		Galvoja=true;
		
			// Wraps only when the index equals waypoint.Length exactly; a larger index is not
			// wrapped and will go out of range when waypoint is indexed below.
			if(tempLokacija==waypoint.Length)//jei vestu per didele vieta, apie ejima rato metodas
			{
				tempLokacija=0;
				ApeitasRatas();
				currentWaypoint=0;
			}
		//bendras
		if(eimasKauliuku==true)
		{//sumažina skaiciu kauliuku žingsneliu
			// The count is checked before it is decremented, so a roll of 3 ends the move on the
			// fourth call: one call from the throw plus three arrivals. The decrement still runs
			// after the move ends, leaving the count at -1.
			if(KauliukoSkaicius==0)
			{
				zaidejoEimas=false;
				eimasKauliuku=false;
				EjimasBaigtas();
			}
			KauliukoSkaicius--;
		}
		if(eimasIkiTikslo==true)
		{//sumažina skaiciu kauliuku žingsneliu
		Debug.Log("eina iki tikslo");
			// Here KauliukoSkaicius holds the target square index, not a step count, and the move
			// ends when currentWaypoint reaches it.
			if(KauliukoSkaicius==currentWaypoint)
			{
				zaidejoEimas=false;
				eimasIkiTikslo=false;
				EjimasBaigtas();
			}
		}
		//check how many players in that position
		KiekZaidejuLangelyje(tempLokacija);
		//šioje judinimo komandoje nustatomas nuo kurios padėties pradeda judėti
		startMarker =  new Vector3(waypoint[tempLokacija].position.x+OfSet.x, transform.position.y+OfSet.y, waypoint[tempLokacija].position.z+OfSet.z);
		// When set, the segment starts from wherever the token is now instead of the waypoint plus
		// offset, so it does not jump back to the square centre.
		if(ArpradetiNuoEsamosVietos==true)//jei bėg nuo esamos vietos, priklausomai is kur yra atkeliavo
			startMarker=transform.position;
		tempLokacija++;
		if(tempLokacija==waypoint.Length)
			tempLokacija=0;
		//check how many players in that position
		KiekZaidejuLangelyje(tempLokacija);
		//baigties nustatymas
		endMarker = new Vector3(waypoint[tempLokacija].position.x+OfSet.x, transform.position.y+OfSet.y, waypoint[tempLokacija].position.z+OfSet.z);
		//plestuvės nustatymai
		journeyLength = Vector3.Distance(startMarker, endMarker);
		startTime = Time.time;
		Galvoja=false;
	}
	
	
	public virtual void Start()
	{
	
	}
	
	public virtual void ApeitasRatas()
	{
		AiRinkimai tempAiRinkimai=(AiRinkimai)GetComponent(typeof(AiRinkimai));
		tempAiRinkimai.KurZaidejas(waypoint[0],0);
		tempAiRinkimai.ApeitasRatas();
	}
	
	public virtual void EjimasBaigtas()
	{
		AiRinkimai tempAiRinkimai=(AiRinkimai)GetComponent(typeof(AiRinkimai));
		tempAiRinkimai.KurZaidejas(waypoint[currentWaypoint],currentWaypoint);
		tempAiRinkimai.AiVeiksmas(waypoint[currentWaypoint]);
	}
	
}
