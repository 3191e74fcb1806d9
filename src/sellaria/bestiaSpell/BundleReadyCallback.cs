/*
 * Declares the callback shape that receives a bundle name together with the Unity object loaded
 * for it.
 */
namespace sellaria.bestiaSpell
{
	public delegate void BundleReadyCallback(string name, UnityEngine.Object asset);
}
