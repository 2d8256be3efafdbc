/*
 * Serializable stats and collections for one player: base luck, attack, defence and HP, the item
 * bonuses that kings add to, king lists, buffs and weapons.
 */
using UnityEngine;
using System.Collections.Generic;



[System.Serializable]
public class PlayerInfo
{
    public PlayerEnum playerType;
    public int HP;
    public int atk;
    public int def;
    public int luck;
    public int souls;

    public int luck_item;
    public int def_item;
    public int atk_item;
    public int kingnum;

    public int lv;
    public string name;
    public string head_name;
    public List<int> kings;
    public List<int> kingsIn;
    public List<BuffEnum> buffs;
    public List<WeaponEnum> weapons;

    public PlayerInfo(PlayerEnum p,string name,string head_name,int luck,int atk, int def,int Hp,List<int> heap, List<WeaponEnum> weaponEnums, List<BuffEnum> buffEnums)
    {
        playerType = p;
        this.luck = luck;
        // Each player starts with kingnum 8 and zero item bonuses, whatever arguments are passed
        // in.
        kingnum = 8;
        this.atk = atk;
        this.def = def;
        this.HP = Hp;
        luck_item = 0;
        atk_item = 0;
        def_item = 0;
        this.head_name = head_name;
        this.name = name;
        // kings, buffs and weapons keep the caller's list objects, so a change made through either
        // reference shows in both. kingsIn starts as a new empty list.
        kings = heap;
        kingsIn = new List<int>();
        buffs = buffEnums;
        weapons = weaponEnums;
    }
}
