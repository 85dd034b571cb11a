/*
 * A single member, Sms, which is also the default zero value.
 */
namespace Formula.Services.Sts.Data
{
    public enum AuthType
    {
        Sms = 0,
    }
}
