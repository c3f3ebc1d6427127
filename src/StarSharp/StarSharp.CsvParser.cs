/*
 * Lists four numbered modes for handling an empty line.
 */
namespace StarSharp
{
    public enum EmptyLineBehavior {
        NoColumns = 0,
        EmptyColumn = 1,
        Ignore = 2,
        EndOfFile = 3,
    }
}
