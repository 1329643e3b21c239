namespace Bejeweled
{
	/// <summary>
	/// An event finished by whoever holds it, when its moment comes.
	/// </summary>
	public class TriggerEvent : IBoardEvent
	{
		private bool Triggered;

		public void Trigger()
		{
			Triggered = true;
		}

		public bool IsFinished()
		{
			return Triggered;
		}
	}
}
