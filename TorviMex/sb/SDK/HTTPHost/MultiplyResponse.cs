/*
 * Success flag plus integer result, implicitly convertible to int. Converting a null instance
 * throws NullReferenceException.
 */
namespace TorviMex.sb.SDK.HTTPHost
{
    public class MultiplyResponse
    {
        public bool Success { get; set; } = false;
        public int Result { get; set; } = 0;

        public static implicit operator int(MultiplyResponse v) {
            return v.Result;
        }
    }
}
