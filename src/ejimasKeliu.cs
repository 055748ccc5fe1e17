/*
 * Moves a piece along a loop of waypoints, one die roll at a time, and hands each stop to the
 * AiRinkimai on the same object. Pirmyn starts a move, Update walks toward each waypoint, and
 * EimoPabaiga reports the stop and starts the tile action.
 */
using UnityEngine;

public class EjimasKeliu : MonoBehaviour
{

	public bool ZaidejoEjimas;
	public bool NonStop;
	public static float speed = 5;
	private Transform[] waypoint;
	public int currentWaypoint;
	public bool ZmogusZaidejas;

	private int judejimoGreitis = 5;

	public int KauliukoSkaicius = 5;

	public int tikslasJudejimas = 1;

	public float AtstumasIkiTaikinio = 0.5f;

	private Transform myTransform;
	private Transform tikslasMain;

	public void Setup(int tempGreitis, Transform[] tempWaypoint, bool tempZmogus)
	{
		waypoint = tempWaypoint;
		judejimoGreitis = tempGreitis;
		ZmogusZaidejas = tempZmogus;
	}

	public void Awake()
	{
		myTransform = transform;
		// Integer Random.Range excludes the upper bound, so this gives 1 to 6.
		KauliukoSkaicius = Random.Range(1, 7);
	}

	public void Start()
	{
	}

	public bool GetZaidejoEjimas()
	{
		return ZaidejoEjimas;
	}

	public void Pirmyn(int kauliukas)
	{
		ZaidejoEjimas = true;
		KauliukoSkaicius = kauliukas;
	}

	public void Update()
	{
		if (ZaidejoEjimas)
		{
			if (KauliukoSkaicius > 0)
			{
				if (currentWaypoint < waypoint.Length)
				{
					Vector3 tikslas = waypoint[currentWaypoint].position;
					Debug.DrawLine(myTransform.position, tikslas, Color.red);
					transform.LookAt(new Vector3(tikslas.x, myTransform.position.y, tikslas.z));
					// Subtracting the negated step moves the piece forward along its facing.
					myTransform.position -= myTransform.forward * (judejimoGreitis * Time.deltaTime) * -1;
					// Check if we are close enough to target..
					float atstumas = Vector3.Distance(tikslas, myTransform.position);
					// Each waypoint reached within AtstumasIkiTaikinio uses one step of the roll.
					if (atstumas >= AtstumasIkiTaikinio)
					{
					}
					else
					{
						currentWaypoint++;
						KauliukoSkaicius--;
					}
				}
				else
				{

					// Passing the end wraps to tile 0 and pays the lap bonus without using a step.
					currentWaypoint = 0; //kai ajo rata
					AiRinkimai temp = GetComponent<AiRinkimai>();
					temp.KurZaidejas(waypoint[currentWaypoint], currentWaypoint);
					temp.ApeitasRatas();
				}
			}
			else
			{
				ZaidejoEjimas = false;
				// Steps back to the last tile actually reached.
				currentWaypoint -= 1;
				EimoPabaiga();
			}
		}
	}

	public void EimoPabaiga()
	{
		// NonStop rolls again at once, so the piece keeps moving after the tile action.
		if (NonStop)
		{
			ZaidejoEjimas = true;
			KauliukoSkaicius = Random.Range(1, 7);
		}
		AiRinkimai temp = GetComponent<AiRinkimai>();
		temp.KurZaidejas(waypoint[currentWaypoint], currentWaypoint);
		temp.AiVeiksmas(waypoint[currentWaypoint]);
		// The next roll heads for the tile after this one.
		currentWaypoint++;
	}
}
