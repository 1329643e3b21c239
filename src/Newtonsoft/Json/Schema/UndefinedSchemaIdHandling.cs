namespace Newtonsoft.Json.Schema
{
    /// <summary>
    /// Specifies the types of schema ids to generate for types & properties without a specificed id.
    /// </summary>
    public enum UndefinedSchemaIdHandling
    {
        /// <summary>
        /// Do not generate ids.
        /// </summary>
        None,

        /// <summary>
        /// Generate the type name, including namespace, as an id, e.g. 'Namespace.Name'.
        /// </summary>
        UseTypeName,
        
        /// <summary>
        /// Generate the full assembly qualified type name, excluding the version and public key token, as an id, e.g. 'Namespace.Name, Assembly'.
        /// </summary>
        UseAssemblyQualifiedName
    }
}
