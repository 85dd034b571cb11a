/*
 * Game control actions with explicit codes 1 to 6, and None as 0.
 */
namespace Formula.Agents.PririTro.Models
{
    public enum GameControlType
    {
        None = 0,
        Start = 0x01,
        Exit = 0x02,
        UpdateCheck = 0x03,
        Update = 0x04,
        FileCheck = 0x05,
        RecoveringFiles = 0x06
    }
}
