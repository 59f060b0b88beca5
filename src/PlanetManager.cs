/*
 * Spawns one background planet at a time from a pooled set, moves it down each frame, and once it
 * reaches f_endY hides it and schedules the next after a random delay of 5 to 7 seconds. Start
 * shows the first planet. Update moves the planet only while b_planetSpawned is set, and
 * ActivateNewRandomPlanet sets that flag at its end. The current planet, its type and its speed
 * are shared across these methods.
 */
using UnityEngine;

public class PlanetManager : MonoBehaviour
{
	[SerializeField]
	private GameObject[] array_planets;
	private GameObject go_curPlanet;
	private CustomEnums.PlanetType _curPlanetType;

	[SerializeField]
	private float f_minX, f_maxX;
	[SerializeField]
	private float f_startY, f_endY;
	[SerializeField]
	private float f_startZ;
	[SerializeField]
	private float f_scaleMin, f_scaleMax;
	[SerializeField]
	private float f_minSpeed, f_maxSpeed;
	private float _curPlanetSpeed;

	private bool b_planetSpawned;
	private float f_delayBetweenPlanetSpawns;

	void Start()
	{
		ActivateNewRandomPlanet();
	}

	void Update()
	{
		if(b_planetSpawned)
		{
			MovePlanet();
			if(go_curPlanet.transform.position.y <= f_endY)
			{
				go_curPlanet.SetActive(false);
				b_planetSpawned = false;
				// The float Random.Range can return any value from 5 to 7 seconds.
				f_delayBetweenPlanetSpawns = Random.Range(5f, 7f);
				// The flag was cleared first, so Update stops checking the hidden planet and
				// schedules only one call.
				Invoke("ActivateNewRandomPlanet", f_delayBetweenPlanetSpawns);
			}
		}
	}

	void ActivateNewRandomPlanet()
	{
		// Hides every pooled planet so that only the chosen one is shown.
		foreach (GameObject go in array_planets)
		{
			go.SetActive(false);
		}
		// The integer Random.Range excludes its maximum, so the index is 0 to 3. array_planets
		// needs at least four entries, and entry i must carry the component the switch below
		// expects for type i.
		_curPlanetType = (CustomEnums.PlanetType)Random.Range(0, 4);
		go_curPlanet = array_planets[(int)_curPlanetType];
		go_curPlanet.transform.position = new Vector3( Random.Range(f_minX, f_maxX), f_startY, f_startZ);
		// One random value is used for all three axes, so the planet keeps its shape.
		float r = Random.Range(f_scaleMin, f_scaleMax);
		go_curPlanet.transform.localScale = new Vector3( r, r, r);
		_curPlanetSpeed = Random.Range(f_minSpeed, f_maxSpeed);
		go_curPlanet.SetActive(true);

		//set and generate planet's appearance
		switch (_curPlanetType)
		{
		case CustomEnums.PlanetType.RING:
			go_curPlanet.GetComponent<RingPlanet>().RandomPlanet();
			go_curPlanet.GetComponent<RingPlanet>().GeneratePlanet();
			break;
		case CustomEnums.PlanetType.SMOOTH_BLEND:
			go_curPlanet.GetComponent<SmoothBlendPlanet>().RandomPlanet();
			go_curPlanet.GetComponent<SmoothBlendPlanet>().GeneratePlanet();
			break;
		case CustomEnums.PlanetType.TWO_COLOR:
			go_curPlanet.GetComponent<TwoColorPlanet>().RandomPlanet();
			go_curPlanet.GetComponent<TwoColorPlanet>().GeneratePlanet();
			break;
		case CustomEnums.PlanetType.THREE_COLOR_BLEND:
			go_curPlanet.GetComponent<ThreeColorBlendedPlanet>().RandomPlanet();
			go_curPlanet.GetComponent<ThreeColorBlendedPlanet>().GeneratePlanet();
			break;
		}

		b_planetSpawned = true;
	}

	void MovePlanet()
	{
		// Translate works in local space by default, so "down" follows the planet's own rotation,
		// at _curPlanetSpeed units per second.
		go_curPlanet.transform.Translate(Vector3.down * _curPlanetSpeed * Time.deltaTime);
	}
}
