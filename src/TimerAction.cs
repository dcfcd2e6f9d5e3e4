/*
 * On each timer tick, raises Handler once the scheduled time has passed, then schedules the next
 * run HoursWait hours later.
 */
using System;
using System.Timers;

namespace Auto_Golike;

public class TimerAction
{
	private readonly Timer _timer;

	private DateTime dateStartAction;

	private DateTime initialDateTime;

	private int HoursWait;

	public event EventHandler Handler;

	public TimerAction(DateTime dateStartAction, int hoursWait)
	{
		this.dateStartAction = dateStartAction;
		HoursWait = hoursWait;
		_timer = new Timer(1000);
		_timer.Elapsed += Timer_Elapsed;
		_timer.Start();
	}

	private void Timer_Elapsed(object sender, ElapsedEventArgs e)
	{
		if (DateTime.Now.CompareTo(dateStartAction) >= 0)
		{
			this.Handler?.Invoke(this, EventArgs.Empty);
			initialDateTime = DateTime.Now;
			// For example, HoursWait 3 and a tick at 10:00 set the next run at 13:00.
			dateStartAction = initialDateTime.AddHours(HoursWait);
		}
	}
}
