/*
 * Declares an empty internal class with no members.
 */
namespace Evdevio.Global
{
    class ResultCodeTable
    {
    }
}
