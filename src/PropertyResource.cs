/*
 * Holds gold, diamond and xp amounts; the constructor sets gold and diamond, defaulting to zero.
 */
using UnityEngine;

public class PropertyResource{

	public PropertyResource(int gold = 0, int diamond = 0){
		this.gold = gold;
		this.diamond = diamond;
	}

	public int gold{
		get;
		set;
	}

	public int diamond{
		get;
		set;
	}

	public int xp{
		get;
		set;
	}

}
