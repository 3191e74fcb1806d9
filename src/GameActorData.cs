/*
 * Component that holds this object's GameMonster and GameSpirit references.
 */
using UnityEngine;

public class GameActorData : MonoBehaviour
{
	[HideInInspector] public GameMonster gameMonster;
	[HideInInspector] public GameSpirit gameSpirit;
}
