public enum BuffEnum
{
    atk,
    def,
    fault
}
