namespace Bejeweled
{
    /// <summary>
    /// Defines an object that contains an unparsed parameter.
    /// </summary>
    public interface IParameterObject
    {
        /// <summary>
        /// Returns parameter as int.  Assumes that parameter had been previously set as int.
        /// </summary>
        /// <returns>The int.</returns>
        int GetIntParameter();
    }
}
