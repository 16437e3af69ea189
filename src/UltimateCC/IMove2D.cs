/*
 * Declares one parameterless Move2D method, returning nothing, for implementers to provide.
 */
namespace UltimateCC
{
    public interface IMove2D
    {
        void Move2D();
    }
}
