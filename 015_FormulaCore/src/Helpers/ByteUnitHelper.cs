/*
 * Divides a byte count by two raised to the DataUnit value.
 */
namespace Formula.Core.Helpers
{
  public static class ByteUnitHelper
  {
    public static double ByteTo(this long byteLength, DataUnit dataUnit) => byteLength / (double)(1L << (int)dataUnit);
  }
}
