/*
 * Holds one player's money, score, stats and board tile, and carries out a turn. AiVeiksmas reads
 * the tile's value and owner from the GameControleris found in Start. On a free or own tile it
 * offers choices: a human picks from card buttons drawn in OnGUI, and a computer player picks at
 * random by weight. On any other tile it applies that tile's effect. Balance and score are kept by
 * the controller, and pinigai and zaidejoTaskai are local copies re-read after each change. Setup
 * and KurZaidejas must run before the first turn, since they fill the costs, card arrays and tile
 * index.
 */
using UnityEngine;

[System.Serializable]
public  class i:MonoBehaviour
{
	
// setupas	
private bool ArMinosAuga;
	/// <summary>
	/// When ArMinosAuga is true, entries 0 to 5 and 8 to 12 are read, so the array needs at least
	/// 13 entries.
	/// </summary>
	private int[] ZaidimoVeiksmuKainos;	
	public Transform ZaidejoLangelioVieta;
	public int ZLangelioVietosSkaicius;
	/// <summary>
	/// 1-based: Setup stores the given index plus one, and tile owners are compared to it; owner 0
	/// is written when a tile is cleared.
	/// </summary>
	public int zaidejoNumeris;
	public Color ZaidejoSpalva;
	public Texture2D[] KortuPaveikslelis;
	/// <summary>
	/// Divides card texture size to get the on-screen button size, e.g. a 200 px wide card with 2
	/// gives a 100 px button.
	/// </summary>
	public float ekranoIndeksas;
	public bool ZmogusZaidejas=true;
	public bool zmogusGalvoja=false;
	public bool zmogusPralaimejo=false;
	private int PasirinkimoGalimybe;
	/// <summary>
	/// Card indices offered to a human, left to right; 0 to 3 match the actions in Pasirinkimas,
	/// and 6 to 11 are result cards that only dismiss.
	/// </summary>
	public int[] PasirinkimoKortos;
	public int pasirinktaKorta;
	public int pinigai=20;
	
	public int intriga=5;
	public int vadyba=5;
	public int charizma=5;
	public int zaidejoTaskai=0;
	public int zaidejoSuzaistaEjimu=0;
	
	public Transform waypoint;
	
	public int prarandamiPinigai;
	
	public int setupTaskaiApejusRata;
	public int setupBobaTuscia;
	public int setupBobaPilna;
	public int setupUzlipusAntPrieso;
	
	/// <summary>
	/// Fixed at Setup, either from table entries 0, 1 and 4 or from the stat values at that moment,
	/// so later stat changes do not alter them.
	/// </summary>
	private int tempStaboKaina;
	private int tempBombosKaina;
	private int tempSuteikiamaParama;
	
	public Transform[] priesininkai;
	
	private GameObject ZaidimoValdymas;
	private GameControleris ValdymoScriptas;
	
	public GUISkin[] ManoSkin;

	//Funkcijos;
	public virtual void Start ()
    {
       	
		// Methods that reach ValdymoScriptas need this lookup, so they must not run before Start.
		ZaidimoValdymas = GameObject.FindWithTag("GameController");
		ValdymoScriptas = ZaidimoValdymas.GetComponent(typeof(GameControleris)) as GameControleris;

	
    }

	/// <summary>
	/// The controller owns the balance: the amount is added there and the local copy is re-read, so
	/// a negative amount is a charge.
	/// </summary>
	public virtual void PridetiPinigu(int tempPinigai)
	{
		ValdymoScriptas.PridetiPinigu(zaidejoNumeris,tempPinigai);	
		pinigai = ValdymoScriptas.GetPinigai(zaidejoNumeris);
	}

	public virtual void GautiTaskus()
	{
		// Passes the zero-based index, while the money calls pass the 1-based number.
		zaidejoTaskai = ValdymoScriptas.GetTaskai(zaidejoNumeris - 1);	
	}
	
	/// <summary>
	/// Lets the controller award the score using the 1-based number, then refreshes zaidejoTaskai
	/// from it.
	/// </summary>
	public virtual void PridetizaidejoTaskus(int tempTaskai)
	{
		ValdymoScriptas.GautiZTaskus(zaidejoNumeris);
	    GautiTaskus ();

	}

	public virtual void PakeistiLangelioZaideja(int tempZaidejas)
	{
	   // Tile edits target ZLangelioVietosSkaicius, which is set by KurZaidejas.
	   ValdymoScriptas.PakeistiLangelioZaideja(ZLangelioVietosSkaicius, tempZaidejas);
			
	}

	public virtual void PakeistiLangelioReiksme(int tempReiksme)
	{
	   ValdymoScriptas.PakeistiLangelioReiksme(ZLangelioVietosSkaicius, tempReiksme);
	}

		public virtual void PakeistiLangelioPapildomaReiksme(int tempReiksme)
	{
	   ValdymoScriptas.PakeistiLangelioPapildomaReiksme(ZLangelioVietosSkaicius, tempReiksme);
	}


	
	
	//Setup
	public virtual void Setup(Color tempSpalva, int tempNumeris, bool tempZmogus, 
	                               int tempApeitasRatas, int tempBT, int tempBP, int tempUAP, 
	                               Transform[] tempPriesininkai, Texture2D[] tempKortos, float tempIndex, 
	                               GUISkin[] TManoSkin,int[] TempZaidimoVeiksmuKainos, bool TempArMinosAuga)
	{
		priesininkai = tempPriesininkai;
		
		ZaidejoSpalva = tempSpalva;
		renderer.material.color = ZaidejoSpalva;
		
		zaidejoNumeris = tempNumeris + 1;
		
		ZmogusZaidejas=tempZmogus;
		
		setupTaskaiApejusRata=tempApeitasRatas;
		setupBobaTuscia=tempBT;
		setupBobaPilna=tempBP;
		setupUzlipusAntPrieso=tempUAP;
		
		KortuPaveikslelis=tempKortos;
		ekranoIndeksas=tempIndex;
		ManoSkin=TManoSkin;
		
		ZaidimoVeiksmuKainos=TempZaidimoVeiksmuKainos;
		ArMinosAuga=TempArMinosAuga;
		
		// Picks where the three affordability thresholds used by AiVeiksmas come from; with
		// ArMinosAuga false and the default charizma 5, building needs at least 5 money.
		if(ArMinosAuga==true)
		{
			tempStaboKaina=ZaidimoVeiksmuKainos[0];
			tempBombosKaina=ZaidimoVeiksmuKainos[1];
			tempSuteikiamaParama = ZaidimoVeiksmuKainos[4];
		}
		else
		{
			tempStaboKaina=charizma;
			tempBombosKaina=intriga;
			tempSuteikiamaParama=vadyba;
		}
		
		
	}
	
	//AI humanoido veiksmai	
	public virtual void Pasirinkimas()
	{
		int indexKortos = pasirinktaKorta;

		
		
		// Runs the action matching the clicked card; 3 is the skip card, and result cards (6 to
		// 11) hit an empty case or none, so they only close the choice.
		switch(indexKortos)
		{
			case 0:
				PastatytiBustyne(waypoint);
				break;
			case 1:
				SukurtiKompromata(waypoint);
				break;
			case 2:
				PaprasytiPinigu(waypoint);
				break;
			case 3:
				break;
			case 4:
				break;
			case 5:
				break;
			case 6:
				break;
			case 7:
				break;
			case 8:
				break;
			case 9:
				break;			
		}

		// Clearing it ends the pending human choice, which hides the buttons in OnGUI and makes
		// GetZaidejoBusena report the player as done.
		zmogusGalvoja=false;


	}
	
	
	//Žmogus experys	
	public virtual void OnGUI()
	{
		// Lifts the button row 60 px above the vertical centre.
		int padidintiMygtuko = 60;
		
		if(ZmogusZaidejas==true)
		{
			GUI.color =  Color.black;	
			GUI.color =  Color.white;
		}
		
		if(zmogusGalvoja==true)
		{
			GUI.skin = ManoSkin[1];
			
			// Only one to three cards are laid out, and ZmogausZaidejoPasirinkimoK never builds
			// more than three; every button is sized from the first texture.
			int Dydis = PasirinkimoKortos.Length;
			
			if(Dydis == 1)
			{
						// A single card is centred: x = width/2 - w/2.
						if (GUI.Button(new Rect(Screen.width/2-KortuPaveikslelis[0].width/ekranoIndeksas/ 2, 
		                                    Screen.height / 2 - (KortuPaveikslelis[0].height/ekranoIndeksas/2+padidintiMygtuko), 
		                                    KortuPaveikslelis[0].width/ekranoIndeksas, 
					                        KortuPaveikslelis[0].height/ekranoIndeksas), 
						               		KortuPaveikslelis[PasirinkimoKortos[0]]))
				{
							pasirinktaKorta=PasirinkimoKortos[0];
							Pasirinkimas();
				}
			}
			else if(Dydis == 2)
			{
				
						// Two cards with a 10 px gap: the left one ends 5 px before the centre and
						// the right one starts 5 px after it.
						if (GUI.Button(new Rect(Screen.width/2-((KortuPaveikslelis[0].width/ekranoIndeksas) + 5), 
		                                    Screen.height / 2 - (KortuPaveikslelis[0].height/ekranoIndeksas/2+padidintiMygtuko), 
		                                    KortuPaveikslelis[0].width/ekranoIndeksas, 
					                        KortuPaveikslelis[0].height/ekranoIndeksas), 
						               		KortuPaveikslelis[PasirinkimoKortos[0]]))
				{
							pasirinktaKorta=PasirinkimoKortos[0];
							Pasirinkimas();
				}	
						if (GUI.Button(new Rect(Screen.width/2+5, 
		                                    Screen.height / 2 - (KortuPaveikslelis[0].height/ekranoIndeksas/2+padidintiMygtuko), 
		                                    KortuPaveikslelis[0].width/ekranoIndeksas, 
					                        KortuPaveikslelis[0].height/ekranoIndeksas), 
						               		KortuPaveikslelis[PasirinkimoKortos[1]]))
				{
							pasirinktaKorta=PasirinkimoKortos[1];
							Pasirinkimas();
				}
			}
			else if(Dydis == 3)
			{
						// Three cards with the middle one centred and 10 px gaps; e.g. a screen
						// width of 800 and w of 100 give x = 240, 350 and 460.
						if (GUI.Button(new Rect(Screen.width/2-(KortuPaveikslelis[0].width/ekranoIndeksas+KortuPaveikslelis[0].width/ekranoIndeksas/2+10), 
		                                    Screen.height / 2 - (KortuPaveikslelis[0].height/ekranoIndeksas/2+padidintiMygtuko), 
		                                    KortuPaveikslelis[0].width/ekranoIndeksas, 
					                        KortuPaveikslelis[0].height/ekranoIndeksas), 
						               		KortuPaveikslelis[PasirinkimoKortos[0]]))
				{
							pasirinktaKorta=PasirinkimoKortos[0];
							Pasirinkimas();
				}		
						if (GUI.Button(new Rect(Screen.width/2-KortuPaveikslelis[0].width/ekranoIndeksas / 2, 
		                                    Screen.height / 2 - (KortuPaveikslelis[0].height/ekranoIndeksas/2+padidintiMygtuko), 
		                                    KortuPaveikslelis[0].width/ekranoIndeksas, 
					                        KortuPaveikslelis[0].height/ekranoIndeksas), 
						               		KortuPaveikslelis[PasirinkimoKortos[1]]))
				{
							pasirinktaKorta=PasirinkimoKortos[1];
							Pasirinkimas();
				}
						if (GUI.Button(new Rect(Screen.width/2+(KortuPaveikslelis[0].width/ekranoIndeksas/2+10), 
		                                    Screen.height / 2 - (KortuPaveikslelis[0].height/ekranoIndeksas/2+padidintiMygtuko), 
		                                    KortuPaveikslelis[0].width/ekranoIndeksas, 
					                        KortuPaveikslelis[0].height/ekranoIndeksas), 
						               		KortuPaveikslelis[PasirinkimoKortos[2]]))
				{
							pasirinktaKorta=PasirinkimoKortos[2];
							Pasirinkimas();
				}
			}
				
		}
		else
		{
			
			// Skin 0 is used whenever no choice is pending.
			GUI.skin = ManoSkin[0];
		}
		
	}
	
	public virtual bool GetZaidejoBusena()
	{
		return zmogusGalvoja;
	}
		
	public virtual bool GetArPralaimejo()
	{
		return zmogusPralaimejo;		
	}

	public virtual int GetTuras()
	{
		return zaidejoSuzaistaEjimu;
	}
	
	public virtual int GetTaskai()
	{
		return zaidejoTaskai;
	}
	
	public virtual int GetPinigai()
	{
		return pinigai;
	}

	public virtual void Update()
	{
	}
	
	// Funkcijos

	
	
	
	// sukurt zaidėją
	public virtual void KurZaidejas(Transform waypoint, int tempLangelioNumeris)
	{
		// Must run before any tile action, since all tile reads and writes use
		// ZLangelioVietosSkaicius; the controller gets the zero-based player index.
		ZaidejoLangelioVieta = waypoint;
		
		ZLangelioVietosSkaicius = tempLangelioNumeris;
		
		ValdymoScriptas.GautiZVieta(zaidejoNumeris -1, tempLangelioNumeris);
	}
	
	//Apejes rata
	public virtual void ApeitasRatas(Transform waypoint)
	{
		// Amount added on finishing a lap, computed from zaidejoTaskai before
		// PridetiPapildomusTaskus is called; e.g. with ArMinosAuga false, 3 points and
		// setupTaskaiApejusRata 2 give +6.
		if(ArMinosAuga == true)
		{
			prarandamiPinigai = (zaidejoTaskai * ZaidimoVeiksmuKainos[8]) + ZaidimoVeiksmuKainos[5];
			
		}
		else
		{
			prarandamiPinigai = zaidejoTaskai * setupTaskaiApejusRata;		
		}
		
		
		ValdymoScriptas.PridetiPapildomusTaskus(zaidejoNumeris);

		PridetiPinigu(prarandamiPinigai);
	}
	public virtual void ZmogausZaidejoPasirinkimoK(int PasGalStabas, int PasGalMina,  int PasGalParama, int PasGalPraleisti, int veiksmoGalimybesSkaicius)
	{
		// Cards fill in fixed order: build, mine, support, skip. AiVeiksmas sends exactly one of
		// support or skip and counts one plus the build and mine flags, so every slot is filled;
		// e.g. flags 1,1,0,1 with a count of 3 give {0,1,3}.
		int indexKortos = 0;
		PasirinkimoKortos = new int[veiksmoGalimybesSkaicius];	
				
		if(PasGalStabas > 0)
		{
				PasirinkimoKortos[indexKortos] = 0;
				indexKortos++;
		}
		
		if(PasGalMina > 0)
		{
				PasirinkimoKortos[indexKortos] = 1;
				indexKortos++;	
		}
		
		if(PasGalParama > 0)
		{
				PasirinkimoKortos[indexKortos] = 2;
				indexKortos++;
		}
		
		if(PasGalPraleisti > 0)
		{
			PasirinkimoKortos[indexKortos] = 3;
				indexKortos++;
		}
		zmogusGalvoja=true;
	}
	
	public virtual void ZaidejoAiPasirinkimas(int PasGalStabas, int PasGalMina,  int PasGalParama, int PasGalPraleisti)
	{
	
		int Aibe = 0;
		int atsitiktinis;
		

		// Weights are 10 each for build and mine and 2 for support or skip; AiVeiksmas never sets
		// both of the last two, so the total is at least 2.
		int PodeliuCharizma = PasGalStabas*10;
		int PodeliuInrtiga = PasGalMina*10;
		int PodeliuVadyba = PasGalParama*2;
		int PodeliuPraleidimi = PasGalPraleisti*2;
		
		Aibe = PodeliuCharizma + PodeliuInrtiga + PodeliuVadyba + PodeliuPraleidimi;
		
		if(Aibe >0 )
		{
		
				// Random.Range with ints excludes the upper bound, so r runs from 1 to Aibe-1.
				atsitiktinis = Random.Range(1,Aibe);
		
				if(PodeliuCharizma > atsitiktinis)
				{
					PastatytiBustyne(waypoint);
				}		
				else 
				{
					if(PodeliuCharizma + PodeliuInrtiga > atsitiktinis)
					{
						SukurtiKompromata(waypoint);
					}
					else
					{
						if((PodeliuCharizma + PodeliuInrtiga + PodeliuPraleidimi) <= atsitiktinis)
						{
							PaprasytiPinigu(waypoint);
							Debug.Log("paprase pinigu");
						}
					}
				}
		}
	}
	
	//ExperysAI
	//Strategijoms nustatyti.
	public virtual void AiVeiksmas(Transform tempWaypoint)
	{
			// Stored so that actions run later from a card click in Pasirinkimas, and the AI
			// branch, use this turn's tile transform.
			waypoint = tempWaypoint;
		
			float temoLangelioPozicija = ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius);
			float templangelioZaidejas = ValdymoScriptas.GetLangelioZaidejas(ZLangelioVietosSkaicius);
			
			//Tuscia
			if(ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius) == 0 || ValdymoScriptas.GetLangelioZaidejas(ZLangelioVietosSkaicius) ==  zaidejoNumeris )
			{
				

				// Reached on an empty or own tile. Skip is offered by default and counted as one
				// option, and each affordable action adds one more.
				int leistinasPasirinkimaiStabas=0;
				int leistinasPasirinkimaiMina=0;
				int leistinasPasirinkimaiParama=0;
				int leistinasPasirinkimaiPraleisti=1;
				
				int leistinasPasirinkimuSkaicius = 1;
				
				
				
				// Build is allowed on value 0 or 2 and a mine on 0 or 1; PastatytiBustyne writes
				// 1, SukurtiKompromata writes 2, and either writes 3 on a tile that is already
				// set. E.g. value 0 with money 20 and costs of 5 offers build, mine and skip, a
				// count of 3.
				if(ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius) == 0 || ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius) == 2)
				{
						if(pinigai>=tempStaboKaina)
						{
							leistinasPasirinkimuSkaicius++;
							leistinasPasirinkimaiStabas=1;		
						}
					
				}
				
				
				if(ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius) == 0 || ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius) == 1)
				{
				
						if(pinigai>=tempBombosKaina)
						{	
						leistinasPasirinkimuSkaicius++;
						leistinasPasirinkimaiMina=1;
						}
				}
				
				// On value 1 or 3, support replaces skip unless tempSuteikiamaParama is 0.
				if(ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius) == 1 || ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius) == 3)
				{
					if(tempSuteikiamaParama!=0)
					{
					leistinasPasirinkimaiParama=1;
					leistinasPasirinkimaiPraleisti=0;
					}
				}
					


				
				// A human gets cards and acts later through OnGUI; a computer player acts at once.
				if(ZmogusZaidejas == true)
				{
					ZmogausZaidejoPasirinkimoK(leistinasPasirinkimaiStabas, leistinasPasirinkimaiMina,  leistinasPasirinkimaiParama, leistinasPasirinkimaiPraleisti,leistinasPasirinkimuSkaicius);
				}
				else
				{
					ZaidejoAiPasirinkimas(leistinasPasirinkimaiStabas, leistinasPasirinkimaiMina,  leistinasPasirinkimaiParama, leistinasPasirinkimaiPraleisti);
				}
					

				
			}
			else // Užsėsta.
			{
				
				float temoLangelioPozicija1 = ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius);
				// Reached when the tile has a value and its owner is not this player. Value 1
				// costs a fee, 2 and 3 trigger UzlipoAntMinos with the owner's number, 4 to 6 add
				// fixed amounts, and 7 to 9 do nothing.
				switch((int)temoLangelioPozicija1)
				{
						case 1:
							UzlipoAntKitoZaidejoLangelio(waypoint);
						break;
						case 2:
							UzlipoAntMinos(waypoint,(int)ValdymoScriptas.GetLangelioZaidejas(ZLangelioVietosSkaicius));
						break;
						
						case 3:
							UzlipoAntMinos(waypoint, (int)ValdymoScriptas.GetLangelioZaidejas(ZLangelioVietosSkaicius));
						break;
						
						case 4:
							UzlipoAntPliuso(waypoint);
						break;
						
						case 5:
							UzlipoAntPirmo(waypoint);
						break;
						
						case 6:
							UzlipoAntMinuso(waypoint);
	
						break;
						
						case 7:
						break;
						
						case 8:
						break;
						
						case 9:	
						break;

				}

				
				
				
				
				// The result card, numbered 6 to 11, leads Pasirinkimas to no action, so the
				// effect is not applied a second time.
				if(ZmogusZaidejas == true)
				{
					PasirinkimoKortos = new int[1];	
					// Tile value plus 5 picks the card image that shows what happened; the value
					// is the one landed on, read before the effect above changed the tile.
					PasirinkimoKortos[0] =(int)(5+temoLangelioPozicija1);
					zmogusGalvoja=true;
				}

			
			}
			

			
			// Counted on every call, including when a human has not chosen yet.
			zaidejoSuzaistaEjimu ++;
	
	}
	
	/// <summary>
	/// Handles the tile the same way as AiVeiksmas, then runs a second pass that sets
	/// PasirinkimoGalimybe and local weights from the tile value and owner read at the start,
	/// before any effect above changed the tile.
	/// </summary>
	public virtual void AiVeiksmasOld(Transform tempWaypoint)
	{
			waypoint = tempWaypoint;
		
			float temoLangelioPozicija = ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius);
			float templangelioZaidejas = ValdymoScriptas.GetLangelioZaidejas(ZLangelioVietosSkaicius);
			
			//Tuscia
			if(ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius) == 0 || ValdymoScriptas.GetLangelioZaidejas(ZLangelioVietosSkaicius) ==  zaidejoNumeris )
			{
				

				int leistinasPasirinkimaiStabas=0;
				int leistinasPasirinkimaiMina=0;
				int leistinasPasirinkimaiParama=0;
				int leistinasPasirinkimaiPraleisti=1;
				
				int leistinasPasirinkimuSkaicius = 1;
				
				
				
				if(ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius) == 0 || ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius) == 2)
				{
						if(pinigai>=tempStaboKaina)
						{
						leistinasPasirinkimuSkaicius++;
						leistinasPasirinkimaiStabas=1;		
						}
					
				}
				
				
				if(ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius) == 0 || ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius) == 1)
				{
				
						if(pinigai>=tempBombosKaina)
						{	
						leistinasPasirinkimuSkaicius++;
						leistinasPasirinkimaiMina=1;
						}
				}
				
				if(ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius) == 1 || ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius) == 3)
				{
					if(tempSuteikiamaParama!=0)
					{
					leistinasPasirinkimaiParama=1;
					leistinasPasirinkimaiPraleisti=0;
					}
				}
					


				
				if(ZmogusZaidejas == true)
				{

					ZmogausZaidejoPasirinkimoK(leistinasPasirinkimaiStabas, leistinasPasirinkimaiMina,  leistinasPasirinkimaiParama, leistinasPasirinkimaiPraleisti,leistinasPasirinkimuSkaicius);
				}
				else
				{
					ZaidejoAiPasirinkimas(leistinasPasirinkimaiStabas, leistinasPasirinkimaiMina,  leistinasPasirinkimaiParama, leistinasPasirinkimaiPraleisti);
				}
					

				
			}
			else // Užsėsta.
			{
				
				float temoLangelioPozicija1 = ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius);
				switch((int)temoLangelioPozicija1)
				{
						case 1:
							UzlipoAntKitoZaidejoLangelio(waypoint);
						break;
						case 2:
							UzlipoAntMinos(waypoint,(int)ValdymoScriptas.GetLangelioZaidejas(ZLangelioVietosSkaicius));
						break;
						
						case 3:
							UzlipoAntMinos(waypoint, (int)ValdymoScriptas.GetLangelioZaidejas(ZLangelioVietosSkaicius));
						break;
						
						case 4:
							UzlipoAntPliuso(waypoint);
						break;
						
						case 5:
							UzlipoAntPirmo(waypoint);
						break;
						
						case 6:
							UzlipoAntMinuso(waypoint);
	
						break;
						
						case 7:
						break;
						
						case 8:
						break;
						
						case 9:	
						break;

				}

				
				
				
				
				if(ZmogusZaidejas == true)
				{
					PasirinkimoKortos = new int[1];	
					PasirinkimoKortos[0] =(int)(5+temoLangelioPozicija1);
					zmogusGalvoja=true;
				}

			
			}
			
			int zaidejoGalimaVeiksmas = 0;
			int zaidejoGalimaVeiksmasMg = 0;
			int zaidejoGalimaVeiksmasZtr = 0;
			int zaidejoGalimaVeiksmasStb = 0;
			int veiksmuSkaicius = 0;
			
			
			
			// Value 0 gives code 3, or 0 when building is affordable; e.g. charizma 5 gives a
			// build weight of 10.
			if(temoLangelioPozicija == 0)
			{
					PasirinkimoGalimybe = 3;
				
					if(pinigai >= tempStaboKaina)
					{
						PasirinkimoGalimybe = 0;
						zaidejoGalimaVeiksmas = charizma*2;
					}
					
					if(pinigai >= tempBombosKaina)
					{
						zaidejoGalimaVeiksmasMg = intriga;
					}
			}
						
			// An own value-1 tile gives code 4, or 1 when a mine is affordable; the support weight
			// is vadyba when money is below twice intriga plus charizma, e.g. below 20 with both
			// stats at 5.
			if(temoLangelioPozicija == 1 && templangelioZaidejas == zaidejoNumeris)
			{
					PasirinkimoGalimybe = 4;
					
					zaidejoGalimaVeiksmas = 0;
					
					if(pinigai >= tempBombosKaina)
					{
						PasirinkimoGalimybe = 1;
						zaidejoGalimaVeiksmasMg = intriga;
					
					}
					
					
					if(pinigai < (intriga+charizma)*2)
					{
						zaidejoGalimaVeiksmasZtr = vadyba;
					}
			}
			
			// Another player's value-1 tile gives code 11 and all weights zero.
			if(temoLangelioPozicija == 1 && templangelioZaidejas != zaidejoNumeris)
			{
					PasirinkimoGalimybe = 11;
					
					zaidejoGalimaVeiksmas = 0;
					zaidejoGalimaVeiksmasMg = 0;
					zaidejoGalimaVeiksmasZtr = 0;
					zaidejoGalimaVeiksmasStb = 0;
					
					veiksmuSkaicius = zaidejoGalimaVeiksmas + zaidejoGalimaVeiksmasMg + zaidejoGalimaVeiksmasZtr + zaidejoGalimaVeiksmasStb;
			}
			
			if(temoLangelioPozicija == 2 && templangelioZaidejas == zaidejoNumeris)
			{
					PasirinkimoGalimybe = 3;
					if(pinigai >= tempStaboKaina)
						{
						zaidejoGalimaVeiksmas = charizma*2;
						PasirinkimoGalimybe = 3;
						}
					
					zaidejoGalimaVeiksmasMg = 0;
					zaidejoGalimaVeiksmasZtr = 0;
					zaidejoGalimaVeiksmasStb = 0;
					
					veiksmuSkaicius = zaidejoGalimaVeiksmas + zaidejoGalimaVeiksmasMg + zaidejoGalimaVeiksmasZtr + zaidejoGalimaVeiksmasStb;
			}	
				
			// The remaining cases only set a code: another player's value 2 gives 6, another's
			// value 3 gives 10, and values 4, 5 and 6 give 8, 5 and 9.
			if(temoLangelioPozicija == 2 && templangelioZaidejas != zaidejoNumeris)
			{
					PasirinkimoGalimybe = 6;
			}	

			if(temoLangelioPozicija == 3 && templangelioZaidejas == zaidejoNumeris)
			{
					PasirinkimoGalimybe = 4;
					
					zaidejoGalimaVeiksmas = 0;
					zaidejoGalimaVeiksmasMg = 0;
					if(pinigai<(intriga+charizma))
					{
						zaidejoGalimaVeiksmasZtr = vadyba;
					}	
					
					zaidejoGalimaVeiksmasStb = 0;
					
					veiksmuSkaicius = zaidejoGalimaVeiksmas + zaidejoGalimaVeiksmasMg + zaidejoGalimaVeiksmasZtr + zaidejoGalimaVeiksmasStb;
			}	
				
			if(temoLangelioPozicija == 3 && templangelioZaidejas != zaidejoNumeris)
			{
					PasirinkimoGalimybe = 10;
			}
			
			if(temoLangelioPozicija == 4)
			{
					PasirinkimoGalimybe = 8;
			}
			
			if(temoLangelioPozicija == 5)
			{
					PasirinkimoGalimybe = 5;
			}
			

			if(temoLangelioPozicija == 6)
			{
					PasirinkimoGalimybe = 9;
			}
				
			
			zaidejoSuzaistaEjimu ++;
	}
	
	public virtual void EjimoPabaiga()
	{
	}
	
	// Ant kortu paveiksleliu
	// Funjekcijos:
	// Aprasomos iskarto
	public virtual void UzlipoAntKitoZaidejoLangelio(Transform waypoint)
	{
	    // Only this player pays the fee; nothing is credited to the tile owner here. E.g.
	    // setupUzlipusAntPrieso 4 gives -4.
	    if(ArMinosAuga == true)
		{
			prarandamiPinigai = -ZaidimoVeiksmuKainos[9];
		}
		else
		{
			prarandamiPinigai = setupUzlipusAntPrieso * (-1);
		}
	

		PridetiPinigu(prarandamiPinigai);
	} 
	
	public virtual void NugriautiBustyne(Transform waypoint)
	{
		// Clears owner and value, then pays 10 - intriga, e.g. +5 with intriga 5.
		PakeistiLangelioZaideja(0);
		PakeistiLangelioReiksme(0);
		PridetiPinigu(10-intriga);
	}
	
	public virtual void PastatytiBustyne(Transform waypoint)
	{
		// The value is read before the owner and value change: an empty tile becomes 1, and any
		// other tile (an own mine, value 2) becomes 3.
		float temoLangelioPozicija = ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius);

		PakeistiLangelioZaideja(zaidejoNumeris);
		
		if(temoLangelioPozicija == 0)
		{
			PakeistiLangelioReiksme(1);
		}
		else
		{
			PakeistiLangelioReiksme(3);
		}
		
		PridetizaidejoTaskus(1);

		if(ArMinosAuga == true)
		{
			prarandamiPinigai = -ZaidimoVeiksmuKainos[0];
		}
		else
		{
			// Without the table the cost is charizma-10, e.g. -5 with charizma 5.
			prarandamiPinigai = charizma-10;
		}
		
		PridetiPinigu(prarandamiPinigai);		
	}
	
	public virtual void SukurtiKompromata(Transform waypoint)
	{
		float temoLangelioPozicija = ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius);

		PakeistiLangelioZaideja(zaidejoNumeris);
		
		// An empty tile becomes value 2 with extra value 1, which UzlipoAntMinos later scales; an
		// own building (value 1) becomes 3.
		if(temoLangelioPozicija == 0)
		{
			PakeistiLangelioReiksme(2);
			PakeistiLangelioPapildomaReiksme(1);
		}
		else
		{
			PakeistiLangelioReiksme(3);
		}
		
		if(ArMinosAuga == true)
		{
			prarandamiPinigai = -ZaidimoVeiksmuKainos[1];
		}
		else
		{
			// intriga-10, e.g. -5 with intriga 5.
			prarandamiPinigai = intriga-10;
		}

		PridetiPinigu(prarandamiPinigai);
	}

	public virtual void PaprasytiPinigu(Transform waypoint)
	{
		if(ArMinosAuga == true)
		{
			
			// A gain, not a cost: table entry 4 or vadyba.
			prarandamiPinigai = ZaidimoVeiksmuKainos[4];
		}
		else
		{
			prarandamiPinigai = vadyba;
		}
		PridetiPinigu(prarandamiPinigai);
	}


	
	public virtual void UzlipoAntMinos(Transform waypoint, int tempLangelioZaidejas)
	{
		LagngelioReiksmes aktyvusWP = waypoint.GetComponent(typeof(LagngelioReiksmes)) as LagngelioReiksmes;
		float temoLangelioPozicija = ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius);
		
		// Tile owners are 1-based, hence the minus one when indexing priesininkai.
		AiRinkimai priesininkas = priesininkai[tempLangelioZaidejas-1].GetComponent(typeof(AiRinkimai)) as AiRinkimai;
		
		
		// Value 2 is a lone mine and is cleared entirely; value 3 drops to 1, so the building
		// stays.
		if(temoLangelioPozicija == 2)
		{
			
			PakeistiLangelioReiksme(0);
			PakeistiLangelioZaideja(0);
			if(ArMinosAuga == true)
			{
				// E.g. entry 2 of 6 and an extra value of 1 give -8.
				prarandamiPinigai = (int)((ZaidimoVeiksmuKainos[2] + (ValdymoScriptas.GetLangelioPapildomaReiksme(ZLangelioVietosSkaicius) * 2 ))*-1);
			}
			else
			{
				prarandamiPinigai = (setupBobaTuscia - charizma)*-1;
			}

		}
		else
		{
			PakeistiLangelioReiksme(1);
			
			if(ArMinosAuga == true)
			{
				prarandamiPinigai = (int)((ZaidimoVeiksmuKainos[3] + (ValdymoScriptas.GetLangelioPapildomaReiksme(ZLangelioVietosSkaicius) * 4 ))*-1);				
			}
			else
			{
				// E.g. setupBobaPilna 8 and charizma 5 give -3; if charizma exceeds the setup
				// value, the sign flips and the owner pays instead.
				prarandamiPinigai = (setupBobaPilna - charizma)*-1;
			}
		}
		
		// Whatever this player loses, the owner gains, so the two changes cancel out.
		PridetiPinigu(prarandamiPinigai);
		priesininkas.PridetiPinigu((-prarandamiPinigai));
		
		// Notifies the tile after the money has moved.
		aktyvusWP.SprogstaMina();
	}
	
	
	/// <summary>
	/// Adds table entry 10, or 5 without the table; UzlipoAntPliuso and UzlipoAntMinuso below
	/// follow the same pattern with entries 11 and 12, or 3 and -3.
	/// </summary>
	public virtual void UzlipoAntPirmo(Transform waypoint)
	{
		if(ArMinosAuga == true)
		{
			prarandamiPinigai = ZaidimoVeiksmuKainos[10];				
		}
		else
		{
			prarandamiPinigai = 5;
		}
		PridetiPinigu(prarandamiPinigai);
	}
	
	public virtual void UzlipoAntPliuso(Transform waypoint)
	{
		if(ArMinosAuga == true)
		{
			prarandamiPinigai = ZaidimoVeiksmuKainos[11];				
		}
		else
		{
			prarandamiPinigai = 3;
		}
		
		PridetiPinigu(prarandamiPinigai);		
		
	}
	
	public virtual void UzlipoAntMinuso(Transform waypoint)
	{
		if(ArMinosAuga == true)
		{
			prarandamiPinigai = ZaidimoVeiksmuKainos[12];				
		}
		else
		{
			prarandamiPinigai = -3;
		}
		

		
		PridetiPinigu(prarandamiPinigai); 
	}
	
	public virtual void Prailemejo()
	{	
	}
	
	
	public virtual void Main() {}
}
