namespace Telemetry.LocalNotes
{
    /// <summary>
    /// This enum controls the bit masking applied to local note stats.  It's declared in priority order so those occuring first have a chance to be printed 
    /// <para>DO NOT CHANGE THE ORDERING OF THIS ENUM. Ever</para>
    /// </summary>
    internal enum LocalNoteBitPosition
    {
        /// <summary>
        /// The crafting note shown at launch(if needed)
        /// </summary>
        CraftingNote = 0,

        /// <summary>
        /// The lives note shown when the player finishes their last life
        /// </summary>
        LivesNote = 1,

        /// <summary>
        /// The daily event note shown when the daily event has ended with dailies still available
        /// </summary>
        DailyEventNote = 2,

        /// <summary>
        /// The note shown if a player is sent with no lives and only one chicken, telling them that they will refresh the chicken and are about to lose it
        /// </summary>
        ChickenNote = 3,

        /// <summary>
        /// The note show when the player redeemed the chicken and says something about a Charms Chest (unopened)
        /// </summary>
        CharmsChestNote = 4,

        /// <summary>
        /// Maximum value of valid note bits(exclusive)
        /// </summary>
        MaxNotes = 5,
    }
}
