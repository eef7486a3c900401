/*
 * Builds a one-entry domain list on first read, and rebuilds it whenever the list is found null or
 * emptied.
 */
namespace Evvovel.Core.Globals;

public static class AvailableDomains
{
    private static List<string> _domains;

    public static List<string> Domains
    {
        get
        {
            if (_domains == null || _domains.Count == 0)
            {
                _domains = new List<string>();
                _domains.Add("app-domain.example");
            }

            return _domains;
        }
    }
}
