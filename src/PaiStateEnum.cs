public enum PaiStateEnum
{
    normal,
    pop
}
