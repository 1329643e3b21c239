/*
 * Reports that an ad has finished showing, together with whether it was clicked.
 */
namespace LanroNix.DraperClient
{
    public delegate void ShowCompletedDelegate(bool WasClicked);
}
