public enum NetEnum
{
    active,
    back
}
