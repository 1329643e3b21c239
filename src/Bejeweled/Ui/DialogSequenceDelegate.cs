/*
 * Parameterless void callback type used for dialog sequences.
 */
namespace Bejeweled.Ui
{
    public delegate void DialogSequenceDelegate();
}
