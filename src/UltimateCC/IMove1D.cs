/*
 * Declares one parameterless Move1D method, returning nothing, for implementers to provide.
 */
namespace UltimateCC
{
    public interface IMove1D
    {
        void Move1D();
    }
}
