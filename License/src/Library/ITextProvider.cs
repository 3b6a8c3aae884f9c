/*
 * Gives the text to display for a text ID.
 */
namespace Library
{
    public interface ITextProvider
    {
        string get(string ID);
    }
}
