/*
 * Runs the library's password hashing, AES and database-password features on command-line input
 * and prints each result. The first argument is hashed, then checked against the hash twice: once
 * as given, which should print True, and once altered, which should print False. It is then
 * encrypted and decrypted with a fixed key, and a second argument, if present, is decrypted as a
 * database password. The exit code is 1 when no argument is given and 0 otherwise.
 */
using System;
using System.Text;

namespace Renmera.Encryption.Example
{
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("usage: dotnet run --project example -- <password> [<encrypted database password>]");
                return 1;
            }

            IPassword password = new Password();
            string hash = password.HashPassword(args[0]);
            Console.WriteLine($"HashPassword: {hash}");
            Console.WriteLine($"VerifyPassword with the password: {password.VerifyPassword(hash, args[0])}");
            // Appending "x" always yields a different password, so this line shows the rejecting
            // case.
            Console.WriteLine($"VerifyPassword with another password: {password.VerifyPassword(hash, args[0] + "x")}");

            byte[] key = Encoding.ASCII.GetBytes("example-key");
            string encrypted = DelphiAESCrypt.AES128Encrypt(args[0], key);
            Console.WriteLine($"AES128Encrypt: {encrypted}");
            Console.WriteLine($"AES128Decrypt: {DelphiAESCrypt.AES128Decrypt(encrypted, key)}");

            // The second argument is optional, so the database-user part runs only when it is
            // supplied.
            if (args.Length > 1)
            {
                Console.WriteLine($"UserName: {DatabaseUser.UserName}");
                Console.WriteLine($"IniSectionName: {DatabaseUser.IniSectionName}");
                Console.WriteLine($"GetDbPassword: {DatabaseUser.GetDbPassword(args[1])}");
            }
            return 0;
        }
    }
}
