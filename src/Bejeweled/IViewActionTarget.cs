/*
 * Receives view actions: reports readiness for one, begins it, and releases from it.
 */
namespace Bejeweled
{
	public interface IViewActionTarget
	{
		IViewActionSource ActionSource { get; }

		bool IsReadyForAction(IViewAction action);

		void BeginAction(IViewAction action);

		void ReleaseFromAction(IViewAction action);
	}
}
