/*
 * Holds one block's id, slot index, owning monster, special flag and alpha fade values; isDead
 * returns true when the owning monster is missing or dead.
 */
using UnityEngine;
public class BlockData
{
    public GameMonster gameMonster;
    public bool isSpecial = false;
    public int id;
    public int index;
	public float exAlpha = 0;
	public float exAlphaSpeed = 1;
    public BlockData(int id, GameMonster gameMonster, bool isSpecial, int index)
    {
        this.id = id;
        this.gameMonster = gameMonster;
        this.isSpecial = isSpecial;
        this.index = index;
    }
    public bool isDead()
    {
        if (gameMonster == null || gameMonster.isDead)
        {
            return true;
        }

        return false;
    }
}
