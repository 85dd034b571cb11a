/*
 * Device platforms are numbered from 1, so zero, the default, names none.
 */
namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public enum DeviceType
    {
        PC = 1,
        Android = 2,
        IOS = 3
    }
}
