/*
 * Lets any implementing type expose a read-only float weight.
 */
namespace SLinq
{
    public interface IWeighted
    {
        float weight { get; }
    }
}
