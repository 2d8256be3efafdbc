public enum WeaponEnum
{
}
