/*
 * Pairs a token string with an int type naming the variant that built it.
 */
namespace Evdevio.Auth
{
    public class AuthToken
    {
        public int aType { get; set; }
        public string aToken { get; set; }

        public AuthToken(int aType, string aToken)
        {
            this.aType = aType;
            this.aToken = aToken;
        }
    }
}
