/*
 * Contract for producing a storable password hash and checking passwords against it.
 */
namespace Renmera.Encryption
{
    public interface IPassword
    {
        bool VerifyPassword(string incomingHash, string password);
        string HashPassword(string password);
    }
}
