namespace Bejeweled
{
	public delegate void TemporalActivationDelegate(Content.ITemporalItem item);
}
