// MD5 hashing helper held by SaveGameManager.
namespace MD5
{
    public sealed class MD5
    {
    }
}
