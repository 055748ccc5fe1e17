/*
 * Runs a board game on top of Unity, covering the turn state machine, the dice, money and scores,
 * tile ownership, and save and load through PlayerPrefs. Start either hands control to the tile
 * painter or begins a new or loaded game. Each ends in SukurtiZaidejus, which spawns the pieces
 * and configures their FigureliuJudintojas and AiRinkimai components. From then on Update drives
 * play through the integer zaidimoBusena. Other components call back in through the money, place,
 * turn and tile methods, which move the state on. Tile data is cached in langelioReiksmes and
 * pushed to each waypoint's LagngelioReiksmes component whenever it changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GameControleris : MonoBehaviour
{
	[NonSerialized]
	private bool ZaidejasVaiksto;

	[NonSerialized]
	private Transform[] langeliaiPaisymui;

	public bool mapEditor;

	public int ZemelapioNumeris;

	/// <summary>
	/// Index of the player whose turn it is. It is 0-based, unlike the money array and tile owners.
	/// </summary>
	private int kurioZaidejoEile;

	public int ZaidejuSkacius;

	/// <summary>
	/// Ascending 0-based indices of the players still in the game. ZaidejuList rebuilds it, and
	/// ExtraZaidejas uses it to pick the next player.
	/// </summary>
	private int[] ZemelapioZaidejai;

	/// <summary>
	/// Turn state read by Update. 0 picks the next player, 1 starts a human turn and 5 waits for a
	/// card click in OnGUI. 6 rolls the dice, 2 moves the piece and 7 starts an AI turn. 3 ends the
	/// game, and 4 waits for a coroutine or another component to set the next state.
	/// </summary>
	private int zaidimoBusena;

	public bool meniu;

	public bool LoadGame;

	public bool pause;

	public bool theEnd;

	public int SataboNugriovimoKaina;

	public int SataboKaina;

	public int MinosKaina;

	public int UzlipusTikAntMinos;

	public int UzlipusStaboIrMinos;

	public int PiniguPrasymas;

	public int PinigaiApejusRata;

	public int ParduotiMina;

	public int ParduotiStaba;

	public int LangeliaiApejusRata;

	public int AntPriesininkoLangelio;

	public int AntPirmoLangelio;

	public int AntPlius3;

	public int AntMinus3;

	public bool ArMinosAuga;

	/// <summary>
	/// Copy of the cost and reward fields in a fixed 14-slot order, filled in Awake and handed to
	/// every AiRinkimai. Later changes to the public fields do not reach it.
	/// </summary>
	private int[] ZaidimoVeiksmuKainos;

	public GameObject kauliukas;

	public Transform ZaidejoTemplate;

	public Transform[] zaidejai;

	private bool saugiklis;

	public bool ZaidimasPasibaige;

	public Texture2D[] zaidejoPaveikslelis;

	public Texture2D[] KortuPaveikslelis;

	public Texture2D[] KortuPaveikslelisNew;

	public Vector2[] ekranoKordinates;

	public float ekranoIndeksas;

	public int[] PasirinkimoKortos;

	private Texture2D ZaiIcon;

	public Color[] zaidejuSpalva;

	public bool[] ZmogusZaidejas;

	public bool[] ZaidejasNezaidzia;

	/// <summary>
	/// Cached tile data, one per waypoint: x is the owner as a 1-based player number, y a building
	/// code, z an extra value and w an influence value read from the tile.
	/// </summary>
	public Vector4[] langelioReiksmes;

	/// <summary>
	/// Snapshot of x, y and z taken by UpdateWaypoints, which Reset restores. The w value is not
	/// kept here.
	/// </summary>
	public Vector3[] startLangelioReiksmes;

	public Transform[] waypoint;

	private int kauliukoSkaicius;

	private bool ZaidejoEilesPradzia;

	private int ZaidimoTuras;

	/// <summary>
	/// Per-player counter compared with the round number ZaidimoTuras. A player keeps the turn
	/// until their counter exceeds the round.
	/// </summary>
	public int[] ZaidejuTuras;

	public int zaidejuGreitis;

	private string TextasPinigu;

	public GUISkin[] ManoSkin;

	private Color TextoSpalva;

	private bool ZaidejoEilesPabaiga;

	private bool KameraMeniu;

	public int[] ZaidejuTaskai;

	public int[] ZaidejuItakosTaskai;

	public int[] ZaidejuVieta;

	/// <summary>
	/// Money indexed by player number plus one, so player 0's money is at index 1. The array is
	/// therefore one longer than zaidejai.
	/// </summary>
	public int[] ZaidejuPinigai;

	/// <summary>
	/// Money at setup time, 0-based, which Reset copies back into ZaidejuPinigai.
	/// </summary>
	public int[] startZaidejuPinigai;

	private bool ArKauliukasIsmestas;

	private Camera gameCamera;

	private float judaMeniu;

	/// <summary>
	/// True while LoadAll runs, so SetupZaidejus skips UpdateWaypoints and keeps the start snapshot
	/// taken before the saved tiles were applied.
	/// </summary>
	private bool Loading;

	public GameControleris()
	{
		// Defaults for the inspector fields. Unity overwrites them with any serialized values
		// before Awake.
		ZemelapioNumeris = 1;
		ZaidejuSkacius = 5;
		SataboNugriovimoKaina = 15;
		SataboKaina = 5;
		MinosKaina = 5;
		UzlipusTikAntMinos = 3;
		UzlipusStaboIrMinos = 6;
		PiniguPrasymas = 1;
		PinigaiApejusRata = 5;
		ParduotiMina = 4;
		ParduotiStaba = 5;
		AntPriesininkoLangelio = 1;
		AntPirmoLangelio = 5;
		AntPlius3 = 3;
		AntMinus3 = -3;
		ArMinosAuga = true;
		ekranoIndeksas = 3f;
		zaidejuGreitis = 10;
		KameraMeniu = true;
	}

	/// <summary>
	/// Ends the game when no human is still playing or fewer than two players remain. For example,
	/// two AIs left with every human out sets theEnd even though two players are active.
	/// </summary>
	public virtual void ArZaidejaiZaidzia()
	{
		bool zmogusZaidzia = false;
		int zaidziaZaideju = 0;
		for (int i = 0; i < zaidejai.Length; i++)
		{
			if (ZmogusZaidejas[i] && !ZaidejasNezaidzia[i])
			{
				zmogusZaidzia = true;
			}
			if (!ZaidejasNezaidzia[i])
			{
				zaidziaZaideju++;
			}
		}
		print($"zaidzia zaideju: {zaidziaZaideju}/ Zmogus zaidzia: {zmogusZaidzia}");
		// Only raises theEnd. Update reacts to it by showing the end menu once.
		if (!zmogusZaidzia || zaidziaZaideju < 2)
		{
			theEnd = true;
		}
	}

	/// <summary>
	/// The per-piece components are looked up without a null check, so every spawned piece must
	/// carry both FigureliuJudintojas and AiRinkimai.
	/// </summary>
	public virtual void Pause(bool TempPause)
	{
		pause = TempPause;
		if (zaidejai != null)
		{
			for (int i = 0; i < zaidejai.Length; i++)
			{
				if (zaidejai[i])
				{
					FigureliuJudintojas judintojas = (FigureliuJudintojas)zaidejai[i].GetComponent(typeof(FigureliuJudintojas));
					judintojas.SetPause(TempPause);
					AiRinkimai aiRinkimai = (AiRinkimai)zaidejai[i].GetComponent(typeof(AiRinkimai));
					aiRinkimai.SetPause(TempPause);
				}
			}
		}
	}

	/// <summary>
	/// Player flags pack into one number: 10 for a human plus 1 for not playing, giving 0, 1, 10 or
	/// 11. LoadAll unpacks the same scheme.
	/// </summary>
	public virtual void SaveAll()
	{
		for (int i = 0; i < zaidejai.Length; i++)
		{
			PlayerPrefs.SetInt($"Zaidejo Vieta {i}", ZaidejuVieta[i]);
			PlayerPrefs.SetInt($"Zaidejo Pinigai {i}", ZaidejuPinigai[i + 1]);
			int nustatymai = 0;
			if (ZmogusZaidejas[i])
			{
				nustatymai = 10;
			}
			if (ZaidejasNezaidzia[i])
			{
				nustatymai++;
			}
			PlayerPrefs.SetInt($"Zaidejo Nustatymai {i}", nustatymai);
		}
		for (int j = 0; j < langelioReiksmes.Length; j++)
		{
			PlayerPrefs.SetInt($"langelio Reiksme {j}", (int)langelioReiksmes[j].x);
			PlayerPrefs.SetInt($"langelio Zaidejas {j}", (int)langelioReiksmes[j].y);
			PlayerPrefs.SetInt($"langelio Papildoma Reiksme {j}", (int)langelioReiksmes[j].z);
		}
		PlayerPrefs.SetInt("Zaidimas", ZemelapioNumeris);
	}

	public virtual void GameStart()
	{
		Pause(true);
		// Stored so that Start can size zaidejai correctly when a save is loaded later.
		PlayerPrefs.SetInt("Zaideju Skaicius", ZaidejuSkacius);
		ZaidejoEilesPradzia = true;
		ZaidimoTuras = 0;
		// Fresh all-false flags mean SukurtiZaidejus spawns a piece for every slot. ZmogusZaidejas
		// and ZaidejuPinigai keep their inspector values.
		ZaidejasNezaidzia = new bool[ZaidejuSkacius];
		ZaidejuVieta = new int[ZaidejuSkacius];
		SukurtiZaidejus(ZaidejuSkacius);
	}

	/// <summary>
	/// Rebuilds the game from PlayerPrefs. It assumes zaidejai already has the saved length, which
	/// Start sets from "Zaideju Skaicius" before calling here.
	/// </summary>
	public virtual void LoadAll()
	{
		kurioZaidejoEile = 0;
		zaidimoBusena = 4;
		Loading = true;
		// Runs before the saved values are applied, so startLangelioReiksmes holds the scene's own
		// tile state and Reset returns to that state, not to the save.
		UpdateWaypoints();
		ZaidejoEilesPradzia = true;
		ZaidimoTuras = 0;
		ZaidejuVieta = new int[zaidejai.Length];
		// One extra slot because money is indexed by player number plus one.
		ZaidejuPinigai = new int[zaidejai.Length + 1];
		ZaidejasNezaidzia = new bool[zaidejai.Length];
		ZmogusZaidejas = new bool[zaidejai.Length];
		for (int i = 0; i < langelioReiksmes.Length; i++)
		{
			langelioReiksmes[i].x = PlayerPrefs.GetInt($"langelio Reiksme {i}");
			langelioReiksmes[i].y = PlayerPrefs.GetInt($"langelio Zaidejas {i}");
			langelioReiksmes[i].z = PlayerPrefs.GetInt($"langelio Papildoma Reiksme {i}");
			LagngelioReiksmes langelis = (LagngelioReiksmes)waypoint[i].GetComponent(typeof(LagngelioReiksmes));
			langelis.PakeistiLangelioZaideja((int)langelioReiksmes[i].x);
			langelis.PakeistiLangelioReiksme((int)langelioReiksmes[i].y);
			langelis.PakeistiLangelioPapildomaReiksme((int)langelioReiksmes[i].z);
			langelis.AtnaujintiLangeli();
		}
		for (int j = 0; j < zaidejai.Length; j++)
		{
			if (zaidejai[j])
			{
				// Old pieces are destroyed before SukurtiZaidejus spawns replacements, so no
				// duplicates remain on the board.
				Destroy(zaidejai[j].gameObject);
			}
			ZaidejuPinigai[j + 1] = PlayerPrefs.GetInt($"Zaidejo Pinigai {j}");
			ZaidejuVieta[j] = PlayerPrefs.GetInt($"Zaidejo Vieta {j}");
			int nustatymai = PlayerPrefs.GetInt($"Zaidejo Nustatymai {j}");
			// Unpacks the SaveAll flags. For example, 11 gives human, then leaves 1, which gives
			// not playing.
			if (nustatymai > 9)
			{
				Debug.Log("loaded - zmogus zaidejas");
				nustatymai -= 10;
				ZmogusZaidejas[j] = true;
			}
			if (nustatymai == 1)
			{
				nustatymai--;
				Debug.Log("loaded - nezaidzia");
				ZaidejasNezaidzia[j] = true;
			}
		}
		SukurtiZaidejus(zaidejai.Length);
		Loading = false;
		// State 0 lets Update pick the first player on its next frame.
		zaidimoBusena = 0;
	}

	public virtual void SukurtiZaidejus(int tempZaideju)
	{
		zaidejai = new Transform[tempZaideju];
		for (int i = 0; i < tempZaideju; i++)
		{
			// Players marked as not playing get no object, so their slot in zaidejai stays null.
			// Pause and SetupZaidejus check each entry for this reason.
			if (!ZaidejasNezaidzia[i])
			{
				zaidejai[i] = (Transform)Instantiate(ZaidejoTemplate, transform.position, transform.rotation);
			}
		}
		SetupZaidejus();
	}

	/// <summary>
	/// Links each spawned piece to the controller's shared arrays and settings, then unpauses play.
	/// It runs after every spawn, whether from a new game, a load or a reset.
	/// </summary>
	public virtual void SetupZaidejus()
	{
		ZaidejuTaskai = new int[zaidejai.Length];
		ZaidejuItakosTaskai = new int[zaidejai.Length];
		ZaidejuTuras = new int[zaidejai.Length];
		startZaidejuPinigai = new int[zaidejai.Length];
		ZaiIcon = zaidejoPaveikslelis[kurioZaidejoEile];
		for (int i = 0; i < zaidejai.Length; i++)
		{
			int greitis = zaidejuGreitis;
			// Taken before the null check, so players who are out still get a start amount for
			// Reset.
			startZaidejuPinigai[i] = ZaidejuPinigai[i + 1];
			if (!zaidejai[i])
			{
				continue;
			}
			AiRinkimai aiRinkimai = (AiRinkimai)zaidejai[i].GetComponent(typeof(AiRinkimai));
			// Colours are offset by one like money, so zaidejuSpalva must hold at least one more
			// entry than there are players.
			aiRinkimai.Setup(zaidejuSpalva[i + 1], i, ZmogusZaidejas[i], zaidejai, KortuPaveikslelis, KortuPaveikslelisNew, ekranoIndeksas, ManoSkin, ZaidimoVeiksmuKainos, ArMinosAuga, ekranoKordinates);
			if (!ZmogusZaidejas[i])
			{
				// AI pieces move at twice the configured speed. For example, the default of 10
				// gives 20.
				greitis = zaidejuGreitis * 2;
			}
			FigureliuJudintojas judintojas = (FigureliuJudintojas)zaidejai[i].GetComponent(typeof(FigureliuJudintojas));
			judintojas.Setup(greitis, waypoint, i, ZaidejuVieta);
			judintojas.AtsirandaVisiZaidejai(ZaidejuVieta);
		}
		if (!Loading)
		{
			UpdateWaypoints();
		}
		UpdateTextas();
		ZaidejuList();
		Pause(false);
	}

	/// <summary>
	/// Puts tiles and money back to their start snapshots and respawns the pieces. Players already
	/// marked as not playing stay out, because ZaidejasNezaidzia is left unchanged.
	/// </summary>
	public virtual void Reset()
	{
		ZaidejoEilesPradzia = true;
		ZaidimoTuras = 0;
		for (int i = 0; i < langelioReiksmes.Length; i++)
		{
			LagngelioReiksmes langelis = (LagngelioReiksmes)waypoint[i].GetComponent(typeof(LagngelioReiksmes));
			langelioReiksmes[i].x = startLangelioReiksmes[i].x;
			langelioReiksmes[i].y = startLangelioReiksmes[i].y;
			langelioReiksmes[i].z = startLangelioReiksmes[i].z;
			langelis.PakeistiLangelioZaideja((int)langelioReiksmes[i].x);
			langelis.PakeistiLangelioReiksme((int)langelioReiksmes[i].y);
			langelis.PakeistiLangelioPapildomaReiksme((int)langelioReiksmes[i].z);
			langelis.AtnaujintiLangeli();
		}
		for (int j = 0; j < zaidejai.Length; j++)
		{
			if (zaidejai[j])
			{
				Destroy(zaidejai[j].gameObject);
				ZaidejuPinigai[j + 1] = startZaidejuPinigai[j];
			}
		}
		SukurtiZaidejus(zaidejai.Length);
	}

	/// <summary>
	/// Finds the next player from ZemelapioZaidejai. The turn moves on only once the current
	/// player's counter exceeds the round number.
	/// </summary>
	public virtual void ExtraZaidejas()
	{
		zaidimoBusena = 4;
		if (ZaidejuTuras[kurioZaidejoEile] > ZaidimoTuras)
		{
			bool rastas = false;
			for (int i = 0; i < ZemelapioZaidejai.Length; i++)
			{
				// Takes the first active index above the current one. With active players [0, 2,
				// 3] and current 0, the next player is 2.
				if (!rastas && ZemelapioZaidejai[i] > kurioZaidejoEile)
				{
					kurioZaidejoEile = ZemelapioZaidejai[i];
					rastas = true;
				}
			}
			// No higher index exists, so the turn wraps to the first active player and the round
			// closes. With [0, 2, 3] and current 3, the turn goes to 0.
			if (!rastas)
			{
				kurioZaidejoEile = ZemelapioZaidejai[0];
				PasibaigeZaidimoTuras();
			}
		}
		ArZaidejaiZaidzia();
		if (ZmogusZaidejas[kurioZaidejoEile])
		{
			zaidimoBusena = 1;
		}
		else
		{
			zaidimoBusena = 7;
		}
	}

	/// <summary>
	/// Steps the turn by plain index order, wrapping at the end. Unlike ExtraZaidejas it does not
	/// skip players who are out.
	/// </summary>
	public virtual void ZaidziantisZaidejas()
	{
		zaidimoBusena = 4;
		if (ZaidejuTuras[kurioZaidejoEile] > ZaidimoTuras)
		{
			kurioZaidejoEile++;
		}
		if (kurioZaidejoEile == zaidejai.Length)
		{
			kurioZaidejoEile = 0;
			PasibaigeZaidimoTuras();
		}
		ArZaidejaiZaidzia();
		if (ZmogusZaidejas[kurioZaidejoEile])
		{
			zaidimoBusena = 1;
		}
		else
		{
			zaidimoBusena = 7;
		}
	}

	/// <summary>
	/// Sends the rolled total to the current piece for moving. State stays 4 until another
	/// component calls SetZaidejuTuras.
	/// </summary>
	public virtual void NewZaidejoZaidimas()
	{
		zaidimoBusena = 4;
		FigureliuJudintojas judintojas = (FigureliuJudintojas)zaidejai[kurioZaidejoEile].GetComponent(typeof(FigureliuJudintojas));
		judintojas.IsmestasKauliukas(kauliukoSkaicius, ZaidejuVieta, false);
		ZaidejoEilesPabaiga = false;
		ZaidejasVaiksto = true;
	}

	public virtual void ZmogausEile()
	{
		ZaidejoEilesPradzia = true;
		zaidimoBusena = 5;
	}

	public virtual void AiEile()
	{
		ZaidejoEilesPradzia = true;
		zaidimoBusena = 6;
	}

	/// <summary>
	/// Rolls two dice, because Random.Range with ints excludes the upper bound, giving 1 to 6 each.
	/// The total is the sum, from 2 to 12.
	/// </summary>
	public virtual IEnumerator MestiKauliuka()
	{
		zaidimoBusena = 4;
		int LS = UnityEngine.Random.Range(1, 7);
		kauliukoSkaicius = UnityEngine.Random.Range(1, 7);
		// On doubles the player's turn counter is lowered by one, so it needs one more increase
		// before ExtraZaidejas's greater-than test moves the turn on.
		if (kauliukoSkaicius == LS)
		{
			ZaidejuTuras[kurioZaidejoEile]--;
		}
		kauliukoSkaicius += LS;
		// Only human rolls play a die animation and wait 2 seconds. AI rolls go straight to state
		// 2.
		if (ZmogusZaidejas[kurioZaidejoEile])
		{
			if (kauliukoSkaicius == 2)
			{
				kauliukas.GetComponent<Animation>().Play("anim_2");
			}
			else if (kauliukoSkaicius == 3)
			{
				kauliukas.GetComponent<Animation>().Play("anim_3");
			}
			else if (kauliukoSkaicius == 4)
			{
				// The clip depends on the total and on one die's value. For example, a total of 4
				// from 1 and 3 plays anim_4A, while 2 and 2 plays anim_4.
				if (LS == 1 || LS == 3)
				{
					kauliukas.GetComponent<Animation>().Play("anim_4A");
				}
				else
				{
					kauliukas.GetComponent<Animation>().Play("anim_4");
				}
			}
			else if (kauliukoSkaicius == 5)
			{
				if (LS == 1 || LS == 4)
				{
					kauliukas.GetComponent<Animation>().Play("anim_5A");
				}
				else
				{
					kauliukas.GetComponent<Animation>().Play("anim_5");
				}
			}
			else if (kauliukoSkaicius == 6)
			{
				if (LS == 2 || LS == 4)
				{
					kauliukas.GetComponent<Animation>().Play("anim_6B");
				}
				else if (LS == 1 || LS == 5)
				{
					kauliukas.GetComponent<Animation>().Play("anim_6A");
				}
				else
				{
					kauliukas.GetComponent<Animation>().Play("anim_6");
				}
			}
			else if (kauliukoSkaicius == 7)
			{
				if (LS == 2 || LS == 5)
				{
					kauliukas.GetComponent<Animation>().Play("anim_7A");
				}
				else if (LS == 1 || LS == 6)
				{
					kauliukas.GetComponent<Animation>().Play("anim_7B");
				}
				else
				{
					kauliukas.GetComponent<Animation>().Play("anim_7");
				}
			}
			else if (kauliukoSkaicius == 8)
			{
				if (LS == 2 || LS == 6)
				{
					kauliukas.GetComponent<Animation>().Play("anim_8A");
				}
				else if (LS == 5 || LS == 3)
				{
					kauliukas.GetComponent<Animation>().Play("anim_8B");
				}
				else
				{
					kauliukas.GetComponent<Animation>().Play("anim_8");
				}
			}
			else if (kauliukoSkaicius == 9)
			{
				if (LS == 6 || LS == 3)
				{
					kauliukas.GetComponent<Animation>().Play("anim_9A");
				}
				else
				{
					kauliukas.GetComponent<Animation>().Play("anim_9");
				}
			}
			else if (kauliukoSkaicius == 10)
			{
				if (LS == 6 || LS == 4)
				{
					kauliukas.GetComponent<Animation>().Play("anim_10A");
				}
				else
				{
					kauliukas.GetComponent<Animation>().Play("anim_10");
				}
			}
			else if (kauliukoSkaicius == 11)
			{
				kauliukas.GetComponent<Animation>().Play("anim_11");
			}
			else if (kauliukoSkaicius == 12)
			{
				kauliukas.GetComponent<Animation>().Play("anim_12");
			}
			yield return new WaitForSeconds(2f);
		}
		// State 2 makes the next Update call NewZaidejoZaidimas.
		zaidimoBusena = 2;
	}

	public virtual void Update()
	{
		// KameraMeniu is cleared here, so the end menu and camera pull-out happen only once.
		if (theEnd && KameraMeniu)
		{
			KameraMeniu = false;
			meniu = true;
			gameCamera.GetComponent<Animation>().Play("KameraOut");
		}
		// The state machine waits while paused and while any camera animation plays, so
		// transitions never overlap a camera move.
		if (!pause && !gameCamera.GetComponent<Animation>().isPlaying)
		{
			if (zaidimoBusena == 0)
			{
				print($"surasim zaideja - dabar zaide: {kurioZaidejoEile}");
				ExtraZaidejas();
				print($"suradom nauja zaideja: {kurioZaidejoEile}");
				// A second search runs when the first lands on a player who is out. After that the
				// result is used as found.
				if (ZaidejasNezaidzia[kurioZaidejoEile])
				{
					print($"bet sis zaidejas juk nezaidzia.. gal ieskoti isnaujo? zaidejas:{kurioZaidejoEile}");
					ExtraZaidejas();
					print($"surastas su ekstra paieska:{kurioZaidejoEile}");
				}
			}
			else if (zaidimoBusena == 1)
			{
				ZmogausEile();
			}
			else if (zaidimoBusena == 2)
			{
				NewZaidejoZaidimas();
			}
			else if (zaidimoBusena == 3)
			{
				ZaidimoPabaiga();
			}
			else if (zaidimoBusena == 6)
			{
				StartCoroutine(MestiKauliuka());
			}
			else if (zaidimoBusena == 7)
			{
				AiEile();
			}
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel(0);
		}
		if (Input.GetKeyUp(KeyCode.P))
		{
			if (!pause)
			{
				Pause(true);
			}
			else
			{
				Pause(false);
			}
		}
		if (Input.GetKeyDown("space"))
		{
			kauliukas.GetComponent<Animation>().Play("anim_2");
		}
		// S pauses before saving, so the state machine does not move while values are written.
		if (Input.GetKeyUp(KeyCode.S))
		{
			Pause(true);
			SaveAll();
		}
		if (Input.GetKeyUp(KeyCode.L))
		{
			LoadAll();
			Pause(false);
		}
	}

	/// <summary>
	/// Steps the turn forward until it reaches a playing player or runs past the end. For example,
	/// with 4 slots and current 3, the index becomes 4, which resets it to 0 without checking slot
	/// 0.
	/// </summary>
	public virtual void KitasZaidejas()
	{
		print($"zaidejas pries {kurioZaidejoEile}");
		saugiklis = true;
		for (int i = kurioZaidejoEile; i < zaidejai.Length; i++)
		{
			if (!saugiklis)
			{
				continue;
			}
			kurioZaidejoEile++;
			if (kurioZaidejoEile < zaidejai.Length)
			{
				if (!ZaidejasNezaidzia[kurioZaidejoEile])
				{
					saugiklis = false;
				}
			}
			else
			{
				kurioZaidejoEile = 0;
			}
		}
		print($"zaidejas po{kurioZaidejoEile}");
		if (!ZaidejasNezaidzia[kurioZaidejoEile])
		{
			print("bus beda");
		}
		ZaiIcon = zaidejoPaveikslelis[kurioZaidejoEile];
		UpdateTextas();
	}

	public virtual void Testas()
	{
	}

	/// <summary>
	/// Awake runs before Start, so the cost table exists by the time SetupZaidejus passes it to the
	/// pieces.
	/// </summary>
	public virtual void Awake()
	{
		Pause(true);
		gameCamera = Camera.main;
		ZaidimoVeiksmuKainos = new int[14];
		ZaidimoVeiksmuKainos[0] = SataboKaina;
		ZaidimoVeiksmuKainos[1] = MinosKaina;
		ZaidimoVeiksmuKainos[2] = UzlipusTikAntMinos;
		ZaidimoVeiksmuKainos[3] = UzlipusStaboIrMinos;
		ZaidimoVeiksmuKainos[4] = PiniguPrasymas;
		ZaidimoVeiksmuKainos[5] = PinigaiApejusRata;
		ZaidimoVeiksmuKainos[6] = ParduotiMina;
		ZaidimoVeiksmuKainos[7] = ParduotiStaba;
		ZaidimoVeiksmuKainos[8] = LangeliaiApejusRata;
		ZaidimoVeiksmuKainos[9] = AntPriesininkoLangelio;
		ZaidimoVeiksmuKainos[10] = AntPirmoLangelio;
		ZaidimoVeiksmuKainos[11] = AntPlius3;
		ZaidimoVeiksmuKainos[12] = AntMinus3;
		ZaidimoVeiksmuKainos[13] = SataboNugriovimoKaina;
	}

	public virtual void Start()
	{
		// An empty first waypoint switches to the tile painter, handled by the TastPaint component
		// on the camera.
		if (!waypoint[0])
		{
			mapEditor = true;
			waypoint = new Transform[0];
		}
		if (mapEditor)
		{
			TastPaint tastPaint = (TastPaint)gameCamera.GetComponent(typeof(TastPaint));
			langeliaiPaisymui = tastPaint.GetLangeliai();
			// A matching save rebuilds the painted tiles from stored X and Z positions. It uses
			// langeliaiPaisymui[1] as the tile prefab and this object's height, then leaves
			// painter mode.
			if (PlayerPrefs.GetInt("Zaidimas") == ZemelapioNumeris && LoadGame)
			{
				waypoint = new Transform[PlayerPrefs.GetInt("langeliuSkaicius")];
				for (int i = 0; i < waypoint.Length; i++)
				{
					Debug.Log($"veikia {i}");
					waypoint[i] = (Transform)Instantiate(langeliaiPaisymui[1], new Vector3(0f, 0f, 0f), Quaternion.identity);
					waypoint[i].position = new Vector3(PlayerPrefs.GetFloat($"langelioVietaX{i}"), transform.position.y, PlayerPrefs.GetFloat($"langelioVietaZ{i}"));
				}
				print("veikia laoding");
				mapEditor = false;
			}
			tastPaint.Setup(mapEditor, KortuPaveikslelisNew, ekranoKordinates);
		}
		if (!mapEditor)
		{
			gameCamera.GetComponent<Animation>().Play("KameraZoom");
			if (PlayerPrefs.GetInt("Zaidimas") == ZemelapioNumeris && LoadGame)
			{
				// The saved player count sizes zaidejai here, because LoadAll reads its length.
				Pause(true);
				ZaidejuSkacius = PlayerPrefs.GetInt("Zaideju Skaicius");
				zaidejai = new Transform[ZaidejuSkacius];
				Loading = true;
				Debug.Log("veiksmas: Load Game");
			}
			if (Loading)
			{
				LoadAll();
			}
			else
			{
				GameStart();
			}
		}
	}

	/// <summary>
	/// Called when painting finishes. It stores the tile count and each tile's X and Z for a later
	/// load, then starts a new game on those tiles.
	/// </summary>
	public virtual void PainterSetup(Transform[] waypointSetup, int langeliuSkaicius)
	{
		mapEditor = false;
		waypoint = new Transform[langeliuSkaicius];
		PlayerPrefs.SetInt("langeliuSkaicius", langeliuSkaicius);
		for (int i = 0; i < waypoint.Length; i++)
		{
			waypoint[i] = waypointSetup[i];
			PlayerPrefs.SetFloat($"langelioVietaX{i}", waypoint[i].position.x);
			PlayerPrefs.SetFloat($"langelioVietaZ{i}", waypoint[i].position.z);
		}
		GameStart();
		gameCamera.GetComponent<Animation>().Play("KameraZoom 1");
	}

	/// <summary>
	/// The first pass sets up every tile with the player colours before the second pass reads its
	/// values, so the reads see configured tiles.
	/// </summary>
	public virtual void UpdateWaypoints()
	{
		langelioReiksmes = new Vector4[waypoint.Length];
		startLangelioReiksmes = new Vector3[langelioReiksmes.Length];
		for (int i = 0; i < waypoint.Length; i++)
		{
			LagngelioReiksmes langelis = (LagngelioReiksmes)waypoint[i].GetComponent(typeof(LagngelioReiksmes));
			langelis.Setup(zaidejuSpalva);
		}
		for (int j = 0; j < langelioReiksmes.Length; j++)
		{
			LagngelioReiksmes langelis = (LagngelioReiksmes)waypoint[j].GetComponent(typeof(LagngelioReiksmes));
			langelioReiksmes[j].x = langelis.GetLangelioZaidejas();
			langelioReiksmes[j].y = langelis.GetLangelioReiksme();
			langelioReiksmes[j].z = langelis.GetLangelioPapildomaReiksme();
			langelioReiksmes[j].w = langelis.GetLangelioItaka();
			startLangelioReiksmes[j].x = langelis.GetLangelioZaidejas();
			startLangelioReiksmes[j].y = langelis.GetLangelioReiksme();
			startLangelioReiksmes[j].z = langelis.GetLangelioPapildomaReiksme();
		}
	}

	public virtual float GetLangelioZaidejas(int tempLangelioNumeris)
	{
		return langelioReiksmes[tempLangelioNumeris].x;
	}

	public virtual float GetLangelioReiksme(int tempLangelioNumeris)
	{
		return langelioReiksmes[tempLangelioNumeris].y;
	}

	public virtual float GetLangelioItaka(int tempLangelioNumeris)
	{
		return langelioReiksmes[tempLangelioNumeris].w;
	}

	public virtual float GetLangelioPapildomaReiksme(int tempLangelioNumeris)
	{
		return langelioReiksmes[tempLangelioNumeris].z;
	}

	/// <summary>
	/// The three Pakeisti methods keep the cached langelioReiksmes and the tile component in step.
	/// Both must be changed together, or saves and scores drift from what the tile shows.
	/// </summary>
	public virtual void PakeistiLangelioZaideja(int tempLangelioNumeris, int tempZaidejas)
	{
		langelioReiksmes[tempLangelioNumeris].x = tempZaidejas;
		LagngelioReiksmes langelis = (LagngelioReiksmes)waypoint[tempLangelioNumeris].GetComponent(typeof(LagngelioReiksmes));
		langelis.PakeistiLangelioZaideja((int)langelioReiksmes[tempLangelioNumeris].x);
	}

	public virtual void PakeistiLangelioReiksme(int tempLangelioNumeris, int tempReiksme)
	{
		langelioReiksmes[tempLangelioNumeris].y = tempReiksme;
		LagngelioReiksmes langelis = (LagngelioReiksmes)waypoint[tempLangelioNumeris].GetComponent(typeof(LagngelioReiksmes));
		langelis.PakeistiLangelioReiksme((int)langelioReiksmes[tempLangelioNumeris].y);
	}

	public virtual void PakeistiLangelioPapildomaReiksme(int tempLangelioNumeris, int tempReiksme)
	{
		langelioReiksmes[tempLangelioNumeris].z = tempReiksme;
		LagngelioReiksmes langelis = (LagngelioReiksmes)waypoint[tempLangelioNumeris].GetComponent(typeof(LagngelioReiksmes));
		langelis.PakeistiLangelioPapildomaReiksme((int)langelioReiksmes[tempLangelioNumeris].z);
	}

	/// <summary>
	/// When ArMinosAuga is set, each tile the player owns with building code 2 or 3 gains one extra
	/// value. For example, z goes from 1 to 2.
	/// </summary>
	public virtual void PridetiPapildomusTaskus(int tempZaidejas)
	{
		if (!ArMinosAuga)
		{
			return;
		}
		for (int i = 0; i < langelioReiksmes.Length; i++)
		{
			if (langelioReiksmes[i].x == tempZaidejas && (langelioReiksmes[i].y == 3f || langelioReiksmes[i].y == 2f))
			{
				PakeistiLangelioPapildomaReiksme(i, (int)(langelioReiksmes[i].z + 1f));
			}
		}
	}

	/// <summary>
	/// Adds to the player's turn counter and returns the state to 0, so the next Update picks who
	/// plays next.
	/// </summary>
	public virtual void SetZaidejuTuras(int tempZaidejas, int tempTuras)
	{
		ZaidejuTuras[tempZaidejas] += tempTuras;
		ZaidejasVaiksto = false;
		zaidimoBusena = 0;
	}

	public virtual int GetZaidejuTuras(int tempZaidejas)
	{
		return ZaidejuTuras[tempZaidejas];
	}

	/// <summary>
	/// Overwrites the stored amount. The index follows the money array's plus-one offset.
	/// </summary>
	public virtual void GautiZPinigus(int tempZaidejas, int tempPinigai)
	{
		ZaidejuPinigai[tempZaidejas] = tempPinigai;
	}

	public virtual int GetPinigai(int tempZaidejas)
	{
		return ZaidejuPinigai[tempZaidejas];
	}

	public virtual int GetTaskai(int tempZaidejas)
	{
		return ZaidejuTaskai[tempZaidejas];
	}

	public virtual int GetItakosTaskai(int tempZaidejas)
	{
		return ZaidejuItakosTaskai[tempZaidejas];
	}

	/// <summary>
	/// Takes a 1-based player number, matching tile owners, and stores results 0-based. Player 1's
	/// score lands at index 0.
	/// </summary>
	public virtual void GautiZTaskus(int tempZaidejas)
	{
		int taskai = 0;
		int itakosTaskai = 0;
		// The score is the sum of w over owned tiles. The second count includes tiles with w above
		// 1 that are not a lone idol (value 2) and stops at ZaidimoVeiksmuKainos[0] (SataboKaina,
		// 5 by default).
		for (int i = 0; i < langelioReiksmes.Length; i++)
		{
			if (langelioReiksmes[i].x == tempZaidejas)
			{
				taskai = (int)(taskai + langelioReiksmes[i].w);
				print("skaiciuoja");
				if (langelioReiksmes[i].w > 1f && itakosTaskai < ZaidimoVeiksmuKainos[0] && langelioReiksmes[i].y != 2f)
				{
					itakosTaskai++;
				}
			}
		}
		ZaidejuItakosTaskai[tempZaidejas - 1] = itakosTaskai;
		ZaidejuTaskai[tempZaidejas - 1] = taskai;
	}

	/// <summary>
	/// The player number is 1-based. The change is shown on the tile where that player stands.
	/// </summary>
	public virtual void PridetiPinigu(int tempZaidejas, int tempPinigai)
	{
		zaidimoBusena = 4;
		ZaidejuPinigai[tempZaidejas] += tempPinigai;
		LagngelioReiksmes langelis = (LagngelioReiksmes)waypoint[ZaidejuVieta[tempZaidejas - 1]].GetComponent(typeof(LagngelioReiksmes));
		langelis.UzrasoTexta(tempPinigai);
		// A negative balance first triggers automatic selling. Only if still negative after that
		// does the player lose.
		if (ZaidejuPinigai[tempZaidejas] < 0)
		{
			ParduotiAutomatiskaiBustine(tempZaidejas);
		}
		if (ZaidejuPinigai[tempZaidejas] < 0)
		{
			StartCoroutine(ZaidejasPralaimejo(tempZaidejas));
		}
	}

	/// <summary>
	/// ZaidejuSkacius is recomputed here as the number of players still in, replacing the count
	/// used at game start.
	/// </summary>
	public virtual void ZaidejuList()
	{
		ZaidejuSkacius = zaidejai.Length;
		foreach (bool zaidejasIsejo in ZaidejasNezaidzia)
		{
			if (zaidejasIsejo)
			{
				ZaidejuSkacius--;
			}
		}
		ZemelapioZaidejai = new int[ZaidejuSkacius];
		int kiek = 0;
		for (int i = 0; i < zaidejai.Length; i++)
		{
			if (!ZaidejasNezaidzia[i])
			{
				ZemelapioZaidejai[kiek] = i;
				kiek++;
			}
		}
	}

	/// <summary>
	/// Marks the player as out, removes the piece after half a second and rebuilds the active list.
	/// It waits 0.7 seconds before letting Update choose the next player.
	/// </summary>
	public virtual IEnumerator ZaidejasPralaimejo(int tempZaidejas)
	{
		zaidimoBusena = 4;
		Debug.Log($"pralaimejo zaidejas: {tempZaidejas - 1}");
		ZaidejasNezaidzia[tempZaidejas - 1] = true;
		Destroy(zaidejai[tempZaidejas - 1].gameObject, 0.5f);
		// The huge counter always exceeds the round number, so the turn logic moves past this
		// player.
		ZaidejuTuras[tempZaidejas - 1] = 50000;
		ZaidejuList();
		yield return new WaitForSeconds(0.7f);
		zaidimoBusena = 0;
	}

	/// <summary>
	/// Sells the player's tiles in order until the balance is no longer negative. For example, a
	/// balance of -4 and a tile with code 3 and w 2 gives +4 from ParduotiMina, then +5 × 2 from
	/// ParduotiStaba, ending at 10.
	/// </summary>
	public virtual void ParduotiAutomatiskaiBustine(int tempZaidejas)
	{
		for (int i = 0; i < langelioReiksmes.Length; i++)
		{
			float x = langelioReiksmes[i].x;
			float y = langelioReiksmes[i].y;
			// Checked before each tile, so selling stops as soon as the balance reaches zero or
			// more. Tiles owned by others are skipped.
			if (!(ZaidejuPinigai[tempZaidejas] < 0) || tempZaidejas != x)
			{
				continue;
			}
			if (y == 3f || y == 2f)
			{
				ZaidejuPinigai[tempZaidejas] += ZaidimoVeiksmuKainos[6];
			}
			if (y == 1f || y == 3f)
			{
				ZaidejuPinigai[tempZaidejas] = (int)(ZaidejuPinigai[tempZaidejas] + ZaidimoVeiksmuKainos[7] * langelioReiksmes[i].w);
				AiRinkimai aiRinkimai = (AiRinkimai)zaidejai[tempZaidejas - 1].GetComponent(typeof(AiRinkimai));
				aiRinkimai.PridetizaidejoTaskus();
			}
			// A sold tile is fully cleared and its owner set to 0, so it no longer counts for
			// anyone.
			PakeistiLangelioReiksme(i, 0);
			PakeistiLangelioPapildomaReiksme(i, 0);
			PakeistiLangelioZaideja(i, 0);
		}
	}

	public virtual void GautiZVieta(int tempZaidejas, int tempVieta)
	{
		ZaidejuVieta[tempZaidejas] = tempVieta;
	}

	/// <summary>
	/// Only records whether the current player is human.
	/// </summary>
	public virtual void UpdateTextas()
	{
		if (ZmogusZaidejas[kurioZaidejoEile])
		{
			ZaidejoEilesPradzia = true;
		}
		else
		{
			ZaidejoEilesPradzia = false;
		}
	}

	/// <summary>
	/// Card 6 starts the dice roll. Any click clears the offered cards, so the button disappears.
	/// </summary>
	public virtual void Pasirinkimas(int pasirinktaKorta)
	{
		if (pasirinktaKorta == 6)
		{
			zaidimoBusena = 6;
		}
		PasirinkimoKortos = new int[0];
	}

	public virtual void OnGUI()
	{
		if (mapEditor)
		{
			return;
		}
		// Layout derives from ekranoKordinates: width divided by [1].x gives the card size, which
		// divided by [1].y gives the button size. [0] holds the margins. For example, a width of
		// 1200 with [1] = (6, 2) gives a 200-pixel card and a 100-pixel button.
		int kortosDydis = (int)(Screen.width / ekranoKordinates[1].x);
		int mygtukoDydis = (int)(kortosDydis / ekranoKordinates[1].y);
		int kortosY = (int)(Screen.height - ekranoKordinates[0].x - kortosDydis);
		int kortosX = (int)ekranoKordinates[0].y;
		int meniuMygtukoX = (int)(Screen.width - ekranoKordinates[0].y - kortosDydis / 2);
		int meniuMygtukoY = (int)(Screen.height - ekranoKordinates[0].x - kortosDydis / 2);
		int isNaujoX = Screen.width / 2 - kortosDydis;
		int iMeniuX = Screen.width / 2 + kortosDydis - mygtukoDydis;
		int pabaigosMeniuY = (int)(Screen.height / 2 - ekranoKordinates[0].x - kortosDydis / 2);
		GUI.skin = ManoSkin[0];
		GUI.skin = ManoSkin[1];
		if (meniu)
		{
			if (GUI.Button(new Rect(isNaujoX, pabaigosMeniuY, mygtukoDydis, mygtukoDydis), KortuPaveikslelisNew[8]))
			{
				// Clearing "Zaidimas" keeps Start from loading the save when the level reloads, so
				// a fresh game begins.
				PlayerPrefs.SetInt("Zaidimas", 0);
				Application.LoadLevel(Application.loadedLevel);
			}
			if (GUI.Button(new Rect(iMeniuX, pabaigosMeniuY, mygtukoDydis, mygtukoDydis), KortuPaveikslelisNew[9]))
			{
				Application.LoadLevel(0);
			}
		}
		if (PasirinkimoKortos.Length == 1 && !meniu && GUI.Button(new Rect(kortosX, kortosY, kortosDydis, kortosDydis), KortuPaveikslelisNew[PasirinkimoKortos[0]]))
		{
			Pasirinkimas(PasirinkimoKortos[0]);
		}
		if (!gameCamera.GetComponent<Animation>().isPlaying && !theEnd && GUI.Button(new Rect(meniuMygtukoX, meniuMygtukoY, kortosDydis / 2, kortosDydis / 2), KortuPaveikslelisNew[7]))
		{
			print("meniu");
			if (KameraMeniu)
			{
				KameraMeniu = false;
				meniu = true;
				Pause(true);
				gameCamera.GetComponent<Animation>().Play("KameraOut");
			}
			else
			{
				KameraMeniu = true;
				meniu = false;
				Pause(false);
				gameCamera.GetComponent<Animation>().Play("KameraZoom");
			}
		}
		GUI.skin = ManoSkin[0];
		GUIStyle myStyle = new GUIStyle();
		myStyle.fontSize = kortosDydis / 4;
		myStyle.normal.textColor = Color.black;
		// Shows the current player's money, using the plus-one offset of the money array.
		GUI.Box(new Rect(kortosX + 15, ekranoKordinates[0].x, 150f, 30f), ZaidejuPinigai[kurioZaidejoEile + 1].ToString(), myStyle);
		if (pause)
		{
			return;
		}
		GUI.skin = ManoSkin[1];
		if (gameCamera.GetComponent<Animation>().isPlaying && !(judaMeniu >= ZaiIcon.width / ekranoIndeksas))
		{
			judaMeniu += 50f * Time.deltaTime;
		}
		GUI.skin = ManoSkin[0];
		// State 5 offers only card 6, whose click leads to the dice roll.
		if (zaidimoBusena == 5 && !gameCamera.GetComponent<Animation>().isPlaying)
		{
			PasirinkimoKortos = new int[1];
			PasirinkimoKortos[0] = 6;
		}
	}

	public virtual void Pasibaigia()
	{
		Application.LoadLevel(1);
	}

	/// <summary>
	/// Called when the turn wraps past the last active player. The end check runs first so a
	/// finished game is not autosaved.
	/// </summary>
	public virtual void PasibaigeZaidimoTuras()
	{
		ArZaidejaiZaidzia();
		ZaidimoTuras++;
		if (!theEnd)
		{
			SaveAll();
		}
		Debug.Log("Isaugotas zaidimas");
	}

	/// <summary>
	/// State 3 pauses the game, which stops the state machine in Update.
	/// </summary>
	public virtual void ZaidimoPabaiga()
	{
		pause = true;
	}

	public virtual void Main()
	{
	}
}
