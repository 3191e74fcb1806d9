/*
 * Keeps per-level material and color overrides for every skinned mesh renderer under a monster's
 * GameObject, and shows only the highest active level. init must run first to record each
 * renderer's starting material and color. changeColor, changeMaterial and removeEffect each set or
 * clear one slot of a 30-entry stack and then call apply. apply restores the recorded originals
 * when no slot above 0 is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameRender
{
	public const int EFFECT_BASE = 0;
	public const int EFFECT_POISON = 1;
	public const int EFFECT_HITED = 2;
	public const int EFFECT_ATTACK_INC = 10;
	public const int EFFECT_DODGE_INC = 11;
	public const int EFFECT_SKILL = 12;
	public const int EFFECT_REMOVE_N_BUFF = 20;
	public const int EFFECT_REMOVE_P_BUFF = 21;
	public const int EFFECT_DEAD = 22;
	public static class MATERIAL_TYPE { public const int DEAD = EFFECT_DEAD; }

	private GameMonster _gameMonster;

	private List<SkinnedMeshRenderer> _renderer = new List<SkinnedMeshRenderer> ();
	private List<Color> _oldColorList = new List<Color> ();
	private List<Material> _oldMatList = new List<Material> ();
	public int curEffectLevel = 0;

	/// <summary>
	/// Effect levels passed to the public methods must lie in 0 to 29, or the array access throws.
	/// </summary>
	private const int LENGTH = 30;
	Material[] listMaterial = new Material[LENGTH];
	Color[] listColor = new Color[LENGTH];

	public GameRender (GameMonster gameMonster)
	{
		this._gameMonster = gameMonster;
	}
	public void init ()
	{
		// Originals are stored at the same index as their renderer, so apply can pair _renderer[i]
		// with _oldMatList[i] and _oldColorList[i].
		SkinnedMeshRenderer[] meshRenderer = this._gameMonster.go.GetComponentsInChildren<SkinnedMeshRenderer>();
		for (int i = 0; i < meshRenderer.Length; i++) {
			this._renderer.Add (meshRenderer[i]);
			this._oldColorList.Add (meshRenderer[i].material.color);
			this._oldMatList.Add (meshRenderer[i].material);
		}
		listMaterial[0] = null;
		listColor[0] = Color.clear;
	}

	/// <summary>
	/// 栈顶材质生效
	/// </summary>
	private void apply()
	{
		int level = 0;
		for (int i = 0; i < LENGTH; i++)
		{
			// level ends as the highest index holding a material or a non-clear color. For
			// example, with slots 2 and 22 set, level is 22. Level 0 means no override, so the
			// originals come back.
			if (listMaterial[i] != null || listColor[i] != Color.clear)
				level = i;
		}
		for (var i = 0; i < this._renderer.Count; i++) {
			var item = this._renderer[i];
			if (level == 0) {
				item.material = this._oldMatList [i];
				item.material.color = this._oldColorList [i];
			} else {
				var mat = listMaterial [level];
				if (mat!=null) {
					// Each renderer gets its own copy of the effect material, carrying that
					// renderer's original main texture, so one shared effect material still shows
					// each mesh's own texture.
					mat = new Material (mat);
					mat.mainTexture = this._oldMatList [i].mainTexture;
					if (mat.HasProperty("_LightMask")){
						mat.SetTexture ("_LightMask", mat.mainTexture);
					}
					item.material = mat;
				}
				// A color-only slot tints whatever material the renderer currently has, because
				// changeColor clears the material slot at that level.
				if (listColor [level] != Color.clear) {
					item.material.color = listColor [level];
				}
			}
		}
	}
	public void changeColor (Color color,int effectLevel)
	{
		// Setting a color at a level replaces any material stored at that same level.
		listMaterial [effectLevel] = null;
		listColor [effectLevel] = color;
		apply();
	}
	public void changeMaterial (Material mat,int effectLevel)
	{
		listMaterial [effectLevel] = mat;
		listColor[effectLevel] = Color.clear;
		apply ();
	}
	public void removeEffect(int effectLevel)
	{
		listMaterial [effectLevel] = null;
		listColor[effectLevel] = Color.clear;
		apply ();
	}
}
