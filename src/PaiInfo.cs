/*
 * Holds a card's number. PaiActive creates it from num, and ChangeNum overwrites it.
 */
using UnityEngine;

public class PaiInfo  {
    public int num;

	public PaiInfo(int n)
    {
        num = n;
    }
}
