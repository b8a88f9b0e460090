/*
 * Holds a token response: the access token, its scope and token type, all strings.
 */
namespace PayModel
{
    public class TokenPayRespone
    {
        public string access_token
        {
            get; set;
        }

        public string scope
        {
            get; set;
        }

        public string token_type
        {
            get; set;
        }
    }
}
