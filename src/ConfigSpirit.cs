/*
 * Read-only wrapper that passes a spirit property's id and value straight through.
 */
using UnityEngine;
using PB;

public class ConfigSpirit {
	private PropertySpirit _property;

	public ConfigSpirit(PropertySpirit property){
		_property = property;
	}

	public int id{
		get{ return _property.id; }
	}

	public float value{
		get{ return _property.value; }
	}
}
