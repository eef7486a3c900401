/*
 * Fixed GUID identifiers for named applications, parsed once when the class is first used and
 * exposed as public static fields.
 */
namespace Evvovel.Core.Globals.Constants;

public static class CommonApplicationIds
{
    public static Guid ServiceFabric = Guid.Parse("faaea248-11b7-4729-ad74-4b0deb46d9c8");
    public static Guid Catsaaqs = Guid.Parse("54e4595c-5301-4ca9-9389-c0bc6f77ca83");
    public static Guid Dashboard = Guid.Parse("3127e4ab-5993-40d0-aa21-74a5738aa93e");
    public static Guid QuackPack = Guid.Parse("8360ca70-3aaa-4cb7-84e9-fec61a1fe162");
}
