/*
 * Holds a pet's type id, set by the constructor, and a level.
 */
using UnityEngine;

public class PropertyPet {
	
	public PropertyPet(int typeID){
		this.typeID = typeID;
	}
	
	public int typeID{
		get;
		set;
	}
	
	public int level{
		get;
		set;
	}
}
