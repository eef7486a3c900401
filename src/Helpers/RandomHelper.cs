/*
 * Builds strings from uppercase letters and digits using a new System.Random on each call; a
 * length of zero gives an empty string.
 */
namespace Evvovel.Core.Helpers;

public static class RandomHelper
{
    public static string UnsecureRandomString(int length)
    {
        const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";

        var random = new Random();

        return new string(Enumerable.Repeat(chars, length)
          .Select(s => s[random.Next(s.Length)]).ToArray());
    }
}
