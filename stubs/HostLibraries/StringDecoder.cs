// Stand-in for the string decoder that the obfuscated client code calls to get back its hidden
// strings. By the project's rule nothing is decoded here: each call returns a marker made from the
// number it is given (a valid HTTP token, since the client uses some as header names), so that the
// call goes on.
namespace LookupHelpers
{
    public static class StringDecoder
    {
        public static string Decode(int id)
        {
            return "S" + id.ToString("X8");
        }
    }
}
