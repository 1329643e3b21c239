using System.Collections.Generic;
using Bejeweled.View;
using UnityEngine;

namespace Bejeweled
{
    /// <summary>
    /// The root of a prefab hierarchy that contains a specific visual effect for a transitional damage effect.
    /// </summary>
    public interface IEffectPrefab {

        /// <summary>
        /// Provides raw access to the prefab from forgotten gods.
        /// </summary>
        /// <returns>The prefab.</returns>
        GameObject Prefab();

        /// <summary>
        /// Pass a reference to the ViewPiece that will serve as the event initiator
        /// </summary>
        /// <param name="initiator">Initiator.</param>
        void SetInitiator(ViewPiece initiator);

        /// <summary>
        /// Pass a collection of ViewPieces that are specified by this IEffectPrefab's instance game object.
        /// </summary>
        /// <param name="targets">Targets.</param>
        void SetInstanceTargets(IEnumerable<ViewPiece> targets);

        /// <summary>
        /// Pass a collection ViewPieces that are specified by this IEffectPrefab's effect targets (child prefab)
        /// </summary>
        /// <param name="targets">Targets.</param>
        void SetEffectTargets(IEnumerable<ViewPiece> targets);

        /// <summary>
        /// Provide the Unity Editor-accessible effect color for this IEffectPrefab, if the prefab supports it.
        /// </summary>
        void SetInstanceColor(Color effectColor);

        /// <summary>
        /// Determines whether this effect is finished by checking if all of its child components are finished.
        /// This method is also used to implement Monobehavior.Update (the Game Manager drives update ticks using this method)
        /// </summary>
        /// <returns><c>true</c> if this instance is finished; otherwise, <c>false</c>.</returns>
        bool IsFinished();
    }
}
