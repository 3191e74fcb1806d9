/// <summary>
/// A view owns a Proxy for the work it schedules; the view destroys the proxy when it closes.
/// Nothing is scheduled through it, so there is nothing to cancel.
/// </summary>
public class Scheduler
{
	public class Proxy
	{
		public void Destroy()
		{
		}
	}
}
