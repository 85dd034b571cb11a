/*
 * Callback signature that receives one StsMessage and returns nothing.
 */
namespace Formula.Services.Sts
{
    public delegate void NcStsMessageHandler(StsMessage stsMessage);
}
