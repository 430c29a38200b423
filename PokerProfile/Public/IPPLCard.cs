/*
 * Declares a playing card as a face, a suit and an integer Id.
 */
namespace Public
{
    public interface IPPLCard
    {
        PPLFace Face { get; }

        PPLSuit Suit { get; }

        int Id { get; }
    }
}
