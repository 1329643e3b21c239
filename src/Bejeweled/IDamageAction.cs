using UnityEngine;

namespace Bejeweled
{
    /// <summary>
    /// Defines an abstract high-level damage action. Events that are not frequently used implement this pattern in their own way, but IDamageActions are 
    /// used heavily in the application and need to be modular.
    /// </summary>
    /// <remarks>
    /// implementors will make LoadTemplate a private function which will be called by their constructor.
    /// 
    /// Procedure;
    /// 
    /// call LoadTemplate 
    /// </remarks>
    public interface IDamageAction : IBoardEvent, IViewAction {

        /// <summary>
        /// This property provides access to the underlying IBoardEvent for the splosion that was triggered by this event (if applicable).
        /// </summary>
        /// <value>The splosion trigger.</value>
        IBoardEvent SplosionTrigger {
            get;
        }

    }
}
