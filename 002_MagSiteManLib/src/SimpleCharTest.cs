namespace SimpleCharTestLib
{
    /// <summary>
    /// Character checks for version folder names and admin IDs: half-width ASCII only, so
    /// full-width digits and letters are refused.
    /// </summary>
    public static class SimpleCharTest
    {
        public static bool IsDigit(char c)
        {
            return c >= '0' && c <= '9';
        }

        public static bool IsAlphaOrDigit(char c)
        {
            return IsDigit(c) || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z');
        }
    }
}
