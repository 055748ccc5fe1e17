/*
 * Runs one player's turn on a board whose tile state, money, points and turn order live in the
 * GameControleris found by tag in Start. Setup must run first; it stores the one-based player
 * number, the cost table and the card images. When the piece stops, AiVeiksmas reads the tile. On
 * an empty or own tile it offers affordable cards: a human picks them through OnGUI buttons and
 * Pasirinkimas, and a computer player picks by weighted chance. On another player's tile it
 * applies that tile's effect, and each path ends in EjimoPabaiga.
 */
using UnityEngine;

public class AiRinkimai : MonoBehaviour
{
	/// <summary>
	/// Set by Setup; when true, the penalties in UzlipoAntMinos grow with the tile's extra value.
	/// </summary>
	private bool ArMinosAuga;

	/// <summary>
	/// Cost table passed to Setup. Indexes 0, 1, 4 and 13 are read in Setup, 2 and 3 in
	/// UzlipoAntMinos, 5 and 8 in ApeitasRatas, 9 in UzlipoAntKitoZaidejoLangelio, and 10 to 12 in
	/// the UzlipoAnt handlers.
	/// </summary>
	private int[] ZaidimoVeiksmuKainos;

	public int zaidejoItakosTaskai;
	public bool pause = false;
	/// <summary>
	/// Multiplier read from the current tile at the start of AiVeiksmas; build, demolish and toll
	/// amounts scale by it.
	/// </summary>
	private int langelioItaka;
	public Transform ZaidejoLangelioVieta;
	public int ZLangelioVietosSkaicius;
	/// <summary>
	/// One-based, because Setup adds 1. Money and point calls pass it as is, while GetTaskai,
	/// GetItakosTaskai, GautiZVieta and SetZaidejuTuras get zaidejoNumeris - 1. Tile owners hold
	/// this one-based number, with 0 meaning no owner.
	/// </summary>
	public int zaidejoNumeris;
	public Color ZaidejoSpalva;
	public Texture2D[] KortuPaveikslelis;
	public Texture2D[] KortuPaveikslelisNew;
	public float ekranoIndeksas;
	public Vector2[] ekranoKordinates;
	public bool ZmogusZaidejas = true;
	/// <summary>
	/// True while a human must pick a card; OnGUI draws the cards only then, and Pasirinkimas
	/// clears it when the turn ends.
	/// </summary>
	public bool zmogusGalvoja;
	/// <summary>
	/// Set when a choice opens a second set of cards, which keeps the turn open.
	/// </summary>
	public bool zmogusGalvojaPo;
	public bool zmogusPralaimejo;

	private int PasirinkimoGalimybe;
	/// <summary>
	/// Values 0 to 4 are drawn as buttons; a single value above 9 is a tile-effect notice that
	/// waits for a click.
	/// </summary>
	public int[] PasirinkimoKortos;
	public int[] PasirinkimoKortosKaina;

	/// <summary>
	/// Overwritten every frame in Update from the controller, so this start value only lasts until
	/// the first frame.
	/// </summary>
	public int pinigai = 20; //pradini zaidejo pinigu skaicius
	public int intriga = 5; //pradinis intrigos skaicius
	public int vadyba = 5;
	public int charizma = 5;
	public int zaidejoTaskai;
	public int zaidejoSuzaistaEjimu;
	public Transform waypoint;
	public int prarandamiPinigai;
	/// <summary>
	/// Lap bonus from ApeitasRatas. While it is above 0, OnGUI shows it, and the next click resets
	/// it to 0 so the card buttons can appear.
	/// </summary>
	private int ApejusRataPinigai;

	private int tempStaboKaina;
	private int tempNugriovimoKaina;
	private int tempBombosKaina;
	private int tempSuteikiamaParama;

	public GUIStyle myStyle2 = new GUIStyle();

	public Transform[] priesininkai;
	private GameObject ZaidimoValdymas;
	private GameControleris ValdymoScriptas;

	public GUISkin[] ManoSkin;

	public void Start()
	{
		// Needs an object tagged GameController; every other method relies on ValdymoScriptas
		// being set here.
		ZaidimoValdymas = GameObject.FindWithTag("GameController");
		ValdymoScriptas = ZaidimoValdymas.GetComponent<GameControleris>();
	}

	public void PridetiPinigu(int tempPinigai)
	{
		ValdymoScriptas.PridetiPinigu(zaidejoNumeris, tempPinigai);
	}

	public void GautiPinigus()
	{

	}

	public void GautiTaskus()
	{
		zaidejoTaskai = ValdymoScriptas.GetTaskai(zaidejoNumeris - 1);
		zaidejoItakosTaskai = ValdymoScriptas.GetItakosTaskai(zaidejoNumeris - 1);
	}

	public void PridetizaidejoTaskus()
	{
		// The controller adds points for this player, then GautiTaskus copies the new totals back.
		ValdymoScriptas.GautiZTaskus(zaidejoNumeris);
		GautiTaskus();
	}

	public void PakeistiLangelioZaideja(int tempZaidejas)
	{
		ValdymoScriptas.PakeistiLangelioZaideja(ZLangelioVietosSkaicius, tempZaidejas);
	}

	public void PakeistiLangelioReiksme(int tempReiksme)
	{
		ValdymoScriptas.PakeistiLangelioReiksme(ZLangelioVietosSkaicius, tempReiksme);

	}

	public void PakeistiLangelioPapildomaReiksme(int tempReiksme)
	{
		ValdymoScriptas.PakeistiLangelioPapildomaReiksme(ZLangelioVietosSkaicius, tempReiksme);
	}



	/// <summary>
	/// Must run before any turn, because AiVeiksmas, Pasirinkimas and OnGUI read the arrays set
	/// here. The cost table needs at least 14 entries, since index 13 is read.
	/// </summary>
	public void Setup(Color tempSpalva, int tempNumeris, bool tempZmogus, Transform[] tempPriesininkai, Texture2D[] tempKortos, Texture2D[] tempKortosNew, float tempIndex, GUISkin[] TManoSkin, int[] TempZaidimoVeiksmuKainos, bool TempArMinosAuga, Vector2[] tempEkranoKordinates)
	{
		priesininkai = tempPriesininkai;
		ZaidejoSpalva = tempSpalva;
		renderer.material.color = ZaidejoSpalva;
		zaidejoNumeris = tempNumeris + 1;
		ZmogusZaidejas = tempZmogus;
		KortuPaveikslelis = tempKortos;
		KortuPaveikslelisNew = tempKortosNew;
		ekranoIndeksas = tempIndex;
		ManoSkin = TManoSkin;
		ZaidimoVeiksmuKainos = TempZaidimoVeiksmuKainos;
		ArMinosAuga = TempArMinosAuga;
		tempStaboKaina = ZaidimoVeiksmuKainos[0];
		tempBombosKaina = ZaidimoVeiksmuKainos[1];
		tempSuteikiamaParama = ZaidimoVeiksmuKainos[4];
		tempNugriovimoKaina = ZaidimoVeiksmuKainos[13];
		ekranoKordinates = tempEkranoKordinates;

		// Slots match card numbers 0 to 4, and slot 3 is the free skip card.
		PasirinkimoKortosKaina = new int[10];
		PasirinkimoKortosKaina[0] = tempStaboKaina;
		PasirinkimoKortosKaina[1] = tempBombosKaina;
		PasirinkimoKortosKaina[2] = tempSuteikiamaParama;
		PasirinkimoKortosKaina[3] = 0;
		PasirinkimoKortosKaina[4] = tempNugriovimoKaina;
	}

	public void SetPause(bool TempPause)
	{
		pause = TempPause;
	}

	/// <summary>
	/// Cases 0 to 4 run the action and close the choice. Case 11 offers cards 3 and 4 when
	/// demolishing is affordable. Other cases change nothing, so zmogusGalvojaPo keeps its earlier
	/// value and that decides whether the turn ends.
	/// </summary>
	public void Pasirinkimas(int tempPasirinktaKorta)
	{
		switch (tempPasirinktaKorta)
		{
			case 0: //Pavojingas Bosas
				PastatytiBustyne(waypoint);
				zmogusGalvojaPo = false;
				break;

			case 1: //Kompromatas
				SukurtiKompromata(waypoint);
				zmogusGalvojaPo = false;
				break;

			case 2: //Prasyti Pinigu
				PaprasytiPinigu(waypoint);
				zmogusGalvojaPo = false;
				break;

			case 3: //Praleisti Raunda
				zmogusGalvojaPo = false;
				break;

			case 4: //Nugriauti Bustine
				NugriautiBustyne();
				zmogusGalvojaPo = false;
				break;

			case 5: //Stabas

				break;

			case 6: //Bomba

				break;


			case 11: //Nugriauti Bustine
				// The demolish price scales with the tile multiplier: for example, 4 × 3 = 12.
				if (pinigai >= tempNugriovimoKaina * langelioItaka)
				{
					PasirinkimoKortos = new int[2];
					PasirinkimoKortos[0] = 3;
					PasirinkimoKortos[1] = 4;
					zmogusGalvojaPo = true;
				}
				break;

			case 12: //Stabas

				break;

			case 13: //Stabas

				break;
		}
		// This is where a human's turn finishes; AiVeiksmas ends the turn itself only for computer
		// players.
		if (!zmogusGalvojaPo)
		{
			zmogusGalvoja = false;
			EjimoPabaiga();
		}
	}

	public void Update()
	{
		// Mirrors the controller so affordability checks see the current total.
		pinigai = ValdymoScriptas.GetPinigai(zaidejoNumeris);
		if (zmogusGalvoja)
		{

			// A single notice card above 9 waits for any click or touch, then applies Pasirinkimas
			// and drops the lap bonus display.
			if (PasirinkimoKortos.Length == 1 && PasirinkimoKortos[0] > 9)
			{
				if (Input.GetMouseButtonDown(0) || Input.touchCount > 0)
				{
					Pasirinkimas(PasirinkimoKortos[0]);
					ApejusRataPinigai = 0;
				}
			}

			// When card buttons are pending and a lap bonus is shown, the click only dismisses the
			// bonus.
			if (PasirinkimoKortos[0] < 9)
			{
				if (ApejusRataPinigai > 0)
				{
					if (Input.GetMouseButtonDown(0) || Input.touchCount > 0)
					{
						ApejusRataPinigai = 0;
					}
				}
			}
		}
	}

	public void OnGUI()
	{
		// Skin 1 is used while choosing and skin 0 otherwise, so ManoSkin needs two entries.
		if (zmogusGalvoja && !pause)
		{
			GUI.skin = ManoSkin[1];
			// Button side in pixels: a 1280 px wide screen with ekranoKordinates[1] = (8, 2) gives
			// 1280 / 8 / 2 = 80.
			int ratoDydis2 = (int)(Screen.width / ekranoKordinates[1].x / ekranoKordinates[1].y);
			// Top of the button row: screen height minus the ekranoKordinates[0].x margin minus
			// one button height. ekranoKordinates[0].y is the left margin.
			int ratoDydis3 = (int)((Screen.height - ekranoKordinates[0].x) - ratoDydis2);
			int ratoDydis4 = (int)(ekranoKordinates[0].y);
			int ratoDydis5 = ratoDydis2 * 2;


			GUIStyle myStyle = new GUIStyle();
			myStyle.fontSize = ratoDydis2 / 4;
			myStyle.normal.textColor = Color.white;

			int i;

			if (PasirinkimoKortos[0] < 9)
			{
				if (ApejusRataPinigai > 0)
				{
					myStyle.fontSize = ratoDydis2 / 3;
					myStyle.normal.textColor = Color.white;
					myStyle.alignment = TextAnchor.MiddleCenter;
					GUI.Label(new Rect(Screen.width / 2 - (ratoDydis5), Screen.height / 2 - (ratoDydis5 / 1.5f), ratoDydis5 * 2, ratoDydis5), KortuPaveikslelis[4]);
					GUI.Label(new Rect(Screen.width / 2 - (ratoDydis5), Screen.height / 2 - (ratoDydis5 / 1.5f), ratoDydis5 * 2, ratoDydis5 / 1.5f), string.Empty + ApejusRataPinigai, myStyle);
				}
			}


			// A notice card shows KortuPaveikslelis[card - 5], so card 11 shows image 6, together
			// with prarandamiPinigai, the amount the landing handler just set. A pending lap bonus
			// is drawn beside it.
			if (PasirinkimoKortos.Length == 1 && PasirinkimoKortos[0] > 9)
			{
				myStyle.fontSize = ratoDydis2 / 3;
				myStyle.normal.textColor = Color.white;
				myStyle.alignment = TextAnchor.MiddleCenter;
				if (ApejusRataPinigai > 0)
				{
					GUI.Label(new Rect(Screen.width / 2 - (ratoDydis5 / 1.3f), Screen.height / 2 - (ratoDydis5 / 1.5f), ratoDydis5 * 2, ratoDydis5), KortuPaveikslelis[4]);
					GUI.Label(new Rect(Screen.width / 2 - (ratoDydis5 / 1.3f), Screen.height / 2 - (ratoDydis5 / 1.5f), ratoDydis5 * 2, ratoDydis5 / 1.5f), string.Empty + ApejusRataPinigai, myStyle);
					GUI.Label(new Rect(Screen.width / 2 - (ratoDydis5 * 1.3f), Screen.height / 2 - (ratoDydis5 / 1.5f), ratoDydis5 * 2, ratoDydis5), KortuPaveikslelis[PasirinkimoKortos[0] - 5]);
					GUI.Label(new Rect(Screen.width / 2 - (ratoDydis5 * 1.3f), Screen.height / 2 - (ratoDydis5 / 1.5f), ratoDydis5 * 2, ratoDydis5 / 1.5f), string.Empty + prarandamiPinigai, myStyle);
				}
				else
				{
					GUI.Label(new Rect(Screen.width / 2 - ratoDydis5, Screen.height / 2 - (ratoDydis5 / 1.5f), ratoDydis5 * 2, ratoDydis5), KortuPaveikslelis[PasirinkimoKortos[0] - 5]);
					GUI.Label(new Rect(Screen.width / 2 - ratoDydis5, Screen.height / 2 - (ratoDydis5 / 1.5f), ratoDydis5 * 2, ratoDydis5 / 1.5f), string.Empty + prarandamiPinigai, myStyle);
				}
			}


			// Buttons run left to right, one button width apart, once any lap bonus is dismissed.
			if (PasirinkimoKortos[0] < 9 && ApejusRataPinigai == 0)
			{
				myStyle.fontSize = ratoDydis2 / 4;
				myStyle.normal.textColor = Color.white;
				myStyle.alignment = TextAnchor.MiddleCenter;
				for (i = 0; i < PasirinkimoKortos.Length; i++)
				{

					if (GUI.Button(new Rect((ratoDydis4) + (ratoDydis2 * i), ratoDydis3, ratoDydis2, ratoDydis2), KortuPaveikslelisNew[PasirinkimoKortos[i]]))
					{
						// Pasirinkimas runs inside OnGUI and may end the turn in the same frame.
						Pasirinkimas(PasirinkimoKortos[i]);
					}

					GUI.Label(new Rect((ratoDydis4) + (ratoDydis2 * i), ratoDydis3, ratoDydis2, ratoDydis2), string.Empty + PasirinkimoKortosKaina[PasirinkimoKortos[i]], myStyle);
				}
			}

		}
		else
		{
			GUI.skin = ManoSkin[0];
		}
	}

	public bool GetZaidejoBusena()
	{
		return zmogusGalvoja;
	}

	public bool GetArPralaimejo()
	{
		return zmogusPralaimejo;
	}

	public int GetTuras()
	{
		return zaidejoSuzaistaEjimu;
	}

	public int GetTaskai()
	{
		return zaidejoTaskai;
	}

	public int GetPinigai()
	{
		return pinigai;
	}


	/// <summary>
	/// Stores the tile and reports this position to the controller with the zero-based index.
	/// </summary>
	public void KurZaidejas(Transform waypoint, int tempLangelioNumeris)
	{
		ZaidejoLangelioVieta = waypoint;
		ZLangelioVietosSkaicius = tempLangelioNumeris;
		ValdymoScriptas.GautiZVieta(zaidejoNumeris - 1, tempLangelioNumeris);
	}

	public void ApeitasRatas()
	{
		// Points are added first, so the bonus uses the new total. With 3 points, index 8 = 2 and
		// index 5 = 10, the bonus is 3 × 2 + 10 = 16.
		PridetizaidejoTaskus();
		prarandamiPinigai = (zaidejoTaskai * ZaidimoVeiksmuKainos[8]) + ZaidimoVeiksmuKainos[5];
		ApejusRataPinigai = prarandamiPinigai;

		ValdymoScriptas.PridetiPapildomusTaskus(zaidejoNumeris);
		PridetiPinigu(prarandamiPinigai);
	}


	/// <summary>
	/// Cards fill the array in the fixed order 0 to 4, one slot per flag above 0, so
	/// veiksmoGalimybesSkaicius must equal that count.
	/// </summary>
	public void ZmogausZaidejoPasirinkimoK(int PasGalStabas, int PasGalMina, int PasGalParama, int PasGalPraleisti, int veiksmoGalimybesSkaicius, int PasGalNugriauti)
	{
		int i = 0;
		PasirinkimoKortos = new int[veiksmoGalimybesSkaicius];

		if (PasGalStabas > 0)
		{
			PasirinkimoKortos[i] = 0;
			i++;
		}
		if (PasGalMina > 0)
		{
			PasirinkimoKortos[i] = 1;
			i++;
		}
		if (PasGalParama > 0)
		{
			PasirinkimoKortos[i] = 2;
			i++;
		}
		if (PasGalPraleisti > 0)
		{
			PasirinkimoKortos[i] = 3;
			i++;
		}
		if (PasGalNugriauti > 0)
		{
			PasirinkimoKortos[i] = 4;

		}

		zmogusGalvoja = true;
	}


	/// <summary>
	/// Weights are 10 each for stabas and mina and 2 each for parama and skip. With all four set,
	/// Random.Range(1, 24) yields 1 to 23: 1 to 9 builds, 10 to 19 makes a kompromatas, 20 and 21
	/// skip, and 22 and 23 ask for money. The parama weight only enters the total.
	/// </summary>
	public void ZaidejoAiPasirinkimas(int PasGalStabas, int PasGalMina, int PasGalParama, int PasGalPraleisti)
	{
		int i = 0;
		int tempRinkimas;
		int temp1 = PasGalStabas * 10;
		int temp2 = PasGalMina * 10;
		int temp3 = PasGalParama * 2;
		int temp4 = PasGalPraleisti * 2;
		i = temp1 + temp2 + temp3 + temp4;
		if (i > 0)
		{
			tempRinkimas = Random.Range(1, i);
			if (temp1 > tempRinkimas)
			{
				PastatytiBustyne(waypoint);
			}
			else if (temp1 + temp2 > tempRinkimas)
			{
				SukurtiKompromata(waypoint);
			}
			else if (temp1 + temp2 + temp4 > tempRinkimas)
			{
				return;
			}
			else
				PaprasytiPinigu(waypoint);
		}
	}

	/// <summary>
	/// Called once the piece stops, with that tile. Shown prices are first lowered by influence:
	/// price 5, influence 2 and multiplier 3 give (5 - 2) × 3 = 9.
	/// </summary>
	public void AiVeiksmas(Transform tempWaypoint)
	{
		waypoint = tempWaypoint;
		langelioItaka = (int)ValdymoScriptas.GetLangelioItaka(ZLangelioVietosSkaicius);
		int PasGalStabas = 0;
		int PasGalMina = 0;
		int PasGalParama = 0;
		// Skipping stays available unless parama replaces it below; tempVeiksmoGal starts at 1 to
		// count that slot.
		int PasGalPraleisti = 1;
		int PasGalNugriauti = 0;
		int tempVeiksmoGal = 1;

		PasirinkimoKortosKaina[0] = (tempStaboKaina - zaidejoItakosTaskai) * langelioItaka;
		PasirinkimoKortosKaina[1] = tempBombosKaina - zaidejoItakosTaskai;
		PasirinkimoKortosKaina[4] = tempNugriovimoKaina * langelioItaka;

		// An empty tile, or a nonzero tile this player owns, offers cards; any other tile applies
		// its effect.
		if (ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius) == 0 || ValdymoScriptas.GetLangelioZaidejas(ZLangelioVietosSkaicius) == zaidejoNumeris)
		{
			if (ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius) == 0 || ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius) == 2)
			{
				// Affordability is checked against the full price, not the influence-lowered one
				// shown on the card.
				if (pinigai >= tempStaboKaina * langelioItaka)
				{
					tempVeiksmoGal++;
					PasGalStabas = 1;
				}
			}

			if (ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius) == 0 || ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius) == 1)
			{
				if (pinigai >= tempBombosKaina)
				{
					tempVeiksmoGal++;
					PasGalMina = 1;
				}
			}

			// On value 1 or 3 the money card replaces skipping, if index 4 of the cost table is
			// nonzero.
			if (ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius) == 1 || ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius) == 3)
			{
				if (tempSuteikiamaParama != 0)
				{
					PasGalParama = 1;
					PasGalPraleisti = 0;
				}
			}

			if (ZmogusZaidejas)
			{
				ZmogausZaidejoPasirinkimoK(PasGalStabas, PasGalMina, PasGalParama, PasGalPraleisti, tempVeiksmoGal, PasGalNugriauti);
			}
			else
			{
				ZaidejoAiPasirinkimas(PasGalStabas, PasGalMina, PasGalParama, PasGalPraleisti);
			}

		}
		else
		{
			var langelioBusena = ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius);
			if (langelioBusena == 1)
			{
				UzlipoAntKitoZaidejoLangelio(waypoint);
			}
			else if (langelioBusena == 2)
			{
				// Values 2 and 3 both go to UzlipoAntMinos, which tells them apart. The owner read
				// here decides who gets paid.
				UzlipoAntMinos(waypoint, (int)ValdymoScriptas.GetLangelioZaidejas(ZLangelioVietosSkaicius));
			}
			else if (langelioBusena == 3)
			{
				UzlipoAntMinos(waypoint, (int)ValdymoScriptas.GetLangelioZaidejas(ZLangelioVietosSkaicius));
			}
			else if (langelioBusena == 4)
			{
				UzlipoAntPliuso(waypoint);
			}
			else if (langelioBusena == 5)
			{
				UzlipoAntPirmo(waypoint);
			}
			else if (langelioBusena == 6)
			{
				UzlipoAntMinuso(waypoint);
			}

			if (ZmogusZaidejas)
			{
				PasirinkimoKortos = new int[1];
				// Tile value 1 gives card 11 (pay the toll, then maybe demolish). The value is the one
				// landed on, read before a trap changed the tile.
				PasirinkimoKortos[0] = (int)(10 + langelioBusena);
				zmogusGalvoja = true;
			}
		}
		// Computer players finish at once; a human finishes later through Pasirinkimas.
		if (!ZmogusZaidejas)
		{
			EjimoPabaiga();
		}
	}

	public void EjimoPabaiga()
	{
		zaidejoSuzaistaEjimu++;
		ValdymoScriptas.SetZaidejuTuras(zaidejoNumeris - 1, 1);
	}

	public void UzlipoAntKitoZaidejoLangelio(Transform waypoint)
	{
		// The toll is index 9 times the multiplier, as a negative amount: 2 × 3 gives -6. Only
		// computer players demolish here, and only when they hold three times the demolish price.
		prarandamiPinigai = -ZaidimoVeiksmuKainos[9] * langelioItaka;
		PridetiPinigu(prarandamiPinigai);
		if (!ZmogusZaidejas && pinigai >= tempNugriovimoKaina * langelioItaka * 3)
		{
			NugriautiBustyne();
		}
	}

	public void NugriautiBustyne()
	{
		PakeistiLangelioZaideja(zaidejoNumeris);
		PakeistiLangelioReiksme(1);
		PridetizaidejoTaskus();
		prarandamiPinigai = -tempNugriovimoKaina * langelioItaka;
		PridetiPinigu(prarandamiPinigai);
	}

	public void PastatytiBustyne(Transform waypoint)
	{
		// The old value is read before ownership changes: an empty tile becomes 1, and anything
		// else becomes 3.
		var temp = ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius);
		PakeistiLangelioZaideja(zaidejoNumeris);
		if (temp == 0)
		{
			PakeistiLangelioReiksme(1);
		}
		else
		{
			PakeistiLangelioReiksme(3);
		}
		// Influence lowers the price: influence 2, price 5 and multiplier 3 give (2 - 5) × 3 = -9
		// added to money.
		prarandamiPinigai = ((zaidejoItakosTaskai - ZaidimoVeiksmuKainos[0])) * langelioItaka;
		PridetizaidejoTaskus();
		PridetiPinigu(prarandamiPinigai);
	}

	public void SukurtiKompromata(Transform waypoint)
	{
		var temp = ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius);
		PakeistiLangelioZaideja(zaidejoNumeris);
		if (temp == 0)
		{
			// On an empty tile the extra value starts at 1, and UzlipoAntMinos uses it to grow the
			// penalty.
			PakeistiLangelioReiksme(2);
			PakeistiLangelioPapildomaReiksme(1);
		}
		else
		{
			PakeistiLangelioReiksme(3);
		}
		// Unlike the build price, this one is not scaled by the tile multiplier.
		prarandamiPinigai = (zaidejoItakosTaskai - ZaidimoVeiksmuKainos[1]);
		PridetiPinigu(prarandamiPinigai);
	}

	public void PaprasytiPinigu(Transform waypoint)
	{
		prarandamiPinigai = ZaidimoVeiksmuKainos[4];
		PridetiPinigu(prarandamiPinigai);
	}

	public void UzlipoAntMinos(Transform waypoint, int tempLangelioZaidejas)
	{
		LagngelioReiksmes langelioTemp = waypoint.GetComponent<LagngelioReiksmes>();
		var signTemp = ValdymoScriptas.GetLangelioReiksme(ZLangelioVietosSkaicius);
		AiRinkimai PriesGameObjektas = priesininkai[tempLangelioZaidejas - 1].GetComponent<AiRinkimai>();

		// Value 2 clears the tile and its owner; any other value drops to 1 and keeps the owner.
		if (signTemp == 2)
		{ //stabas
			PakeistiLangelioReiksme(0);
			PakeistiLangelioZaideja(0);
			if (ArMinosAuga)
			{
				// With growth on, index 2 = 5 and an extra value of 3 give -(5 + 3 × 2) = -11.
				prarandamiPinigai = (int)((ZaidimoVeiksmuKainos[2] + ValdymoScriptas.GetLangelioPapildomaReiksme(ZLangelioVietosSkaicius) * 2) * -1);
			}
			else
			{
				prarandamiPinigai = -ZaidimoVeiksmuKainos[2];
			}
		}
		else
		{ //mina
			PakeistiLangelioReiksme(1);
			if (ArMinosAuga)
			{
				prarandamiPinigai = (int)((ZaidimoVeiksmuKainos[3] + ValdymoScriptas.GetLangelioPapildomaReiksme(ZLangelioVietosSkaicius) * 4) * -1);
			}
			else
			{
				prarandamiPinigai = -ZaidimoVeiksmuKainos[3];
			}
		}
		// The lander pays and the owner receives the same amount.
		PridetiPinigu(prarandamiPinigai);
		PriesGameObjektas.PridetiPinigu(-prarandamiPinigai);
		langelioTemp.SprogstaMina();
	}

	public void UzlipoAntPirmo(Transform waypoint)
	{
		prarandamiPinigai = ZaidimoVeiksmuKainos[10];
		PridetiPinigu(prarandamiPinigai);
	}

	public void UzlipoAntPliuso(Transform waypoint)
	{
		prarandamiPinigai = ZaidimoVeiksmuKainos[11];
		PridetiPinigu(prarandamiPinigai);
	}

	public void UzlipoAntMinuso(Transform waypoint)
	{
		prarandamiPinigai = ZaidimoVeiksmuKainos[12];
		PridetiPinigu(prarandamiPinigai);
	}

	public void Prailemejo()
	{

	}
}
