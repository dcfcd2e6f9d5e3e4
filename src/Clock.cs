/*
 * Raises NewDay on the first timer tick of each calendar day after the stored time's, then stores
 * the current time.
 */
using System;
using System.Timers;

namespace Auto_Golike;

public class Clock
{
	private readonly Timer _timer;

	private DateTime _yesturday;

	public event EventHandler NewDay;

	public Clock(int interval)
	{
		_yesturday = DateTime.Now;
		_timer = new Timer(interval);
		_timer.Elapsed += Timer_Elapsed;
		_timer.Start();
	}

	private void Timer_Elapsed(object sender, ElapsedEventArgs e)
	{
		if (_yesturday.Date < DateTime.Now.Date)
		{
			this.NewDay?.Invoke(this, EventArgs.Empty);
			_yesturday = DateTime.Now;
		}
	}
}
