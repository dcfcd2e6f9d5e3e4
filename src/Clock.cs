/*
 * Raises NewDay on a timer tick whenever the stored time is earlier than now, then stores the
 * current time.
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
		if (_yesturday < DateTime.Now)
		{
			this.NewDay?.Invoke(this, EventArgs.Empty);
			_yesturday = DateTime.Now;
		}
	}
}
