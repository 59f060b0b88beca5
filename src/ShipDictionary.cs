/*
 * Holds the ship catalogue. Ships set up in the inspector are indexed by ShipID when the component
 * wakes, and other code reaches them through the static _instance. Ship is a serializable record
 * of name, description, cost, tier, projectile type, boost values and icon, read through getters.
 * Lookups work only after Awake has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShipDictionary : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so if several ShipDictionary objects wake, the last one wins.
	/// </summary>
	public static ShipDictionary _instance;

	[SerializeField]
	private Ship[] array_ships;
	private Dictionary<CustomEnums.ShipID, Ship> dict_ships;

	void Awake()
	{
		_instance = this;
		InitializeDictionary();
	}

	void InitializeDictionary()
	{
		dict_ships = new Dictionary<CustomEnums.ShipID, Ship>();
		// Dictionary.Add throws on a duplicate key, so every ship in array_ships needs a distinct
		// ShipID.
		for(int i = 0; i < array_ships.Length; i++)
		{
			//add item through a list, with a particular key, which is the enum
			dict_ships.Add(array_ships[i].GetShipID(), array_ships[i]);
		}
	}

	/// <summary>
	/// Returns the live dictionary rather than a copy, so any caller that changes it changes the
	/// catalogue.
	/// </summary>
	public Dictionary<CustomEnums.ShipID, Ship> GetShipDictionary()
	{
		return dict_ships;
	}

	public int GetShipDictionaryCount()
	{
		return dict_ships.Count;
	}

	public Ship GetShip(CustomEnums.ShipID _id)
	{
		// The indexer throws KeyNotFoundException for an ID that no ship has.
		return dict_ships[_id];
	}
}

/// <summary>
/// Serializable, so that the Ship entries in array_ships can be edited in the inspector.
/// </summary>
[System.Serializable]
public class Ship
{
	[SerializeField]
	private string _name;

	[SerializeField]
	private CustomEnums.ShipID _shipID;
	[SerializeField]
	private CustomEnums.ProjectileType _projectileType;

	[SerializeField]
	private string _description;

	[SerializeField]
	private int _cost;
	[SerializeField]
	private int _tier;

	[SerializeField]
	private float boost_crystalChance;
	[SerializeField]
	private float boost_projectileSpeed;
	[SerializeField]
	private float boost_damage;
	[SerializeField]
	private int boost_extraDamageChance;
	[SerializeField]
	private float boost_smallExplosionChance;
	[SerializeField]
	private float boost_largeExplosionChance;
	[SerializeField]
	private float boost_laserChance;
	[SerializeField]
	private int boost_floorBounceTimes;

	[SerializeField]
	private Sprite spr_icon;

	public string GetName()
	{
		return _name;
	}
	public CustomEnums.ShipID GetShipID()
	{
		return _shipID;
	}
	public CustomEnums.ProjectileType GetProjectileType()
	{
		return _projectileType;
	}
	public int GetCost()
	{
		return _cost;
	}
	public int GetTier()
	{
		return _tier;
	}
	public string GetDescription()
	{
		return _description;
	}

	public float GetCrystalChance()
	{
		return boost_crystalChance;
	}
	public float GetProjectileSpeedBoost()
	{
		return boost_projectileSpeed;
	}
	public float GetProjectileDamageBoost()
	{
		return boost_damage;
	}
	public int GetExtraDamageChance()
	{
		return boost_extraDamageChance;
	}
	public float GetSmallExplosionChance()
	{
		return boost_smallExplosionChance;
	}
	public float GetLargeExplosionChance()
	{
		return boost_largeExplosionChance;
	}
	public float GetLaserChance()
	{
		return boost_laserChance;
	}
	public int GetFloorBounceTimes()
	{
		return boost_floorBounceTimes;
	}

	public Sprite GetIcon()
	{
		return spr_icon;
	}
}
