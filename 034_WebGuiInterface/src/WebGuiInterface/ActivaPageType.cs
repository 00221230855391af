/*
 * Enumerates three page kinds, ExtStat, PortStat and SysStat, numbered implicitly from 0 to 2.
 */
namespace WebGuiInterface
{
    public enum ActivaPageType
    {
        ExtStat,
        PortStat,
        SysStat,
    }
}
